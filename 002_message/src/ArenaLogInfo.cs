/*
 * Holds one arena battle record: the opponent, the result, the rank change and the replay id.
 */
using UnityEngine;

public class ArenaLogInfo
{
    public long         mUserId;
	public string       mName;
	public bool         mWin;
	public GeneralsTemplate mMainTemplate;
	public int          mLevel;
	public int          mRankChange;
	public int          mFightTime;
	public long         mReplayId;
    public int          mVipLevel;
}
