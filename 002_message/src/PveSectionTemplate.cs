/*
 * Serializable section rows: each has its NPC id list, previous-section id, unlock level, and star
 * thresholds that each carry a list of reward ids.
 */
using System.Collections.Generic;
using UnityEngine;
using System;


[Serializable]
public class PveSectionRewardTemplate
{
    public int mNeedStar;
    public List<int> mRewards = new List<int>();
}

[Serializable]
public class PveSectionTemplate
{
    public int mSectionId;
    public string mName;
    public string mBackPic;
    public int mPreSectionId;
    public int mUnlockLevel;
    public List<int> mNpcs = new List<int>();
    public List<PveSectionRewardTemplate> mStarRewards = new List<PveSectionRewardTemplate>();
}
