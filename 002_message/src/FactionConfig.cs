/*
 * Loads the faction tables from the game config. Shop items, buildings and respect rewards are
 * kept as the lists the config provides, while level templates are indexed by level in a
 * dictionary. Init must run before GetFactionLevelTemplate, because the dictionary is only created
 * in Init.
 */
using UnityEngine;
using System.Collections.Generic;


public class FactionConfig
{
    public List<FactionNormalCommodityTemplate> mNormalCommoditys { get; private set; }

    private Dictionary<int, FactionLevelTemplate> mFactionLevels;

    public List<FactionBuildTemplate> mFactionBuilds { get; private set; }

    public List<FactionRespectRewardTemplate> mFactionRespect { get; private set; }

    public FactionConfig()
    {
       
    }

    public void Init(GameConfigData config)
    {
        // Keeps the config's own list reference; it does not copy the list.
        mNormalCommoditys = config.faction.mNormalCommoditys;
        mFactionLevels = new Dictionary<int, FactionLevelTemplate>();
        // Dictionary.Add throws if two templates share the same mLevel, so levels in the config
        // must be unique.
        foreach (var t in config.faction.mFactionLevels)
        {
            mFactionLevels.Add(t.mLevel, t);
        }
        mFactionBuilds = config.faction.mFactionBuilds;
        mFactionRespect = config.faction.mFactionRespects;
    }

    /// <summary>
    /// Returns null instead of throwing for a level with no template, for example a level above the
    /// highest configured one.
    /// </summary>
    public FactionLevelTemplate GetFactionLevelTemplate(int lev)
    {
        if (mFactionLevels.ContainsKey(lev))
        {
            return mFactionLevels[lev];
        }
        return null;
    }
}


[System.Serializable]
public class FactionLevelTemplate
{
    public int mLevel;
    public int mMaxPeople;
    public int mUpgradeNeedBuild;
    public string mFactionLevelDesc;

    public int mShopUpgradeNeedBuild;
    public string mFactionShopLevelDesc;

    public int mRespectUpgradeNeedBulid;
    public string mFactionRespectDesc;

    public int mFactionVritualUpgradeNeedBulid;
    public string mFactionVirtualLevelDesc;
}

[System.Serializable]
public class FactionNormalCommodityTemplate
{
    public int mCommodityId;
    public int mNeedShopLev;
    public ResourceType mResourceType;
    public int mResourceId;
    public int mResourceCount;
    public int mNeedContribute;
    public int mBuyCount;
}

[System.Serializable]
public class FactionRespectRewardTemplate
{
    public int mLevel;
    public int mRewardEnergy;
    public int mRewardSilver;
    public int mRewardPrestige;
}
