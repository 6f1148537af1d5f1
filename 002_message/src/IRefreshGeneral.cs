/*
 * Declares general refreshes. It holds per-type RefreshGeneral entries, a free-refresh flag and a
 * first-ten flag, plus query and refresh requests with callbacks.
 */
using System.Collections.Generic;

public interface IRefreshGeneral
{
    List<RefreshGeneral> mRefreshGeneralList { get; }

    RefreshGeneral GetRefreshGeneral(RefreshGeneralType type);

    bool mHasCanFreeRefresh { get; set; }

    bool mHasFirstTenRefresh { get; }

    int GetPassMultiPlayVipLevel();

    void SendQueryRefreshGeneralRequest();

    /// <summary>
    /// Besides the type, the caller passes an item id and a gold cost, so the chosen payment
    /// travels with the request.
    /// </summary>
    void SendRefreshGeneralRequest(RefreshGeneralType type, int item_id, int cost_gold);

    OnQueryRefreshGeneralCB mOnQueryRefreshGeneralCB { get; set; }

    OnRefreshGeneralCB mOnRefreshGeneralCB { get; set; }
}
