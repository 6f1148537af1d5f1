/*
 * Declares a limited-time general refresh activity. It has a lobby-show flag, the current
 * LimitRefreshGeneral and an open level. Query, refresh and rank requests each have a settable
 * callback property, and rank player lookups reuse the OnQueryUserDetialInfoCB delegate type.
 */
using message;

public interface ILimitRefresh
{
    bool mIsLoobbyShow { get; set; }

    LimitRefreshGeneral mCurRefreshGeneral { get; }
    int GetOpenLevel();

    void SendQueryTimeActivityInfoRequest();

    OnQueryTimeActivityCb mOnQueryTimeActivityCb { get; set; }

  
    void SendQueryLimitRefreshInfoRequest();

    OnQueryLimitRefreshInfoCb mOnQueryLimitRefreshInfoCb { get; set; }

    void SendRefreshGeneralRequest(LimitRefreshType type);

    OnRefreshGeneralCb mOnRefreshGeneralCb { get; set; }

    void SendQueryRefreshRankInfoRequest();

    OnQueryRefreshRankInfoCb mOnQueryRefreshRankInfoCb { get; set; }

    /// <summary>
    /// Player ids here are long, unlike the int ids used for game objects.
    /// </summary>
    void SendQueryRankPlayerInfoRequest(long user_id);

    OnQueryUserDetialInfoCB mOnQueryUserDetialInfoCB { get; set; }
}
