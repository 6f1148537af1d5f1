/*
 * Mutable roster entry for one faction member. Its user id is fixed at construction, and
 * FactionHallInfo indexes members by that id.
 */
using UnityEngine;

public class FactionMemberInfo 
{
    public FactionPosition mPosition { get; set; }

    public long mUserId { get; private set; }

    public string mName { get; set; }

    public GeneralsTemplate mMainTemplate { get; set; }

    public int mLevel { get; set; }

    public int mVipLevel { get; set; }

    public int mPower { get; set; }

    public int mArenaRank { get; set; }

    public int mHistoryContribute { get; set; }

    /// <summary>
    /// Set by FactionHallInfo.SortMemberContributeRank, where rank 1 has the highest
    /// mHistoryContribute.
    /// </summary>
    public int mContributeRank { get; set; }

    public int mLastContirbuteTime { get; set; }

    public int mLastOperateTime { get; set; }

    public bool mIsFriend { get; set; }

    public FactionMemberInfo(long id)
    {
        mUserId = id;
    }
}
