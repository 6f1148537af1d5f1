/*
 * Unity asset holding the magic weapon upgrade entries in one serialized list.
 */
using System.Collections.Generic;
using UnityEngine;

public class SerializeMagicWeaponUpgradeTemplate : ScriptableObject
{
    public List<MagicWeaponUpgradeInfo> mUpgrades = new List<MagicWeaponUpgradeInfo>();
}
