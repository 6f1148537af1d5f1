/*
 * Wraps one level reward template, forwarding its level, display name and rewards, and adds a
 * status that the template itself lacks.
 */
using System.Collections.Generic;

public class LevelReward 
{
    LevelRewardTemplate mTemplate;

	public LevelReward(LevelRewardTemplate t)
    {
        mTemplate = t;
        // Every reward starts as not receivable until its owner sets another status.
        mStatus = LevelRewardStatus.LRS_CanntRecive;
    }

    public LevelRewardStatus mStatus
    {
        get;
        set;
    }

    public int mNeedLevel
    {
        get
        {
            return mTemplate.mNeedLevel;
        }
    }

    public string mShowName
    {
        get
        {
            return mTemplate.mShowName;
        }
    }

    public List<ResourceRewardInfo> mRewards
    {
        get
        {
            return mTemplate.mRewards;
        }
    }
}
