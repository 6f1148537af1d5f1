/*
 * Builds the runtime PVE progress tree from templates: a PveSection holds PveNpcs, and each PveNpc
 * holds PveLevels. Each kind links back to the previous item through the constructor, and callers
 * set the Next link themselves. Every object starts locked. TestLocked unlocks a section and its
 * first NPC, and PveNpc.UnLock unlocks that NPC's first level and sets its sweep count. Each level
 * whose mHasFinish is true counts as one star, and these stars add up through GetNpcSatrCount to
 * GetSectionSatrCount. Add NPCs and levels before unlocking, or the first child stays locked.
 */
using System.Collections.Generic;
using UnityEngine;
using System;


public class PveSection
{
    PveSectionTemplate mTemplate;
    List<PveNpc> mNpcs_ = new List<PveNpc>();
    List<PveSectionReward> mStarRewards = new List<PveSectionReward>();



    /// <summary>
    /// A new section is always locked and has no next section until the caller sets NextSection.
    /// </summary>
    public PveSection(PveSectionTemplate template, PveSection pre)
    {
        mTemplate = template;
        mLocked = true;
        PreSection = pre;
        NextSection = null;
    }

    public PveSection PreSection { get; private set; }
    public PveSection NextSection { get; set; }

    public bool mLocked { get; set; }
    public int mSectionId
    {
        get
        {
            return mTemplate.mSectionId;
        }
    }

    public string mName
    {
        get
        {
            return mTemplate.mName;
        }
    }

    public string mBackPic
    {
        get
        {
            return mTemplate.mBackPic;
        }
    }

    public int mUnlockLevel
    {
        get
        {
            return mTemplate.mUnlockLevel;
        }
    }

    /// <summary>
    /// Example: two NPCs with 2 of 3 and 1 of 1 levels finished give 3 stars, against a maximum of
    /// 4 from GetSectionMaxStarCount.
    /// </summary>
    public int GetSectionSatrCount()
    {
        int total = 0;
        foreach (var v in mNpcs_)
        {
            total += v.GetNpcSatrCount();
        }

        return total;
    }

    public int GetSectionMaxStarCount()
    {
        int total = 0;

        foreach (var v in mNpcs_)
        {
            total += v.GetNpcMaxSatrCount();
        }

        return total;
    }

    /// <summary>
    /// An unlocked section with no NPCs counts as passed, because the loop has nothing to reject.
    /// </summary>
    public bool HasPassed()
    {
        //is is locked, just ignore
        if(mLocked)
        {
            return false;
        }

        //check all npc
        foreach(var v in mNpcs_)
        {
            if(!v.HasPassed())
            {
                return false;
            }
        }
        return true;
    }

    public int GetNpcCount()
    {
        return mNpcs_.Count;
    }

    /// <summary>
    /// The List indexer throws for an index outside 0 to GetNpcCount() - 1.
    /// </summary>
    public PveNpc GetNpc(int index)
    {
        return mNpcs_[index];
    }

    public void AddNpc(PveNpc n)
    {
        mNpcs_.Add(n);
    }

    public PveNpc GetNpcById(int id)
    {
        foreach(PveNpc pn in mNpcs_)
        {
            if(pn.mNpcId == id)
            {
                return pn;
            }
        }

        return null;
    }
    /// <summary>
    /// section s rewards
    /// </summary>
    public int GetStarRewardCount()
    {
        return mStarRewards.Count;
    }

    public PveSectionReward GetStarReward(int index)
    {
        return mStarRewards[index];
    }

    public void AddSectionReward(PveSectionReward rd)
    {
        mStarRewards.Add(rd);
    }

    public List<PveSectionReward> mRewards
    {
        get { return mStarRewards; }
    }

