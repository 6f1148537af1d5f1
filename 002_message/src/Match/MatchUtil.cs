/*
 * Static helpers for match combat. They compute additive damage bonus and reduction terms from the
 * race, the damage kind and the HP percents of an attacker and a defender. They also classify
 * players by MatchPlayerType, and classify skills and matches by their type.
 * generateSkillComputeAttr fills the same SkillComputeAttr fields that GetSkillAttackDamageAdd
 * reads its race and type bonuses from. No method keeps state: each call reads the players'
 * current attributes.
 */
namespace Match
{
    using System.Collections.Generic;

    public class MatchUtil
    {
        /// <summary>
        /// Sums three terms. The first is the attr bonus for the defender's race; any race other
        /// than Buddha, God or Monster falls to the neutral bonus. The second is the attr bonus for
        /// the effect type, which stays 0 for any type other than magic or physical damage. The
        /// third is the attacker's mAddDamage, read live from its base attributes rather than from
        /// attr. Example: a God defender with mGodAddDamage 0.1, magic damage with mMagicAddDamage
        /// 0.05 and mAddDamage 0.2 give 0.35.
        /// </summary>
        public static float GetSkillAttackDamageAdd(SkillPlayer attPlayer, SkillPlayer defPlayer, SkillEffectType sk_type, SkillComputeAttr attr)
        {
            float raceAdd = 0f;
            switch (defPlayer.GetPlayerAttr().mBaseAttr.mRace)
            {
                case GeneralsRace.GR_Buddha:
                    raceAdd = attr.mBuddhaAddDamage;
                    break;

                case GeneralsRace.GR_God:
                    raceAdd = attr.mGodAddDamage;
                    break;

                case GeneralsRace.GR_Monster:
                    raceAdd = attr.mMonsterAddDamage;
                    break;

                default:
                    raceAdd = attr.mNeutralAddDamage;
                    break;
            }
            float damageTypeAdd = 0f;
            if (sk_type == SkillEffectType.SET_MagicDamage)
            {
                damageTypeAdd = attr.mMagicAddDamage;
            }
            else if (sk_type == SkillEffectType.SET_PhysicalDamage)
            {
                damageTypeAdd = attr.mPhyAddDamage;
            }
            return ((raceAdd + damageTypeAdd) + (float)attPlayer.GetPlayerAttr().mBaseAttr.mAddDamage);
        }

        /// <summary>
        /// Mirror of the add. Here the attacker's race selects which of the defender's
        /// race-reduction fields applies. Every term, including the flat mReduceDamage, comes from
        /// the defender's base attributes, so no SkillComputeAttr is needed. A non-damage effect
        /// type contributes no type term.
        /// </summary>
        public static float GetSkillAttackDamageReduce(SkillPlayer attPlayer, SkillPlayer defPlayer, SkillEffectType sk_type)
        {
            float raceAdd = 0f;
            switch (attPlayer.GetPlayerAttr().mBaseAttr.mRace)
            {
                case GeneralsRace.GR_Buddha:
                    raceAdd = defPlayer.GetPlayerAttr().mBaseAttr.mBuddhaReduceDamage;
                    break;

                case GeneralsRace.GR_God:
                    raceAdd = defPlayer.GetPlayerAttr().mBaseAttr.mGodReduceDamage;
                    break;

                case GeneralsRace.GR_Monster:
                    raceAdd = defPlayer.GetPlayerAttr().mBaseAttr.mMonsterReduceDamage;
                    break;

                default:
                    raceAdd = defPlayer.GetPlayerAttr().mBaseAttr.mNeutralReduceDamage;
                    break;
            }
            float damageTypeAdd = 0f;
            if (sk_type == SkillEffectType.SET_MagicDamage)
            {
                damageTypeAdd = defPlayer.GetPlayerAttr().mBaseAttr.mMagicReduceDamage;
            }
            else if (sk_type == SkillEffectType.SET_PhysicalDamage)
            {
                damageTypeAdd = defPlayer.GetPlayerAttr().mBaseAttr.mPhyReduceDamage;
            }
            return ((raceAdd + damageTypeAdd) + (float)defPlayer.GetPlayerAttr().mBaseAttr.mReduceDamage);
        }

