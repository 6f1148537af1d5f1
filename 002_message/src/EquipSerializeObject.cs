/*
 * Unity ScriptableObject assets holding equipment data lists, with the same list names and element
 * types that EquipConfig.Init reads from the game config's equip_template and equip_upgrade
 * sections.
 */
using System.Collections.Generic;
using UnityEngine;

public class SerializeEquipTemplate : ScriptableObject
{
    public List<EquipTemplate> mEquips = new List<EquipTemplate>();
    public List<EquipSuitInfo> mSuits = new List<EquipSuitInfo>();
    public List<EquipSuitEffectGroupInfo> mSuitGroups = new List<EquipSuitEffectGroupInfo>();
}

public class SerializeEquipUpgradeTemplate : ScriptableObject
{
    public List<EquipUpgradeInfo> mConds = new List<EquipUpgradeInfo>();
    public List<EquipWashInfo> mWashAttrs = new List<EquipWashInfo>();
}
