using System.Collections.Generic;

/// <summary>
/// A login welfare event: the days logged in so far and its reward steps.
/// </summary>
public class WelfareLogin
{
    public WelfareLogin()
    {
        mLoginProcess = new List<WelfareProcessBaseInfo>();
    }

    public long activityId { get; set; }
    public WelfareShowStatus mStatus { get; set; }
    public int mBeginTime { get; set; }
    public int mEndTime { get; set; }
    public int mHasLoginDay { get; set; }
    public List<WelfareProcessBaseInfo> mLoginProcess { get; private set; }
}
