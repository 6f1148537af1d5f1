/*
 * Serializable data for one dungeon difficulty: its id, name and head, recommended power,
 * difficulty type, reward amounts, and the PVE level and fight scene it uses.
 */
using System;

[Serializable]
public class FactionDuplicateLevelTemplate
{
    public int mLevelId;
    public string mName;
    public string mHead;
    public int mRecommentPower;
    public FactionDuplicateLevelDiffType mDiffType;
    public int mRewardScore;
    public int mRewardPrestige;
    public int mRewardContribute;
    public int mRewardGodSoul;
    public int mPveLevelId;
    public int mRandGroup;
    public string mFightScene;
}
