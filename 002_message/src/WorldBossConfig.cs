/*
 * Indexes world boss templates by boss level from the loaded game config and keeps the rank reward
 * list as given. Init must run before any lookup.
 */
using System.Collections.Generic;

public class WorldBossConfig
{
    //lvl为key
    private Dictionary<int, WorldBossTemplate> mWorldBoss;

    public void Init(GameConfigData config)
    {
        mWorldBoss = new Dictionary<int, WorldBossTemplate>();
        foreach(var info in config.world_boss.mWorldBoss)
        {
            // Dictionary.Add throws if two templates share the same level.
            mWorldBoss.Add(info.mBossLevel, info);
        }

        mWorldBossRankReward = config.world_boss.mWorldBossRankReward;
    }

    public WorldBossTemplate GetWorldBossTempalte(int lev)
    {
        if (mWorldBoss.ContainsKey(lev))
        {
            return mWorldBoss[lev];
        }
        // An unknown level yields null, and SetCurWorldBoss checks for it.
        return null;
    }

    public List<WorldBossRankRewardTemplate> mWorldBossRankReward
    {
        get;
        private set;
    }
}
