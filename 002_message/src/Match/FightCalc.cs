// 相关的战斗公式

using System;

namespace Match
{
    public class FightCalc
    {
        /// <summary>
        /// Added to the catch chance as a factor of (1 + 0.5) in TestCatchPort when the target is
        /// under control, so a base chance of 0.04 becomes 0.06.
        /// </summary>
        private const float ControlCatchBonus = 0.5f;
        /// <summary>
        /// For pets and couple-assist attackers Init stores their host here, so attributes, attack
        /// and kill callbacks, and buff sources all use the owner.
        /// </summary>
        private LogicPlayer mAttackPlayer;
        private LogicPlayer mHostPlayer;
        private MatchSkill mSkillInfo;
        private SkillComputeAttr mAttackAttr;
        /// <summary>
        /// Every crit, damage and catch roll draws from this generator, so adding or reordering a
        /// roll shifts every later value drawn from it.
        /// </summary>
        private System.Random mRandGen;
        private MatchLogicManager mParent;
        public FightCalc(System.Random rand_gen,MatchLogicManager parent)
        {
            mRandGen = rand_gen;
            mParent = parent;
        }
        /// <summary>
        /// Must run before DoSkillProcess; it overwrites all per-cast fields, so one instance can
        /// serve each cast in turn. host_pl is cast with as, so a target that is not a LogicPlayer
        /// leaves mHostPlayer null.
        /// </summary>
        public void Init(SkillPlayer att_pl, SkillPlayer host_pl, MatchSkill skill_info,SkillComputeAttr att_attr)
        {
            if (MatchUtil.IsPet(att_pl))
            {
                MatchPet pet = att_pl as MatchPet;
                mAttackPlayer = pet.mHost;
            }
            else if(MatchUtil.IsCoupleassist(att_pl))
            {
                MatchCoupleAssistPlayer casistPlayer = att_pl as MatchCoupleAssistPlayer;
                mAttackPlayer = casistPlayer.mHost ;
            }
            else
            {
                mAttackPlayer = att_pl as LogicPlayer;
            }
            mHostPlayer = host_pl as LogicPlayer;
            mSkillInfo = skill_info;
            mAttackAttr = att_attr;
        }
        /// <summary>
        /// Runs the effect chosen by the skill's effect type, then ProcessAddBuff. SET_AddBuff has
        /// an empty case and so only applies the buffs, while an unknown type logs and returns
        /// before any buff is applied.
        /// </summary>
        public void DoSkillProcess()
        {
            switch (mSkillInfo.mEffectType)
            {
                case SkillEffectType.SET_Support:
                    {
                        ProcessSupportSkill();
                    }
                    break;
                case SkillEffectType.SET_PhysicalDamage:
                case SkillEffectType.SET_MagicDamage:
                    {
                        ProcessDamageSkill(mSkillInfo.mEffectType);
                    }
                    break;
                case SkillEffectType.SET_IgnoreMissPhysicalDamage:
                case SkillEffectType.SET_IgnoreMissMagicDamage:
                    {
                        // The two flags skip both the target's avoid checks and the
                        // crit/parry/miss roll, so these hits always land as normal hits.
                        ProcessDamageSkill(mSkillInfo.mEffectType,true,true);
                    }
                    break;
                case SkillEffectType.SET_AddBuff:
                    {

                    }
                    break;
                case SkillEffectType.SET_Summon:
                    {
                        ProcessSummon();
                    }
                    break;
                case SkillEffectType.SET_CatchBlame:
                    {
                        ProcessCatchBlame();
                    }
                    break;
                default:
                    LogWrapper.LogError(string.Format("invalid skill effect type for {0}",mSkillInfo.mName));
                    return;
            }
            ProcessAddBuff();
        }
        /// <summary>
        /// Heals the target; a dead target gets nothing and a non-positive result is dropped.
        /// Example: attack 500, both fight params 1, skill param 0.8 and final damage 0 give 400,
        /// and an add of 0.25 gives 500 HP.
        /// </summary>
        private void ProcessSupportSkill()
        {
            if (mHostPlayer.IsDead())
            {
                return;
            }
            float mainProcessValue = mAttackAttr.mAttackValue * mParent.mFormulaConfig.mFightParam1 * mParent.mFormulaConfig.mFightParam3 * mSkillInfo.mSkillPara + mAttackPlayer.GetPlayerAttr().mBaseAttr.mFinalDamage;
            float finaladd1 = MatchUtil.GetSkillAttackDamageAdd(mAttackPlayer, mHostPlayer, mSkillInfo.mEffectType,mAttackAttr);
            int hpDelta = (int)(mainProcessValue * (1+finaladd1));
            if (hpDelta > 0)
            {
                LogWrapper.LogInfo("time",mParent.mUpdateCount,mParent.mUpdateCount,
                        "palyer :",mAttackPlayer.ToString(),
                        "use skill :",mSkillInfo.mName,
                        "support player :",mHostPlayer.ToString(),
                        "add hp :",hpDelta);
                mHostPlayer.AddHP(mAttackPlayer, HpChangeReasonType.HCRT_AddHp, HitDamageType.HDT_AddHp, hpDelta);
            }
        }
        /// <summary>
        /// Only main players scale the skill parameter by their buff bonus, e.g. 1.2 with a bonus
        /// of 0.25 becomes 1.5.
        /// </summary>
        private float GetSkillParam()
        {
            float skillParam = mSkillInfo.mSkillPara;
            if (MatchUtil.IsMain(mAttackPlayer))
            {
                skillParam *= (1 + mAttackAttr.mBuffEffectSkillParam);
            }
            return skillParam;
        }
        /// <summary>
        /// 处理技能伤害
        /// </summary>
        private void ProcessDamageSkill(SkillEffectType damage_type,bool antiDamageAvoid = false,bool antiMiss = false)
        {
            // Avoid state is checked before any roll; an avoided hit still calls
            // ProcessSkillAttack on the target and reports an avoid with zero damage.
            if (!antiDamageAvoid)
            {
                if (damage_type == SkillEffectType.SET_MagicDamage && !mHostPlayer.CanMagicDamage())
                {
                    mHostPlayer.ProcessSkillAttack();
                    mHostPlayer.OnBeAttack(HitDamageType.HDT_MagicAvoid,0);
                    return;
                }
                else if (damage_type == SkillEffectType.SET_PhysicalDamage && !mHostPlayer.CanPhysicalDamage())
                {
                    mHostPlayer.ProcessSkillAttack();
                    mHostPlayer.OnBeAttack(HitDamageType.HDT_PhysicalAvoid,0);
                    return;
                }
            }
            // Taken before damage so the kill callbacks below fire only when this hit moves the
            // target from alive to dead, not on hits to a target that was already dead.
            bool t_died = mHostPlayer.IsDead();
            HitDamageType hdtype = GetHitDamageType(antiMiss);
            if (hdtype == HitDamageType.HDT_Miss)
            {
                mHostPlayer.OnBeAttack(hdtype,0);
                return;
            }
            int damage = GetHitDamageValue(hdtype);
            // A landed hit always removes at least one HP, even when the block math drops it to
            // zero or below.
            if(damage<=0)
            {
                damage = 1;
            }
            //是否有对特定种族伤害加成buff
            if ((mParent.mBuffType == CatchMonsterDuplicateSceneType.CMDST_Buhhda && mAttackPlayer.GetPlayerAttr().mBaseAttr.mRace == GeneralsRace.GR_Buddha)//伤害加成
                     || (mParent.mBuffType == CatchMonsterDuplicateSceneType.CMDST_God && mAttackPlayer.GetPlayerAttr().mBaseAttr.mRace == GeneralsRace.GR_God)
                     || (mParent.mBuffType == CatchMonsterDuplicateSceneType.CMDST_Monster && mAttackPlayer.GetPlayerAttr().mBaseAttr.mRace == GeneralsRace.GR_Monster))
            {
                // Applied after the crit or block multiplier, so a 300 critical hit by a
                // matching-race attacker becomes 600.
                damage *= 2;
            }

            if (damage >= 0)
            {
                LogWrapper.LogInfo("time",mParent.mUpdateCount,
                        "palyer :",mAttackPlayer.ToString(),
                        "use skill :",mSkillInfo.mName,
                        "attack player :",mHostPlayer.ToString(),
                        "damage :",damage);
                if (mSkillInfo.mEffectType == SkillEffectType.SET_MagicDamage)
                {
                    // Damage is passed as a negative HP delta, while the attacker's OnAttack gets
                    // the positive amount.
                    mHostPlayer.AddHP(mAttackPlayer, HpChangeReasonType.HCRT_MagicDamage, hdtype, -damage);
                }
                else
                {
                    mHostPlayer.AddHP(mAttackPlayer, HpChangeReasonType.HCRT_PhyDamage, hdtype, -damage);
                }
                mAttackPlayer.OnAttack(damage);
            }
            if (!t_died && mHostPlayer.IsDead())
            {
                mAttackPlayer.OnKillOther();
                mHostPlayer.OnBeKilled(mAttackPlayer);
            }
        }
        private void ProcessSummon()
        {
            // 武将
            GeneralsTemplate general_info = mParent.GetGeneralsTemplate(mSkillInfo.mSummonId);
            // 时间
            int last_round = (int)mSkillInfo.mSkillPara;
            // The skill parameter is truncated to whole rounds, so 3.9 lasts 3.
            MatchSummon summon = MatchPlayerFactory.CreateMatchSummon(mParent, mAttackPlayer.mTeam, mAttackPlayer.mCamp, mHostPlayer, general_info, last_round, 4);
            // Through GetHitDamageValue these make the summon deal half damage and take double
            // damage.
            summon.mEffectAttrMgr.AddFloatEffectValue(LogicPlayerFloatEffectType.LPFET_ReduceAttackOtherDamage, 0.5f);
            summon.mEffectAttrMgr.AddFloatEffectValue(LogicPlayerFloatEffectType.LPFET_AddBeAttackDamage, 1f);
            mAttackPlayer.mTeam.OnAddSummon(summon);
        }

