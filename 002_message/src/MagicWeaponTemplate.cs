using System;
using System.Collections.Generic;

/// <summary>
/// One magic weapon row; a stat's value at level L is mBaseValue + (L - 1) * mAddValue.
/// </summary>
[Serializable]
public class MagicWeaponTemplate
{
    public int mTemplateId;
    public MagicWeaponType mMagicWeaponType;
    public MagicWeaponShowEffectType mEffectShowType;
    public string mName;
    public string mDesc;
    public string mHead;
    public string mAvatar;
    public int mStar;
    public int mQua;
    public int mMagicWeaponSkill;
    public int mComposeCount;
    public List<EquipEffect> mEffects = new List<EquipEffect>();

    /// <summary>
    /// The stats at level 1.
    /// </summary>
    public List<AttrShowAddValue> GetCurShowAttrInfo()
    {
        List<AttrShowAddValue> list = new List<AttrShowAddValue>();
        foreach (EquipEffect e in mEffects)
        {
            AttrShowAddValue v = new AttrShowAddValue();
            v.mAttrType = e.mEffectType;
            v.mAddValue = e.mBaseValue;
            list.Add(v);
        }
        return list;
    }
}
