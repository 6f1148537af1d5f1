/*
 * Holds the display data for one ranked player: identity, level, VIP level, main card and the
 * honor and silver tied to their rank.
 */
using Spark;
using UnityEngine;
using message;
public class ArenaRankPreShowInfo 
{
	public ArenaRankPreShowInfo()
	{
	}

	public string mName
	{
		get;
		set;
	}

	public long mUserId
	{
		get;
		set;
	}

	public int mRank
	{
		get;
		set;
	}

	public int mLevel
	{
		get;
		set;
	}

	public int mVipLevel
	{
		get;
		set;
	}

	public int mMainTemplateId
	{
		get;
		set;
	}

    public GeneralsTemplate mMainCard
    {
        get;
        set;
    }

	public int mRankHonor
	{
		get;
		set;
	}

	public int mRankSilver
	{
		get;
		set;
	}
}
