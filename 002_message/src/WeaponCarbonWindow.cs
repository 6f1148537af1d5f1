/*
 * Top of the duplicate list screen. SetData stores the double-reward window, fills the challenge
 * count and cost tip, shows the first server buff's opener and countdown, and hands the click and
 * expiry handlers to the container before giving it the duplicates. The double-reward label splits
 * the remaining time into whole days plus a countdown of the rest. It refreshes itself when that
 * countdown ends and calls onRefreshDataHandler once the window closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WeaponCarbonWindow : UIBasePane
{
    public delegate void OnChangePageDataHandler();
    public delegate void RefreshDataHandler();

    public WeaponCarbonContainer container;

    public UIButton buffBtn;
    public UILabel mBuffCloseTips;
    public UITimeCountDownLabel timeCountLabel;


    public UISwipeComp swipCom;

    private int mBeginTime;
    private int mEndTime;
    private int mDay;
    public UILabel ChallengeNumValue;

    public UIRichText mPowerTip;

    // 规则说明
    public UIButton ruleButton;

    public UIButton addButton;

    public GameObject doubleLabelObj;
    public UILabel dayLabel;
    public UITimeCountDownLabel doubleTimeLabel;
    public RefreshDataHandler onRefreshDataHandler;

    public void SetData(List<MagicWeaponDuplicate> infos, List<ServerBuff> buffs, int challgeNum, WeaponCarbonItem.OnClickItemHandler onClickItemHandler, WeaponCarbonItem.OnFinishCountTimeHandler onFinishCountTimeHandler, int beginTime, int endTime)
    {
        mBeginTime = beginTime;
        mEndTime = endTime;
        SetDoubleRewardTimeValue();
        ChallengeNumValue.text = string.Format("{0}", challgeNum);
        // The cost shown is the literal 5 inside the markup, not a value passed in.
        mPowerTip.text = string.Format(LanguageMgr.languageData.magicWC_EveryTimeConsume, "<img name='enegryIcon'></img><font name='Arial' size='22' color='aeff00'>5</font>");
        SetServerBuffs(buffs);
        container.onClickItemHandler = onClickItemHandler;
        container.onFinishCountTimeHandler = onFinishCountTimeHandler;
        container.SetGameItemData(new ArrayList(infos));
    }


    /// <summary>
    /// Only the first buff is shown; with no buffs the tips hide and dragHighlight is set true, and
    /// with any buff it is set false.
    /// </summary>
    public void SetServerBuffs(List<ServerBuff> buffs)
    {
        buffBtn.dragHighlight = buffs.Count == 0;
        NGUITools.SetActive(mBuffCloseTips.gameObject, buffs.Count != 0);
        if (buffs.Count > 0)
        {
            mBuffCloseTips.text = buffs[0].mOpenUserName;
            StartTimeCountDown(buffs[0].mEndTime);
        }
    }

    /// <summary>
    /// A buff end time already past hides the tips at once; otherwise the label counts down and
    /// hides them at zero. Assigning the finish handler replaces any earlier one.
    /// </summary>
    private void StartTimeCountDown(int happenTime)
    {
        int layGapTime = happenTime - TimeUtil.GetNowUnixTicks();
        if (layGapTime <= 0)
        {
            FreshTime(true);
            return;
        }
        timeCountLabel.SetValue(layGapTime, true);
        timeCountLabel.onCountFinishHandler = delegate()
        {
            FreshTime(true);
        };
    }

    /// <summary>
    /// Hides the buff tips only when both flags are true; freshCall defaults to true, and every
    /// caller here passes gapTimeIsZero as true.
    /// </summary>
    private void FreshTime(bool gapTimeIsZero, bool freshCall = true)
    {
        if (gapTimeIsZero)
        {
            if (freshCall)
            {
                buffBtn.dragHighlight = false;
                NGUITools.SetActive(mBuffCloseTips.gameObject, false);
            }
        }
    }

    /// <summary>
    /// Removes only the click handler from the container; the expiry handler stays assigned.
    /// </summary>
    public void Dispose(WeaponCarbonItem.OnClickItemHandler onClickItemHandler)
    {
        container.onClickItemHandler -= onClickItemHandler;
    }

    /// <summary>
    /// Inside the window it sets container.isDoubleTime and splits the time left: 2 days 5 hours
    /// gives mDay 2, a day label of 2 plus the day word, and a countdown of end minus now minus
    /// 2*24*3600 seconds, about 5 hours. Under a day, mDay is 0, the day label is empty and the
    /// countdown covers the whole remainder. Outside the window the label hides and isDoubleTime is
    /// false.
    /// </summary>
    private void SetDoubleRewardTimeValue()
    {
        DateTime mBeginDateTime = TimeUtil.ConvertIntDateTime(mBeginTime);
        DateTime mEndDateTime = TimeUtil.ConvertIntDateTime(mEndTime);
        DateTime nowDateTime = DateTime.Now;
        if (nowDateTime >= mBeginDateTime && nowDateTime <= mEndDateTime)
        {
            NGUITools.SetActive(doubleLabelObj, true);
            container.isDoubleTime = true;
            mDay = (mEndDateTime - nowDateTime).Days;
            dayLabel.text = mDay <= 0 ? string.Empty : mDay + LanguageMgr.languageData.activityreward_dayname;
            doubleTimeLabel.SetValue(mEndTime - TimeUtil.GetNowUnixTicks() - mDay * 24 * 3600, true);
            doubleTimeLabel.onCountFinishHandler = new UITimeCountDownLabel.OnTimeCountFinishHandler(DoubleTimeCountFinishaHandler);
            // While whole days remain, each tick resets the label to normalColor.
            doubleTimeLabel.onTimeUpdateHandler = delegate(string timeStr, Color mColor)
            {
                if (mDay > 0)
                {
                    doubleTimeLabel.GetComponent<UILabel>().color = doubleTimeLabel.normalColor;
                }
            };
        }
        else
        {
            NGUITools.SetActive(doubleLabelObj, false);
            container.isDoubleTime = false;
        }
    }

    /// <summary>
    /// When the countdown of the sub-day part ends with days left, the whole split is recomputed;
    /// otherwise the window is over, so the label hides, double time is cleared and the owner is
    /// asked to refresh.
    /// </summary>
    private void DoubleTimeCountFinishaHandler()
    {
        if (mDay > 0)
        {
            SetDoubleRewardTimeValue();
        }
        else
        {
            NGUITools.SetActive(doubleLabelObj, false);
            container.isDoubleTime = false;
            if (onRefreshDataHandler != null)
            {
                onRefreshDataHandler();
            }
        }
    }
}
