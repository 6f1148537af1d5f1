using System;
using System.Collections.Generic;

/// <summary>
/// The rewards the score of one limited refresh event can be exchanged for.
/// </summary>
[Serializable]
public class LimitRefreshScoreRewardTemplate
{
    public int mRefreshId;
    public List<DailyQuestResourceReward> mRewards = new List<DailyQuestResourceReward>();
}
