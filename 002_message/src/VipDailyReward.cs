/*
 * Pairs one daily-reward template with a claim status set by the VIP module, and reads the level
 * and rewards straight from the template.
 */
using System.Collections.Generic;

public class VipDailyReward
{
    private VipDailyRewardTemplate mTemplate;

    public VipDailyReward(VipDailyRewardTemplate t)
    {
        mTemplate = t;
        mStatus = VipDailyRewardStatus.VDRS_CanntRecive;
    }

    public int mVipLevel
    {
        get { return mTemplate.mVipLevel; }
    }

    public List<DailyQuestResourceReward> mRewards
    {
        get { return mTemplate.mRewards; }
    }

    public VipDailyRewardStatus mStatus { get; set; }
}
