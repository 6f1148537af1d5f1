/*
 * Plain data holders for another player's summary: shared base info, friend state and
 * recommended-user state.
 */
using UnityEngine;

public class BasePlayerInfo
{
    public BasePlayerInfo(long userId, string name, int power, GeneralsTemplate main, int lev, int vipLevel)
    {
        mUserId = userId;
        mName = name;
        mPower = power;
        mMainCard = main;
        mLevel = lev;
        mVipLevel = vipLevel;
    }

    public long mUserId { get; private set; }
    public string mName { get; private set; }
    public int mPower { get; private set; }
    public GeneralsTemplate mMainCard { get; private set; }
    public int mLevel { get; private set; }
    public int mVipLevel { get; private set; }
}

public class Friend
{
    /// <summary>
    /// Friends start with both flags false, so nothing can be sent or received until the flags are
    /// set.
    /// </summary>
    public Friend(BasePlayerInfo info)
    {
        mBaseInfo = info;
        mCanRecive = false;
        mCanSend = false;
    }

    public BasePlayerInfo mBaseInfo { get; private set; }
    public bool mCanRecive { get; set; }
    public bool mCanSend { get; set; }
    public int mHasChallengCount { get; set; }
}

public class RecommendUser
{
    /// <summary>
    /// A recommended user starts as not invited.
    /// </summary>
    public RecommendUser(BasePlayerInfo info)
    {
        mBaseInfo = info;
        mHasInvited = false;
    }

    public BasePlayerInfo mBaseInfo { get; private set; }
    public bool mHasInvited { get; set; }
}
