/*
 * Config row giving a gold reward for a range of first ranks, from mBeginRank to mEndRank.
 */
using UnityEngine;

[System.Serializable]
public class ArenaFirstRankRewardTemplate
{
    public int mBeginRank;
    public int mEndRank;
    public int mRewardGold;
}