    /// <summary>
    /// Matches only an exact mNeedStar value and returns the first match, or null if none matches.
    /// </summary>
    public PveSectionReward GetStarRewardByStar(int star)
    {
        foreach (PveSectionReward v in mStarRewards)
        {
            if (v.mNeedStar == star)
            {
                return v;
            }
        }

        return null;
    }

    /// <summary>
    /// used for progress
    /// </summary>
    public PveNpc GetLastUnlockedNpc()
    {

        if(mNpcs_.Count <= 0)
        {
            return null;
        }

        // The first NPC is the starting result even if it is locked. The loop returns the NPC just
        // before the first locked one after index 0. Example: locked flags [false, false, true]
        // return index 1, and with no locked NPC the last one is returned.
        PveNpc ret = mNpcs_[0];
        for(int i=1; i<mNpcs_.Count; ++i)
        {
            PveNpc n = mNpcs_[i];
            if(n.mLocked)
            {
                return ret;
            }
            ret = n;
        }

        return mNpcs_[mNpcs_.Count - 1];
    }

    public PveNpc FirstNpc()
    {
        if(mNpcs.Count <= 0)
        {
            return null;
        }

        return mNpcs[0];
    }


    /// <summary>
    /// Returns true only when this call performs the unlock. It returns false if the section is
    /// already unlocked, if the previous section is not passed, or if user_level is below
    /// mUnlockLevel. Example: mUnlockLevel 10 with user_level 9 stays locked.
    /// </summary>
    public bool TestLocked(int user_level)
    {
        if(!mLocked)
        {
            return false;
        }

        if(PreSection != null && !PreSection.HasPassed())
        {
            return false;
        }

        if(mUnlockLevel > user_level)
        {
            return false;
        }

        mLocked = false;

        if(mNpcs.Count > 0)
        {
            //unlock the first npc
            mNpcs[0].UnLock();
        }

        return true;
    }

    public List<PveNpc> mNpcs
    {
        get
        {
            return mNpcs_;
        }
    }
}

public class PveNpc
{

    /// <summary>
    /// A new NPC starts locked. Its sweep count stays 0 until UnLock or ResetMultiCount runs.
    /// </summary>
    public PveNpc(PveNpcTemplate template, PveNpc pre, List<GeneralsTemplate> drop)
    {
        mTemplate = template;
        PreNpc = pre;
        NextNpc = null;
        mLocked = true;
        mDropGenerals = drop;
    }
    public PveNpc PreNpc { get; private set; }
    public PveNpc NextNpc { get; set; }

    public int mNpcId
    {
        get
        {
            return mTemplate.mNpcId;
        }
    }

    public PveNpcType mType
    {
        get
        {
            return mTemplate.mType;
            
        }
    }
    
    public string mFightScene
    {
        get
        {
            return mTemplate.mFightScene;
        }
    }

    public string mName
    {
        get
        {
            return mTemplate.mName;
        }
    }
    
    public string mHead
    {
        get
        {
            return mTemplate.mHead;
        }
    }

    public int mPos
    {
        get
        {
            return mTemplate.mPos;
        }
    }

    public int mCostEnergy
    {
        get
        {
            return mTemplate.mCostEnergy;
        }
    }

    public string mLoadingBGName
    {
        get
        {
            return mTemplate.mLoadingBGName;
        }
    }

    public string mFansLoadingBGName
    {
        get
        {
            return mTemplate.mFansLoadingBGName;
        }
    }

    public string mLoadingText
    {
        get
        {
            return mTemplate.mLoadingText;
        }
    }


    /// <summary>
    /// Each finished level counts one star, so the maximum is the level count.
    /// </summary>
    public int GetNpcSatrCount()
    {
        int count = 0;

        foreach (var v in mLevels_)
        {
            if (v.mHasFinish)
            {
                ++count;
            }
        }

        return count;
    }

    public int GetNpcMaxSatrCount()
    {
        return mLevels_.Count;
    }

    public int GetLevelCount()
    {
        return mLevels_.Count;
    }

