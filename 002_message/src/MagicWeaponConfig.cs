/*
 * Init builds every table from the game config data and must run before any lookup, because the
 * dictionaries are null until then. Templates are indexed by id, and each non-normal template is
 * also kept in a list. Upgrade rows are indexed by quality, then by level. Lookups for a missing
 * id or row return null instead of throwing.
 */
using System.Collections.Generic;

public class MagicWeaponConfig
{
    private Dictionary<int, MagicWeaponTemplate> mTemplates;
    private Dictionary<int, Dictionary<int, MagicWeaponUpgradeInfo>> mUpgradeInfos;

    /// <summary>
    /// The god, buddha and monster weapons, in config order.
    /// </summary>
    public List<MagicWeaponTemplate> mMainTemplates { get; private set; }

    public void Init(GameConfigData config)
    {
        mTemplates = new Dictionary<int, MagicWeaponTemplate>();
        mMainTemplates = new List<MagicWeaponTemplate>();
        foreach (MagicWeaponTemplate t in config.magic_weapon_template.mMagicWeapons)
        {
            // Dictionary.Add throws on a repeated id, so template ids in the config must be
            // unique.
            mTemplates.Add(t.mTemplateId, t);
            // Any type other than MWT_Normal counts as a main weapon.
            if (t.mMagicWeaponType != MagicWeaponType.MWT_Normal)
            {
                mMainTemplates.Add(t);
            }
        }

        mUpgradeInfos = new Dictionary<int, Dictionary<int, MagicWeaponUpgradeInfo>>();
        foreach (MagicWeaponUpgradeInfo info in config.magic_weapon_upgrade.mUpgrades)
        {
            Dictionary<int, MagicWeaponUpgradeInfo> levels;
            if (!mUpgradeInfos.TryGetValue(info.mQua, out levels))
            {
                levels = new Dictionary<int, MagicWeaponUpgradeInfo>();
                mUpgradeInfos.Add(info.mQua, levels);
            }
            // The indexer overwrites, so if a quality and level pair repeats, the last row read
            // wins.
            levels[info.mLevel] = info;
        }
    }

    public MagicWeaponTemplate GetMagicWeaponTemplate(int template_id)
    {
        MagicWeaponTemplate t;
        // An unknown id leaves t null, which is what callers receive.
        mTemplates.TryGetValue(template_id, out t);
        return t;
    }

    public IEnumerable<MagicWeaponTemplate> GetAllMagicWeapons()
    {
        // Dictionary value order is not guaranteed to match config order.
        return mTemplates.Values;
    }

    /// <summary>
    /// Null when the table has no row for this quality and level.
    /// </summary>
    public MagicWeaponUpgradeInfo GetMagicWeaponUpgradeInfo(int qua, int level)
    {
        Dictionary<int, MagicWeaponUpgradeInfo> levels;
        MagicWeaponUpgradeInfo info = null;
        if (mUpgradeInfos.TryGetValue(qua, out levels))
        {
            levels.TryGetValue(level, out info);
        }
        return info;
    }
}
