/*
 * Keeps a reference to the config's duplicate template list, which is null until Init.
 */
using System.Collections.Generic;

public class CatchMonsterDuplicateConfig
{
    public CatchMonsterDuplicateConfig() { }

    public void Init(GameConfigData config)
    {
        mCatchs = config.catch_monster_duplicate.mTemplates;
    }

    public List<CatchMonsterDuplicateTemplate> mCatchs { get; private set; }
}
