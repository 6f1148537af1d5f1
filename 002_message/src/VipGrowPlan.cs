/// <summary>
/// Wraps one VIP grow plan template, forwarding its required level and gold reward, and adds a
/// settable status that starts as not receivable.
/// </summary>
public class VipGrowPlan 
{
    VipGrowPlanTemplate mTemplate;

	public VipGrowPlan(VipGrowPlanTemplate t)
    {
        mTemplate = t;
        mStatus = VipGrowPlanStatus.VGPS_CanntRecive;
    }

    public int mNeedLevel
    {
        get
        {
            return mTemplate.mNeedLevel;
        }
    }

    public int mRewardGold
    {
        get
        {
            return mTemplate.mRewardGold;
        }
    }

    public VipGrowPlanStatus mStatus
    {
        get;
        set;
    }
}
