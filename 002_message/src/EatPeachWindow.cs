/*
 * Shows a timed peach-eating event window. It switches between a waiting look and an eating look
 * by comparing server time with three daily hour windows. SetData stores the windows and the
 * mCanReciveChicken flag, draws once and then polls ShowState every second. ShowState asks
 * GetEatPeachTimeType for the current phase and redraws the texts and style only when the phase
 * changes. GetEatPeachTimeType also sets the flag to true whenever the time falls between or
 * outside the windows, which is how a used window unlocks the next one. PlayEatPeachEffect plays
 * the effect and later calls back so the owner can reload data.
 */
using System.Collections;
using UnityEngine;

public class EatPeachWindow : UIBasePane
{
    public UIRichText titleDescText;
    public UIRichText tipsDescText;
    public UIButton eatButton;
    public UISprite peach;
    public UISprite peachFlower;
    public GameObject effectPeach;
    /// <summary>
    /// Style switcher driven by SetState; it resolves State enum names.
    /// </summary>
    public EatPeachWindowState windowState;

    public enum State
    {
        WaitState = 0,
        EatState = 1,
    }

    /// <summary>
    /// Phases returned by GetEatPeachTimeType; init is never returned, so it only marks that
    /// nothing has been drawn yet.
    /// </summary>
    enum EatPeachTimeType
    {
        WaitTime = 0,
        EatTime_1 = 1,
        MiddleWaitTime = 2,
        EatTime_2 = 3,
        MiddleWaitTime_2 = 4,
        EatTime_3 = 5,
        init = 6,
    }

    /// <summary>
    /// When false inside an open window, that window counts as used, and the following wait phase
    /// is shown instead.
    /// </summary>
    private bool mCanReciveChicken;
    /// <summary>
    /// Each zone holds a begin hour at index 0 and an end hour at index 1; all three are read on
    /// every poll, so each needs at least two entries.
    /// </summary>
    private int[] mOpenZone_1;
    private int[] mOpenZone_2;
    private int[] mOpenZone_3;
    private EatPeachTimeType mPeachTimeType;
    public ControllerVoidDelegate mOnRefreshData;

    public void SetState(State state)
    {
        windowState.styleState = state.ToString();
    }

    public void SetData(int[] openZone_1, int[] openZone_2, int[] openZone_3, bool canReciveChicken, ControllerVoidDelegate onRefreshData)
    {
        mOnRefreshData = onRefreshData;
        NGUITools.SetActive(effectPeach.gameObject, false);
        // Resetting to init forces the ShowState call below to redraw, since no real phase equals
        // init.
        mPeachTimeType = EatPeachTimeType.init;
        mOpenZone_1 = openZone_1;
        mOpenZone_2 = openZone_2;
        mOpenZone_3 = openZone_3;
        mCanReciveChicken = canReciveChicken;
        ShowState();
        // Polls once per second so the window changes its look when a phase boundary passes while
        // it is open.
        InvokeRepeating("ShowState", 1f, 1f);
    }

    public void PlayEatPeachEffect()
    {
        NGUITools.SetActive(peach.gameObject, false);
        NGUITools.SetActive(peachFlower.gameObject, false);
        NGUITools.SetActive(effectPeach.gameObject, false);
        // Turning the effect off before on makes it re-enable even when it was already active.
        NGUITools.SetActive(effectPeach.gameObject, true);
        // After 1.8 seconds the owner's refresh callback runs, if one was given.
        StartCoroutine(ChangeShowState(1.8f));
    }

    IEnumerator ChangeShowState(float time)
    {
        yield return new WaitForSeconds(time);
        if (null != mOnRefreshData)
        {
            mOnRefreshData();
        }
    }

    string timeDescHtml(int timeBeg, int timeEnd)
    {
        string timeBegStr = string.Format("<font name='Arial'>{0}</font>", timeBeg);
        string timeEndStr = string.Format("<font name='Arial'>{0}</font>", timeEnd);
        string descStr = string.Format(LanguageMgr.languageData.activity_EatPeachTips_1, timeBegStr, timeEndStr);
        return string.Format("<font color='#ff0000'>{0}</font>", descStr);
    }

