/*
 * Lists the days of one recharge-days activity in the top-up tab's view. When the view opens, it
 * registers for the module's claim replies and builds one row per day from the module's data for
 * activityId. A row's take button calls OnGetRewardBtnHandler, which asks the module for that
 * day's reward. A successful reply shows a tip, marks the menu's tabs for rechecking and rebuilds
 * the rows. Closing the view unregisters and disposes the rows.
 */
using System.Collections.Generic;

/// <summary>
/// The recharge-days tab of the activities screen: the days of the activity of activityId (the
/// menu asks for them before it opens the tab), each with its rewards and a take button, in the
/// single top-up tab's view.
/// </summary>
public class ActivityTotalRechargeDaysController : GameUIController
{
    /// <summary>
    /// Set by the menu before the view opens, since FreshData reads it when the view opens.
    /// </summary>
    public long activityId { private get; set; }

    /// <summary>
    /// Rows reused by the pool across rebuilds; emptied on close.
    /// </summary>
    List<TotalRechargeDaysItem> mItems = new List<TotalRechargeDaysItem>();

    protected override void OnOpenView()
    {
        base.OnOpenView();
        // Registered before FreshData so a claim made from the new rows is heard.
        GetGameModule<ITotalRechargeDays>().mOnTotalRechargeDaysRewardsReponseCb = OnTakeRewardHandler;
        FreshData();
    }

    protected override void OnCloseView()
    {
        base.OnCloseView();
        GetGameModule<ITotalRechargeDays>().mOnTotalRechargeDaysRewardsReponseCb -= OnTakeRewardHandler;
        foreach (TotalRechargeDaysItem item in mItems)
        {
            // Disposed with the same handlers FreshData passed to SetData.
            item.Dispose(GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem, OnGetRewardBtnHandler);
        }
        // The rows go with the view.
        mItems.Clear();
    }

    void FreshData()
    {
        // Data for activityId is expected to be in the module already, as the menu queries it
        // before opening this tab.
        TotalRechargeDaysData data = GetGameModule<ITotalRechargeDays>().mTotalRechargeDaysDatas.Find(p => p.mId == activityId);
        PayOnceRewardsWindow view = GameView<PayOnceRewardsWindow>();
        // One row per day of the activity; the pool grows or shrinks mItems to match.
        view.rewardsItemPool.SetSpawnCount<TotalRechargeDaysItem>(data.mInfos.Count, ref mItems);
        for (int i = 0; i < data.mInfos.Count; i++)
        {
            mItems[i].SetData(new TotalRechargeDaysOne(data.mInfos[i]), OnGetRewardsVoListHandler,
                GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem, view.scrollView, OnGetRewardBtnHandler);
        }
        view.grid.repositionNow = true;
        // Shows the activity's begin and end as year.month.day joined by a tilde.
        view.acitivityTimeLable.text = string.Format("{0:yyyy.MM.dd}~{1:yyyy.MM.dd}", TimeUtil.ConvertIntDateTime(data.mBeginTime), TimeUtil.ConvertIntDateTime(data.mEndTime));
    }

    void OnGetRewardBtnHandler(int which)
    {
        // The day index from the row goes to the server with the activity id.
        GetGameModule<ITotalRechargeDays>().SendTotalRechargeDaysRewardsRequest(which, activityId);
    }

    void OnTakeRewardHandler(int error_code)
    {
        if (error_code == 0)
        {
            ShowMessageTip(LanguageMgr.languageData.activity_RewardAchieveSuccess);
            // Marks the menu's tabs for a recheck of reward states, then rebuilds the rows from
            // the module's data.
            GetController<ActivityMainMenuController>(GameViewTag.activityMainMenu).RefreshData(true);
            FreshData();
        }
        else
        {
            ProcessErrorCode(error_code, ShowMessageType.messageTip);
        }
    }

    List<GameSmallHeadItemVO> OnGetRewardsVoListHandler(List<DailyQuestResourceReward> rewardList)
    {
        List<GameSmallHeadItemVO> resultList = new List<GameSmallHeadItemVO>();
        foreach (DailyQuestResourceReward reward in rewardList)
        {
            // Each reward's own count is passed along, so a reward with count 5 shows 5 on its
            // icon.
            resultList.Add(GameSmallHeadItemVOUtil.CreatSmallHeadItemVO(reward, reward.mRewardCount));
        }
        return resultList;
    }
}
