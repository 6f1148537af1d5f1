/*
 * Models exploring areas and their caves and derives each cave's timers and silver income from
 * server time and a shared set of constants. An ExploringArea pairs an ExploringTemplate with a
 * list of ExploringCave objects. Each cave holds its NPC template, owner details and timestamps,
 * and reads every duration and rate from its ExploringConst. ExploringConfig takes the template
 * list from the loaded GameConfigData, and ExploringMatchParam carries a cave and area id plus a
 * rob flag.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ExploringArea
{
	public string name;

	public ExploringArea(ExploringTemplate t)
	{
		exploringAreaTemplate = t;
		exploringCaveList = new List<ExploringCave>();
	}
	public ExploringTemplate exploringAreaTemplate {get; private set;}

	public List<ExploringCave> exploringCaveList {get; private set;}
}

public class ExploringCave
{
	public ExploringCave(ExploringNpcTemplate caveTemp, int aId, int id)
	{
		caveTemplate = caveTemp;
		caveId = id;
		areaId = aId;
	}

	public ExploringNpcTemplate caveTemplate {get;set;}
	
	public int areaId {get;set;}
	
	public int caveId {get; private set;}
	
	/// <summary>
	/// Must be assigned before any timer or money member is read, since each one dereferences it.
	/// </summary>
	public ExploringConst exploringConst{get;set;}
	
	public int serverId {get; set;}
	public int factionId {get;set;}
	public string factionName {get;set;}
	public long ownerId {get;set;}
	public string ownerName {get;set;}
	public int ownerPower {get;set;}
	public int ownerLevel {get;set;}
	public int ownerVipLevel{get;set;}
	public GeneralsTemplate ownerMainGeneral {get;set;}

	public bool isOverSer {get;set;}

	public int cGCount {get;set;}

	public int lastRobTime {private get;set;}

	public int lastFightTime {get; set;}

	public bool isInBattle
	{
		get
		{
			// A zero lastFightTime means no fight is in progress.
			return lastFightTime > 0;
		}
	}

	public int haveRobCDTime
	{
		get
		{
			// Remaining rob cooldown, clamped at zero: with a 600 cooldown and 200 seconds since
			// lastRobTime, this returns 400.
			return Math.Max(exploringConst.exploringRobCDTime - (TimeUtil.GetServerNowUnixTicks() - lastRobTime), 0);
		}
	}

	public int robCount{private get;set;}

	public int haveExploringTime
	{
		get
		{
			// Each rob shortens the run by exploringRobSubTime: a 3600 limit, 1000 elapsed and 2
			// robs at 300 leave 3600-1000-600 = 2000.
			return Math.Max(exploringConst.exploringOpenLimitTime - (TimeUtil.GetServerNowUnixTicks() - startExploringTime) - robCount * exploringConst.exploringRobSubTime, 0);
		}
	}

	public int startExploringTime {private get;set;}
	public int haveProtectTime
	{
		get
		{
            LogWrapper.LogCritical("cave pro const time==="+exploringConst.exploringProtectTime);
			// Protection counts down from startExploringTime, not from the last rob.
			return Math.Max(exploringConst.exploringProtectTime-(TimeUtil.GetServerNowUnixTicks()-startExploringTime),0);
		}
	}

	public int GetPreReceiveMoney(bool haveFactionbuff)
	{
		// Elapsed seconds times silver times rate, scaled by 1 plus the faction and cG
		// percentages: 100 s, silver 2, rate 3, buff 10 and one cG at 20 give 600 × 1.3 = 780, and
		// the int cast truncates.
		return (int)((TimeUtil.GetServerNowUnixTicks() - startExploringTime) * caveTemplate.giveRewardSliver * exploringConst.exploringGetSliverRate * (1.0f + (haveFactionbuff? (exploringConst.exploringFactionBuffRate * 1.0f / 100.0f) : 0.0f) + cGCount * (exploringConst.exploringCgRate*1.0f/100.0f)));
	}

	public int TotalReceiveMoney(bool haveFactionBuff)
	{
		// Same formula as GetPreReceiveMoney, but it uses the full exploringOpenLimitTime in place
		// of the elapsed time.
		return (int)(exploringConst.exploringOpenLimitTime * caveTemplate.giveRewardSliver * exploringConst.exploringGetSliverRate * (1.0f + (haveFactionBuff? exploringConst.exploringFactionBuffRate*1.0f/100:0.0f) + cGCount*(exploringConst.exploringCgRate*1.0f/100.0f)));
	}
}

public class ExploringConfig
{
	public ExploringConfig()
	{
	}

	/// <summary>
	/// mList stays null until Init runs, and it takes the same list instance the config holds.
	/// </summary>
	public void Init(GameConfigData config)
	{
		mList = config.exploring.mExTempList;
	}

	public List<ExploringTemplate> mList {get; private set;}
}

public class ExploringConst
{
    public int exploringOpenLevel;
    public int exploringOpenLimitTime;
    public int exploringGetSliverRate;
    public int exploringCgRate;
    public int exploringFactionBuffRate;
    public int exploringProtectTime;
    public int exploringCgCost;
    public int exploringCgLimitCount;
    public int exploringRobCDTime;
    public int exploringRobSubTime;
    /// <summary>
    /// Unlike the other fields, this energy cost defaults to 5.
    /// </summary>
    public int exploringCostEnegryOnce = 5;
}

public class ExploringReportInfo
{
    public int reportFightTime;
    public ExploringReportType reportType;
	public GeneralsTemplate targetMainGeneral;
    public int targetSerId;
    public long targetId;
    public int caveId;
    public string targetName;
    public string targetAreaName;
    public string targetCaveName;
	
    public int reportTimeParam;
    public int moneyParam;
    public long replayId;
    public long recordId;
}

[Serializable]
public class ExploringTemplate
{
	public int exploringTemplateId;
	public bool isOverSever;
	public ExploringType exType;
	public List<ExploringNpcTemplate> npcsList  = new List<ExploringNpcTemplate>();
}
[Serializable]
public class ExploringNpcTemplate
{
	public ExploringCaveType exploringCaveType;

	public ExploringCaveIconType exploringCaveIconType;
	public int caveId;
	public string name;
	public int levelId;
	public int showFightPower;
	public int giveRewardSliver;
	public int loseRewardSliver;
}

public class SerializeExploringTemplate : ScriptableObject
{
	public List<ExploringTemplate> mExTempList = new List<ExploringTemplate>();
}

public class ExploringMatchParam
{
	public int caveId;
	public int areaId;
	public bool isRob;
}
