/*
 * Holds serializable buff data (BuffInfo with its Effect list) and the runtime Buff, which applies
 * that data to a host LogicPlayer for an attacking player. Repeated Update calls advance a Buff by
 * elapsed milliseconds. On every whole-second multiple of the effect interval it recomputes the HP
 * effects, a main halo spreads its vice buff to nearby living players, and Update returns true
 * once the duration has run out. DoEffect(true) pushes attribute effects into the host's
 * mEffectAttrMgr, and CancelEffect reverses them, so one call of each leaves those attributes as
 * they were. Heal and damage amounts combine a BuffCalcPlayerInfo snapshot, FormulaConfig
 * constants and the buff level.
 */
using System;
using System.Collections.Generic;
namespace Match
{
   
   
    /// <summary>
    /// mParam is the value at level 1, and mParamAdd is added once for each level above 1 (see
    /// GetEffectValue).
    /// </summary>
    [Serializable]
    public class Effect
    {
        public EffectType mType;
        public float mParam;
        public float mParamAdd;
    }

    [Serializable]
    public class BuffInfo
    {
        public int mID;
        public BuffType mType;
        public BuffTargetType mBuffTargetType;
        /// <summary>
        /// mViceBuff is the BuffInfo id that a BT_MainHalo buff gives to players within mHaloRange.
        /// </summary>
        public int mViceBuff;
        public float mHaloRange;


        /// <summary>
        /// Both values are whole seconds, because Update compares them with mDriveTime / 1000. A
        /// continue time of 0 or less never makes Update report expiry.
        /// </summary>
        public int mContinueTime;
        public int mEffectInterval;

        public int mOverlapGroup;
        public bool mBOverlap;
        public int mOverlapParam;

        public bool mBMutex;
        public int mMutexParam;

        public string mFxName;
        public string mDesc;
        public bool mRoundClear = false;

        /// <summary>
        /// mRemoveType chooses which event can end the buff early. For BERT_SkillAttack,
        /// mRemoveParam is the number of attacks allowed.
        /// </summary>
        public BuffEventRemoveType mRemoveType = BuffEventRemoveType.BERT_None;
        public int mRemoveParam;

        /// <summary>
        /// Effects are applied and cancelled in list order.
        /// </summary>
        public List<Effect> mEffects = new List<Effect>();
    }
    class Buff 
    {    
        /// <summary>
        /// Total milliseconds passed to Update. mLastTriggerTime keeps the last second that fired a
        /// periodic tick, so several frames inside the same second tick only once.
        /// </summary>
        int mDriveTime = 0;
        int mLastTriggerTime = 0;

        public BuffInfo mInfo { get; private set; }
        public int mLevel { get; private set; }
        /// <summary>
        /// mExtraParam serves three uses: the remaining damage budget for BERT_TotalDamage, the
        /// attack count for BERT_SkillAttack, and the absorb amount for ET_AbsorbDamage.
        /// mFloatParam is the fraction of max HP healed by ET_PercentAddHp.
        /// </summary>
        public int mExtraParam { get; private set; }
        public float mFloatParam { get; private set; }

        /// <summary>
        /// Lifetime in seconds of a BT_ViceHalo buff. At its starting value of 1 the buff ends
        /// after one second unless ResetContinueTime extends it.
        /// </summary>
        int mViceBuffContinueTime = 1;

        /// <summary>
        /// Static and shared by every Buff, so each new instance takes the next id. That id goes to
        /// the host avatar's TriggerBuff on each tick.
        /// </summary>
        static int sInstIdCounter = 0;
        int mInstID;

        public int InstID
        {
            get { return mInstID; }
        }

        LogicPlayer mAttackPlayer;
        LogicPlayer mHostPlayer;

        BuffCalcPlayerInfo mEffectCalcInfo;
        FormulaConfig mFormulaConfig;

        System.Random mRandom;

        public Buff(LogicPlayer att_pl,LogicPlayer host_pl, BuffInfo info,BuffCalcPlayerInfo calcInfo, System.Random rm, FormulaConfig formulaConfig, int lev, int extraParam, float assistParam)
        {
            mAttackPlayer = att_pl;
            mHostPlayer = host_pl;
            mInfo = info;

            mDriveTime = 0;
            mEffectCalcInfo = calcInfo;
            mRandom = rm;
            mFormulaConfig = formulaConfig;
            mViceBuffContinueTime = 1;
            // Post-increment gives the first buff id 0.
            mInstID = sInstIdCounter++;
 
            mLevel = lev;
            mExtraParam = extraParam;
            mFloatParam = assistParam;
        }

