/*
 * Wraps one star threshold of a section together with the resource rewards it grants. AddReward
 * turns each PveRewardTemplate into a ResourceRewardInfo.
 */
using System.Collections.Generic;
using UnityEngine;


public class PveSectionReward
{
    PveSectionRewardTemplate mTemplate;
    List<ResourceRewardInfo> mRewards_ = new List<ResourceRewardInfo>();

    public PveSectionReward(PveSectionRewardTemplate template)
    {
        mTemplate = template;
    }

    public int mNeedStar
    {
        get
        {
            return mTemplate.mNeedStar;
        }
    }

    public int GetRewardCount()
    {
        return mRewards_.Count;
    }

    public ResourceRewardInfo GetReward(int index)
    {
        return mRewards_[index];
    }

    /// <summary>
    /// mType becomes the resource type, mParam1 becomes the template id and mParam2 becomes the
    /// count. A new entry is appended on each call, so adding the same template twice lists it
    /// twice.
    /// </summary>
    public void AddReward(PveRewardTemplate t)
    {
        ResourceRewardInfo reward = new ResourceRewardInfo();
        reward.mResourceType = t.mType;
        reward.mTemplateId = t.mParam1;
        reward.mCount = t.mParam2;
        mRewards_.Add(reward);
    }

    public List<ResourceRewardInfo> mRewards
    {
        get { return mRewards_; }
    }

    public bool mHasRecived { get; set; }
}
