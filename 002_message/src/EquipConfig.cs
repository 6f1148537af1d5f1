/*
 * Turns the raw game config into lookup tables for equipment templates, suits, suit groups,
 * upgrade costs (by quality, then type, then level) and wash settings (by quality, then type). It
 * also builds a fixed table of wash requirements per wash type. Init must run before any getter,
 * because the tables are only created there. Missing keys give null, 0 or -1, depending on the
 * getter. Duplicate keys in the data make Dictionary.Add throw.
 */
using System.Collections.Generic;
using Spark;

/// <summary>
/// What one wash of a given type needs: a wash count, silver and diamonds, filled in by Init.
/// </summary>
public class EQuipWashCond
{
    public int mNeedWashCount;
    public int mNeedMoney;
    public int mNeedDiamond;
}

public class EquipConfig
{
    /// <summary>
    /// quality -&gt; (int)EquipType -&gt; current level -&gt; cost row.
    /// </summary>
    private Dictionary<int, Dictionary<int, Dictionary<int, EquipUpgradeCost>>> mConds;
    private Dictionary<int, Dictionary<int, EquipWashInfo>> mWashAttrs;
    private Dictionary<int, EquipTemplate> mEquips;
    private Dictionary<int, EquipSuitInfo> mSuits;
    private Dictionary<int, EquipSuitEffectGroupInfo> mSuitGroups;
    /// <summary>
    /// Keyed by (int)EquipWashType.
    /// </summary>
    private Dictionary<int, EQuipWashCond> mWashCond;
    public EquipConfig()
    {
    }

    public void Init(GameConfigData config)
    {
        mConds = new Dictionary<int, Dictionary<int, Dictionary<int, EquipUpgradeCost>>>();
        mWashAttrs = new Dictionary<int, Dictionary<int, EquipWashInfo>>();
        mEquips = new Dictionary<int, EquipTemplate>();
        mSuits = new Dictionary<int, EquipSuitInfo> ();
        mSuitGroups = new Dictionary<int, EquipSuitEffectGroupInfo>();

        foreach(var e in config.equip_template.mEquips)
        {
            mEquips.Add(e.mTemplateId, e);
        }
        foreach(var s in config.equip_template.mSuits)
        {
            mSuits.Add(s.mSuitId, s);
        }
        foreach (var es in config.equip_template.mSuitGroups)
        {
            mSuitGroups.Add(es.mId, es);
        }

        // Inner maps are created the first time a quality or type is seen. For example, rows
        // (quality 3, type A, level 1) and (quality 3, type A, level 2) share one inner map;
        // repeating the same triple throws.
        foreach (var e in config.equip_upgrade.mConds)
        {
            if(mConds.ContainsKey(e.mQua))
            {
                var typeConds = mConds[e.mQua];
                if(typeConds.ContainsKey((int)e.mType))
                {
                    var dic = typeConds[(int)e.mType];
                    dic.Add(e.mCurLevel, e.mCost);
                }
                else
                {
                    var dic = new Dictionary<int, EquipUpgradeCost>();
                    dic.Add(e.mCurLevel, e.mCost);
                    typeConds.Add((int)e.mType, dic);
                }
            }
            else
            {
                var typeDic = new Dictionary<int, Dictionary<int, EquipUpgradeCost>>();
                var dic = new Dictionary<int, EquipUpgradeCost>();
                dic.Add(e.mCurLevel, e.mCost);
                typeDic.Add((int)e.mType, dic);
                mConds.Add(e.mQua, typeDic);
            }
        }

        // Holds one wash entry per quality and type pair; a second row for the same pair throws.
        foreach(var attr in config.equip_upgrade.mWashAttrs)
        {
            if(mWashAttrs.ContainsKey(attr.mQua))
            {
                mWashAttrs[attr.mQua].Add((int)attr.mType, attr);
            }
            else
            {
                var dic = new Dictionary<int, EquipWashInfo>();
                dic.Add((int)attr.mType, attr);
                mWashAttrs.Add(attr.mQua, dic);
            }
        }

        // The wash requirements are fixed here, not read from the config: item washes need count
        // 2, silver washes need 4000 silver, and diamond washes need 3 diamonds.
        mWashCond = new Dictionary<int, EQuipWashCond>();
        var cond1 = new EQuipWashCond();
        cond1.mNeedWashCount = 2;
        cond1.mNeedMoney = 0;
        cond1.mNeedDiamond = 0;
        mWashCond.Add((int)EquipWashType.EWT_Item, cond1);

        var cond2 = new EQuipWashCond();
        cond2.mNeedWashCount = 1;
        cond2.mNeedMoney = 4000;
        cond2.mNeedDiamond = 0;
        mWashCond.Add((int)EquipWashType.EWT_Sliver, cond2);

        var cond3 = new EQuipWashCond();
        cond3.mNeedWashCount = 1;
        cond3.mNeedMoney = 0;
        cond3.mNeedDiamond = 3;
        mWashCond.Add((int)EquipWashType.EWT_Diamond, cond3);
    }

