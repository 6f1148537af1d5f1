/*
 * Indexes online reward templates by reward id. Init must run before any lookup, because it
 * creates the dictionary, and a repeated id in the data makes Dictionary.Add throw. A lookup for
 * an unknown id returns null.
 */
using UnityEngine;
using System.Collections.Generic;

public class OnLineRewardConfig
{
    public OnLineRewardConfig()
    {
    }
    public void Init(GameConfigData config) 
    {
        mOnLineRewards = new Dictionary<int, OnLineRewardTemplate>();
        foreach(OnLineRewardTemplate v in config.on_line_reward.mOnLineRewards)
        {
            mOnLineRewards.Add(v.mRewardId, v);
        }
    }
    public OnLineRewardTemplate GetOnLineRewardTemplate(int reward_id)
    {
        if(mOnLineRewards.ContainsKey(reward_id))
        {
            return mOnLineRewards[reward_id];
        }
        return null;
    }

    Dictionary<int, OnLineRewardTemplate> mOnLineRewards;
}
