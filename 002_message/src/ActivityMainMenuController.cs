/*
 * Runs the activities screen, whose tab bar opens one activity screen at a time beneath it.
 * OnSelectTabMenu records the chosen type and activity id, then either sends that activity's query
 * or reports success at once. Each query's reply handler unsubscribes itself and passes the result
 * code to OnPreRequestCb. On success, if the menu is active, OnPreRequestCb runs ShowTab; in every
 * case it reports the outcome to onSelectPreSendRequestHanlder. ShowTab maps the type to a view
 * tag, hides the previous tab screen, passes the activity id to the welfare screens and opens the
 * new screen. OnOpenView labels the bar and shows the current tab.
 */
using System.Collections.Generic;

/// <summary>
/// The activities screen: a menu of tabs, each the screen of one activity opened beneath it.
/// Choosing a tab (tabSelectIndexType, OnSelectTabMenu) first asks the server for that activity
/// where it needs fresh data (the welfare tabs for the activity of multShowAcivityId);
/// onSelectPreSendRequestHanlder hears whether that worked, and the caller opens the menu on
/// success.
/// </summary>
public class ActivityMainMenuController : GameUIController
{
    public delegate void OnSelectPreSendRequestHandler(bool sucReq);

    public OnSelectPreSendRequestHandler onSelectPreSendRequestHanlder;

    /// <summary>
    /// Whether the tabs' reward states are to be checked again when the menu shows.
    /// </summary>
    public bool checkTabItemState;

    /// <summary>
    /// The activity id of a tab that shows one of several activities (the recharge days one).
    /// </summary>
    public long multShowAcivityId;

    /// <summary>
    /// Not read anywhere in this controller.
    /// </summary>
    public bool mCanReciveChicken;

    private ActivityTabType mTabType = ActivityTabType.limitActivity;
    /// <summary>
    /// The tab screen now open under the menu, or null when none is open; ShowTab and CloseTab keep
    /// it in step with what is shown.
    /// </summary>
    private GameBaseController mTabController;

    /// <summary>
    /// Which view each tab type opens. A type with no entry here makes ShowTab return early,
    /// leaving the current tab screen open.
    /// </summary>
    private static readonly Dictionary<ActivityTabType, GameViewTag> TabViews = new Dictionary<ActivityTabType, GameViewTag>
    {
        { ActivityTabType.limitActivity, GameViewTag.limitActivity },
        { ActivityTabType.levelAwards, GameViewTag.activityLevelGift },
        { ActivityTabType.limitRefreshGeneral, GameViewTag.limitRefreshGeneral },
        { ActivityTabType.limitShop, GameViewTag.limitShop },
        { ActivityTabType.loadRewards, GameViewTag.loadRewards },
        { ActivityTabType.payRewards, GameViewTag.payRewards },
        { ActivityTabType.payOnceRewards, GameViewTag.payOnceRewards },
        { ActivityTabType.costRewards, GameViewTag.costRewards },
        { ActivityTabType.taskRewards, GameViewTag.taskRewards },
        { ActivityTabType.growPlan, GameViewTag.grownPlan },
        { ActivityTabType.allPeopleRewards, GameViewTag.allPeopleRewards },
        { ActivityTabType.seasonCard, GameViewTag.seasonCard },
        { ActivityTabType.eatPeach, GameViewTag.eatPeach },
        { ActivityTabType.fansCorps, GameViewTag.fansCorps },
        { ActivityTabType.totalRechargeDays, GameViewTag.activityTotalRechargeDays },
    };

    // The tabs of the tab bar, in its order; the welfare tabs open from the lobby's icons only.
    private static readonly ActivityTabType[] BarTabs =
    {
        ActivityTabType.limitActivity,
        ActivityTabType.levelAwards,
        ActivityTabType.growPlan,
        ActivityTabType.eatPeach,
        ActivityTabType.seasonCard,
        ActivityTabType.allPeopleRewards,
        ActivityTabType.fansCorps,
    };

    public ActivityTabType tabSelectIndexType
    {
        // Returns the type recorded at selection, even while that tab's query is still waiting for
        // a reply.
        get { return mTabType; }
        // Passing multShowAcivityId as the id leaves the stored id as it is, so setting this
        // property only changes the type and sends that type's query.
        set { OnSelectTabMenu(value, multShowAcivityId); }
    }

    protected override void OnOpenView()
    {
        ShowMenu(true, OnClickClose);
        ActivityMainMenuWindow window = GameView<ActivityMainMenuWindow>();
        UISelectItem[] items = window.menuComp.selectItems;
        // Labels only as many items as both the bar and BarTabs have, so bar item i always stands
        // for BarTabs[i], the same mapping OnSelectBarTab uses.
        for (int i = 0; i < items.Length && i < BarTabs.Length; i++)
        {
            items[i].GetComponentInChildren<UILabel>().text = GetTabName(BarTabs[i]);
        }
        // Removed again in OnCloseView, so taps on the bar while the menu is closed select
        // nothing.
        window.menuComp.onSeletItemTriggerHandler = OnSelectBarTab;
        RefreshData(checkTabItemState);
        // Shows whatever tab was selected before opening, which is how a tab chosen while the menu
        // was inactive appears.
        ShowTab();
    }