        /// <summary>
        /// Targets that are not normal generals, or normal generals that cannot drop, take a
        /// magic-damage hit plus buff 25 if they survive; a droppable general is either caught
        /// outright or just takes the hit with no extra buff. DoSkillProcess still applies the
        /// skill's own buffs afterwards.
        /// </summary>
        private void ProcessCatchBlame()
        {
            if (!MatchUtil.IsNormalGeneral(mHostPlayer, false))
            {
                ProcessDamageSkill(SkillEffectType.SET_MagicDamage);
                // 施加buff
                if (!mHostPlayer.IsDead())
                {
                    BuffInfo binfo = mParent.GetBuffInfo(25);
                    if(binfo != null)
                    {
                        mHostPlayer.AddBuff(mAttackPlayer, binfo, mSkillInfo.mLevel, mSkillInfo.mSkillPara, 0.0f, false);
                    }
                }
                return;
            }
            MatchNormalGeneral genenal = mHostPlayer as MatchNormalGeneral;
            if (!genenal.mCandrop)
            {
                ProcessDamageSkill(SkillEffectType.SET_MagicDamage);
                if (!mHostPlayer.IsDead())
                {
                    BuffInfo binfo = mParent.GetBuffInfo(25);
                    if (binfo != null)
                    {
                        mHostPlayer.AddBuff(mAttackPlayer, binfo, mSkillInfo.mLevel, mSkillInfo.mSkillPara, 0.0f, false);
                    }
                }
                return;
            }
            if (TestCatchPort())
            {
                // A catch removes all current HP in one step, so the target dies here; the general
                // is marked dropped only after the parent callback runs.
                mHostPlayer.AddHP(mAttackPlayer, HpChangeReasonType.HCRT_MagicDamage, HitDamageType.HDT_Catch, -(int)mHostPlayer.mCurHP);
                // 回调外部
                mParent.OnCatchBlame(genenal);
                genenal.mAlreadyDropped = true;
            }
            else
            {
                ProcessDamageSkill(SkillEffectType.SET_MagicDamage);
            }
        }
        /// <summary>
        /// Returns true when a roll of 0..99 lands under the chance scaled by CatchBlameRandBase.
        /// percent rounds current HP up, e.g. 250 of 1000 gives 25. With kill param 0.1, param1 0.5
        /// and param2 -0.5 the chance is 0.1*1.5*0.2 = 0.03, so numPort is 3 (a 3% catch); under
        /// control it becomes 0.045, truncated to 4.
        /// </summary>
        private bool TestCatchPort()
        {
            // Normal PvE matches flagged for a guaranteed catch, and guide shows, always catch.
            if ((mParent.mParam.mType == MatchType.MT_NormalPve && mParent.mParam.mCatch100) || mParent.mParam.mType == MatchType.MT_GuideShow)
            {
                return true;
            }
            MatchNormalGeneral genenal = mHostPlayer as MatchNormalGeneral;
            int percent = (int)Math.Ceiling(100.0f * mHostPlayer.mCurHP / mHostPlayer.GetPlayerAttr().mBaseAttr.mMaxHP);
            // 物种常数*（1+N1)*(血量(%)^N2）公式计算吸血概率（随等级的提升而增加，不考虑怪物携带的其他属性）
            double port = genenal.mKillParam * (1.0f + mSkillInfo.mCatchBlameParam1) * Math.Pow((double)percent, mSkillInfo.mCatchBlameParam2);
            float controlParam = 0f;
            if (mHostPlayer.IsInControl())
            {
                controlParam = ControlCatchBonus;
            }
            int numPort = (int)(port * (1 + controlParam) * FormulaConfig.CatchBlameRandBase);
            // Random.Next() is non-negative, so the roll stays within 0..99.
            int rangInt = mRandGen.Next() % FormulaConfig.CatchBlameRandBase;
            if (rangInt < numPort)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// The target buff needs a living target and the self buff a living attacker; both use the
        /// skill's level and parameter, and each is skipped when its ID is not positive or
        /// GetBuffInfo returns null.
        /// </summary>
        private void ProcessAddBuff()
        {
            if (mSkillInfo.mBuffInfoID > 0)
            {
                if (!mHostPlayer.IsDead())
                {
                    BuffInfo binfo = mParent.GetBuffInfo(mSkillInfo.mBuffInfoID);
                    if (binfo != null)
                    {
                        mHostPlayer.AddBuff(mAttackPlayer, binfo, mSkillInfo.mLevel, mSkillInfo.mSkillPara, 0.0f, false);
                    }
                }
            }
            // 处理自身buff
            if (mSkillInfo.mSelfBuffInfoID > 0)
            {
                if (!mAttackPlayer.IsDead())
                {
                    BuffInfo binfo = mParent.GetBuffInfo(mSkillInfo.mSelfBuffInfoID);
                    if (binfo != null)
                    {
                        mAttackPlayer.AddBuff(mAttackPlayer, binfo, mSkillInfo.mLevel, mSkillInfo.mSkillPara, 0.0f, false);
                    }
                }   
            }
        }
        /// <summary>
        /// Rolls once on a 0..9999 scale with stacked bands: crit, then parry, then miss, each
        /// clamped at zero. Example: crit 1500, parry 1000 and miss 500 give critical for 0..1499,
        /// block for 1500..2499, miss for 2500..2999 and normal above. If the bands total 10000 or
        /// more, a normal hit never happens.
        /// </summary>
        private HitDamageType GetHitDamageType(bool antiMiss)
        {
            if (antiMiss) { return HitDamageType.HDT_Normal; }
            int crit = 0;
            // 防止被暴伤
            if (mHostPlayer.mEffectAttrMgr.GetIntEffectValue(LogicPlayerIntEffectType.LPIET_AvoidCrit) > 0)
            {
                crit = 0;
            }
            else
            {
                // CritAdd is a fraction, so multiplying by RandBase puts it on the roll's 0..9999
                // scale with the other terms: 0.1 adds 1000 of its 10000.
                crit = (int)(mAttackAttr.mCrit + mSkillInfo.mCritical - mHostPlayer.GetPlayerAttr().mBaseAttr.mAntiCrit + FormulaConfig.RandBase * mAttackPlayer.mEffectAttrMgr.GetFloatEffectValue(LogicPlayerFloatEffectType.LPFET_CritAdd));
            }

            if (crit < 0)
            {
                crit = 0;
            }
            int parry = (int)mHostPlayer.GetPlayerAttr().mBaseAttr.mParry;
            if (parry < 0)
            {
                parry = 0;
            }
            // The attacker's hit bonus is subtracted from the target's miss chance.
            int miss = mHostPlayer.GetMissPort() - mAttackAttr.mHitAdd;
            if (miss < 0)
            {
                miss = 0;
            }
            int num = mRandGen.Next() % FormulaConfig.RandBase;
            if (num < crit)
            {
                return HitDamageType.HDT_Critical;
            }
            else if (num < crit + parry)
            {
                return HitDamageType.HDT_Block;
            }
            else if (num < crit + parry + miss)
            {
                return HitDamageType.HDT_Miss;
            }
            else
            {
                return HitDamageType.HDT_Normal;
            }
        }
        /// <summary>
        /// Defence is magic defence only for SET_MagicDamage skills and physical defence otherwise.
        /// Example: attack 1000, def 400, all fight params 1 and skill param 1.2 give 720; final
        /// damage 50 minus final miss 20 gives 750; extra attack 0.1 and extra defence 0.05 give
        /// 787, and an attacker with 0.5 outgoing reduction deals 393.
        /// </summary>
        private int GetHitDamageValue(HitDamageType hdtype)
        {
            int def = (int)((mSkillInfo.mEffectType != SkillEffectType.SET_MagicDamage) ? mHostPlayer.GetPlayerAttr().mBaseAttr.mPhysicalDefenceValue : mHostPlayer.GetPlayerAttr().mBaseAttr.mMagicDefenceValue);
            float extraAttack = MatchUtil.GetSkillAttackDamageAdd(mAttackPlayer, mHostPlayer, mSkillInfo.mEffectType,mAttackAttr) + MatchUtil.GetAttackAddParam(mAttackPlayer, mHostPlayer);
            float extraDefence = MatchUtil.GetSkillAttackDamageReduce(mAttackPlayer, mHostPlayer, mSkillInfo.mEffectType) + MatchUtil.GetAttackDefParam(mAttackPlayer, mHostPlayer);
            float damageValue = (mAttackAttr.mAttackValue * mParent.mFormulaConfig.mFightParam1 - def * mParent.mFormulaConfig.mFightParam2) * mParent.mFormulaConfig.mFightParam3 * GetSkillParam() + mAttackAttr.mFinalDamage - mHostPlayer.GetPlayerAttr().mBaseAttr.mFinalMissDamage;
            int damage = (int)(damageValue * (1 + extraAttack - extraDefence));
            // 增减伤害
            damage = (int)(damage * (1 - mAttackPlayer.mEffectAttrMgr.GetFloatEffectValue(LogicPlayerFloatEffectType.LPFET_ReduceAttackOtherDamage)) * (1 + mHostPlayer.mEffectAttrMgr.GetFloatEffectValue(LogicPlayerFloatEffectType.LPFET_AddBeAttackDamage)));

            // Anything under 10, negatives included, is replaced by a random 10..19 before the
            // hit-type multiplier.
            if (damage < 10) { damage = mRandGen.Next(10, 20); }
            if (hdtype == HitDamageType.HDT_Critical)
            {
                // A crit multiplies by 1 plus the config crit add plus the attacker's crit damage
                // bonus, e.g. 100 with 0.5 and 0.2 gives 170.
                return (int)(damage * (mParent.mFormulaConfig.mCritAdd + 1 + mAttackPlayer.mEffectAttrMgr.GetFloatEffectValue(LogicPlayerFloatEffectType.LPFET_AddCritDamage)));
            }
            else if (hdtype == HitDamageType.HDT_Block)
            {
                // A block keeps (1 - parry reduce) of the damage, e.g. 100 with 0.3 gives 70.
                return (int)(damage * (1 - mParent.mFormulaConfig.mParryReduce));
            }
            else if (hdtype == HitDamageType.HDT_Normal)
            {
                return damage;
            }
            else
            {
                // Miss and any other type deal nothing.
                return 0;
            }
        }
    }
}
