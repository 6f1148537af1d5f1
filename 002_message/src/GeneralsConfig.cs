/*
 * Defines the serializable data types for generals, fetters, talents, experience and advancement,
 * plus formulas for level-based stat growth. The growth formulas share one shape: coefficient ×
 * attribute / 99 × (mQua / 13) × (level − 1), truncated to int, so level 1 always yields 0. The
 * Diff variants compute the gain from beginLevel to beginLevel + dl by subtracting two untruncated
 * values and truncating once. GeneralsTemplate.GetPower combines level-1 stats from
 * GeneralsAttrToMatchPlayerAttrFunc into a single weighted score.
 */
using System;
using System.Collections.Generic;
using ArtSharedDll;
using UnityEngine;

/// <summary>
/// Example: mHpAdd 2.0, tz 99, mQua 13 and level 11 give 2 × 99 / 99 × (13 / 13) × 10 = 20 HP. mQua
/// / CalcParam2 is float division because CalcParam2 is a float.
/// </summary>
internal class GeneralsLevelAttrCalcFunc
{
    private const int CalcParam1 = 99;
    private const float CalcParam2 = 13f;
    public static int CalcLevelAddHp(int level, GeneralsTemplate t, int tz)
    {
        return (int)(t.mHpAdd * tz / 99.0f * (t.mQua / CalcParam2) * (level-1));
    }

    /// <summary>
    /// Physical attackers scale with wl; every other attack type scales with fl.
    /// </summary>
    public static int CalcLevelAddAttack(int level, GeneralsTemplate t, int wl, int fl)
    {
        if (t.mAttackType == AttackCalcType.ACT_Phy)
        {
            return (int)(t.mAttackAdd * wl / 99.0f * (t.mQua / CalcParam2) * (level - 1));
        }
        else
        {
            return (int)(t.mAttackAdd * fl / 99.0f * (t.mQua / CalcParam2) * (level - 1));
        }
    }

    /// <summary>
    /// Magic defence grows with fl and physical defence with wl, both using mDefAdd.
    /// </summary>
    public static int CalcLevelAddMagicDefence(int level, GeneralsTemplate t, int fl)
    {
        return (int)(t.mDefAdd * fl / 99.0f * (t.mQua / CalcParam2) * (level - 1));
    }

    public static int CalcLevelAddPhySicalDefence(int level, GeneralsTemplate t, int wl)
    {
        return (int)(t.mDefAdd * wl / 99.0f * (t.mQua / CalcParam2) * (level - 1));
    }

    /// <summary>
    /// Truncating only the difference can disagree with subtracting two CalcLevelAdd results. With
    /// a growth of 0.5 per level, going from level 2 to 3 gives (int)(1.0 − 0.5) = 0 here, but
    /// CalcLevelAddHp(3) − CalcLevelAddHp(2) = 1 − 0 = 1.
    /// </summary>
    public static int CalcDiffLevelAddHp(int beginLevel, int dl, GeneralsTemplate t, int tz)
    {
        float beginValue = (t.mHpAdd * tz / 99.0f * (t.mQua / CalcParam2) * (beginLevel - 1));
        float destValue = (t.mHpAdd * tz / 99.0f * (t.mQua / CalcParam2) * (beginLevel + dl - 1));
        return (int)(destValue - beginValue);
    }

    /// <summary>
    /// Picks wl or fl by attack type, just as CalcLevelAddAttack does.
    /// </summary>
    public static int CalcDiffLevelAddAttack(int beginLevel, int dl, GeneralsTemplate t, int wl, int fl)
    {
        if (t.mAttackType == AttackCalcType.ACT_Phy)
        {
            float beginValue = (t.mAttackAdd * wl / 99.0f * (t.mQua / CalcParam2) * (beginLevel - 1));
            float destValue = (t.mAttackAdd * wl / 99.0f * (t.mQua / CalcParam2) * (beginLevel + dl - 1));
            return (int)(destValue - beginValue);
        }
        else
        {
            float beginValue = (t.mAttackAdd * fl / 99.0f * (t.mQua / CalcParam2) * (beginLevel - 1));
            float destValue = (t.mAttackAdd * fl / 99.0f * (t.mQua / CalcParam2) * (beginLevel + dl - 1));
            return (int)(destValue - beginValue);
        }
    }