    protected override void OnCloseView()
    {
        // Undoes the handler set in OnOpenView.
        GameView<ActivityMainMenuWindow>().menuComp.onSeletItemTriggerHandler = null;
    }

    /// <summary>
    /// The tab closes with the menu here; a CloseAllView closes both itself.
    /// </summary>
    private void OnClickClose()
    {
        // The tab is hidden before the menu so that the tab screen does not stay open over the
        // lobby.
        CloseTab();
        SetViewActive(false);
        GetController<LobbyMainController>(GameViewTag.lobbyMain).SetViewActive(true);
    }

    /// <summary>
    /// The menu is open already: the opener's handler, which opens it, has done its part.
    /// </summary>
    private void OnSelectBarTab(int index)
    {
        onSelectPreSendRequestHanlder = null;
        // Bar tabs pass -1, so a welfare activity id set earlier stays stored but goes unused,
        // because no bar tab is a welfare tab.
        OnSelectTabMenu(BarTabs[index], -1L);
    }

    private static string GetTabName(ActivityTabType type)
    {
        switch (type)
        {
            case ActivityTabType.limitActivity:
                return LanguageMgr.languageData.activityType_xianshihuodong;
            case ActivityTabType.levelAwards:
                return LanguageMgr.languageData.activityType_dengjilibao;
            case ActivityTabType.growPlan:
                return LanguageMgr.languageData.activityType_chengzhangjihua;
            case ActivityTabType.eatPeach:
                return LanguageMgr.languageData.activityType_pantaoshengyan;
            case ActivityTabType.seasonCard:
                return LanguageMgr.languageData.activityType_jikajiangli;
            case ActivityTabType.allPeopleRewards:
                return LanguageMgr.languageData.activityType_allPeopleRewards;
            default:
                // Only BarTabs are named here, so fansCorps, the last bar tab, is reached through
                // the default branch.
                return LanguageMgr.languageData.activityType_fansCrops;
        }
    }

    /// <summary>
    /// Selects a tab; an id of -1 keeps the activity id already set.
    /// </summary>
    public void OnSelectTabMenu(ActivityTabType type, long activityId)
    {
        // Set before the request is sent, so that the reply's ShowTab opens this type. Example:
        // (payRewards, 42) stores id 42, sends the charge query for 42, and on reply 0 ShowTab
        // gives PayRewardsController activityId 42.
        mTabType = type;
        if (activityId != -1L)
        {
            multShowAcivityId = activityId;
        }
        switch (type)
        {
            case ActivityTabType.limitRefreshGeneral:
                {
                    ILimitRefresh module = GetGameModule<ILimitRefresh>();
                    // Assigned rather than added; OnPreRequestCb removes it when the reply
                    // arrives.
                    module.mOnQueryLimitRefreshInfoCb = OnPreRequestCb;
                    module.SendQueryLimitRefreshInfoRequest();
                }
                break;
            case ActivityTabType.loadRewards:
                // The welfare, charge, half-shop and recharge-days handlers below remove
                // themselves on their first reply, so each request is handled once.
                GetGameModule<IWelfare>().mOnQueryWelfareLoginCb += OnWelfareLoginCb;
                GetGameModule<IWelfare>().SendQueryWelfareLoginRequest(multShowAcivityId);
                break;
            case ActivityTabType.payRewards:
                GetGameModule<IWelfare>().mOnQueryWelfareChargeCb += OnWelfareChargeCb;
                GetGameModule<IWelfare>().SendQueryWelfareChargeRequest(multShowAcivityId);
                break;
            case ActivityTabType.costRewards:
                GetGameModule<IWelfare>().mOnQueryWelfareConmuseCb += OnWelfareConsumeCb;
                GetGameModule<IWelfare>().SendQueryWelfareConmuseRequest(multShowAcivityId);
                break;
            case ActivityTabType.taskRewards:
                GetGameModule<IWelfare>().mOnQueryWelfareQuestCb += OnWelfareQuestCb;
                GetGameModule<IWelfare>().SendQueryWelfareQuestRequest(multShowAcivityId);
                break;
            case ActivityTabType.payOnceRewards:
                GetGameModule<IChargeRewards>().mOnQueryChargeRewardsInfoCb += OnChargeRewardsCb;
                GetGameModule<IChargeRewards>().SendQueryChargeRewardsInfoRequest(multShowAcivityId);
                break;
            case ActivityTabType.limitShop:
                GetGameModule<IHalfShop>().mOnQueryAllCommodity += OnHalfShopCb;
                GetGameModule<IHalfShop>().SendQueryAllCommodityRequest();
                break;
            case ActivityTabType.totalRechargeDays:
                {
                    ITotalRechargeDays module = GetGameModule<ITotalRechargeDays>();
                    module.mOnTotalRechargeDaysReponseCb = OnTotalRechargeDaysCb;
                    module.SendTotalRechargeDaysRequest(multShowAcivityId);
                }
                break;
            default:
                // Tabs with no query count as an immediate success: the tab shows if the menu is
                // active, and the opener's handler hears true before this call returns.
                OnPreRequestCb(0);
                break;
        }
    }

