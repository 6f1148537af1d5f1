/*
 * Fills the task reward page of a welfare event with one pooled reward row per quest, the event's
 * date range, and the time left split into whole days and a countdown. Rows are built in sortList
 * order. Each row gets its reward icons from onGetRewardsVoListHandler, which must be set before
 * SetData.
 */
using Spark;
using System;
using System.Collections.Generic;
using UnityEngine;

public class TaskRewardsWindow : UIBasePane
{
    public delegate List<GameSmallHeadItemVO> OnGetRewardsVoListHandler(List<DailyQuestResourceReward> rInfos);

    public UIPrefabPool rewardsItemPool;
    public UIGridPlusComp grid;
    public UIScrollView scrollView;
    public UILabel acitivityTimeLable;
    public UILabel dayLabel;
    public UITimeCountDownLabel timeLable;
    public TaskRewardsWindow.OnGetRewardsVoListHandler onGetRewardsVoListHandler;
    public ActivityRewardsItem.OnReceiveRewardBtnHandler mOnRewardBtnHandler;
    public ActivityRewardsItem.OnClickRewardItemHandler mOnClickRewardItemHandler;

    private List<ActivityRewardsItem> aItems = new List<ActivityRewardsItem>();

	public void SetData(WelfareQuest wcData,List<WelfareQuestProcess> sortList, GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
	{
        // The row count comes from wcData.mQuests, but the rows read sortList, so sortList must
        // hold at least that many entries.
        int count = wcData.mQuests.Count;
        this.rewardsItemPool.SetSpawnCount<ActivityRewardsItem>(count, ref this.aItems);

        for (int i = 0; i < count; i++)
        {
            var item = sortList[i];
            aItems[i].mOnClickRewardItemHandler = this.mOnClickRewardItemHandler;
            aItems[i].SetData(item, this.onGetRewardsVoListHandler(item.mRewards), scrollView, onSmallHeadItemClickHandler,
                mOnRewardBtnHandler, ActivityRewardsItem.WelffareState.task);
        }

        this.grid.repositionNow = true;

        this.acitivityTimeLable.text = string.Format("{0:yyyy.MM.dd}~{1:yyyy.MM.dd}",
            TimeUtil.ConvertIntDateTime(wcData.mBeginTime), TimeUtil.ConvertIntDateTime(wcData.mEndTime));
        
        DateTime open_dt = TimeUtil.ConvertIntDateTime(wcData.mEndTime - TimeUtil.GetNowUnixTicks());
        // Whole days left are truncated: 2.7 days gives 2, and anything under a day gives 0, which
        // empties dayLabel.
        int day = (int)(TimeUtil.ConvertIntDateTime(wcData.mEndTime) - System.DateTime.Now).TotalDays;
        LogWrapper.LogInfo("day" + day);

        this.dayLabel.text = day <= 0 ? string.Empty : day + LanguageMgr.languageData.activityreward_dayname;
        // The countdown shows only the part under a whole day, treating the times as seconds. For
        // example, 200000 seconds left with day 2 gives 200000 - 172800 = 27200.
        this.timeLable.SetValue(wcData.mEndTime - TimeUtil.GetNowUnixTicks() - day * 24 * 3600, true);
    }
}
