/*
 * Renders a login-reward activity. It shows one pooled ActivityRewardsItem per process step, the
 * activity date range, the whole days left, a countdown for the remainder, the login-day count,
 * and a progress bar with one marker per step. Each row's reward icons come from
 * onGetRewardsVoListHandler, which the controller assigns before calling SetData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LoadRewardsWindow : UIBasePane
{
    public UIPrefabPool rewardsItemPool;
    public UIGridPlusComp grid;
    public UIScrollView scrollView;
    public UILabel acitivityTimeLable;
    public UILabel dayLabel;
    public UIRichText loadValueLabel;
    public UITimeCountDownLabel timeLable;
    public UIPrefabPool progresPool;
    public UIGridPlusComp pgrid;
    public UIProgressBar progressBar;
    public UIWidget helpWidget;

    public delegate List<GameSmallHeadItemVO> OnGetRewardsVoListHandler(List<DailyQuestResourceReward> rInfos);

    public OnGetRewardsVoListHandler onGetRewardsVoListHandler;

    public ActivityRewardsItem.OnReceiveRewardBtnHandler mOnRewardBtnHandler;

    List<ActivityRewardsItem> aItems = new List<ActivityRewardsItem>();
    List<ProgressValueItem> pItems = new List<ProgressValueItem>();
    public void SetData(WelfareLogin wcData, List<WelfareProcessBaseInfo> sortList, GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
    {
        var count = wcData.mLoginProcess.Count;

        rewardsItemPool.SetSpawnCount(count, ref aItems);

        // With four or more rows the height is cellHeight*count+27, e.g. cellHeight 100 and count
        // 5 give 527. With fewer rows it matches the scroll panel's view height.
        helpWidget.height = (int)(count >= 4 ? grid.cellHeight * count + 27 : scrollView.panel.GetViewSize().y);
        for (int i = 0; i < count; i++)
        {
            var info = sortList[i];
            aItems[i].SetData(info, onGetRewardsVoListHandler(info.mRewards), scrollView, onSmallHeadItemClickHandler, mOnRewardBtnHandler, ActivityRewardsItem.WelffareState.load);
        }

        grid.repositionNow = true;

        acitivityTimeLable.text = string.Format("{0:yyyy.MM.dd}~{1:yyyy.MM.dd}", TimeUtil.ConvertIntDateTime(wcData.mBeginTime), TimeUtil.ConvertIntDateTime(wcData.mEndTime));

        DateTime dt = TimeUtil.ConvertIntDateTime(wcData.mEndTime - TimeUtil.GetNowUnixTicks());

        // The cast truncates, so 2.7 days left gives 2. Zero or less leaves dayLabel empty.
        int surplusDays = (int)(TimeUtil.ConvertIntDateTime(wcData.mEndTime) - System.DateTime.Now).TotalDays;

        dayLabel.text = surplusDays <= 0 ? string.Empty : (surplusDays + LanguageMgr.languageData.activityreward_dayname);

        // Subtracts the whole days already shown, so with 2.7 days left the countdown covers about
        // 0.7 of a day, roughly 16.8 hours.
        timeLable.SetValue(wcData.mEndTime - TimeUtil.GetNowUnixTicks() - surplusDays * 3600 * 24);

        loadValueLabel.text = string.Format("<font name='Arial' size='25' color='#ffffff'>{0}</font>{1}", wcData.mHasLoginDay, LanguageMgr.languageData.activityreward_dayname);

        progresPool.SetSpawnCount(count, ref pItems);

        // Integer division splits the bar width evenly among the markers, e.g. width 600 with 4
        // steps gives 150.
        pgrid.cellWidth = progressBar.backgroundWidget.width / count;

        // Progress is login days over the last step's requirement, e.g. 3 of 7 gives about 0.43.
        progressBar.value = (wcData.mHasLoginDay * 1.0f / wcData.mLoginProcess[count - 1].mNeedProcess);

        // The init flag attaches the onChange handler on the first SetData only. The handler hides
        // the bar's foreground while no login day has been recorded.
        if (!init)
        {
            EventDelegate.Set(progressBar.onChange, () =>
            {
                NGUITools.SetActive(progressBar.foregroundWidget.gameObject, wcData.mHasLoginDay != 0);
            });
            init = true;
        }


        for (int i = 0; i < count; i++)
        {
            // The second argument is false only for the last marker.
            pItems[i].SetData(wcData.mLoginProcess[i].mNeedProcess + LanguageMgr.languageData.activityreward_dayname, i != count - 1);
        }

        pgrid.repositionNow = true;

    }

    bool init = false;
}