    void ShowState()
    {
        EatPeachTimeType curEatPeachTimeType = GetEatPeachTimeType();
        // Redraw only on a phase change; otherwise the per-second poll would rewrite the texts on
        // every tick.
        if (mPeachTimeType == curEatPeachTimeType)
            return;

        mPeachTimeType = curEatPeachTimeType;

        int timeBegHour = 0;
        int timeEndHour = 0;
        // The tip names the window being waited for: zone 2 during MiddleWaitTime, zone 3 during
        // MiddleWaitTime_2, and zone 1 otherwise, which covers WaitTime before the first window
        // and after the last.
        if (EatPeachTimeType.MiddleWaitTime == mPeachTimeType)
        {
            timeBegHour = mOpenZone_2[0];
            timeEndHour = mOpenZone_2[1];
        }
        else if (EatPeachTimeType.MiddleWaitTime_2 == mPeachTimeType)
        {
            timeBegHour = mOpenZone_3[0];
            timeEndHour = mOpenZone_3[1];
        }
        else
        {
            timeBegHour = mOpenZone_1[0];
            timeEndHour = mOpenZone_1[1];
        }
        // Matches WaitTime, MiddleWaitTime and MiddleWaitTime_2 by enum name; the EatTime phases
        // take the eat branch, which leaves the tip text unchanged.
        if (mPeachTimeType.ToString().IndexOf("WaitTime") >= 0)
        {
            SetState(State.WaitState);
            tipsDescText.text = string.Format(LanguageMgr.languageData.activity_EatPeachTips_2, tipsTimeDescHtml(timeBegHour, timeEndHour));
            titleDescText.text = string.Format(LanguageMgr.languageData.activity_EatPeachTipsEnd, timeDescHtml(mOpenZone_1[0], mOpenZone_1[1]),
                                              timeDescHtml(mOpenZone_2[0], mOpenZone_2[1]), timeDescHtml(mOpenZone_3[0], mOpenZone_3[1]));
            
        }
        else
        {
            SetState(State.EatState);
            titleDescText.text = string.Format(LanguageMgr.languageData.activity_EatPeachTipsBegin, timeDescHtml(mOpenZone_1[0], mOpenZone_1[1]),
                                              timeDescHtml(mOpenZone_2[0], mOpenZone_2[1]), timeDescHtml(mOpenZone_3[0], mOpenZone_3[1]));
        }
    }

    string tipsTimeDescHtml(int timeBeg, int timeEnd)
    {
        string timeBegStr = string.Format("<font name='Arial'>{0}</font>", timeBeg);
        string timeEndStr = string.Format("<font name='Arial'>{0}</font>", timeEnd);
        // Example: hours 18 and 20 give 18~20, each number in Arial, all inside a yellow font tag.
        string descStr = string.Format("{0}~{1}", timeBegStr, timeEndStr);
        return string.Format("<font color='#fff000'>{0}</font>", descStr);
    }

    EatPeachTimeType GetEatPeachTimeType()
    {
        int time_1_beg = TimeUtil.ConvertTodayDateTimeInt(mOpenZone_1[0], 0);
        int time_1_end = TimeUtil.ConvertTodayDateTimeInt(mOpenZone_1[1], 0);

        int time_2_beg = TimeUtil.ConvertTodayDateTimeInt(mOpenZone_2[0], 0);
        int time_2_end = TimeUtil.ConvertTodayDateTimeInt(mOpenZone_2[1], 0);

        int time_3_beg = TimeUtil.ConvertTodayDateTimeInt(mOpenZone_3[0], 0);
        int time_3_end = TimeUtil.ConvertTodayDateTimeInt(mOpenZone_3[1], 0);

        // The branches assume zone 1 ends before zone 2 begins and zone 2 ends before zone 3
        // begins; window ends are inclusive. Example with zones 12-14, 18-20 and 21-23: at 13:00
        // with the flag false the result is MiddleWaitTime, at 15:00 the flag becomes true, and at
        // 19:00 the result is EatTime_2.
        int cur_time = TimeUtil.GetServerNowUnixTicks();
        if (cur_time >= time_1_beg && cur_time <= time_1_end)
        {
            if (!mCanReciveChicken)
                return EatPeachTimeType.MiddleWaitTime;
            return EatPeachTimeType.EatTime_1;
        }
        else if (cur_time > time_1_end && cur_time < time_2_beg)
        {
            mCanReciveChicken = true;
            return EatPeachTimeType.MiddleWaitTime;
        }
        else if (cur_time >= time_2_beg && cur_time <= time_2_end)
        {
            if (!mCanReciveChicken)
                return EatPeachTimeType.MiddleWaitTime_2;
            return EatPeachTimeType.EatTime_2;
        }
        else if (cur_time > time_2_end && cur_time < time_3_beg)
        {
            mCanReciveChicken = true;
            return EatPeachTimeType.MiddleWaitTime_2;
        }
        else if (cur_time >= time_3_beg && cur_time <= time_3_end)
        {
            if (!mCanReciveChicken)
                return EatPeachTimeType.WaitTime;
            return EatPeachTimeType.EatTime_3;
        }
        else
        {
            // Before the first window or after the last, the flag is set to true so zone 1 opens
            // as eatable.
            mCanReciveChicken = true;
            return EatPeachTimeType.WaitTime;
        }
    }
}
