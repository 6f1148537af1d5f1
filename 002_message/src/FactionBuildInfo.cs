/*
 * Pairs a serializable building template with a per-building built flag, which starts as true.
 */
using UnityEngine;

public class FactionBuildInfo
{
    public bool mHasBuild
    {
        get;
        set;
    }

    public FactionBuildTemplate mTemplate;

    public FactionBuildInfo(FactionBuildTemplate t)
    {
        mTemplate = t;
        mHasBuild = true;
    }
}

/// <summary>
/// FactionConfig.Init fills a list of these from the faction section of the game config.
/// </summary>
[System.Serializable]
public class FactionBuildTemplate
{
    public int mBuildLevel;
    public string mName;
    public FactionBuildCostType mCostType;
    public int mCostCount;
    public int mRewardContribute;
    public int mRewardBuild;

}
