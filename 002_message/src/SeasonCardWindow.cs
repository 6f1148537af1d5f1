/*
 * Shows the month card: reward icons, a state derived from the end time and mTodayHasRecived, the
 * remaining days and a progress bar. CalcState picks one of five states, and SetData uses it to
 * decide whether the progress block and day label appear. GetLeftDayCount is shared by both, and
 * it counts the current partial day unless mTodayHasRecived is set.
 */
using System.Collections.Generic;
using UnityEngine;

public class SeasonCardWindow : UIBasePane
{
    const int MAX_DAY = 90;
    #region 编辑器
    public UIGridPlusComp grid;
    public UIPrefabPool gridPrefabPool;
    /// <summary>
    /// Fixed item slots; SetData reads one VO per slot, so mRewards must hold at least items.Count
    /// rewards.
    /// </summary>
    public List<GameSmallHeadItem> items = new List<GameSmallHeadItem>();

    public UIButton btClaim;
    public UIButton btBuyMonthCard;
    public UIButton btRule;

    public UILabel labelLeftDay;
    public GameObject ojProgress;
    public UILabel labelProgress;
    public UIProgressBar progressBar;

    public UIBossLabelColorState labelStateLeftDay;
    public MonthCardState monthCardState;
    #endregion


    public void SetData(MonthCard monthCard, GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
    {
        List<GameSmallHeadItemVO> vos = CreateVOList(monthCard.mRewards);
        for (int i = 0; i < items.Count; i++)
        {
            items[i].SetData(vos[i], onSmallHeadItemClickHandler, true);
        }
        grid.repositionNow = true;

        MonthCardState.State state = CalcState(monthCard);

       
        monthCardState.SetData(state);
        Debug.Log(state);

        int leftDayCount = GetLeftDayCount(monthCard.mEndTime, monthCard.mTodayHasRecived);
        // Progress shows when the card is unbought or has three or fewer valid days, and only
        // those short cases pass true to the day label's color state.
        switch (state)
        {
            case MonthCardState.State.UnBought:
                NGUITools.SetActive(ojProgress, true);
                SetProgress(monthCard);
                break;
            case MonthCardState.State.ManyDays_Claimed:
                NGUITools.SetActive(ojProgress, false);
                labelLeftDay.text = leftDayCount.ToString();
                labelStateLeftDay.SetData(false);
                break;

            case MonthCardState.State.ManyDays_UnClaimed:
                NGUITools.SetActive(ojProgress, false);
                labelLeftDay.text = leftDayCount.ToString();
                labelStateLeftDay.SetData(false);
                break;

            case MonthCardState.State.LessDays_Claimed:
                NGUITools.SetActive(ojProgress, true);
                SetProgress(monthCard);
                labelLeftDay.text = leftDayCount.ToString();
                labelStateLeftDay.SetData(true);
                break;

            case MonthCardState.State.LessDays_UnClaimed:
                NGUITools.SetActive(ojProgress, true);
                labelLeftDay.text = leftDayCount.ToString();
                labelStateLeftDay.SetData(true);
                SetProgress(monthCard);
                break;

        }
    }

    /// <summary>
    /// The label caps the shown progress at the target, and the bar is clamped to 0..1. Example:
    /// 150 of 100 shows "100/100" with a full bar.
    /// </summary>
    void SetProgress(MonthCard monthCard)
    {
        labelProgress.text = Mathf.Min(monthCard.mProcess, monthCard.mNeedValue) + "/" + monthCard.mNeedValue;
        progressBar.value = Mathf.Clamp01((float)monthCard.mProcess / monthCard.mNeedValue);
    }

    MonthCardState.State CalcState(MonthCard monthCard)
    {
        // A non-positive end time or one already past counts as unbought.
        if (monthCard.mEndTime <= 0 || monthCard.mEndTime < TimeUtil.GetNowUnixTicks())
        {
            return MonthCardState.State.UnBought;

        }

        int leftDayCount = GetLeftDayCount(monthCard.mEndTime, monthCard.mTodayHasRecived);
        // Adding back the day that GetLeftDayCount subtracts makes totalValidDay independent of
        // mTodayHasRecived. Example: 3.2 days left gives 3 + 1 = 4, a ManyDays state, while 2.9
        // days gives 3, a LessDays state.
        int totalValidDay = monthCard.mTodayHasRecived ? leftDayCount + 1 : leftDayCount;

        if (totalValidDay > 3)
        {
            if (monthCard.mTodayHasRecived)
            {
                return MonthCardState.State.ManyDays_Claimed;
            }
            return MonthCardState.State.ManyDays_UnClaimed;
        }


        if (monthCard.mTodayHasRecived)
        {
            return MonthCardState.State.LessDays_Claimed;
        }

        return MonthCardState.State.LessDays_UnClaimed;
    }

    int GetLeftDayCount(int endTime, bool hasTodayClaimed)
    {
        // Integer division drops the partial day and the +1 counts today. Example: 2.5 days left
        // gives 3, or 2 when today's reward has been received.
        int leftTime = endTime - TimeUtil.GetNowUnixTicks();
        int leftDay = leftTime / (24 * 3600);
        leftDay = leftDay + 1;

        if (hasTodayClaimed)
        {
            leftDay = leftDay - 1;
        }
        return leftDay;
    }


    #region 	获取奖励显示VO列表以及VO
    /// <summary>
    /// Builds one VO per reward, in order.
    /// </summary>
    List<GameSmallHeadItemVO> CreateVOList(List<DailyQuestResourceReward> rewardList)
    {
        List<GameSmallHeadItemVO> resultList = new List<GameSmallHeadItemVO>();
        foreach (DailyQuestResourceReward reward in rewardList)
        {
            resultList.Add(this.CreateVO(reward));
        }

        return resultList;
    }

    GameSmallHeadItemVO CreateVO(DailyQuestResourceReward reward)
    {
        return GameSmallHeadItemVOUtil.CreatSmallHeadItemVO(reward, reward.mRewardCount);
    }
    #endregion


}
