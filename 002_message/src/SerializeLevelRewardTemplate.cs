/*
 * Defines the level reward template data and a ScriptableObject that stores a list of them; the
 * Serializable attribute lets Unity save the templates inside that asset.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class LevelRewardTemplate
{
    public int mNeedLevel;
    public string mShowName;

    public List<ResourceRewardInfo> mRewards = new List<ResourceRewardInfo>();
}

public class SerializeLevelRewardTemplate : ScriptableObject
{
    public List<LevelRewardTemplate> mLevelRewards = new List<LevelRewardTemplate>();
}
