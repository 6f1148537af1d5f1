/*
 * Plain serializable data for awakening equipment: a template that describes one piece, and a
 * compose recipe made of equipment ids with required counts plus a silver cost.
 */
using System;
using System.Collections.Generic;
using ArtSharedDll;

[Serializable]
public class AwakeEquipComposeItem
{
    public int mEquipId;
    public int mNeedCount;
}

[Serializable]
public class AwakeEquipComposeTemplate
{
    public int mComposeId;
    /// <summary>
    /// Starts as an empty list, so a recipe with no items can be iterated without a null check.
    /// </summary>
    public List<AwakeEquipComposeItem> mItems = new List<AwakeEquipComposeItem>();
    public int mNeedSilver;
}

[Serializable]
public class AwakeEquipTemplate
{
    public int mTemplateId;
    public AwakeEquipType mType;
    public string mName;
    public string mDesc;
    public int mStar;
    public string mHead;
    public GeneralsEffectType mEffectType;
    public float mParam;
}