        /// <summary>
        /// Same sum as GetSkillAttackDamageAdd, but the parameters come defender first and the
        /// damage kind is a flag. False takes the magic bonus and true the physical one, so unlike
        /// the skill version a type term is always added.
        /// </summary>
        public static float GetBuffAttackDamageAdd(LogicPlayer defPlayer, LogicPlayer attPlayer, bool phy, BuffCalcPlayerInfo attr)
        {
            float raceAdd = 0f;
            switch (defPlayer.GetPlayerAttr().mBaseAttr.mRace)
            {
                case GeneralsRace.GR_Buddha:
                    raceAdd = attr.mBuddhaAddDamage;
                    break;

                case GeneralsRace.GR_God:
                    raceAdd = attr.mGodAddDamage;
                    break;

                case GeneralsRace.GR_Monster:
                    raceAdd = attr.mMonsterAddDamage;
                    break;

                default:
                    raceAdd = attr.mNeutralAddDamage;
                    break;
            }
            float damageTypeAdd = 0f;
            if (!phy)
            {
                damageTypeAdd = attr.mMagicAddDamage;
            }
            else
            {
                damageTypeAdd = attr.mPhyAddDamage;
            }
            return ((raceAdd + damageTypeAdd) + (float)attPlayer.GetPlayerAttr().mBaseAttr.mAddDamage);
        }

        /// <summary>
        /// Buff counterpart of GetSkillAttackDamageReduce, with the attacker first again. When phy
        /// is true it takes the defender's physical reduction; otherwise it takes the magic one.
        /// </summary>
        public static float GetBuffAttackDamageReduce(LogicPlayer attPlayer, LogicPlayer defPlayer, bool phy)
        {
            float raceAdd = 0f;
            switch (attPlayer.GetPlayerAttr().mBaseAttr.mRace)
            {
                case GeneralsRace.GR_Buddha:
                    raceAdd = defPlayer.GetPlayerAttr().mBaseAttr.mBuddhaReduceDamage;
                    break;

                case GeneralsRace.GR_God:
                    raceAdd = defPlayer.GetPlayerAttr().mBaseAttr.mGodReduceDamage;
                    break;

                case GeneralsRace.GR_Monster:
                    raceAdd = defPlayer.GetPlayerAttr().mBaseAttr.mMonsterReduceDamage;
                    break;

                default:
                    raceAdd = defPlayer.GetPlayerAttr().mBaseAttr.mNeutralReduceDamage;
                    break;
            }
            float damageTypeAdd = 0f;
            if (!phy)
            {
                damageTypeAdd = defPlayer.GetPlayerAttr().mBaseAttr.mMagicReduceDamage;
            }
            else
            {
                damageTypeAdd = defPlayer.GetPlayerAttr().mBaseAttr.mPhyReduceDamage;
            }
            return ((raceAdd + damageTypeAdd) + (float)defPlayer.GetPlayerAttr().mBaseAttr.mReduceDamage);
        }

        public static bool IsMain(SkillPlayer p)
        {
            return (p.mType == MatchPlayerType.MPT_Main);
        }

        /// <summary>
        /// Reinforcements count as normal generals unless includeReinforce is passed as false.
        /// </summary>
        public static bool IsNormalGeneral(SkillPlayer p, bool includeReinforce = true)
        {
            return ((p.mType == MatchPlayerType.MPT_Normal) || (includeReinforce && (p.mType == MatchPlayerType.MPT_Reinforce)));
        }

        public static bool IsReinforcement(SkillPlayer p)
        {
            return (p.mType == MatchPlayerType.MPT_Reinforce);
        }

        public static bool IsSummon(SkillPlayer p)
        {
            return (p.mType == MatchPlayerType.MPT_Summon);
        }

        public static bool IsPet(SkillPlayer p)
        {
            return (p.mType == MatchPlayerType.MPT_Pet);
        }

        /// <summary>
        /// Both couple and normal assists count; IsCoupleassist below narrows this to the couple
        /// kind.
        /// </summary>
        public static bool IsAssist(SkillPlayer p)
        {
            return ((p.mType == MatchPlayerType.MPT_CoupleAssist) || (p.mType == MatchPlayerType.MPT_NormalAssist));
        }

        public static bool IsCoupleassist(SkillPlayer p)
        {
            return (p.mType == MatchPlayerType.MPT_CoupleAssist);
        }