    public PveLevel GetLevel(int index)
    {
        return mLevels_[index];
    }

    public void AddLevel(PveLevel l)
    {
        mLevels_.Add(l);
    }

    public PveLevel GetLevelById(int id)
    {
        foreach (PveLevel l in mLevels_)
        {
            if(l.mLevelId == id)
            {
                return l;
            }
        }

        return null;
    }

    /// <summary>
    /// Only the first level is unlocked here, and the sweep count is reset only when the NPC has at
    /// least one level.
    /// </summary>
    public void UnLock()
    {
        mLocked = false;

        //mark the first level as unlocked
        if(mLevels.Count > 0)
        {
            mLevels[0].mLocked = false;

            ResetMultiCount();
        }

    }

    /// <summary>
    /// Normal NPCs get 99, elite 20, and boss or any other type 10.
    /// </summary>
    public int GetMaxMutliCount()
    {
        int ret = 0;
        switch(mType)
        {
            case PveNpcType.PNT_Normal:
                ret = mNormalMultiCount;
                break;
            case PveNpcType.PNT_Elite:
                ret = mEliteMultiCount;
                break;
            case PveNpcType.PNT_Boss:
            default:
                ret = mBossMultiCount;
                break;
        }

        return ret;
    }

    public void ResetMultiCount()
    {
        mMultiCount = GetMaxMutliCount();
    }

    public List<PveLevel> mLevels
    {
        get
        {
            return mLevels_;
        }
    }

    public int GetShowDropCount()
    {
        return mTemplate.mShowDropInfo.Count;
    }

    public ShowDropInfo GetShowDropInfo(int index)
    {
        return mTemplate.mShowDropInfo[index];
    }

    public List<ShowDropInfo> mShowDropInfos
    {
        get
        {
            return mTemplate.mShowDropInfo;
        }
    }

    public List<GeneralsTemplate> mDropGenerals { get; private set; }

    /// <summary>
    /// Only the first level's finish state decides this, and an NPC with no levels is never passed.
    /// </summary>
    public bool HasPassed()
    {
        if(mLevels_.Count > 0 && mLevels_[0].mHasFinish)
        {
            return true;
        }

        return false;
    }

    private const int mNormalMultiCount = 99;
    private const int mEliteMultiCount = 20;
    private const int mBossMultiCount = 10;

    PveNpcTemplate mTemplate;

    List<PveLevel> mLevels_ = new List<PveLevel>();

    public bool mLocked
    {
        get;
        set;
    }

    public int mMultiCount
    {
        get;
        set;
    }
}

public class PveLevel
{

    /// <summary>
    /// Levels start locked and unfinished. mHasFinish feeds the star counts and PveNpc.HasPassed.
    /// </summary>
    public PveLevel(PveLevelTemplate template, PveLevel pre)
    {
        mTemplate = template;
        mHasFinish = false;
        mLocked = true;
        PreLevel = pre;
        NextLevel = null;
    }

    public PveLevel PreLevel { get; private set; }
    public PveLevel NextLevel { get; set; }

    public int mLevelId
    {
        get
        {
            return mTemplate.mLevelId;
        }
    }

    public int mRecommentPower
    {
        get
        {
            return mTemplate.mRecommentPower;
        }
    }

    public PveLevelDiffType mDiffType
    {
        get
        {
            return mTemplate.mDiffType;
        }
    }

    public int mRewardMoney
    {
        get
        {
            return mTemplate.mRewardMoney;
        }
        
    }

    public int mRewardSoul
    {
        get
        {
            return mTemplate.mRewardSoul;
        }
        
    }

    public List<PveLevelRoundPlayersTemplate> mRoundPlayers
    {
        get
        {
            return mTemplate.mRoundPlayers;
        }
    }

    public bool mHasFinish { get; set; }
    
    public bool mLocked { get; set; }
    public PveLevelTemplate mTemplate { get; private set; }
}
