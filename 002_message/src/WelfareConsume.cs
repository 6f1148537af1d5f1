using System.Collections.Generic;

/// <summary>
/// A consume welfare event: the gold spent so far and its reward steps.
/// </summary>
public class WelfareConsume
{
    public WelfareConsume()
    {
        mConsumeProcess = new List<WelfareProcessBaseInfo>();
    }

    public long activityId { get; set; }
    public WelfareShowStatus mStatus { get; set; }
    public int mBeginTime { get; set; }
    public int mEndTime { get; set; }
    public int mHasConsume { get; set; }
    public List<WelfareProcessBaseInfo> mConsumeProcess { get; private set; }
}
