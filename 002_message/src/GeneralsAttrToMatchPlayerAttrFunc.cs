/*
 * Turns a general's template and level into the stat values used in a match. Max HP, attack, magic
 * defence and physical defence add the template's base value to a level bonus from
 * GeneralsLevelAttrCalcFunc. Crit, anti-crit, parry, miss, final damage, final damage avoidance
 * and hit bonus return the template field as it is.
 */
using UnityEngine;

class GeneralsAttrToMatchPlayerAttrFunc
{
    public static int CalcPlayerMaxHp(int level, GeneralsTemplate t, int tz)
    {
        int ret = t.mHpValue + GeneralsLevelAttrCalcFunc.CalcLevelAddHp(level, t, tz);

        return ret;
    }

    /// <summary>
    /// Example: a template with mAttackValue 100 and a level bonus of 35 gives 135. The wl and fl
    /// arguments are only passed through to the bonus calculation.
    /// </summary>
    public static int CalcPlayerAttackAttr(int level, GeneralsTemplate t, int wl, int fl)
    {
        int ret = t.mAttackValue + GeneralsLevelAttrCalcFunc.CalcLevelAddAttack(level, t, wl, fl);
        return ret;
    }

    public static int CalcPlayerMagicDefenceAttr(int level, GeneralsTemplate t, int fl)
    {
        int ret = t.mMagicDefValue + GeneralsLevelAttrCalcFunc.CalcLevelAddMagicDefence(level, t, fl);
        return ret;
    }

    public static int CalcPlayerPhySicalDefenceAttr(int level, GeneralsTemplate t, int wl)
    {
        int ret = t.mPhyDefValue + GeneralsLevelAttrCalcFunc.CalcLevelAddPhySicalDefence(level, t, wl);

        return ret;
    }

    /// <summary>
    /// This method and the six after it ignore level, so any level gives the same result.
    /// </summary>
    public static int CalcPlayerCritAttr(int level, GeneralsTemplate t)
    {
        int ret = t.mCrit;
        return ret;
    }

    public static int CalcPlayerAntiCritAttr(int level, GeneralsTemplate t)
    {
        int ret = t.mAvoidCrit;
        return ret;
    }

    public static int CalcPlayerParryAttr(int level, GeneralsTemplate t)
    {
        int ret = t.mParry;
        return ret;
    }

    public static int CalcPlayerMissAttr(int level, GeneralsTemplate t)
    {
        int ret = t.mMiss;
        return ret;
    }

    public static int CalcPlayerFinalDamageAttr(int level, GeneralsTemplate t)
    {
        int ret = t.mFinalDamage;
        return ret;
    }

    public static int CalcPlayerFinalMissDamageAttr(int level, GeneralsTemplate t)
    {
        int ret = t.mFinalAvoidDamage;

        return ret;
    }

    public static int CalcPlayerHitAddAttr(int level, GeneralsTemplate t)
    {
        int ret = t.mHitAdd;
        return ret;
    }
}
