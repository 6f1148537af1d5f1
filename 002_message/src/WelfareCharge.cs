using System.Collections.Generic;

/// <summary>
/// A charge welfare event: the amount charged so far and its reward steps.
/// </summary>
public class WelfareCharge
{
    public WelfareCharge()
    {
        mChargeProcess = new List<WelfareProcessBaseInfo>();
    }

    public long activityId { get; set; }
    public WelfareShowStatus mStatus { get; set; }
    public int mBeginTime { get; set; }
    public int mEndTime { get; set; }
    public int mHasCharge { get; set; }
    public List<WelfareProcessBaseInfo> mChargeProcess { get; private set; }
}