        /// <summary>
        /// Example: interval 2 and continue time 5. Ticks fire when sec reaches 2 and 4. Nothing
        /// fires at sec 0, because mLastTriggerTime also starts at 0. The call returns true once
        /// mDriveTime reaches 5000.
        /// </summary>
        public bool Update(int dt)
        {
            mDriveTime += dt;
            int sec = mDriveTime / 1000;

            if (mInfo.mEffectInterval > 0 && sec % mInfo.mEffectInterval == 0 && mLastTriggerTime != sec)
            {
                mLastTriggerTime = sec;

                // The periodic tick passes false, so only HP effects are recomputed. Attribute
                // effects keep the values they were given once.
                DoEffect(false);

                mHostPlayer.AvatarCtrl.TriggerBuff(InstID);
            }

            // Runs on every call, not only on ticks.
            UpdateHalo();


            int cotinueTime = GetContinueTime();

            // Returning true only reports expiry. Effects are not cancelled here.
            if (cotinueTime > 0 && sec >= cotinueTime)
            {
                return true;
            }

            return false;
        }


        int GetContinueTime()
        {
            if (mInfo.mType == BuffType.BT_ViceHalo)
            {
                return mViceBuffContinueTime;
            }
            else
            {
                return mInfo.mContinueTime;
            }            
        }

        /// <summary>
        /// Example: at mDriveTime 2500 the result is 2520 / 1000 + 1 = 3, so the buff lasts until
        /// 3000 ms. At 3985 the result is 5, not 4, because the extra 20 ms pushes a reset just
        /// below a second boundary into the next second.
        /// </summary>
        public void ResetContinueTime()
        {
            mViceBuffContinueTime = (mDriveTime + 20) / 1000 + 1;
        }

        /// <summary>
        /// Only BT_MainHalo buffs act here. On every Update the vice BuffInfo is looked up and
        /// added, at this buff's level and with the host as source, to each living player in range
        /// except the host.
        /// </summary>
        void UpdateHalo()
        {
            if (mInfo.mType != BuffType.BT_MainHalo)
                return;


            List<LogicPlayer> rangePls = mHostPlayer.GetCircleRangePlayer(mInfo.mHaloRange,
                mInfo.mBuffTargetType != default(BuffTargetType));

            foreach (LogicPlayer pl in rangePls)
            {
                // Players are compared by id, so the host never gets its own vice buff.
                if (pl.mID == mHostPlayer.mID)
                    continue;

                if (pl.IsDead())
                    continue;

                BuffInfo info = mHostPlayer.mLogicManager.GetBuffInfo(mInfo.mViceBuff);
                pl.AddBuff(mHostPlayer,info, mLevel,0.0f,0.0f, false);
            }
        }

        /// <summary>
        /// When add is true, attribute effects, formula HP effects and the percent-of-max-HP heal
        /// all run. When add is false, only formula HP effects run, so periodic ticks never stack
        /// attribute values or repeat the percent heal.
        /// </summary>
        void DoEffect(Effect e, bool add)
        {
            if (add)
            {
                DoAttrEffect(e);
                DoHpEffect(e);
                DoPercentHpEffect(e);
            }
            else
            {
                DoHpEffect(e);
            }
        }

        /// <summary>
        /// Only ET_AddHP, ET_PhysicalDamage and ET_MagicDamage change HP here. Every other type is
        /// ignored.
        /// </summary>
        void DoHpEffect(Effect e)
        {
            switch (e.mType)
            {
                case EffectType.ET_AddHP:
                    CalcAddHP(e);
                    break;
                case EffectType.ET_PhysicalDamage:
                    CalcReduceHP(e, true);
                    break;
                case EffectType.ET_MagicDamage:
                    CalcReduceHP(e, false);
                    break;
            }
        }

