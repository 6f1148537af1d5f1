/*
 * Serializable reward tier for an inclusive rank range, where an mEndRank of -1 means no upper
 * bound.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class WorldBossRankRewardTemplate
{
    public int mBeginRank = 0;
    public int mEndRank = 0;

    public int mRewardPrestige = 0;

    public int mRewardSilver = 0;

    public List<DailyQuestResourceReward> mItemRewards = new List<DailyQuestResourceReward>();
}