    private void OnWelfareLoginCb(int ret, long activityId)
    {
        GetGameModule<IWelfare>().mOnQueryWelfareLoginCb -= OnWelfareLoginCb;
        // The activity id in the reply is ignored; the tab shows multShowAcivityId.
        OnPreRequestCb(ret);
    }

    private void OnWelfareChargeCb(int ret, long activityId)
    {
        GetGameModule<IWelfare>().mOnQueryWelfareChargeCb -= OnWelfareChargeCb;
        OnPreRequestCb(ret);
    }

    private void OnWelfareConsumeCb(int ret, long activityId)
    {
        GetGameModule<IWelfare>().mOnQueryWelfareConmuseCb -= OnWelfareConsumeCb;
        OnPreRequestCb(ret);
    }

    private void OnWelfareQuestCb(int ret, long activityId)
    {
        GetGameModule<IWelfare>().mOnQueryWelfareQuestCb -= OnWelfareQuestCb;
        OnPreRequestCb(ret);
    }

    private void OnChargeRewardsCb(int ret, long activityId)
    {
        GetGameModule<IChargeRewards>().mOnQueryChargeRewardsInfoCb -= OnChargeRewardsCb;
        OnPreRequestCb(ret);
    }

    private void OnHalfShopCb(int ret)
    {
        GetGameModule<IHalfShop>().mOnQueryAllCommodity -= OnHalfShopCb;
        OnPreRequestCb(ret);
    }

    private void OnTotalRechargeDaysCb(int ret, long activityId)
    {
        GetGameModule<ITotalRechargeDays>().mOnTotalRechargeDaysReponseCb -= OnTotalRechargeDaysCb;
        OnPreRequestCb(ret);
    }

    private void OnPreRequestCb(int ret)
    {
        // The limitRefresh handler was assigned directly in OnSelectTabMenu, so it is removed
        // here, checking the tab type at the time the reply arrives.
        if (mTabType == ActivityTabType.limitRefreshGeneral)
        {
            GetGameModule<ILimitRefresh>().mOnQueryLimitRefreshInfoCb -= OnPreRequestCb;
        }
        bool suc = ret == 0;
        if (!suc)
        {
            // On failure the error is processed and no tab is shown, but the handler below still
            // hears false.
            ProcessErrorCode(ret);
        }
        else if (IsActive())
        {
            // If the menu is inactive, the tab is not shown now; the caller opens the menu on
            // success, and OnOpenView then calls ShowTab.
            ShowTab();
        }
        if (onSelectPreSendRequestHanlder != null)
        {
            // Stays set after it is called, so each later selection reports to it too until
            // OnSelectBarTab clears it.
            onSelectPreSendRequestHanlder(suc);
        }
    }

    /// <summary>
    /// A tab screen has claimed something: the tabs' reward states are to be read again.
    /// </summary>
    public void RefreshData(bool checkState)
    {
        // Only stores the flag; the tab screens that read it are not in this controller.
        checkTabItemState = checkState;
    }

    private void ShowTab()
    {
        // A welfare tab opened from the lobby has no item on the bar: none is selected.
        GameView<ActivityMainMenuWindow>().menuComp.selectIndex = System.Array.IndexOf(BarTabs, mTabType);
        GameViewTag tag;
        if (!TabViews.TryGetValue(mTabType, out tag))
        {
            return;
        }
        GameBaseController controller = GetController<GameBaseController>(tag);
        // The same tab screen already open is left alone, so choosing the current tab again does
        // not reopen it.
        if (controller == mTabController && controller != null && controller.IsActive())
        {
            return;
        }
        // Runs before mTabController is replaced, so the previous screen is hidden even when the
        // same controller is reused but inactive.
        CloseTab();
        mTabController = controller;
        // The welfare tabs show the activity of the id chosen with the tab.
        if (controller is LoadRewardsController)
        {
            ((LoadRewardsController)controller).activityId = multShowAcivityId;
        }
        else if (controller is PayRewardsController)
        {
            ((PayRewardsController)controller).activityId = multShowAcivityId;
        }
        else if (controller is CostRewardsController)
        {
            ((CostRewardsController)controller).activityId = multShowAcivityId;
        }
        else if (controller is TaskRewardsController)
        {
            ((TaskRewardsController)controller).activityId = multShowAcivityId;
        }
        else if (controller is PayOnceRewardsController)
        {
            ((PayOnceRewardsController)controller).mActivityId = multShowAcivityId;
        }
        else if (controller is ActivityTotalRechargeDaysController)
        {
            ((ActivityTotalRechargeDaysController)controller).activityId = multShowAcivityId;
        }
        // The activity ids above are set before this call, so a tab screen that reads its id on
        // opening sees the chosen activity.
        if (mTabController != null)
        {
            mTabController.SetViewActive(true);
        }
    }

    private void CloseTab()
    {
        if (mTabController != null)
        {
            mTabController.SetViewActive(false);
            // Cleared so that ShowTab's check for the same controller cannot skip reopening a tab
            // that was closed here.
            mTabController = null;
        }
    }
}
