/*
 * Serializable data classes for equipment config: effects, templates, upgrade costs, wash limits
 * and suits, indexed by EquipConfig and used by Equip.
 */
using System;
using System.Collections.Generic;
using Spark;
using UnityEngine;

/// <summary>
/// At strength level L, Equip computes an effect's value as mBaseValue + mAddValue * (L - 1).
/// </summary>
[Serializable]
public class EquipEffect
{
    public GeneralsEffectType mEffectType;//属性类别
    public float mBaseValue;//初始值
    public float mAddValue;//升级增加值
}


//装备配置
[Serializable]
public class EquipTemplate
{
    public int mTemplateId;
    public EquipType mEquipType;
    public List<EquipEffect> mEffects = new List<EquipEffect>();
    public string mName;
    public int mSuitId;
    public string mHead;
    public string mDesc;
    public string mCardIndex;
    public int mStar;
    public int mQua;//品质
    public bool mCanXiLian;//可否洗练
    public int mSellBase;//可卖的基本价格
    public bool mCanSell;//是否可出售
    public int mComposeCount;
    
    //获取装备的属性
    public List<AttrShowAddValue> GetEquipCurShowAttrInfo()
    {
        // Uses base values only, which match level 1 of a live Equip with no wash values.
        var newList = new List<AttrShowAddValue>();
        foreach (var eff in mEffects)
        {
            var newAddValue = new AttrShowAddValue();
            newAddValue.mAttrType = eff.mEffectType;
            newAddValue.mAddValue = eff.mBaseValue;
            newList.Add(newAddValue);
        }

        return newList;
    }

    /// <summary>
    /// Rates each effect at its base value, sums them as float and truncates the total to int.
    /// </summary>
    public int GetPower()
    {
        float power = 0;
        foreach (var e in mEffects)
        {
            float value = e.mBaseValue;
            power += AttrShowAddValue.GetAttrValue(e.mEffectType, value);
        }
        return (int)power;
    }
}


/// <summary>
/// One cost row; EquipConfig stores it under its quality, equipment type and current level.
/// </summary>
[Serializable]
public class EquipUpgradeCost
{
    public int mCostMoney;
    public int mSellMoney;
}

[Serializable]
public class EquipUpgradeInfo
{
    public int mQua;
    public EquipType mType;
    public int mCurLevel;
    public EquipUpgradeCost mCost = new EquipUpgradeCost();
}

[Serializable]
public class EquipWashAttrInfo
{
    public GeneralsEffectType mEffectType;
    /// <summary>
    /// Returned by EquipConfig.GetWashAttrMaxValue for the matching quality, type and effect.
    /// </summary>
    public int mMaxValue;
    public int mExcept;
    public int mAddRangeMin;
    public int mAddRangeMax;
    public int mReduceRangeMin;
    public int mReduceRangeMax;
}

[Serializable]
public class EquipWashInfo
{
    public int mQua;
    public EquipType mType;
    public List<EquipWashAttrInfo> mAttrs = new List<EquipWashAttrInfo>();   
}

[Serializable]
public class EquipSuitEffectInfo
{
    public GeneralsEffectType mEffectType;//属性类别
    public float mParam;
}

[Serializable]
public class EquipSuitEffectGroupInfo
{
    public int mId;
    public int mNeedCount;
    public string mSpecialDes;
    public List<EquipSuitEffectInfo> mEffects = new List<EquipSuitEffectInfo>();
}

[Serializable]
public class EquipSuitInfo
{
    /// <summary>
    /// Matched against EquipTemplate.mSuitId when equipment is created.
    /// </summary>
    public int mSuitId;
    public string mName;
    public string mDesc;
    public List<int> mEquips = new List<int>();
    public List<int> mEffectGroups = new List<int>();
}