        /// <summary>
        /// Returns true for the three race magic-weapon types and also for ST_DaZhao and
        /// ST_PetManual; every other skill type gives false. generateSkillComputeAttr uses this to
        /// decide whether to fetch the magic-weapon buff param.
        /// </summary>
        public static bool IsMagicWeaponSkill(SkillType type)
        {
            if (((((type != SkillType.ST_MagicWeaponBuddha) && (type != SkillType.ST_MagicWeaponGod)) && ((type != SkillType.ST_MagicWeaponMonster) && (type != SkillType.ST_DaZhao))) && (type != SkillType.ST_PetManual)))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Arena and treasure-snatch replays, shared replays, NPC treasure-snatch fights and friend
        /// challenges all count as PvP; any type not listed gives false.
        /// </summary>
        public static bool IsPvP(MatchType t)
        {
            switch (t)
            {
                case MatchType.MT_Arena:
                case MatchType.MT_SnatchTreasure_User:
                case MatchType.MT_SnatchTreasure_Npc:
                case MatchType.MT_ReplayArenaLog:
                case MatchType.MT_ReplayArenaChallenge:
                case MatchType.MT_ReplaySnatchTreasureLog:
                case MatchType.MT_ReplaySnatchTreasureNpcChallenge:
                case MatchType.MT_ReplaySnatchTreasureUserChallenge:
                case MatchType.MT_ReplayShare:
                case MatchType.MT_FriendChallenge:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the attacker's additive attack parameter from its LPFET_AddAttackParam effect
        /// value plus HP-based terms. Both HP percents are truncated to whole numbers: 55 of 100 HP
        /// gives 55, and 1 of 300 gives 0. A percent stays -1 when max HP is not positive, which
        /// skips every term that needs that side.
        /// </summary>
        public static float GetAttackAddParam(LogicPlayer attPl, LogicPlayer defPl)
        {
            float add = 0f;
            add += attPl.mEffectAttrMgr.GetFloatEffectValue(LogicPlayerFloatEffectType.LPFET_AddAttackParam);
            int attPer = -1;
            if (attPl.mMaxHp > 0L)
            {
                attPer = (int)((100.0 * attPl.mCurHP) / ((double)attPl.mMaxHp));
            }
            int defPer = -1;
            if (defPl.mMaxHp > 0L)
            {
                defPer = (int)((100.0 * defPl.mCurHP) / ((double)defPl.mMaxHp));
            }
            if (attPer >= 0)
            {
                // Each entry packs a step and a percentage as step + percentage/10000. For example,
                // 20.0005 gives assum 20 and param 0.05. At 55% HP, (100-55)/20 = 2 steps, so it adds
                // 0.10. The float-to-int cast truncates, so 20.0005 stored slightly low loses the
                // last hundredth. An entry below 1 has assum 0 and the integer division throws.
                List<Spark.fixed32> addList = attPl.GetPlayerAttr().mBaseAttr.mHpAddDamage;
                using (List<Spark.fixed32>.Enumerator enumerator = addList.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        float r = enumerator.Current;
                        int assum = ((int)(r * 10000f)) / 10000;
                        float param = ((int)(r * 10000f)) % 0x2710;
                        param /= 100f;
                        // (100 - attPer) is the attacker's missing HP percent. Integer division
                        // counts only full steps, so at 100% HP no entry adds anything.
                        int fff = (100 - attPer) / assum;
                        add += fff * param;
                    }
                }
            }
            // The low-HP bonus needs a positive value and the attacker strictly below the defender
            // in HP percent. Equal percents add neither this nor the high-HP bonus. Example: an
            // attacker at 30%, a defender at 80% and mLowHpAddDamage 0.1 add 0.1.
            if ((defPer >= 0) && (attPer >= 0))
            {
                float tmp = attPl.GetPlayerAttr().mBaseAttr.mLowHpAddDamage;
                if ((tmp > 0f) && (attPer < defPer))
                {
                    add += tmp;
                }
            }
            // The high-HP bonus is the reverse case: the attacker must be strictly above the
            // defender.
            if ((defPer >= 0) && (attPer >= 0))
            {
                float tmp = attPl.GetPlayerAttr().mBaseAttr.mHighHpAddDamage;
                if ((tmp > 0f) && (attPer > defPer))
                {
                    add += tmp;
                }
            }
            if (defPer >= 0)
            {
                // This uses the same step + percentage/10000 packing, but applies the flat value once for
                // each threshold the defender's HP percent is below. For example, 30.0010 adds 0.10
                // when the defender is at 29% or less. This list is read from the attacker.
                List<Spark.fixed32> addList = attPl.GetPlayerAttr().mBaseAttr.mBeAttackLowHpAddDamage;
                using (List<Spark.fixed32>.Enumerator enumerator = addList.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        float r = enumerator.Current;
                        int assum = ((int)(r * 10000f)) / 10000;
                        float param = ((int)(r * 10000f)) % 0x2710;
                        param /= 100f;
                        if (defPer < assum)
                        {
                            add += param;
                        }
                    }
                }
            }
            return add;
        }

        /// <summary>
        /// Defender-side counterpart of GetAttackAddParam. It starts from the defender's
        /// LPFET_ReduceAttackParam value and adds HP-based reductions read from the defender's base
        /// attributes. It has no counterpart of the be-attacked low-HP list.
        /// </summary>
        public static float GetAttackDefParam(LogicPlayer attPl, LogicPlayer defPl)
        {
            float reduce = 0f;
            reduce += defPl.mEffectAttrMgr.GetFloatEffectValue(LogicPlayerFloatEffectType.LPFET_ReduceAttackParam);
            int attPer = -1;
            if (attPl.mMaxHp > 0L)
            {
                attPer = (int)((100.0 * attPl.mCurHP) / ((double)attPl.mMaxHp));
            }
            int defPer = -1;
            if (defPl.mMaxHp > 0L)
            {
                defPer = (int)((100.0 * defPl.mCurHP) / ((double)defPl.mMaxHp));
            }
            if (defPer >= 0)
            {
                // Entries use the step + percentage/10000 packing and count steps of the
                // defender's missing HP. Example: 10.0002 gives step 10 and 0.02. At 45% HP,
                // (100-45)/10 = 5 steps, which adds 0.10.
                List<Spark.fixed32> reduceList = defPl.GetPlayerAttr().mBaseAttr.mHpReduceDamage;
                using (List<Spark.fixed32>.Enumerator enumerator = reduceList.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        float r = enumerator.Current;
                        int assum = ((int)(r * 10000f)) / 10000;
                        float param = ((int)(r * 10000f)) % 0x2710;
                        param /= 100f;
                        int fff = (100 - defPer) / assum;
                        reduce += fff * param;
                    }
                }
            }
            // The low-HP reduction applies only when the defender's HP percent is strictly below
            // the attacker's. The high-HP reduction below needs it strictly above, so equal
            // percents get neither.
            if ((defPer >= 0) && (attPer >= 0))
            {
                float tmp = defPl.GetPlayerAttr().mBaseAttr.mLowHpReduceDamage;
                if ((tmp > 0f) && (defPer < attPer))
                {
                    reduce += tmp;
                }
            }
            if ((defPer >= 0) && (attPer >= 0))
            {
                float tmp = defPl.GetPlayerAttr().mBaseAttr.mHighHpReduceDamage;
                if ((tmp > 0f) && (defPer > attPer))
                {
                    reduce += tmp;
                }
            }
            return reduce;
        }

