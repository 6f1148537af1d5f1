using System;
using System.Collections.Generic;

/// <summary>
/// Serializable so Unity can store it. The list starts empty instead of null.
/// </summary>
[Serializable]
public class TowerRewardTemplate
{
    /// <summary>
    /// 达到层
    /// </summary>
    public int mNeedFloor;

    /// <summary>
    /// 奖励物品数组
    /// </summary>
    public List<DailyQuestResourceReward> mRewards = new List<DailyQuestResourceReward>();
}
