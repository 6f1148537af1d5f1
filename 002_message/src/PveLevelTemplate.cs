using System.Collections.Generic;
using System;

/// <summary>
/// A reinforcement joins with hpRatio applied to the HP of the referenced player row.
/// </summary>
[Serializable]
public class PveLevelRoundReinforcement
{
    public float hpRatio;    // hp ratio of npcrecord player in this level  
    public int pvePlayerId;  // refers to row id in PveLevelTemplateCfg.txt
}

[Serializable]
public class PveLevelAssistGeneral
{
    public int mPos;//npc or playeer pos
    public int mGeneralsId;//general template id
    public int mAdvancedLevel;//advanced level
}

/// <summary>
/// mPlayers holds player row ids for one round.
/// </summary>
[Serializable]
public class PveLevelRoundPlayersTemplate
{
    public List<int> mPlayers = new List<int>();
    public List<PveLevelRoundReinforcement> leftReinfocements = new List<PveLevelRoundReinforcement>();   // left npc's reinforcements after the npc's main 3 players defeated
    public List<PveLevelRoundReinforcement> rightReinfocements = new List<PveLevelRoundReinforcement>();  // right npc's reinforcements after the npc's main 3 players defeated
}

/// <summary>
/// mDropPlayer is a chance from 1 to 100 percent.
/// </summary>
[Serializable]
public class DropInfo
{
    public int mDropPlayer;//7,11,16,25 1-100%
    public int mFirstKillParam;//FirstKillRewardCfg 7,11,16,25
    public int mKillParam;//KillRewardCfg
    public int mDropGeneral;//drop general template id
    public int mDropChip;//drop chip template id 
}

/// <summary>
/// mDrop, mDropInfos and mAssistGenerals are read from the table; the stage model exposes only the
/// round players and rewards.
/// </summary>
[Serializable]
public class PveLevelTemplate
{
    public int mLevelId;
    public int mRecommentPower;
    public PveLevelDiffType mDiffType;
    public int mRewardMoney;
    public int mRewardSoul;
    public int mTimeOut;
    public string mBGM;
    public List<int> mDrop = new List<int>();//id list
    public List<PveLevelRoundPlayersTemplate> mRoundPlayers = new List<PveLevelRoundPlayersTemplate>();
    public List<DropInfo> mDropInfos = new List<DropInfo>();
    public List<PveLevelAssistGeneral> mAssistGenerals = new List<PveLevelAssistGeneral>();
}
