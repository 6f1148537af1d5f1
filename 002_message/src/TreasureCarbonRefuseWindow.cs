/*
 * Shows the avoid-war popup: the price tip, the item count and a countdown to when protection
 * ends. Between midnight and 10:00 the countdown is stretched to at least 10:00 today. The State
 * enum is exposed to UIStyleStateItem through TreasureCarbonRefuseWindowState.
 */
using System;
using UnityEngine;

public class TreasureCarbonRefuseWindow : UIBasePane
{
    public enum State
    {
        NormalState = 0,
        SystemState = 1
    }


    public UIRichText mTipsLabel;
    public UITimeCountDownLabel mTimeCountLabel;
    public GameObject mCountDownPanel;
    public UIRichText mPropCountLabel;
    public UIButton mDoPropBtn;
    public UIButton mDoMoneyBtn;
    public UIButton mCloseBtn;

    private State mState;

    public State state
    {
        get { return mState; }
        set { mState = value; }
    }

    public void SetData(int happenTime, int refusePropCount, int needMoney)
    {
        mTipsLabel.text = string.Format(LanguageMgr.languageData.treasureCarbon_useFreeItem, needMoney);
        mPropCountLabel.text = string.Format(LanguageMgr.languageData.treasureCarbon_nowItemNum, refusePropCount);
        StartTimeCountDown(happenTime);
    }

    private void StartTimeCountDown(int happenTime)
    {
        DateTime today = DateTime.Today;
        DateTime cycTime = today.AddHours(10);
        // Before 10:00 local time, the end is raised to today's 10:00 (converted to UTC then to an
        // int via TimeUtil) if that is later. For example, protection ending at 08:00, viewed at
        // 07:00, counts down to 10:00 instead.
        if (DateTime.Now >= today && DateTime.Now < cycTime)
        {
            DateTime time = cycTime.ToUniversalTime();
            int dtTime = TimeUtil.ConvertDateTimeInt(time);
            if (dtTime > happenTime)
            {
                happenTime = dtTime;
            }
        }
        int leftTime = happenTime - TimeUtil.GetNowUnixTicks();
        // An end time that has already passed hides the countdown panel. Otherwise the panel hides
        // itself when the label's countdown finishes.
        if (leftTime <= 0)
        {
            NGUITools.SetActive(mCountDownPanel, false);
        }
        else
        {
            NGUITools.SetActive(mCountDownPanel, true);
            mTimeCountLabel.SetValue(leftTime, true);
            mTimeCountLabel.onCountFinishHandler = delegate ()
            {
                NGUITools.SetActive(mCountDownPanel, false);
            };
        }
    }
}

public class TreasureCarbonRefuseWindowState : UIStyleStateItem
{
    protected override Type stateType
    {
        get
        {
            return typeof(TreasureCarbonRefuseWindow.State);
        }
    }
}