        /// <summary>
        /// Int effect types are counters raised by 1 for each buff, so two overlapping buffs of one
        /// kind need two cancels before the counter returns to where it started. Float types add
        /// the level-scaled value, and dynamic attributes store a value keyed by type. Types with
        /// no case here, the HP types among them, are ignored.
        /// </summary>
        void DoAttrEffect(Effect e)
        {
            switch (e.mType)
            {
                case EffectType.ET_PhysicalDamageAvoid:
                    mHostPlayer.mEffectAttrMgr.AddIntEffectValue(LogicPlayerIntEffectType.LPIET_PhysicalDamageAvoid, 1);
                    break;
                case EffectType.ET_MagicDamageAvoid:
                    mHostPlayer.mEffectAttrMgr.AddIntEffectValue(LogicPlayerIntEffectType.LPIET_MagicDamageAvoid, 1);
                    break;
                case EffectType.ET_BreakAvoid:
                    mHostPlayer.mEffectAttrMgr.AddIntEffectValue(LogicPlayerIntEffectType.LPIET_BreakAvoid, 1);
                    break;
                case EffectType.ET_Control:
                    mHostPlayer.OnControl(true);
                    break;
                case EffectType.ET_Relive:
                    {
                        mHostPlayer.mEffectAttrMgr.AddDynamicAttr(LogicPlayerDynamicEffectType.LPDET_Relive, GetEffectValue(e));
                        break;
                    }
                case EffectType.ET_Summon:
                    {
                        mHostPlayer.mEffectAttrMgr.AddDynamicAttr(LogicPlayerDynamicEffectType.LPDET_Summon, GetEffectValue(e));
                        break;
                    }
                case EffectType.ET_ReflexDamage:
                    {
                        mHostPlayer.mEffectAttrMgr.AddFloatEffectValue(LogicPlayerFloatEffectType.LPFET_ReflexDamage, GetEffectValue(e));
                        break;
                    }
                case EffectType.ET_Miss:
                    {
                        mHostPlayer.mEffectAttrMgr.AddFloatEffectValue(LogicPlayerFloatEffectType.LPFET_Miss, GetEffectValue(e));
                        break;
                    }
                case EffectType.ET_AddAttackPercent:
                    {
                        mHostPlayer.mEffectAttrMgr.AddFloatEffectValue(LogicPlayerFloatEffectType.LPFET_AddAttackPercent, GetEffectValue(e));
                        break;
                    }
                case EffectType.ET_AddMagicDefencePercent:
                    {
                        mHostPlayer.mEffectAttrMgr.AddFloatEffectValue(LogicPlayerFloatEffectType.LPFET_AddMagicDefencePercent, GetEffectValue(e));
                        break;
                    }
                case EffectType.ET_AddPhyDefencePercent:
                    {
                        mHostPlayer.mEffectAttrMgr.AddFloatEffectValue(LogicPlayerFloatEffectType.LPFET_AddPhyDefencePercent, GetEffectValue(e));
                        break;
                    }
                case EffectType.ET_ReduceAttackOtherDamage:
                    {
                        mHostPlayer.mEffectAttrMgr.AddFloatEffectValue(LogicPlayerFloatEffectType.LPFET_ReduceAttackOtherDamage, GetEffectValue(e));
                        break;
                    }
                case EffectType.ET_AddBeAttackDamage:
                    {
                        mHostPlayer.mEffectAttrMgr.AddFloatEffectValue(LogicPlayerFloatEffectType.LPFET_AddBeAttackDamage, GetEffectValue(e));
                        break;
                    }
                case EffectType.ET_AbsorbDamage:
                    // The absorb amount comes from mExtraParam, not from the effect value.
                    mHostPlayer.mEffectAttrMgr.AddDynamicAttr(LogicPlayerDynamicEffectType.LPDET_AbsorbDamage, mExtraParam);
                    break;        
                case EffectType.ET_AddAttackParam:
                    {
                        mHostPlayer.mEffectAttrMgr.AddFloatEffectValue(LogicPlayerFloatEffectType.LPFET_AddAttackParam, GetEffectValue(e));
                        break;
                    }
                case EffectType.ET_REduceAttackParam:
                    {
                        mHostPlayer.mEffectAttrMgr.AddFloatEffectValue(LogicPlayerFloatEffectType.LPFET_ReduceAttackParam, GetEffectValue(e));
                        break;
                    }
                case EffectType.ET_AddCritDamage:
                    {
                        mHostPlayer.mEffectAttrMgr.AddFloatEffectValue(LogicPlayerFloatEffectType.LPFET_AddCritDamage, GetEffectValue(e));
                        break;
                    }
                case EffectType.ET_AvoidCrit:
                    {
                        mHostPlayer.mEffectAttrMgr.AddIntEffectValue(LogicPlayerIntEffectType.LPIET_AvoidCrit, 1);
                        break;
                    }
                case EffectType.ET_AddCritPort:
                    {
                        mHostPlayer.mEffectAttrMgr.AddFloatEffectValue(LogicPlayerFloatEffectType.LPFET_CritAdd, GetEffectValue(e));
                        break;
                    }
            }
        }