    public static int CalcDiffLevelAddMagicDefence(int beginLevel, int dl, GeneralsTemplate t, int fl)
    {
        float beginValue = (t.mDefAdd * fl / 99.0f * (t.mQua / CalcParam2) * (beginLevel - 1));
        float destValue = (t.mDefAdd * fl / 99.0f * (t.mQua / CalcParam2) * (beginLevel +dl - 1));
        return (int)(destValue - beginValue);
    }

    public static int CalcDiffLevelAddPhySicalDefence(int beginLevel, int dl, GeneralsTemplate t, int wl)
    {
        float beginValue = (t.mDefAdd * wl / 99.0f * (t.mQua / CalcParam2) * (beginLevel - 1));
        float destValue = (t.mDefAdd * wl / 99.0f * (t.mQua / CalcParam2) * (beginLevel + dl - 1));
        return (int)(destValue - beginValue);
    }
}

[Serializable]
public class GeneralsTemplate
{
    //英雄最大品阶
    [NonSerialized]
    public const int MaxQua = 13;

    /// <summary>
    /// Looked up through the global module manager on every access, so it needs GameApp and the
    /// IGenerals module in place; nothing is cached on the template.
    /// </summary>
    public ArtSharedDll.AvatarAppearanceData mAppearanceData
    {
        get
        {
            return GameApp.Inst.ModuleMgr.GetModule<IGenerals>().GetAppearanceData(this.mAvatar);
        }
    }
    public int mTemplateId;
    public GeneralsType mType;
    public string mName;
    public string mDesc;
    public string mCardIndex;
    public string mHead;
    public string mAvatar;
    public bool mCanSell;
    public int mSellValue;
    public bool mCanAdvanced;
    public int mBaseExp;
    public GeneralsSex mSex;
    public GeneralsRace mRace;
    public int mStar;
    /// <summary>
    /// At mQua equal to MaxQua, the quality factor mQua / 13 in the growth formulas equals 1.
    /// </summary>
    public int mQua;
    public GeneralPositionType mPos;
    //人数加成
    public float mRoundAddHp;

    //带兵
    public int mCaptainValue;

    //武力
    public int mForceValue;

    //智力
    public int mMagicValue;

    //生命
    public int mHpValue;

    //攻击
    public int mAttackValue;

    //物防
    public int mPhyDefValue;

    //魔防
    public int mMagicDefValue;

    //攻速
    public int mAttackCd;

    //暴击
    public int mCrit;

    //暴抗
    public int mAvoidCrit;

    //闪避
    public int mParry;

    //命中
    public int mMiss;

    //伤害加成
    public int mFinalDamage;

    //伤害减免
    public int mFinalAvoidDamage;

    // 命中修正(属性转换时候使用)
    public int mHitAdd;

    // 攻击距离
    public float mAttackDis;

    // 生命系数
    public float mHpAdd;

    // 攻击系数
    public float mAttackAdd;

    // 防御系数
    public float mDefAdd;

    //普通攻击类型：物理或法术
    public AttackCalcType mAttackType;

    //法术威力
    public int mMagicWeapon;

    //合成需求数量
    public int mComposeCount;

    //移动方式(远/中/近)
    public int mRangeFlag;

    //控制分类
    public int mControlFalg;

    //攻击速度
    public float mAttackSpeed;

    //羁绊列表
    public List<int> mFetterIndex = new List<int>();

    //天赋列表
    public List<int> mTalentIndex = new List<int>();

    //主动技能列表
    public List<int> mSkills = new List<int>();

    //被动技能列表
    public List<int> mSkillLoop = new List<int>();

    //觉醒天赋列表 id
    public List<int> mAwakeTalent = new List<int>();

    //可以带的技能Id
    public int mAssistSkill;

    // 辅助技能选目标类型
    public AssistSelectTargetType mAssistSelectType;

    //配合图片
    public string mCouplePic;

    //是否为限定武将
    public bool mIsLimit;

