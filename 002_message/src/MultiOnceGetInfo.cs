using System.Collections.Generic;

/// <summary>
/// What one round of a multiple challenge gave: rewards, exp, and the player's level before and
/// after.
/// </summary>
public class MultiOnceGetInfo
{
    public MultiOnceGetInfo()
    {
        mRewards = new List<ResourceRewardInfo>();
    }

    public List<ResourceRewardInfo> mRewards { get; private set; }
    public int mAddExp { get; set; }
    public int mPreLev { get; set; }
    public int mAfterLev { get; set; }
    public int mAfterExp { get; set; }
}
