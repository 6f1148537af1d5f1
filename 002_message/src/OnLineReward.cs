/*
 * An online reward used at run time. Its id and rewards come from a template, and the claim time
 * is a separate value that the owning module sets.
 */
using UnityEngine;
using System.Collections.Generic;

public class OnLineReward
{
    public OnLineReward(OnLineRewardTemplate t)
    {
        mTemplate = t;
    }

    public int mCanReciveTime { get; set;}
    public int mRewardId
    {
        get
        {
            return mTemplate.mRewardId;
        }
    }

    public List<DailyQuestResourceReward> mRewards
    {
        get{ 
            return mTemplate.mRewards;
        }
    }

    OnLineRewardTemplate mTemplate;
}
