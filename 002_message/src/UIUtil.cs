/*
 * Static helpers that format second counts as clock text, read the current Unix time in seconds,
 * and put a prefix before each character of a number.
 */
using System;
using UnityEngine;

public class UIUtil
{
    // 秒转换hh:mm:ss
    public static string SecondsToHHMMSS(int count)
    {
        // 先把秒换回小时分钟秒
        int hour = count / 3600;
        // Example: 3725 gives hour 1, remainder 125, min 2 and sec 5, so the result is "01:02:05".
        int remainder = count % 3600;
        int min = remainder / 60;
        int sec = remainder % 60;
        return ((hour >= 10) ? "" : "0") + hour + ":"
            + ((min >= 10) ? "" : "0") + min + ":"
            + ((sec >= 10) ? "" : "0") + sec;
    }

    // 秒转换mm:ss
    public static string SecondsToMMSS(int count)
    {
        // 先把秒换回分钟秒
        int min = count / 60;
        int sec = count % 60;
        return ((min >= 10) ? "" : "0") + min + ":"
            + ((sec >= 10) ? "" : "0") + sec;
    }

    public static long GetNowUnixTicks()
    {
        DateTime begTime = new DateTime(1970, 1, 1);
        // Ticks are 100 ns each, so dividing by 10,000,000 gives whole seconds since 1970.
        long nowTick = (DateTime.UtcNow.Ticks - begTime.Ticks) / 10000000;
        return nowTick;
    }

    public static string GetBitmapNumberWithPrefix(int realNumber, string prefix)
    {
        char[] cs = realNumber.ToString().ToCharArray();
        int length = cs.Length;
        string result = string.Empty;
        for (int i = 0; i < length; ++i)
        {
            // Every character gets the prefix, including a minus sign: -12 with prefix p gives
            // "p-p1p2".
            result += prefix + cs[i];
        }

        return result;
    }
}
