/*
 * Fills one block of the award centre list. Each RewardCenterInfo in the data becomes an
 * AwardCenterItem from awardItemPool, which shows a localized time, a localized type name and
 * reward icons built by onGetRewardsVoListHandler. Timestamps are seconds since 1970, shown in
 * local time and to the hour.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ArtSharedDll;
using UnityEngine;

public class DynamicAwardItem : UIDynamicScrollItem
{
	public UIPrefabPool awardItemPool;
	public UIGridPlusComp awardItemGrid;
    [NonSerialized]
    public UIScrollView vertScrollView;
    public AwardCenterItem.AwardCenterTakeBtnHandler mAwardCenterTakeBtnClickHandler;
    public GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler;
    public OnGetRewardsVoListHandler onGetRewardsVoListHandler;

    /// <summary>
    /// Converts one reward's resource list into icon view data; it is called once per entry.
    /// </summary>
    public delegate List<GameSmallHeadItemVO> OnGetRewardsVoListHandler(List<ResourceRewardInfo> rInfos);
	public override void SetGameItemData(ArrayList itemArr)
	{
		base.SetGameItemData(itemArr);
        List<AwardCenterItem> itemList = new List<AwardCenterItem>();
		// The pool resizes itemList to one item per entry, so each index below matches the same
		// index in itemArr.
		awardItemPool.SetSpawnCount(itemArr.Count,ref itemList);
		for (int i = 0; i < itemArr.Count; i++)
		{
			// Each entry is read as a RewardCenterInfo, and its time, type name, converted rewards
			// and id are passed to that row along with the shared handlers.
			RewardCenterInfo mRCI = itemArr[i] as RewardCenterInfo;
            itemList[i].SetData(GetDataTime(mRCI.mGenerateTime), GetAwardCenterTypeName(mRCI.mRewardType), onGetRewardsVoListHandler.Invoke(mRCI.mRewards), mRCI.mId, mAwardCenterTakeBtnClickHandler, onSmallHeadItemClickHandler, vertScrollView);
	
		}
		// Asks the grid to lay the rows out again, since their count may have changed.
		awardItemGrid.repositionNow = true;
	}

    string GetAwardCenterTypeName( RewardCenterType mType)
    {
        string typeName = string.Empty;

        // Each reward type maps to its own localized label; an unknown type falls to default and
        // returns an empty string.
        switch (mType)
        {
            case RewardCenterType.RCT_ArenaLucky:
                typeName = LanguageMgr.languageData.awardC_RCT_ArenaLucky;
                break;
            case RewardCenterType.RCT_ArenaRank:
                typeName = LanguageMgr.languageData.awardC_RCT_ArenaRank;
                break;
            case RewardCenterType.RCT_System:
                typeName = LanguageMgr.languageData.awardC_RCT_System;
                break;
            case RewardCenterType.RCRF_Tower:
                typeName = LanguageMgr.languageData.awardC_RCRF_Tower;
                break;
            case RewardCenterType.RCRF_GMT:
                typeName = LanguageMgr.languageData.awardC_RCRF_GMT;
                break;
            case RewardCenterType.RCRF_WorldBoss_Rank:
                typeName = LanguageMgr.languageData.awardC_RCRF_WorldBoss_Rank;
                break;
            case RewardCenterType.RCRF_WorldBoss_Kill:
                typeName = LanguageMgr.languageData.awardC_RCRF_RCRF_WorldBoss_Kill;
                break;
            case RewardCenterType.RCRT_FIRST_VOUCH:
                typeName = LanguageMgr.languageData.awardC_RCRT_FIRST_VOUCH;
                break;
            case RewardCenterType.RCRT_ASTROLOGY:
                typeName = LanguageMgr.languageData.awardC_RCRF_RCRT_ASTROLOGY;
                break;
            case RewardCenterType.RCRT_GUILDPVE:
                typeName = LanguageMgr.languageData.awardC_RCRF_RCRT_GUILDPVE;
                break;
            case RewardCenterType.RCRT_LIMIT_REFRESH_SCORE:
                typeName = LanguageMgr.languageData.awardC_RCRT_LIMIT_REFRESH_SCORE;
                break;
            case RewardCenterType.RCRT_LIMIT_REFRESH_RANK:
                typeName = LanguageMgr.languageData.awardC_RCRT_LIMIT_REFRESH_RANK;
                break;
            case RewardCenterType.RCRT_VIP_MONTH:
                typeName = LanguageMgr.languageData.awardC_RCRT_VIP_MONTH;
                break;
            case RewardCenterType.RCRT_ARENA_BEST_RANK:
                typeName = LanguageMgr.languageData.awardC_RCRT_ARENA_BEST_RANK;
                break;
            case RewardCenterType.RCRF_TowerMulti:
                typeName = LanguageMgr.languageData.awardC_RCRF_TowerMulti;
                break;
            case RewardCenterType.RCRF_OpenServer:
                typeName = LanguageMgr.languageData.awardC_RCRF_OpenServer;
                break;
            case RewardCenterType.RCRF_ArenaRank_Extra:
                typeName = LanguageMgr.languageData.awardC_RCRF_ArenaRank_Extra;
                break;
            case RewardCenterType.RCRF_DUP_USER_NAME:
                typeName = LanguageMgr.languageData.awardC_DUP_USER_NAME;
                break;
            case RewardCenterType.RCRF_DUP_GUILD_NAME:
                typeName = LanguageMgr.languageData.awardC_DUP_FACTION_NAME;
                break;
            case RewardCenterType.RCRF_MERGE_COMMON:
                typeName = LanguageMgr.languageData.awardC_MERGE_REWARD;
                break;
            case RewardCenterType.RCRF_MERGE_DAYS:
                typeName = LanguageMgr.languageData.award_MERGE_DAYS;
                break;
            case RewardCenterType.RCRF_RCRF_FACEBOOK:
                typeName = LanguageMgr.languageData.award_FACEBOOK;
                break;
            case RewardCenterType.RCRF_CAVE:
                typeName = LanguageMgr.languageData.award_RCRF_CAVE;
                break;
            default:
                break;
        }
        return typeName;
    }


    /// <summary>
    /// RewardCenterInfo中存储的是时间戳,转换为显示用的时间文本
    /// </summary>
    /// <returns>The date time.</returns>
    string GetDataTime(int mTime)
    {
        // The year, month, day and hour of the local time go into awardC_TimeInfo, so minutes and
        // seconds are dropped; for example, 10:45 is shown as hour 10.
        DateTime dt = GetTime(mTime.ToString());
        string nowTime = string.Format(LanguageMgr.languageData.awardC_TimeInfo, dt.Year, dt.Month, dt.Day, dt.Hour);
        return nowTime;
    }

    public static DateTime GetTime(string timeStamp)
    {
        // The epoch is converted to local time, so the returned date is local. Appending seven
        // zeros multiplies seconds by 10,000,000 ticks, so "60" becomes 600000000 ticks, which is
        // one minute.
        DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        // A string that is not a whole number makes long.Parse throw.
        long lTime = long.Parse(timeStamp + "0000000");
        TimeSpan toNow = new TimeSpan(lTime);
        return dtStart.Add(toNow);
    }
}
