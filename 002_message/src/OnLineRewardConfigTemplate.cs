/*
 * Data shapes for online rewards: a serializable template that pairs a reward id with its reward
 * list, and a ScriptableObject that holds the list of templates.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class OnLineRewardTemplate
{
    public OnLineRewardTemplate()
    {
    }

    public int mRewardId;
    public List<DailyQuestResourceReward> mRewards = new List<DailyQuestResourceReward>();
}

public class SerializeOnLineRewardTemplate : ScriptableObject
{
    public SerializeOnLineRewardTemplate()
    {
    }
    public List<OnLineRewardTemplate> mOnLineRewards = new List<OnLineRewardTemplate>();
}
