using System;

/// <summary>
/// Unix-second times. The client clock is the reference; the server's clock differs by
/// mServerOffset, learnt from the push channel's ping (SetServerTime).
/// </summary>
public static class TimeUtil
{
    private static readonly DateTime mEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    private static int mServerOffset = 0;

    public static void SetServerTime(int serverTime)
    {
        // The offset is server minus client seconds. A server time of 1000 with a client time of
        // 990 gives 10, which GetServerNowUnixTicks adds and ConvertServerTime subtracts.
        mServerOffset = serverTime - GetNowUnixTicks();
    }

    public static int GetNowUnixTicks()
    {
        // Whole seconds only; the cast drops the fraction.
        return (int)(DateTime.UtcNow - mEpoch).TotalSeconds;
    }

    public static int GetServerNowUnixTicks()
    {
        return GetNowUnixTicks() + mServerOffset;
    }

    /// <summary>
    /// A server timestamp as the same moment on the client clock.
    /// </summary>
    public static int ConvertServerTime(int serverTime)
    {
        return serverTime - mServerOffset;
    }

    public static DateTime ConvertIntDateTime(int time)
    {
        // The result is in the device's time zone, so the "server day" used below is the server's
        // moment seen on the local calendar.
        return mEpoch.AddSeconds(time).ToLocalTime();
    }

    public static int ConvertDateTimeInt(DateTime time)
    {
        return (int)(time.ToUniversalTime() - mEpoch).TotalSeconds;
    }

    private static DateTime ServerNow()
    {
        return ConvertIntDateTime(GetServerNowUnixTicks());
    }

    /// <summary>
    /// Today's (server day) hour:minute as a timestamp.
    /// </summary>
    public static int ConvertTodayDateTimeInt(int hour, int minute)
    {
        return ConvertDateTimeInt(ServerNow().Date.AddHours(hour).AddMinutes(minute));
    }

    public static int GetServerTodaySeconds()
    {
        return (int)ServerNow().TimeOfDay.TotalSeconds;
    }

    public static int GetTodayRemainSeconds()
    {
        // At midnight GetServerTodaySeconds is 0 and this gives 86400.
        return 24 * 3600 - GetServerTodaySeconds();
    }

    /// <summary>
    /// Monday is 1, Sunday 7.
    /// </summary>
    public static int GetTodayDayOfWeek()
    {
        DayOfWeek d = ServerNow().DayOfWeek;
        // DayOfWeek numbers Sunday 0 and Monday to Saturday 1 to 6, so only Sunday needs mapping.
        return d == DayOfWeek.Sunday ? 7 : (int)d;
    }

    public static bool IsTodayTime(int time)
    {
        // Compares against the client clock, without the server offset.
        return ConvertIntDateTime(time).Date == DateTime.Now.Date;
    }

    /// <summary>
    /// Whole calendar days from the given time's day to today.
    /// </summary>
    public static int GetTimeDiffDays(int time)
    {
        return (int)(DateTime.Now.Date - ConvertIntDateTime(time).Date).TotalDays;
    }

    public static string GetTimeDurationSoFar(int time)
    {
        LanguageData lang = LanguageMgr.languageData;
        // A time ahead of the client clock gives negative seconds and falls to "just now".
        int seconds = GetNowUnixTicks() - time;
        if (seconds < 60)
        {
            return lang.timeUtil_justNow;
        }
        if (seconds < 3600)
        {
            return seconds / 60 + lang.timeUtil_minute;
        }
        if (seconds < 24 * 3600)
        {
            return seconds / 3600 + lang.timeUtil_hour;
        }
        if (seconds < 30 * 24 * 3600)
        {
            return seconds / (24 * 3600) + lang.timeUtil_day;
        }
        // Months count as 30 days each.
        return seconds / (30 * 24 * 3600) + lang.timeUtil_month;
    }

    public static string GetTimeDurationSoFarForFaction(int time)
    {
        LanguageData lang = LanguageMgr.languageData;
        if (time <= 0)
        {
            return lang.timeUtil_notContribute;
        }
        int days = GetTimeDiffDays(time);
        if (days <= 0)
        {
            return lang.timeUtil_todayContribute;
        }
        if (days >= 7)
        {
            return lang.timeUtil_7Contribute;
        }
        return string.Format(lang.timeUtil_countTimeContribute, days);
    }

    public static string FormatTimeToCN(int time)
    {
        DateTime t = ConvertIntDateTime(time);
        return string.Format(LanguageMgr.languageData.timeUtil_format, t.Year, t.Month, t.Day, t.Hour);
    }
}