        /// <summary>
        /// Reverses DoAttrEffect. Counters go down by 1, and float values subtract the same
        /// GetEffectValue result, which matches because mLevel cannot change after construction.
        /// Dynamic attributes are removed by type whatever value they hold. Instant HP types do
        /// nothing, and any type not listed is logged as an error.
        /// </summary>
        void CancelEffect(Effect e)
        {
            switch (e.mType)
            {
                case EffectType.ET_PhysicalDamageAvoid:
                    mHostPlayer.mEffectAttrMgr.AddIntEffectValue(LogicPlayerIntEffectType.LPIET_PhysicalDamageAvoid, -1);
                    break;
                case EffectType.ET_MagicDamageAvoid:
                    mHostPlayer.mEffectAttrMgr.AddIntEffectValue(LogicPlayerIntEffectType.LPIET_MagicDamageAvoid, -1);
                    break;
                case EffectType.ET_BreakAvoid:
                    mHostPlayer.mEffectAttrMgr.AddIntEffectValue(LogicPlayerIntEffectType.LPIET_BreakAvoid, -1);
                    break;
                case EffectType.ET_Control:
                    mHostPlayer.OnControl(false);
                    break;
                case EffectType.ET_Relive:
                    {
                        mHostPlayer.mEffectAttrMgr.RemoveDynamicAttr(LogicPlayerDynamicEffectType.LPDET_Relive);
                        break;
                    }
                case EffectType.ET_Summon:
                    {
                        mHostPlayer.mEffectAttrMgr.RemoveDynamicAttr(LogicPlayerDynamicEffectType.LPDET_Summon);
                        break;
                    }
                case EffectType.ET_ReflexDamage:
                    {
                        mHostPlayer.mEffectAttrMgr.AddFloatEffectValue(LogicPlayerFloatEffectType.LPFET_ReflexDamage, -GetEffectValue(e));
                        break;
                    }
                case EffectType.ET_Miss:
                    {
                        mHostPlayer.mEffectAttrMgr.AddFloatEffectValue(LogicPlayerFloatEffectType.LPFET_Miss, -GetEffectValue(e));
                        break;
                    }
                case EffectType.ET_AddAttackPercent:
                    {
                        mHostPlayer.mEffectAttrMgr.AddFloatEffectValue(LogicPlayerFloatEffectType.LPFET_AddAttackPercent, -GetEffectValue(e));
                        break;
                    }
                case EffectType.ET_AddMagicDefencePercent:
                    {
                        mHostPlayer.mEffectAttrMgr.AddFloatEffectValue(LogicPlayerFloatEffectType.LPFET_AddMagicDefencePercent, -GetEffectValue(e));
                        break;
                    }
                case EffectType.ET_AddPhyDefencePercent:
                    {
                        mHostPlayer.mEffectAttrMgr.AddFloatEffectValue(LogicPlayerFloatEffectType.LPFET_AddPhyDefencePercent, -GetEffectValue(e));
                        break;
                    }
                case EffectType.ET_ReduceAttackOtherDamage:
                    {
                        mHostPlayer.mEffectAttrMgr.AddFloatEffectValue(LogicPlayerFloatEffectType.LPFET_ReduceAttackOtherDamage, -GetEffectValue(e));
                        break;
                    }
                case EffectType.ET_AddBeAttackDamage:
                    {
                        mHostPlayer.mEffectAttrMgr.AddFloatEffectValue(LogicPlayerFloatEffectType.LPFET_AddBeAttackDamage, -GetEffectValue(e));
                        break;
                    }
                case EffectType.ET_AbsorbDamage:
                    mHostPlayer.mEffectAttrMgr.RemoveDynamicAttr(LogicPlayerDynamicEffectType.LPDET_AbsorbDamage);
                    break;
                //==========结束需要回滚===========================

                //************瞬时效果******************
                case EffectType.ET_AddHP:
                case EffectType.ET_PhysicalDamage:
                case EffectType.ET_MagicDamage:
                case EffectType.ET_PercentAddHp:
                    break;
                case EffectType.ET_AddAttackParam:
                    {
                        mHostPlayer.mEffectAttrMgr.AddFloatEffectValue(LogicPlayerFloatEffectType.LPFET_AddAttackParam, -GetEffectValue(e));
                        break;
                    }
                case EffectType.ET_REduceAttackParam:
                    {
                        mHostPlayer.mEffectAttrMgr.AddFloatEffectValue(LogicPlayerFloatEffectType.LPFET_ReduceAttackParam, -GetEffectValue(e));
                        break;
                    }
                case EffectType.ET_AddCritDamage:
                    {
                        mHostPlayer.mEffectAttrMgr.AddFloatEffectValue(LogicPlayerFloatEffectType.LPFET_AddCritDamage, -GetEffectValue(e));
                        break;
                    }
                case EffectType.ET_AvoidCrit:
                    {
                        mHostPlayer.mEffectAttrMgr.AddIntEffectValue(LogicPlayerIntEffectType.LPIET_AvoidCrit, -1);
                        break;
                    }
                case EffectType.ET_AddCritPort:
                    {
                        mHostPlayer.mEffectAttrMgr.AddFloatEffectValue(LogicPlayerFloatEffectType.LPFET_CritAdd, -GetEffectValue(e));
                        break;
                    }
                default:
                    LogWrapper.LogError("未知的buff作用类型 : " + e.mType);
                    break;
            }
        }

