/*
 * Serializable template classes hold configured data for duplicates, levels, targets, lock
 * conditions and server buffs, and one ScriptableObject asset stores them in flat lists. The
 * runtime classes each wrap a template, read fixed values through it, and add their own changing
 * state such as status, score, challenge counts or an open flag. A MagicWeaponDuplicate is built
 * from its template plus an optional boss level, and it turns each template lock condition into a
 * runtime one. Its normal levels are then appended one by one through
 * AddMagicWeaponDuplicateLevel. The pass check and the total score read only that normal level
 * list, never the boss level.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class MagicWeaponDuplicateTemplate
{
		public int mTemplateId;
		public MagicWeaponDuplicateType mType;
		public int mMagicWeaponChipId;
		public int mBossLevel;
		public int mCostEnergy;
		public string mDesc;
		public string mName;  
	    public string mFightScene;	
		public List<int> mLevels = new List<int>();
		/// <summary>
		/// The MagicWeaponDuplicate constructor wraps each entry here in a
		/// MagicWeaponDuplicateLockCond, in order, so an empty list gives a duplicate with no lock
		/// conditions.
		/// </summary>
		public List<MagicWeaponDuplicateLockCondTemplate> mLockConds = new List<MagicWeaponDuplicateLockCondTemplate>();
}

[System.Serializable]
public class MagicWeaponDuplicateLevelTemplate
{
		public int mLevelId;
		public int mPveLevelId;
		public string mHead;
		public string mDesc;
		public string mName;
		public List<MagicWeaponDuplicateTargetInfo> mTargets = new List<MagicWeaponDuplicateTargetInfo>();
    	
}

public class MagicWeaponDuplicateLevel
{
    /// <summary>
    /// Every level starts locked and normal, and the boss subclass changes its type after this
    /// runs. preLevel may be null for a first level, and mNextLevel is not set here, so whoever
    /// builds the chain must link the previous level forward.
    /// </summary>
    public MagicWeaponDuplicateLevel(MagicWeaponDuplicateLevelTemplate t, PveLevelTemplate pve, MagicWeaponDuplicateLevel preLevel)
    {
        mTemplate = t;
        mPveLevel = pve;
        mStatus = MagicWeaponDuplicateLevelStatus.MWDLS_Locked;
        mType = MagicMagicWeaponDuplicateLevelType.MWWDLT_Normal;
        mPreLevel = preLevel;
    }

    /// <summary>
    /// The MagicWeaponDuplicate constructor sets this only for its boss level, and
    /// AddMagicWeaponDuplicateLevel does not set it.
    /// </summary>
    public MagicWeaponDuplicate mParent { get; set; }

    public MagicMagicWeaponDuplicateLevelType mType { get; set; }

    public MagicWeaponDuplicateLevelStatus mStatus { get; set; }
    public int mScore { get; set; }

    /// <summary>
    /// These pass-through properties read mTemplate on every access, so a level built with a null
    /// template throws when they are read.
    /// </summary>
    public int mLevelId { get { return mTemplate.mLevelId; } }
    public PveLevelTemplate mPveLevel { get; private set; }
    public string mName { get { return mTemplate.mName; } }

    public string mDesc { get { return mTemplate.mDesc; } }
    public string mHead { get { return mTemplate.mHead; } }
    /// <summary>
    /// This returns the template's own list object, so adding or removing targets through it
    /// changes the shared template.
    /// </summary>
    public List<MagicWeaponDuplicateTargetInfo> mTargets { get { return mTemplate.mTargets; } }

    public MagicWeaponDuplicateLevelTemplate mTemplate { get; private set; }

    public MagicWeaponDuplicateLevel mPreLevel { get; private set; }

    public MagicWeaponDuplicateLevel mNextLevel { get; set; }
}

public class MagicWeaponDuplicateBossLevel : MagicWeaponDuplicateLevel
{
    /// <summary>
    /// A boss level never has a previous level. mRemainChallengeCount is not taken from
    /// can_challenge and stays 0 until it is assigned.
    /// </summary>
    public MagicWeaponDuplicateBossLevel(MagicWeaponDuplicateLevelTemplate t, PveLevelTemplate pve, int can_challenge)
        : base(t, pve, null)
    {
        mCanChallengeCount = can_challenge;
        mType = MagicMagicWeaponDuplicateLevelType.MWWDLT_Boss;
    }
    public int mRemainChallengeCount { get; set; }
    public int mCanChallengeCount { get; private set; }
    

    #region BOSS 

    public string mBossName { get; set; }
    public string mSignature { get; set; }
    public long mBossId { get; set; }
    public int mBossVipLevel { get; set; }
    public GeneralsTemplate mBossTemplate { get; set; }
    public MagicWeaponTemplate mBossGodMagicWeaponTemplate { get; set; }
    public MagicWeaponTemplate mBossBuddhaMagicWeaponTemplate { get; set; }
    public MagicWeaponTemplate mBossMonsterMagicWeaponTemplate { get; set; }

    #endregion
}

public class MagicWeaponDuplicateLevelTarget
{
    public MagicWeaponDuplicateLevelTarget(MagicWeaponDuplicateTargetInfo t)
    {
         mTemplate = t;
    }
    public bool mFinished { get; set; }
    public MagicWeaponDuplicateTargetInfo mTemplate { get; private set; }
}

[System.Serializable]
public class MagicWeaponDuplicateTargetInfo
{
    public MagicWeaponDuplicateLevelTargetType mType;
    public int mScore;
    public int mParam;
}


/// <summary>
/// Levels are kept in a separate list from the duplicates, so pairing a level with its duplicate is
/// left to the code that reads this asset.
/// </summary>
public class SerializeMagicWeaponDuplicateTemplate : ScriptableObject
{
    public List<MagicWeaponDuplicateTemplate> mDuplicates = new List<MagicWeaponDuplicateTemplate>();
    public List<MagicWeaponDuplicateLevelTemplate> mLevels = new List<MagicWeaponDuplicateLevelTemplate>();
    public List<ServerBuffInfo> mBuffs = new List<ServerBuffInfo>();
}

[System.Serializable]
public class ServerBuffInfo
{
	public ServerBuffType mType;
	public string mName;
	public string mDesc;
	public int mCostGold;
	public int mContinueTime;
}

public class ServerBuff
{
    /// <summary>
    /// A buff starts closed; mEndTime and mOpenUserName keep their default values until they are
    /// set.
    /// </summary>
    public ServerBuff(ServerBuffInfo t)
    {
        mTemplate = t;
        mOpen = false;
    }
    ServerBuffInfo mTemplate;
    public ServerBuffType mType { get { return mTemplate.mType; } }
    public bool mOpen { get; set; }
    public int mEndTime { get; set; }
    public string mOpenUserName { get; set; }
 
    public int mCostGold { get { return mTemplate.mCostGold; } }
    public string mName { get { return mTemplate.mName; } }
    public string mDesc { get { return mTemplate.mDesc; } }
}

[System.Serializable]
public class MagicWeaponDuplicateLockCondTemplate
{
    public MagicWeaponDuplicateLockType mType;
    public int mParam;
}
public class MagicWeaponDuplicateLockCond
{
    MagicWeaponDuplicateLockCondTemplate mTemplate;
    /// <summary>
    /// A condition always starts unfinished, whatever its type or parameter.
    /// </summary>
    public MagicWeaponDuplicateLockCond(MagicWeaponDuplicateLockCondTemplate t)
    {
        mTemplate = t;
        mFinished = false;
    }

    public bool mFinished { get; set; }
    public MagicWeaponDuplicateLockType mType { get { return mTemplate.mType; } }
    public int mParam { get { return mTemplate.mParam; } }
}

public class MagicWeaponDuplicateMatchParam
{
    public int mSectionId;
    public int mLevelId;
}

/// <summary>
/// One magic weapon duplicate: its chain of levels, optional boss level, unlock conditions and
/// leaderboard.
/// </summary>
public class MagicWeaponDuplicate
{
    public MagicWeaponDuplicate(MagicWeaponDuplicateTemplate t, MagicWeaponDuplicateStatus status, MagicWeaponTemplate magicWeapon, MagicWeaponDuplicateBossLevel bossLevel)
    {
        mTemplate = t;
        mStatus = status;
        mMagicWeaponTemplate = magicWeapon;
        mBossLevel = bossLevel;
        // Only the boss level gets its parent link here; the constructor accepts a duplicate
        // without a boss.
        if (bossLevel != null)
        {
            bossLevel.mParent = this;
        }
        mLevelList = new List<MagicWeaponDuplicateLevel>();
        mRankList = new List<MagicWeaponDuplicateRank>();
        mLockCondList = new List<MagicWeaponDuplicateLockCond>();
        // t and its mLockConds list must be non-null, or this loop throws.
        foreach (MagicWeaponDuplicateLockCondTemplate c in t.mLockConds)
        {
            mLockCondList.Add(new MagicWeaponDuplicateLockCond(c));
        }
    }

    public MagicWeaponDuplicateTemplate mTemplate { get; private set; }
    public MagicWeaponTemplate mMagicWeaponTemplate { get; private set; }
    public MagicWeaponDuplicateBossLevel mBossLevel { get; private set; }
    public MagicWeaponDuplicateStatus mStatus { get; set; }
    public List<MagicWeaponDuplicateLevel> mLevelList { get; private set; }
    public List<MagicWeaponDuplicateLockCond> mLockCondList { get; private set; }
    public List<MagicWeaponDuplicateRank> mRankList { get; private set; }
    public int mCloseTime { get; set; }
    public int mLastUpdateRankTime { get; set; }

    public int mId { get { return mTemplate.mTemplateId; } }
    public MagicWeaponDuplicateType mType { get { return mTemplate.mType; } }
    public string mName { get { return mTemplate.mName; } }
    public int mMagicWeaponChipId { get { return mTemplate.mMagicWeaponChipId; } }
    public int mCostEnergy { get { return mTemplate.mCostEnergy; } }
    public string mFightScene { get { return mTemplate.mFightScene; } }

    public void SetStatus(MagicWeaponDuplicateStatus status)
    {
        mStatus = status;
    }

    /// <summary>
    /// The level is appended as given: duplicate ids are not checked, and mParent, mPreLevel and
    /// mNextLevel are not touched. The list order is the order of these calls.
    /// </summary>
    public void AddMagicWeaponDuplicateLevel(MagicWeaponDuplicateLevel level)
    {
        mLevelList.Add(level);
    }

    /// <summary>
    /// The level with this id; the boss level is looked at too when withBoss is set.
    /// </summary>
    public MagicWeaponDuplicateLevel GetLevel(int level_id, bool withBoss)
    {
        // Normal levels are searched first and the first match wins. If a normal level and the
        // boss both have id 5, GetLevel(5, true) returns the normal one.
        foreach (MagicWeaponDuplicateLevel l in mLevelList)
        {
            if (l.mLevelId == level_id)
            {
                return l;
            }
        }
        if (withBoss && mBossLevel != null && mBossLevel.mLevelId == level_id)
        {
            return mBossLevel;
        }
        return null;
    }

    /// <summary>
    /// Marks the duplicate passed once every level is passed; true only when this call passed it.
    /// </summary>
    public bool CheckPassStatus()
    {
        // A duplicate that is already passed returns false, so a caller sees true only on the call
        // that makes the change.
        if (mStatus == MagicWeaponDuplicateStatus.MWDS_Passed)
        {
            return false;
        }
        // The boss level is not checked, and an empty level list passes straight away.
        foreach (MagicWeaponDuplicateLevel l in mLevelList)
        {
            if (l.mStatus != MagicWeaponDuplicateLevelStatus.MWDLS_Pass)
            {
                return false;
            }
        }
        mStatus = MagicWeaponDuplicateStatus.MWDS_Passed;
        return true;
    }

    public int GetTotalScore()
    {
        // Only normal levels are summed; for scores 3, 5 and 0 the result is 8, and the boss level
        // adds nothing.
        int score = 0;
        foreach (MagicWeaponDuplicateLevel l in mLevelList)
        {
            score += l.mScore;
        }
        return score;
    }

    public MagicWeaponDuplicateRank GetRankPlayerInfo(long user_id)
    {
        // List.Find returns the first entry with this user id, or null when there is none.
        return mRankList.Find(r => r.mUserId == user_id);
    }
}
