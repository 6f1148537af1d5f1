using System.Collections.Generic;

/// <summary>
/// One reward waiting in the reward center.
/// </summary>
public class RewardCenterInfo
{
    public RewardCenterInfo()
    {
        mRewards = new List<ResourceRewardInfo>();
    }

    public long mId { get; set; }
    public RewardCenterType mRewardType { get; set; }
    public int mGenerateTime { get; set; }
    public List<ResourceRewardInfo> mRewards { get; private set; }
}