        /// <summary>
        /// Applies every effect in the list in order. Update calls it with false.
        /// </summary>
        public void DoEffect(bool add)
        {
            foreach (Effect e in mInfo.mEffects)
            {
                DoEffect(e, add);
            }
        }

        /// <summary>
        /// Heals a fraction of the host's max HP taken from mFloatParam, truncated to int. For
        /// example, max HP 10000 with 0.05 heals 500. A dead host is skipped.
        /// </summary>
        void DoPercentHpEffect(Effect e)
        {
            if (e.mType == EffectType.ET_PercentAddHp)
            {
                if (mHostPlayer.IsDead())
                {
                    return;
                }

                int add= (int)(mHostPlayer.mMaxHp * mFloatParam);
                mHostPlayer.AddHP(mAttackPlayer, HpChangeReasonType.HCRT_AddHp,HitDamageType.HDT_AddHp, add);
            }
        }

        void CalcAddHP(Effect e)
        {
            if (mHostPlayer.IsDead())
            {
                return;
            }

          
            // Example: with mFightParam1 and mFightParam3 at 1, attack 1000, effect value 0.5 and
            // final damage 100, value is 600. A finalAdd of 0.2 then makes the heal 720.
            float value = mFormulaConfig.mFightParam1*mEffectCalcInfo.mAttackValue * mFormulaConfig.mFightParam3 * GetEffectValue(e) + mEffectCalcInfo.mFinalDamage;
            float finalAdd = MatchUtil.GetBuffAttackDamageAdd(mHostPlayer, mAttackPlayer,false, mEffectCalcInfo);
            int add = (int)(value * (1 + finalAdd));

            mHostPlayer.AddHP(mAttackPlayer, HpChangeReasonType.HCRT_AddHp,HitDamageType.HDT_AddHp, add);
        }

        /// <summary>
        /// Example: mParam 0.1, mParamAdd 0.02 and level 3 give 0.1 + 2 * 0.02 = 0.14. At level 1
        /// only mParam counts.
        /// </summary>
        float GetEffectValue(Effect e)
        {
            return e.mParam + (mLevel - 1) * e.mParamAdd;
        }

