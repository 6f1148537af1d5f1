/*
 * Loads the dungeon templates from game configuration and indexes the difficulty templates by
 * level id. Init must run before any lookup.
 */
using System.Collections.Generic;


public class FactionDuplicateConfig
{
    /// <summary>
    /// 联盟副本列表
    /// </summary>
    public List<FactionDuplicateTemplate> mFactionDuplicates { get; private set; }

    private Dictionary<int, FactionDuplicateLevelTemplate> mLevels;

    public void Init(GameConfigData config)
    {
        mFactionDuplicates = config.faction_duplicate.mDuplicates;

        mLevels = new Dictionary<int, FactionDuplicateLevelTemplate>();
        foreach (FactionDuplicateLevelTemplate l in config.faction_duplicate.mDuplicateLevels)
        {
            // Dictionary.Add throws on a repeated key, so every difficulty id in the configuration
            // must be unique.
            mLevels.Add(l.mLevelId, l);
        }
    }

    /// <summary>
    /// Returns null for an unknown id instead of throwing.
    /// </summary>
    public FactionDuplicateLevelTemplate GetFactionDuplicateLevelTemplate(int id)
    {
        if (mLevels.ContainsKey(id))
        {
            return mLevels[id];
        }

        return null;
    }
}
