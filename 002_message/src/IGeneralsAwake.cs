/*
 * Declares the awake feature for generals. It covers owned AwakeEquip objects and template
 * lookups, where general awake templates and effects are keyed by an advanced level plus a level.
 * It also covers an awake shop with refresh counters and commodities, and Send*Request methods,
 * each with a settable On*Cb delegate. The counters and lists are get-only, so outside code can
 * change them only through SetAwakeEquipInfo, AddAwakeShopFreeRefresh or the requests.
 */
using System.Collections.Generic;

public interface IGeneralsAwake
{
    List<AwakeEquip> mEquips { get; }

    AwakeEquip GetAwakeEquipByTemplateId(int template_id);

    AwakeTalentTemplate GetAwakeTalentTemplate(int id);

    /// <summary>
    /// Both adv_lev and lev are needed, so the same lev under two advanced levels can give
    /// different templates.
    /// </summary>
    GeneralAwakeTemplate GetGeneralAwakeTemplate(int adv_lev, int lev);

    List<GeneralsEffect> GetGeneralAwakeEffects(int adv_lev, int lev);

    AwakeEquipTemplate GetAwakeEquipTemplate(int id);

    void SetAwakeEquipInfo(int id, int count);

    int GetOpenLevel();

    int GetAwakeShopRefreshNeedGold();

    int GetAwakeShopMaxRefreshCount();

    int mHasGoldRefreshCount { get; }

    int mLastRefreshTime { get; }

    void AddAwakeShopFreeRefresh();

    int mRemainFreeRefreshCount { get; }

    List<AwakeShopCommodity> mAwakeShopCommoditys { get; }

    #region  SendRequest

    /// <summary>
    /// Besides the general and the awake stone, the request carries a list of ids named
    /// same_general_id.
    /// </summary>
    void SendGeneralAwakeRequest(int general_id, int awake_stone_id, List<int> same_general_id);

    OnGeneralAwakeCb mOnGeneralAwakeCb { get; set; }

    void SendGeneralAwakeEquipActivityRequest(int general_id, AwakeEquipType pos);

    OnGeneralAwakeEquipActivityCb mOnGeneralAwakeEquipActivityCb { get; set; }

    void SendQueryAwakeShopInfoRequest();

    OnQueryAwakeShopInfoCb mOnQueryAwakeShopInfoCb { get; set; }

    /// <summary>
    /// refresh_type chooses the refresh kind, and item_id names an item for that refresh.
    /// </summary>
    void SendRefreshAwakeShopCommodityRequest(AwakeShopRefreshType refresh_type,int item_id);

    OnRefreshAwakeShopCommodityCb mOnRefreshAwakeShopCommodityCb { get; set; }

    void SendBuyAwakeShopCommodityRequest(int com_id);

    OnBuyAwakeShopCommodityCb mOnBuyAwakeShopCommodityCb { get; set; }

    void SendDecomposeAwakeEquipRequest(int equip_id,int count);

    OnDecomposeAwakeEquipCb mOnDecomposeAwakeEquipCb { get; set; }

    /// <summary>
    /// compose_id picks the recipe, and the list gives the ids of the inputs.
    /// </summary>
    void SendComposeAwakeEquipRequest(int compose_id, List<int> item);

    OnComposeAwakeEquipCb mOnComposeAwakeEquipCb { get; set; }

    #endregion
}