        /// <summary>
        /// Copies the attacker's base attributes into a new SkillComputeAttr. The casts truncate
        /// crit, hit and final damage to int. Race, damage-type and flat add and reduce values are
        /// copied as they are, and the attack value comes from GetAttackValue.
        /// </summary>
        public static SkillComputeAttr generateSkillComputeAttr(SkillPlayer att_pl, MatchSkill sk)
        {
            SkillComputeAttr attr = new SkillComputeAttr();
            attr.mCrit = (int)att_pl.GetPlayerAttr().mBaseAttr.mCrit;
            attr.mHitAdd = (int)att_pl.GetPlayerAttr().mBaseAttr.mHitAdd;
            attr.mFinalDamage = (int)att_pl.GetPlayerAttr().mBaseAttr.mFinalDamage;
            attr.mAttackValue = att_pl.GetAttackValue();
            attr.mMonsterAddDamage = att_pl.GetPlayerAttr().mBaseAttr.mMonsterAddDamage;
            attr.mGodAddDamage = att_pl.GetPlayerAttr().mBaseAttr.mGodAddDamage;
            attr.mBuddhaAddDamage = att_pl.GetPlayerAttr().mBaseAttr.mBuddhaAddDamage;
            attr.mNeutralAddDamage = att_pl.GetPlayerAttr().mBaseAttr.mNeutralAddDamage;
            attr.mMonsterReduceDamage = att_pl.GetPlayerAttr().mBaseAttr.mMonsterReduceDamage;
            attr.mGodReduceDamage = att_pl.GetPlayerAttr().mBaseAttr.mGodReduceDamage;
            attr.mBuddhaReduceDamage = att_pl.GetPlayerAttr().mBaseAttr.mBuddhaReduceDamage;
            attr.mNeutralReduceDamage = att_pl.GetPlayerAttr().mBaseAttr.mNeutralReduceDamage;
            attr.mPhyAddDamage = att_pl.GetPlayerAttr().mBaseAttr.mPhyAddDamage;
            attr.mMagicAddDamage = att_pl.GetPlayerAttr().mBaseAttr.mMagicAddDamage;
            attr.mPhyReduceDamage = att_pl.GetPlayerAttr().mBaseAttr.mPhyReduceDamage;
            attr.mMagicReduceDamage = att_pl.GetPlayerAttr().mBaseAttr.mMagicReduceDamage;
            attr.mAddDamage = att_pl.GetPlayerAttr().mBaseAttr.mAddDamage;
            attr.mReduceDamage = att_pl.GetPlayerAttr().mBaseAttr.mReduceDamage;
            // Only a main player casting a skill that IsMagicWeaponSkill accepts gets the
            // magic-weapon help buff param. For any other caster, mBuffEffectSkillParam keeps
            // whatever a new SkillComputeAttr holds.
            if (IsMain(att_pl) && IsMagicWeaponSkill(sk.mType))
            {
                MatchMainPlayer player = att_pl as MatchMainPlayer;
                attr.mBuffEffectSkillParam = player.GetMagicWeaponHelpBuffEffectSkillParam();
            }
            return attr;
        }
    }
}
