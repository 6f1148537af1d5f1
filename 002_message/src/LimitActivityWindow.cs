/*
 * Displays the three activity entries. The boss entry shows its daily hours and an in-progress
 * marker, while the arena and magic-weapon entries are shown only while their begin/end range
 * contains the current time. Each change of entry visibility asks the grid to reposition.
 */
using System;
using UnityEngine;

public class LimitActivityWindow : UIBasePane
{
    public UIGridPlusComp grid;

    public GameObject boss_ojIng;
    public UILabel boss_labelTime;
    public UIEventListener boss_itemClickListener;
    public GameObject arena_ojItem;
    public UIRichText arena_richTxtTime;
    public UIEventListener arean_itemClickListener;
    public GameObject magicWeapon_ojItem;
    public UIRichText magicWeapon_richTxtTime;
    public UIEventListener magicWeapon_itemClickListener;

    public LimitActivityWindow()
    {
    }

    public void SetBossData(int openSeconds, int endSeconds)
    {
        // Both ends are formatted as hours and minutes from seconds of the day, and the label is
        // set whether or not the boss is running.
        boss_labelTime.text = GetHourMinStr(openSeconds) + "~" + GetHourMinStr(endSeconds);
        int todaySeconds = TimeUtil.GetServerTodaySeconds();
        // Both bounds are inclusive, so the marker shows at exactly the open second and the end
        // second.
        if (todaySeconds >= openSeconds && todaySeconds <= endSeconds)
        {
            NGUITools.SetActive(boss_ojIng, true);
        }
        else 
        {
            NGUITools.SetActive(boss_ojIng, false);
        }
    }
    public void SetArenaData(int beginTime, int endTime)
    {
        SetCommonItemData(arena_ojItem, arena_richTxtTime, beginTime, endTime);
    }

    public void SetMagicWeaponData(int beginTime, int endTime)
    {
        SetCommonItemData(magicWeapon_ojItem, magicWeapon_richTxtTime, beginTime, endTime);
    }

    void SetCommonItemData(GameObject ojItem, UIRichText richTxtTime, int beginTime, int endTime)
    {
        // Unlike the boss entry, this compares against a full timestamp, and both ends are shown
        // with their dates.
        int nowSecond = TimeUtil.GetNowUnixTicks();
        if (nowSecond >= beginTime && nowSecond <= endTime)
        {
            NGUITools.SetActive(ojItem, true);
            // The time text is written only when the entry is visible; a hidden entry keeps
            // whatever text it had.
            richTxtTime.text = GenTimeRichTxt(beginTime, endTime);
        }
        else
        {
            NGUITools.SetActive(ojItem, false);
        }
        // Set on both paths, since hiding or showing an entry changes the grid layout.
        grid.repositionNow = true;
    }

    string GenTimeRichTxt(int beginTime, int endTime)
    {
        DateTime beginTimeDate = TimeUtil.ConvertIntDateTime(beginTime);
        DateTime endTimeDate = TimeUtil.ConvertIntDateTime(endTime);

        // Each end prints its date in a shadowed green Arial span followed by its plain hour and
        // minute.
        return string.Format("<font name='Arial' size='21' color='#8dc513'><effect style='shadow' color='#251a10' x='1' y='1'>{0}</effect></font> {1}~ <font name='Arial' size='21' color='#8dc513'><effect style='shadow' color='#251a10' x='1' y='1'>{2}</effect></font> {3}", GenYearMonthDayStr(beginTimeDate), GenHourMinStr(beginTimeDate), GenYearMonthDayStr(endTimeDate), GenHourMinStr(endTimeDate));
    }

    string GenYearMonthDayStr(DateTime dateTime)
    {
        return string.Format("{0:yyyy.MM.dd}", dateTime);
    }

    string GenHourMinStr(DateTime dateTime)
    {
        return string.Format("{0:HH:mm}", dateTime);
    }

    int GetTodaySeconds()
    {
        TimeSpan ts = DateTime.Now - DateTime.Today;
        int secondsOfToday = (int)(ts.Ticks / 10000000);
        return secondsOfToday;
    }

    string GetHourMinStr(int seconds)
    {
        // For 34200 seconds, hour is 9 and minute is (34200 % 3600) / 60 = 30, giving "09:30".
        int hour = seconds / 3600;
        int minute = (seconds % 3600) / 60;

        string hourStr = hour.ToString();
        if (hour < 10) 
        {
            hourStr = "0" + hour;
        }

        string minuteStr = minute.ToString();
        if (minute < 10)
        {
            minuteStr = "0" + minute;
        }

        return hourStr + ":" + minuteStr;
    }

    public void Dispose()
    {
    }
}
