/*
 * Loads magic weapon duplicate settings from game config data. Init shares the config's duplicate
 * and buff lists and indexes level templates by level id. The properties and lookup only read that
 * state, so Init must run first.
 */
using System.Collections.Generic;
using UnityEngine;

public class MagicWeaponDuplicateConfig
{
    private List<MagicWeaponDuplicateTemplate> mDuplicates;
    private Dictionary<int, MagicWeaponDuplicateLevelTemplate> mDuplicateLevels; 
    private List<ServerBuffInfo> mBuffs;

    public MagicWeaponDuplicateConfig()
    {
         
    }
    public void Init(GameConfigData config)
    {
        mDuplicates = config.magic_weapon_duplicate_template.mDuplicates;
        mBuffs = config.magic_weapon_duplicate_template.mBuffs;
        mDuplicateLevels = new Dictionary<int, MagicWeaponDuplicateLevelTemplate>();

        foreach (var i in config.magic_weapon_duplicate_template.mLevels)
        {
            // Add throws if two level templates share an mLevelId, which stops Init partway.
            mDuplicateLevels.Add(i.mLevelId, i);
        }
    }

    public List<MagicWeaponDuplicateTemplate> mDuplicateLists
    {
        get{ return mDuplicates;}
    }
    public List<ServerBuffInfo> mServerBuffLists
    {
        get { return mBuffs; }
    }

    public MagicWeaponDuplicateLevelTemplate GetMagicWeaponDuplicateLevelTemplate(int id)
    {
        // Before Init the dictionary is null, so this check throws; an unknown id returns null
        // instead.
        if (mDuplicateLevels.ContainsKey(id))
        {
            return mDuplicateLevels[id];
        }
        return null;
    }
}
