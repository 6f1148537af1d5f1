/*
 * Unity asset holding the magic weapon templates in one serialized list.
 */
using System.Collections.Generic;
using UnityEngine;

public class SerializeMagicWeaponTemplate : ScriptableObject
{
    public List<MagicWeaponTemplate> mMagicWeapons = new List<MagicWeaponTemplate>();
}
