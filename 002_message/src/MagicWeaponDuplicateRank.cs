/*
 * One leaderboard entry for a duplicate, holding a player's id, name, rank, level, score, VIP
 * level and detail info, each freely settable.
 */
using UnityEngine;
public class MagicWeaponDuplicateRank
{
    public MagicWeaponDuplicateRank()
    {
    }
    public long mUserId { get; set; }
    public string mUserName { get; set; }
    public GeneralsTemplate mMainGeneralTemplate { get; set; }
    public int mRank { get; set; }
    public int mLevel { get; set; }
    public int mScore { get; set; }
    public int mLastTime { get; set; }

    public int mVipLevel { get; set; }
    public PvpTargetUserInfo mDetailInfo { get; set; }
}