    public EquipTemplate GetEquipTemplate(int template_id)
    {
        EquipTemplate ret = null;
        if(mEquips.TryGetValue(template_id, out ret))
        {
            return ret;
        }
        return null;
    }

    public EquipSuitEffectGroupInfo GetSuitEffectGroupInfo(int id)
    {
        EquipSuitEffectGroupInfo ret = null;
        if (mSuitGroups.TryGetValue(id, out ret))
        {
            return ret;
        }
        return null;
    }

    public EquipSuitInfo GetSuitInfo(int id)
    {
        EquipSuitInfo ret = null;
        if (mSuits.TryGetValue(id, out ret))
        {
            return ret;
        }
        return null;
    }

    //获得装备升级需要的金钱
    public int GetEquipUpgradeNeedMoney(int qua, EquipType type, int lev)
    {
        // Returns 0 when no cost row exists for this quality, type and level.
        var cost = getEquipUpgradeCostInfo(qua, type, lev);
        if(cost == null)
        {
            return 0;
        }
        return cost.mCostMoney;
    }

    //获得装备卖出金钱
    public int GetEquipSellMoney(int qua, EquipType type, int lev)
    {
        // Reads the same cost row as the upgrade price, so the sell money depends on the current
        // level.
        var cost = getEquipUpgradeCostInfo(qua, type, lev);
        if (cost == null)
        {
            return 0;
        }
        return cost.mSellMoney;
    }
   
    /// <summary>
    /// Walks the three map levels and returns null as soon as any key is missing.
    /// </summary>
    private EquipUpgradeCost getEquipUpgradeCostInfo(int qua, EquipType type, int lev)
    {
        if(mConds.ContainsKey(qua))
        {
            var typeDic = mConds[qua];
            if(typeDic.ContainsKey((int)type))
            {
                var dic = typeDic[(int)type];
                if(dic.ContainsKey(lev))
                {
                    return dic[lev];
                }
                return null;
            }
            return null;
        }
        return null;
    }
                                                                              

    /// <summary>
    /// Returns null for any wash type not added in Init.
    /// </summary>
    public EQuipWashCond GetEquipWashCond(EquipWashType t)
    {
        if(mWashCond.ContainsKey((int)t))
        {
            return mWashCond[(int)t];
        }
        return null;
    }

    /// <summary>
    /// Returns the max of the first entry matching the effect type, or -1 when there are no wash
    /// settings or the type is not listed.
    /// </summary>
    public int GetWashAttrMaxValue(int qua, EquipType type, GeneralsEffectType et)
    {
        EquipWashInfo info = GetWashAttrInfo(qua, type);
        if (info == null)
        {
            return -1;
        }
        foreach(var attr in info.mAttrs)
        {
            if(attr.mEffectType == et)
            {
                return attr.mMaxValue;
            }
        }
        return -1;
    }

    public EquipWashInfo GetWashAttrInfo(int qua, EquipType type)
    {
        Dictionary<int, EquipWashInfo> qualityWash;
        if(!mWashAttrs.TryGetValue(qua, out qualityWash))
        {
            return null;
        }
        EquipWashInfo info;
        if(qualityWash.TryGetValue((int)type, out info))
        {
            return info;
        }
        return null;
    }
}
