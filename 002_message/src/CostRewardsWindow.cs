/*
 * Shows one activity's consumption tiers, its date range, time left, amount consumed and a
 * segmented progress bar. SetData spawns one reward row per tier from the sorted list, while the
 * progress markers and bar position are computed from the record's own tier list in its stored
 * order. The bar position comes from three helpers: CreatCompareArr builds the threshold list,
 * GetChargeLevel finds the reached segment and GetLevelGapValue gives that segment's span.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CostRewardsWindow : UIBasePane
{
    public UIPrefabPool rewardsItemPool;

    public UIGridPlusComp grid;

    public UIScrollView scrollView;

    public UILabel acitivityTimeLable;

    public UILabel dayLabel;

    public UILabel costValueLabel;

    public UITimeCountDownLabel timeLable;

    public UIButton payMoneyBt;

    public UIPrefabPool progresPool;

    public UIGridPlusComp pgrid;

    public UIProgressBar progressBar;

    public UIWidget helpWidget;

    public delegate List<GameSmallHeadItemVO> OnGetRewardsVoListHandler(List<DailyQuestResourceReward> rInfos);
    public OnGetRewardsVoListHandler onGetRewardsVoListHandler;

    public ActivityRewardsItem.OnReceiveRewardBtnHandler mOnRewardBtnHandler;

    private bool init = false;
    private List<ActivityRewardsItem> aItems = new List<ActivityRewardsItem>();
    private List<ProgressValueItem> pItems = new List<ProgressValueItem>();
    public void SetData(WelfareConsume wcData, List<WelfareProcessBaseInfo> sortList, GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
    {
        int cout = wcData.mConsumeProcess.Count;
        rewardsItemPool.SetSpawnCount<ActivityRewardsItem>(cout, ref aItems);
        // With four or more rows the helper height covers all rows plus 27; otherwise it matches
        // the panel's view height. Example: cellHeight 120 and 5 rows give 627.
        helpWidget.height = cout >= 4 ? (int)(grid.cellHeight * cout + 27) : (int)scrollView.panel.GetViewSize().y;
        for (int i = 0; i < cout; i++)
        {
            WelfareProcessBaseInfo info = sortList[i];
            aItems[i].SetData(info, onGetRewardsVoListHandler(info.mRewards), scrollView, onSmallHeadItemClickHandler, mOnRewardBtnHandler, ActivityRewardsItem.WelffareState.cost);
            grid.repositionNow = true;            
        }
        acitivityTimeLable.text = string.Format("{0:yyyy.MM.dd}~{1:yyyy.MM.dd}", TimeUtil.ConvertIntDateTime(wcData.mBeginTime), TimeUtil.ConvertIntDateTime(wcData.mEndTime));

        // Whole days left, truncated; the day label is blank when this is zero or less.
        int day = (int)(TimeUtil.ConvertIntDateTime(wcData.mEndTime) - System.DateTime.Now).TotalDays;
        LogWrapper.LogInfo("day" + day);
        dayLabel.text = day <= 0 ? String.Empty : (day + LanguageMgr.languageData.activityreward_dayname);
        // The countdown gets the time to the end minus day*24*3600, so beside the day label it
        // shows only the part under a day.
        timeLable.SetValue(wcData.mEndTime - TimeUtil.GetNowUnixTicks() - day*24*3600, true);
        costValueLabel.text = wcData.mHasConsume.ToString();

        progresPool.SetSpawnCount<ProgressValueItem>(cout, ref pItems);
        // Markers share the bar's background width equally, one cell per tier.
        pgrid.cellWidth = progressBar.backgroundWidget.width / cout;

        List<int> compareList = CreatCompareArr(wcData.mConsumeProcess);

        int cLevel = GetChargeLevel(wcData.mHasConsume, compareList);
        int cValue = compareList[cLevel];
        int gapValue = GetLevelGapValue(cLevel, compareList);

        // Each tier is one 1/cout slice; the reached level fills whole slices and the remainder is
        // the fraction of the current gap. Example: needs 100, 300, 600 give thresholds 0, 100,
        // 300, 600 and cout 3; consumption 200 gives level 1, cValue 100, gap 200, so 1/3 + 1/3 *
        // 0.5 = 0.5.
        progressBar.value = cLevel * 1.0f / cout + (1.0f / cout) * (gapValue != 0 ? (wcData.mHasConsume - cValue) * 1.0f / gapValue : 0);

        // The init flag keeps the onChange listener from being registered again on later SetData
        // calls.
        if (!init)
        {
            EventDelegate.Set(progressBar.onChange, () =>
                {
                NGUITools.SetActive(progressBar.foregroundWidget.gameObject, wcData.mHasConsume != 0);
                });
            init = true;
        }

        for (int i = 0; i < cout; i++)
        {
            // Each marker shows its tier's required amount; the second argument is false only for
            // the last marker.
            pItems[i].SetData(wcData.mConsumeProcess[i].mNeedProcess.ToString(), i != cout - 1);
        }
        pgrid.repositionNow = true;
    }

    /// <summary>
    /// Returns the index of the last threshold not above value, or count - 1 once every threshold
    /// is reached. Example: 200 against 0, 100, 300, 600 stops at 300 and returns 1.
    /// </summary>
    private int GetChargeLevel(int value, List<int> infos)
    {
        int count = infos.Count;
        for (int i = 0; i < count; i++)
        {
            if (value < infos[i])
                return i - 1;
        }
        return count - 1;
    }

    private List<int> CreatCompareArr(List<WelfareProcessBaseInfo> infos)
    {
        List<int> arr = new List<int>();
        int count = infos.Count;
        // A leading 0 is added only when the first tier needs more than zero, so the bar has a
        // starting threshold; with no tiers the list stays empty.
        if (count > 0 && infos[0].mNeedProcess>0)
        {
            arr.Add(0);
        }
        for (int i = 0; i < count; i++)
        {
            arr.Add(infos[i].mNeedProcess);
        }
        return arr;
    }

    private int GetLevelGapValue(int cLevel, List<int> infos)
    {
        // At the top threshold there is no next gap, and the zero return makes SetData add no
        // partial slice.
        if (cLevel == (infos.Count - 1))
        {
            return 0;
        }
        return infos[cLevel + 1] - infos[cLevel];
    }

}