    /// <summary>
    /// Weighted sum of level-1 stats, truncated: HP × 0.15 + attack + physical defence / 2 + magic
    /// defence / 2 + final damage + 1.2 × final damage reduction. Example: HP 1000, attack 100,
    /// defences 40 and 60, and the last two at 0 give 150 + 100 + 20 + 30 = 300.
    /// </summary>
    public int GetPower()
    {
        return (int)(GetHpValue() * 0.15f + GetAttackValue() + GetPhyDefValue() / 2f + GetMagicDefValue() / 2f + GetFinalDamage() + 1.2f * GetFinalAvoidDamage());
    }
    
    //血量
    private int GetHpValue()
    {
        return GeneralsAttrToMatchPlayerAttrFunc.CalcPlayerMaxHp(1, this, this.mCaptainValue);
    }

    //物防
    private int GetPhyDefValue()
    {
        return GeneralsAttrToMatchPlayerAttrFunc.CalcPlayerPhySicalDefenceAttr(1, this, this.mForceValue);
    }

    //法防
    private int GetMagicDefValue()
    {
        return GeneralsAttrToMatchPlayerAttrFunc.CalcPlayerMagicDefenceAttr(1, this, this.mMagicValue);
    }

    //伤害加成
    private int GetFinalDamage()
    {
        return GeneralsAttrToMatchPlayerAttrFunc.CalcPlayerFinalDamageAttr(1, this);
    }

    //免伤
    private int GetFinalAvoidDamage()
    {
        return GeneralsAttrToMatchPlayerAttrFunc.CalcPlayerFinalMissDamageAttr(1, this);
    }

    //攻击
    private int GetAttackValue()
    {
        // Attack receives both force and magic values so the helper can choose one by attack type.
        return GeneralsAttrToMatchPlayerAttrFunc.CalcPlayerAttackAttr(1, this, this.mForceValue,this.mMagicValue);
    }
}

[Serializable]
public class GeneralsEffect
{
    /// <summary>
    /// mParam is the single numeric value applied for the effect kind named by mType.
    /// </summary>
    public GeneralsEffectType mType;
    public float mParam;
}

[Serializable]
public class FetterInfo
{
    public int mTemplateId;
    public string mDesc;
    public string mName;
    public List<int> mParams = new List<int>();
    public List<GeneralsEffect> mEffects = new List<GeneralsEffect>();
    public FetterFinishCond mType;
}

[Serializable]
public class TalentInfo
{
    public int mTemplateId;
    public int mNeedLevel;
    public string mDesc;
    public string mName;
    public List<GeneralsEffect> mEffects = new List<GeneralsEffect>();
}

[Serializable]
public class GeneralsExpInfo
{
    public int mExp;
    public int mCardAddExp;
}

[Serializable]
public class GeneralsLevelExpInfo
{
    /// <summary>
    /// One experience entry per quality and level pair.
    /// </summary>
    public int mQua;
    public int mLevel;
    public GeneralsExpInfo mInfo = new GeneralsExpInfo();
}

[Serializable]
public class AdvancedCostResourceInfo
{
    public AdvancedCostResourceType mResourceType;
    public int mResourceId;
    public int mResourceCount;
}

[Serializable]
public class GeneralsAdvancedCond
{
    /// <summary>
    /// Requirements for reaching mAdvancedLevel: a minimum general level, a money cost,
    /// mRebirthMoney and a list of consumed resources.
    /// </summary>
    public int mAdvancedLevel;
    public int mNeedLevel;
    public int mCostMoney;
    public int mRebirthMoney;
    public List<AdvancedCostResourceInfo> mCostResources = new List<AdvancedCostResourceInfo>();
}

[Serializable]
public class GeneralsAdvancedCard
{
    /// <summary>
    /// Recipe producing the target card from the listed cost card templates.
    /// </summary>
    public int mTargetCardTemplateId;
    public List<int> mCostCardTemplateIds = new List<int>();
}

[Serializable]
public class GeneralsAdvancedAttrEffect
{
    /// <summary>
    /// Attribute gains for one quality and advanced-level pair.
    /// </summary>
    public int mQua;
    public int mAdvancedLevel;
    public float mHpAdd;
    public float mAttackAdd;
    public float mPhyDefAdd;
    public float mMagicDefAdd;
}
