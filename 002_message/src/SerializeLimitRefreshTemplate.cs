/*
 * Unity asset holding the limited-refresh data in three serialized lists: generals, rank-one
 * rewards and score rewards.
 */
using System.Collections.Generic;
using UnityEngine;

public class SerializeLimitRefreshTemplate : ScriptableObject
{
    public List<LimitRefreshGeneralTemplate> mLimitRefreshGenerals = new List<LimitRefreshGeneralTemplate>();
    public List<LimitRefreshRankOneRewardTemplate> mLimitRefreshRankReward = new List<LimitRefreshRankOneRewardTemplate>();
    public List<LimitRefreshScoreRewardTemplate> mScoreRewards = new List<LimitRefreshScoreRewardTemplate>();
}
