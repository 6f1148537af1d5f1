/*
 * Wraps one gift-box template with the purchase status that the VIP module sets. Every other
 * property reads straight through to the template, so rewards built from one template share its
 * rewards list.
 */
using System.Collections.Generic;

public class VipBoxReward
{
    private VipBoxRewardTemplate mTemplate;

    public VipBoxReward(VipBoxRewardTemplate t)
    {
        mTemplate = t;
        // Starts locked until a status refresh checks it against the player's level and the bought
        // boxes.
        mStatus = VipBoxRewardStatus.VBRS_CanntRecive;
    }

    public int mVipLevel
    {
        get { return mTemplate.mVipLevel; }
    }

    public string mName
    {
        get { return mTemplate.mName; }
    }

    public int mShowQua
    {
        get { return mTemplate.mShowQua; }
    }

    public int mNeedGold
    {
        get { return mTemplate.mNeedGold; }
    }

    public List<DailyQuestResourceReward> mRewards
    {
        get { return mTemplate.mRewards; }
    }

    /// <summary>
    /// VBRS_CanntRecive: above the player's VIP level; VBRS_CanRecive: can be bought;
    /// VBRS_Recived: bought.
    /// </summary>
    public VipBoxRewardStatus mStatus { get; set; }
}
