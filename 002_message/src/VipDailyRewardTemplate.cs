using System.Collections.Generic;

/// <summary>
/// The reward a VIP level can claim once a day.
/// </summary>
[System.Serializable]
public class VipDailyRewardTemplate
{
    public int mVipLevel;
    public List<DailyQuestResourceReward> mRewards = new List<DailyQuestResourceReward>();
}
