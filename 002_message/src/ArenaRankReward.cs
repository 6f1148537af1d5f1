/*
 * One rank reward row, keyed by mLevel in ArenaConfig, which treats it as a rank.
 */
using UnityEngine;

[System.Serializable]
public class ArenaRankReward {
    public int mLevel;
    public int mHonor;
    public int mSilver;
}
