/*
 * Builds a runtime faction dungeon from its serialized template, and links the dungeons into a
 * chain through previous and next references. FactionDuplicate forwards its id, name, required
 * score, required build level and rewards to the template. It keeps its own status and its own
 * list of difficulty templates. The template classes are serializable data. Each reward template
 * pairs a begin and end score with a gold amount.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 副本对象（根据副本ID生成副本及难度）
/// </summary>
public class FactionDuplicate
{
    /// <summary>
    /// 副本模板信息
    /// </summary>
    FactionDuplicateTemplate mTemplate;

    /// <summary>
    /// The previous dungeon is fixed here, but the next one is assigned later, so a chain is built
    /// by creating each dungeon with its predecessor and then setting that predecessor's next.
    /// Status starts locked and the difficulty list starts empty.
    /// </summary>
    public FactionDuplicate(FactionDuplicateTemplate t, FactionDuplicate preFaction)
    {
        mTemplate = t; 
        mPreFactionDuplicate = preFaction;
        mLevels = new List<FactionDuplicateLevelTemplate>();
        mStatus = FactionDuplicateStatus.FDS_Locked;
    }

    /// <summary>
    /// 前置副本
    /// </summary>
    public FactionDuplicate mPreFactionDuplicate { get; private set; }
    /// <summary>
    /// 后置副本
    /// </summary>
    public FactionDuplicate mNextFactionDuplicate { get; set; }

    /// <summary>
    /// 副本状态
    /// </summary>
    public FactionDuplicateStatus mStatus { get; set; }

    /// <summary>
    /// Linear search over mLevels that returns the first difficulty whose id matches, or null if
    /// none does.
    /// </summary>
    public FactionDuplicateLevelTemplate GetFactionDuplicateLevelTemplate(int level_id)
    {
        foreach (FactionDuplicateLevelTemplate t in mLevels)
        {
            if (t.mLevelId == level_id)
                return t;
        }

        return null;
    }

    /// <summary>
    /// 难度列表
    /// </summary>
    public List<FactionDuplicateLevelTemplate> mLevels { get; private set; }

    /// <summary>
    /// 副本ID
    /// </summary>
    public int mDuplicateId 
    {
        get 
        {
            return mTemplate.mDuplicateId;
        }
    }
    /// <summary>
    /// 副本名称
    /// </summary>
    public string mName 
    {
        get 
        {
            return mTemplate.mName;
        }
    }
    /// <summary>
    /// 开启副本的联盟经验需求
    /// </summary>
    public int mNeedScore 
    {
        get 
        {
            return mTemplate.mNeedScore;
        }
    }

    public int mNeedBuildLevel 
    {
        get 
        {
            return mTemplate.mNeedBuildLevel;
        }
    }

    public List<FactionDuplicateRewardTemplate> mRewards 
    {
        get 
        {
            return mTemplate.mRewards;
        }
    }
}

[Serializable]
public class FactionDuplicateTemplate
{
    public int mDuplicateId;
    public string mName;
    public int mNeedScore;
    public int mNeedBuildLevel;
    /// <summary>
    /// Holds difficulty ids only, not the difficulty templates themselves.
    /// </summary>
    public List<int> mLevels = new List<int>();

    public List<FactionDuplicateRewardTemplate> mRewards = new List<FactionDuplicateRewardTemplate>();
}

[Serializable]
public class FactionDuplicateRewardTemplate
{
    public int mBeginScore;
    public int mEndScore;
    public int mRewardGold;
}
