/*
 * Lists the charge-reward steps as pooled ActivityRewardsItem rows in the order given. It sizes
 * the helper widget from the row count and fills two date labels: the activity end date, and
 * today's date plus one day. Row reward icons come from onGetRewardsVoListHandler, which the
 * controller assigns.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PayOnceRewardsWindow : UIBasePane
{
    public UIPrefabPool rewardsItemPool;
    public UIGridPlusComp grid;
    public UIScrollView scrollView;
    public UILabel acitivityTimeLable;
    public UILabel dayLabel;
    public UIButton payMoneyBt;
    public UIWidget helpWidget;


    public delegate List<GameSmallHeadItemVO> OnGetRewardsVoListHandler(List<DailyQuestResourceReward> rInfos);

    public OnGetRewardsVoListHandler onGetRewardsVoListHandler;

    public ActivityRewardsItem.OnReceiveChargeRewardBtnHandler mOnChargeRewardBtnHandler;

    bool init;

    List<ActivityRewardsItem> aItems = new List<ActivityRewardsItem>();
    public void SetData(List<ChargeRewardProcess> mCurChargeInfos, int mBeginTime, int mEndTime, GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
    {
        var count = mCurChargeInfos.Count;

        rewardsItemPool.SetSpawnCount<ActivityRewardsItem>(count,ref aItems);

        // Four or more rows give cellHeight*count+27; fewer rows use the panel's view height.
        helpWidget.height = (int)(count >= 4 ? grid.cellHeight * count + 27 : scrollView.panel.GetViewSize().y);
        for (int i = 0; i < count; i++)
        {
            var info = mCurChargeInfos[i];
            aItems[i].SetData(info, onGetRewardsVoListHandler(info.mRewards), scrollView, onSmallHeadItemClickHandler, mOnChargeRewardBtnHandler);
        }

        grid.repositionNow = true;

        acitivityTimeLable.text = TimeFormatString(mEndTime);

        dayLabel.text = TimeFormatString(TimeUtil.GetNowUnixTicks(), 1);

    }

    /// <summary>
    /// With addDay 0, a time in hour 23 rolls to the next day, e.g. 23:30 on the 5th shows the 6th
    /// and 22:59 shows the 5th. Any nonzero addDay is added unconditionally. The trailing 0 is
    /// passed as the fourth format argument.
    /// </summary>
    private string TimeFormatString(int timeTemp, int addDay = 0)
    {
        DateTime dt = TimeUtil.ConvertIntDateTime(timeTemp);
        if(addDay == 0)
        {
            addDay = dt.Hour < 23 ? 0 : 1;
        }
        dt = dt.AddDays(addDay);
        return string.Format(LanguageMgr.languageData.timeUtil_format, dt.Year, dt.Month, dt.Day, 0);
    }
}
