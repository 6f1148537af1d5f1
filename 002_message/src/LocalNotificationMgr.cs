/*
 * Schedules local notifications: a daily one at 11:59, a one-time one when energy refills, and a
 * daily world-boss reminder two minutes before the boss opens. The hour-and-minute overload of
 * PushLocalNotify picks the next time that hour and minute occurs and passes it to the DateTime
 * overload. That overload converts the time to epoch milliseconds and clears and then re-posts the
 * same id. Only the Android branches call into native code, through PluginMgr.Call. The static
 * notificationEnable flag gates registration and every push, but not ClearNotifications.
 */
using UnityEngine;
using System;

/// <summary>
/// 推送管理器
/// </summary>
/// 
public class LocalNotificationMgr
{
    /// <summary>
    /// Both RegisteredALLNotification and the DateTime overload check this flag, so turning it off
    /// also blocks direct calls to either PushLocalNotify overload.
    /// </summary>
    public static bool notificationEnable=true;
	/// <summary>
	/// 注册推送
    /// 1. 各个时间段，白天晚上的推送
    /// 2. 体力已满
    /// 3. 世界boss
	/// </summary>
	public static void RegisteredALLNotification()
	{
        if (!notificationEnable) return;

		// 11点
		PushLocalNotify(0, LanguageMgr.languageData.notify_Pantao, 11, true, 59);

        
		
		// This guard covers only the energy and boss notices, so the 11:59 notice is still
		// scheduled while GameApp or its modules are not yet built.
		if (GameApp.Inst != null && GameApp.Inst.ModuleMgr != null)
		{
			IUser moduleUser = GameApp.Inst.ModuleMgr.GetModule<IUser>();
			if (moduleUser != null)
			{
                // 体力已满
                int nPoint;
                int nLeft;
                moduleUser.GetEnergyLeftTime(out nPoint, out nLeft);
                // nLeft is a count of seconds, since it feeds AddSeconds below; a refill five
                // seconds away or less gets no notice.
                if (nLeft > 5)
		        {
                    // Id 3 does not repeat, so each registration replaces the pending energy
                    // notice with one based on the current refill time.
                    PushLocalNotify(3, LanguageMgr.languageData.notify_energy, DateTime.Now.AddSeconds(nLeft), false);
                }
			}

			IWorldBoss moduleBoss = GameApp.Inst.ModuleMgr.GetModule<IWorldBoss>();
			if (moduleBoss != null)
			{
			    // 世界boss, 时间提前2分钟提示
			    int nOpenTime;
			    int nEndTime;
			    moduleBoss.GetOpenTime(out nOpenTime, out nEndTime);
			    // Fires two minutes before the boss opens; 75600 seconds (21:00) becomes 75480, so
			    // 20:58.
			    nOpenTime = nOpenTime - 120;
			    // Integer division splits the adjusted seconds-since-midnight into an hour and a
			    // minute, and any leftover seconds are dropped.
			    int bossOpenHour = nOpenTime / 3600;
			    int bossOpenMin = (nOpenTime % 3600) / 60;
			    PushLocalNotify(4, LanguageMgr.languageData.notify_boss, bossOpenHour, true, bossOpenMin);
			}
		}
	}
	
	/// <summary>
	/// 注册推送-在指定的时间推送
	/// </summary>
	/// <param name="message"> 推送字符信息 </param>
	/// <param name="notifyHour">推送时间（24小时制）</param>
	/// <param name="isRepeatDay">是否每天重复推送</param>
	public static void PushLocalNotify(int id, string message, int notifyHour, bool isRepeatDay, int notifyMin = 0)
	{
        // 计算推送
        DateTime newDate = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, notifyHour, notifyMin, 1);
		
		// 时间小余当前，军需要推送明天的这个时间点
		if (newDate < System.DateTime.Now)
			newDate = newDate.AddDays(1);

        // The target always falls on second 1 of the minute, and the rollover above keeps it in
        // the future, so the next check passes.
        PushLocalNotify(id, message,newDate, isRepeatDay);
	}
    public static void PushLocalNotify(int id, string message, DateTime newDate, bool isRepeatDay)
    {
        if (!notificationEnable) return;
        // 时间大于当前，这里时间有效，推送
        if (newDate > System.DateTime.Now)
        {
            // iOS, 没有通知
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
            }
            // Android
            else if (Application.platform == RuntimePlatform.Android)
            {
                // DateTime subtraction ignores Kind, so the local wall-clock value is measured
                // against 08:00 on 1 January 1970; the seconds pass through Int32 before they are
                // widened and multiplied by 1000 for milliseconds.
                Int64 nNotifyTime = (Int32)(newDate - new DateTime(1970, 1, 1, 8, 0, 0, DateTimeKind.Utc)).TotalSeconds;
                // 先清除掉之前的推送，然后重新推送
                PluginMgr.Call("CleanNotification", id);
                // CleanNotification runs first, so posting the same id again replaces the old
                // notice instead of stacking a duplicate.
                PluginMgr.Call("NotificationMessage", id, message, nNotifyTime * 1000, isRepeatDay);
            }
        }
    }

    /// <summary>
    /// 清楚所有消息
    /// </summary>
    public static void ClearNotifications()
    {
        // iOS, 没有通知
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
        }
        // Android
        else if (Application.platform == RuntimePlatform.Android)
        {
            // 清除掉之前的推送
            PluginMgr.Call("CleanNotification", 0);
            // The ids 0 to 4 cleared here cover the 0, 3 and 4 used by RegisteredALLNotification.
            PluginMgr.Call("CleanNotification", 1);
            PluginMgr.Call("CleanNotification", 2);
            PluginMgr.Call("CleanNotification", 3);
            PluginMgr.Call("CleanNotification", 4);
        }
    }
}
