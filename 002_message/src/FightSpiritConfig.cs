/*
 * Holds fight spirit templates and per-quality, per-level experience rows loaded as serialized
 * asset lists, and FightSpiritConfig.Init indexes them into dictionaries keyed by template id and
 * by quality then level. Init must run before any getter, because both dictionaries stay null
 * until then. The two experience getters share one private lookup and return 0 when a
 * quality/level pair is absent, while the template getter returns null. Each template maps its
 * spirit type to a general effect type to build attribute display entries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SerializeFightSpiritTemplate : ScriptableObject
{
    public List<FightSpiritTemplate> mFightSpirit = new List<FightSpiritTemplate>();
}

public class SerializeFightSpiritUpgradeTemplate : ScriptableObject
{
    public List<FightSpiritUpgradeInfo> mFightSpiritExp = new List<FightSpiritUpgradeInfo>();
}

public class FightSpiritConfig
{
    private Dictionary<int, FightSpiritTemplate> mFightSpiritTemplates = null;
    /// <summary>
    /// Outer key is quality, inner key is level, so one quality holds its whole level table.
    /// </summary>
    private Dictionary<int, Dictionary<int, FightSpiritExpInfo>> mFightSpiritUpgradeInfo = null;

    public void Init(GameConfigData config)
    {
        mFightSpiritTemplates = new Dictionary<int, FightSpiritTemplate>();
        mFightSpiritUpgradeInfo = new Dictionary<int, Dictionary<int, FightSpiritExpInfo>>();

        foreach(var data in config.fight_spirit_template.mFightSpirit)
        {
            // Dictionary.Add throws on a repeated key, so template ids in the asset must be
            // unique.
            mFightSpiritTemplates.Add(data.mTemplateId, data);
        }

        foreach(var data in config.fight_spirit_upgrade.mFightSpiritExp)
        {
            // Rows are grouped by quality, and the first row of a quality creates its inner table.
            // A repeated quality/level pair throws at the inner Add.
            if(mFightSpiritUpgradeInfo.ContainsKey(data.mQua))
            {
                mFightSpiritUpgradeInfo[data.mQua].Add(data.mLevel, data.mExpInfo);
            }
            else
            {
                Dictionary<int, FightSpiritExpInfo> lvinfo = new Dictionary<int, FightSpiritExpInfo>();
                lvinfo.Add(data.mLevel, data.mExpInfo);
                mFightSpiritUpgradeInfo.Add(data.mQua, lvinfo);
            }
        }

        // The second count is the number of distinct qualities, not of rows; for example, two
        // qualities with ten levels each log 2.
        LogWrapper.LogInfo("read fight spirit count : " + mFightSpiritTemplates.Count + " exp info count : " + mFightSpiritUpgradeInfo.Count);
    }

    public FightSpiritTemplate GetFightSpiritTemplate(int template_id)
    {
        if (mFightSpiritTemplates.ContainsKey(template_id))
            return mFightSpiritTemplates[template_id];
        return null;
    }

    /// <summary>
    /// A missing pair yields 0, the same as a row whose experience is 0.
    /// </summary>
    public int GetFightSpiritNeedExp(int qua, int lev)
    {
        FightSpiritExpInfo info = GetFightSpiritExpInfo(qua, lev);
        if (info == null)
            return 0;
        return info.mExp;
    }

    public int GetFightSpiritEatExp(int qua, int lev)
    {
        FightSpiritExpInfo info = GetFightSpiritExpInfo(qua, lev);
        if (info == null)
            return 0;
        return info.mEatExp;
    }

    private FightSpiritExpInfo GetFightSpiritExpInfo(int qua, int lev)
    {
        if(mFightSpiritUpgradeInfo.ContainsKey(qua) && mFightSpiritUpgradeInfo[qua].ContainsKey(lev))
        {
            return mFightSpiritUpgradeInfo[qua][lev];
        }
        return null;
    }
}

[Serializable]
public class FightSpiritTemplate
{
    public int mTemplateId;
    public FightSpiritType mFightSpiritType;
    public string mName;
    public string mDesc;
    public string mCardIndex;
    public string mHead;
    public int mStar;
    public int mQua;
    public int mBaseExp;
    public float mBaseValue;
    public float mAddValue;

    /// <summary>
    /// A type with no case here, or an unknown value, falls through to GET_Invalid.
    /// </summary>
    public GeneralsEffectType ConvertFightSpritTypeToGeneralsEffectType()
    {
        switch(mFightSpiritType)
        {
            case FightSpiritType.FST_AttackAdd:
                return GeneralsEffectType.GET_AddAttack;
            case FightSpiritType.FST_FinalDamageAdd:
                return GeneralsEffectType.GET_AddFinalDamage;
            case FightSpiritType.FST_FinalDamageAvoidAdd:
                return GeneralsEffectType.GET_AddAvoidFinalDamage;
            case FightSpiritType.FST_HpAdd:
                return GeneralsEffectType.GET_AddHp;
            case FightSpiritType.FST_MagicDefAdd:
                return GeneralsEffectType.GET_AddMagicDef;
            case FightSpiritType.FST_PhyDefAdd:
                return GeneralsEffectType.GET_AddPhyDef;
        }
        return GeneralsEffectType.GET_Invalid;
    }

    /// <summary>
    /// Returns an empty list for an invalid mapping and otherwise one entry valued at mBaseValue,
    /// without mAddValue.
    /// </summary>
    public List<AttrShowAddValue> GetFightSpiritCurShowAttrInfo()
    {
        List<AttrShowAddValue> attrlist = new List<AttrShowAddValue>();
        GeneralsEffectType cur = ConvertFightSpritTypeToGeneralsEffectType();
        if(cur != GeneralsEffectType.GET_Invalid)
        {
            AttrShowAddValue one = new AttrShowAddValue();
            one.mAttrType = cur;
            one.mAddValue = mBaseValue;
            attrlist.Add(one);
        }

        return attrlist;
    }
}

[Serializable]
public class FightSpiritUpgradeInfo
{
    public int mQua;
    public int mLevel;
    /// <summary>
    /// Starts non-null, so a row with no experience data keeps zeroed values rather than null.
    /// </summary>
    public FightSpiritExpInfo mExpInfo = new FightSpiritExpInfo();
}

[Serializable]
public class FightSpiritExpInfo
{
    public int mExp;
    public int mEatExp;
}