        void CalcReduceHP(Effect e, bool phy)
        {
            if (mHostPlayer.IsDead())
            {
                return;
            }
            // The host's physical or magic defence is chosen to match the damage type.
            float defenseValue=0;
            if (phy)
            {   
                defenseValue = (float)mHostPlayer.GetPlayerAttr().mBaseAttr.mPhysicalDefenceValue;
            }
            else {
                defenseValue = (float)mHostPlayer.GetPlayerAttr().mBaseAttr.mMagicDefenceValue;
            }

            int finalDamage = 0;
            BuffEffectDamageHitType damageType = GetDamageType();

            // Example: with params 1, attack 1000, defence 400, effect value 1, final damage 50
            // and host miss damage 20, value is 630. A finalAdd of 0.1 and a finalReduce of 0.3
            // then scale it by 0.8 to 504, which a normal hit keeps as 504.
            float value = (mEffectCalcInfo.mAttackValue * mFormulaConfig.mFightParam1 - defenseValue * mFormulaConfig.mFightParam2) * mFormulaConfig.mFightParam3 * GetEffectValue(e) + mEffectCalcInfo.mFinalDamage - (float)mHostPlayer.GetPlayerAttr().mBaseAttr.mFinalMissDamage;
            float finalAdd = MatchUtil.GetBuffAttackDamageAdd(mHostPlayer, mAttackPlayer,phy, mEffectCalcInfo);
            float finalReduce = MatchUtil.GetBuffAttackDamageReduce(mAttackPlayer, mHostPlayer, phy);

            value = value * (1f + finalAdd - finalReduce);

            // A crit with mCritAdd 0.5 would turn 504 into 756. Each branch truncates to int.
            switch (damageType)
            { 
                case BuffEffectDamageHitType.BEDHT_Parry:
                    finalDamage = (int)(value * (1 + mFormulaConfig.mParryReduce));
                    break;
                case BuffEffectDamageHitType.BEDHT_Crit:
                    finalDamage = (int)(value * (1 + mFormulaConfig.mCritAdd));
                    break;
                case BuffEffectDamageHitType.BEDHT_NormalHit:
                    finalDamage = (int)(value);
                    break;
            }
            // Clamping means damage can never turn into healing.
            if (finalDamage < 0)
            { 
                finalDamage = 0;
            }

            // The damage is passed as a negative HP change. The reason records whether it is
            // physical or magic, and the hit type comes from the roll.
            if (phy)
            {
                mHostPlayer.AddHP(mAttackPlayer, HpChangeReasonType.HCRT_PhyDamage,ConvertBuffDamageType(damageType), -finalDamage);
            }
            else
            {
                mHostPlayer.AddHP(mAttackPlayer, HpChangeReasonType.HCRT_MagicDamage,ConvertBuffDamageType(damageType), -finalDamage);
            }
        }

        /// <summary>
        /// Any value without a case falls back to HDT_Normal.
        /// </summary>
        HitDamageType ConvertBuffDamageType(BuffEffectDamageHitType t)
        {
            switch(t)
            {
                case BuffEffectDamageHitType.BEDHT_Parry:
                    return HitDamageType.HDT_Block;
                case BuffEffectDamageHitType.BEDHT_Crit:
                    return HitDamageType.HDT_Critical;
                case BuffEffectDamageHitType.BEDHT_NormalHit:
                    return HitDamageType.HDT_Normal;
                default:
                    return  HitDamageType.HDT_Normal;           
            }
        }

        /// <summary>
        /// Rolls one number in [0, RandBase): below crit is a crit, the next parry-sized
        /// band is a parry, and the rest are normal. With crit 2000 and parry 1500 out of 10000,
        /// rolls 0 to 1999 crit and 2000 to 3499 parry. Anti-crit can push crit below zero, which
        /// shrinks the parry band too.
        /// </summary>
        BuffEffectDamageHitType GetDamageType()
        {
            // Crit chance takes the attacker's snapshot in mEffectCalcInfo but the host's current
            // anti-crit and parry.
            int temCrile = mEffectCalcInfo.mCritPort - (int)mHostPlayer.GetPlayerAttr().mBaseAttr.mAntiCrit;
            int temParry = (int)mHostPlayer.GetPlayerAttr().mBaseAttr.mParry;
            int random = mRandom.Next(FormulaConfig.RandBase);

            if (random < temCrile)
            {
                return BuffEffectDamageHitType.BEDHT_Crit;
            }
            if (random < temCrile + temParry)
            {
                return BuffEffectDamageHitType.BEDHT_Parry;
            }
            return BuffEffectDamageHitType.BEDHT_NormalHit;
        }

        /// <summary>
        /// Undoes every effect in the list, in list order.
        /// </summary>
        public void CancelEffect()
        {
            foreach (Effect e in mInfo.mEffects)
            {
                CancelEffect(e);
            }
        }

        /// <summary>
        /// Example: budget 500 and damage 200 store 300 and return false. A later 350 leaves -50
        /// and returns true, and mExtraParam stays at 300.
        /// </summary>
        public bool ProcessDamageRemoveBuff(int damage)
        {
            if (mInfo.mRemoveType == BuffEventRemoveType.BERT_TotalDamage)
            {
                int lastExtParam = mExtraParam - damage;
                if (lastExtParam <= 0)
                {
                    return true;
                }
                else
                {
                    mExtraParam = lastExtParam;
                }
            }

            return false;
        }

        /// <summary>
        /// Counting starts from the constructor's extraParam. Starting at 0 with mRemoveParam 3,
        /// the third call returns true.
        /// </summary>
        public bool ProcessSkillAttack()
        {
            if (mInfo.mRemoveType == BuffEventRemoveType.BERT_SkillAttack)
            {
                mExtraParam += 1;

                if (mExtraParam >= mInfo.mRemoveParam)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
