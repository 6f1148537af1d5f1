using System.Collections.Generic;

/// <summary>
/// The gift box a VIP level can buy once, for mNeedGold.
/// </summary>
[System.Serializable]
public class VipBoxRewardTemplate
{
    public int mVipLevel;
    public string mName;
    public int mShowQua;
    public int mNeedGold;
    public List<DailyQuestResourceReward> mRewards = new List<DailyQuestResourceReward>();
}
