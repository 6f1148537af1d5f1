/*
 * Holds the data behind arena opponents. ArenaUserPreShowInfo is a list entry whose target type
 * and robot are fixed when it is built, while its display fields are filled in later.
 * PvpTargetUserInfo holds an opponent's cards, partner assists and couple assist for battle setup.
 * The two assist classes are immutable records of a general template plus its level data.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArenaUserPreShowInfo
{
    /// <summary>
    /// The target type and robot can only be set here; the robot argument may be left null for
    /// entries that are not robots.
    /// </summary>
    public ArenaUserPreShowInfo(ArenaTargetType type, ArenaRobotTemplate robot)
    {
        mTargetType = type;
        mRobot = robot;
    }

    public ArenaTargetType  mTargetType
    {
        get;
        private set;
    }

    public ArenaRobotTemplate mRobot
    {
        get;
        private set;
    }

    public string mName
    {
        get;
        set;
    }

    public long mUserId
    {
        get;
        set;
    }

    public int mRank
    {
        get;
        set;
    }

    public int mLevel
    {
        get;
        set;
    }

    public int mVipLevel
    {
        get;
        set;
    }

    public int mMainTemplateId
    {
        get;
        set;
    }

    public GeneralsTemplate mMainCard
    {
        get;
        set;
    }

    public int mRankHonor
    {
        get;
        set;
    }

    public int mRankSilver
        {
            get;
            set; 
        }

    public string mFactionName { get; set; }
    public PvpTargetUserInfo mPvpInfo { get; set; }
    /// <summary>
    /// Initialised here, so callers can add to it without a null check.
    /// </summary>
    public List<GeneralsTemplate> mOtherGeneralTemplate = new List<GeneralsTemplate>();

    public int mPower { get; set; }
}

public class ParterAssistInfo
{
    public ParterAssistInfo(GeneralsTemplate t, int advLevel, int pos)
    {
        mGeneralsTemplate = t;
        mAdvancedLevel = advLevel;
        mPos = pos;
    }

    public GeneralsTemplate mGeneralsTemplate
    {
        get;
        private set;
    }

    public int mAdvancedLevel
    {
        get;
        private set;
    }

    public int mPos
    {
        get;
        private set;
    }
}

public class CoupleAssistInfo
{
    public CoupleAssistInfo(GeneralsTemplate t, int lev, int train_count)
    {
        mGeneralsTemplate = t;
        mLevel = lev;
        mTrainCount = train_count;
    }

    public GeneralsTemplate mGeneralsTemplate
    {
        get;
        private set;
    }

    public int mLevel
    {
        get;
        private set;
    }

    public int mTrainCount
    {
        get;
        private set;
    }
}

public class PvpTargetUserInfo
{
    public long mUserId;
    public List<GeneralsCard> mGenerals = new List<GeneralsCard>();
    public List<ParterAssistInfo> mAssistInfo = new List<ParterAssistInfo>();

    /// <summary>
    /// The couple assist is fixed at construction; the card and assist lists start empty and are
    /// filled by the caller.
    /// </summary>
    public PvpTargetUserInfo(CoupleAssistInfo couple)
    {
        mCoupleAssistInfo = couple;
    }

    public int mLevel
    {
        get;
        set;
    }

    public string mName
    {
        get;
        set;
    }

    public CoupleAssistInfo mCoupleAssistInfo
    {
        get;
        private set;
    }

    public int mCatastrophe
    {
        get;
        set;
    }

    public Pet mFightPet
    {
        get;
        set;
    }

    public GeneralsCard mMainCard
    {
        get;
        set;
    }

    /// <summary>
    /// Returns true if the template id belongs to any fighting card or any partner assist. The
    /// couple assist and pet are not checked.
    /// </summary>
    public bool CheckInMatchFatter(int id)
    {
        foreach (GeneralsCard g in mGenerals)
        {
            if (g.mTemplateId == id)
            {
                return true;
            }
        }
        foreach (ParterAssistInfo a in mAssistInfo)
        {
            if (a.mGeneralsTemplate.mTemplateId == id)
            {
                return true;
            }
        }

        return false;

    }

    /// <summary>
    /// Calls CheckFatter on each fighting card in list order; assists are not included.
    /// </summary>
    public void Checkfatter()
    {
        foreach (GeneralsCard g in mGenerals)
        {
            g.CheckFatter();
        }
    }

    /// <summary>
    /// Adds up only the fighting cards' power, so assists and the pet add nothing. An empty list
    /// gives 0.
    /// </summary>
    public int GetPower()
    {
        int ret = 0;
        foreach (GeneralsCard g in mGenerals)
        {
            ret += g.GetPower();
        }
        return ret;
    }

}
