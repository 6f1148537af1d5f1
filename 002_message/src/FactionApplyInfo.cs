/*
 * Holds one application to join the faction. The constructor sets every property once, and the
 * private setters keep them from changing afterward.
 */
using UnityEngine;

public class FactionApplyInfo 
{
    public long mUserId { get; private set; }

    public GeneralsTemplate mMainTemplate { get; private set; }

    public string mName { get; private set; }

    public int mLevel { get; private set; }

    public int mVipLevel { get; private set; }

    public int mApplyTime { get; private set; }

    public int mArenaRank { get; private set; }

    public int mPower { get; private set; }

    /// <summary>
    /// The vip parameter comes last here, although mVipLevel is declared before the time, rank and
    /// power values.
    /// </summary>
    public FactionApplyInfo(long id, GeneralsTemplate g, string name, int lev, int time, int rank, int power, int vip)
    {
        mUserId = id;
        mMainTemplate = g;
        mName = name;
        mLevel = lev;
        mApplyTime = time;
        mArenaRank = rank;
        mPower = power;
        mVipLevel = vip;
    }
}
