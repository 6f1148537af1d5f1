/*
 * Drives the main player's magic-weapon skills on top of the shared LogicPlayer behaviour. Each
 * update advances timers that step by 20 ms per tick: it regenerates one magic point every 4000 ms
 * up to 10, counts down skill cooldowns and the help buff, and ticks the pet. A skill use goes
 * through UseMagicWeaponSkill. That method either fires the skill at once via
 * RealUseMagicWeaponSkill, or, when the use count first reaches the skill's transfer threshold,
 * runs Transfer and lets Update fire the stored mPrepareUseSkill five ticks later. Firing spends
 * magic, starts the cooldown and sets mMagicSkillPause, which stops regeneration until
 * OnSkillPause(false) clears it. When the skill pause ends, OnMatchSkillPauseEnd restarts the
 * cooldown and toggles the help buff, which halves magic cost, zeroes the cooldown or changes a
 * skill parameter.
 */
using System;
using System.Collections.Generic;
using Spark;

namespace Match
{
    /// <summary>
    /// One magic change record, stamped with the logic manager's show update count and holding the
    /// clamped delta that was actually applied.
    /// </summary>
    public class MagicConsumeInfo
    {
        public int mTime;
        public int mChangeValue;
    }

    public class MatchMainPlayer : LogicPlayer
    {
        /// <summary>
        /// Timings are in milliseconds and the per-update timers step by 20, so 4000 ms of
        /// regeneration takes 200 updates and the 5000 ms buff lasts 250 updates.
        /// TransferUpdateCount is a count of updates, not milliseconds.
        /// </summary>
        public const int MaxMagicValue = 10;
        public const int TransferUpdateCount = 5;
        public const int AddMagicInterval = 4000;
        public const int MagicWeaponHelpBuffContinueTime = 5000;

        public MatchMainPlayer(MatchLogicManager logicManager, MatchTeam team, PlayerCamp camp, MainPlayerInfo attr)
            : base(logicManager, team, camp, MatchPlayerType.MPT_Main, attr.mBaseInfo, attr.mBaseInfo.mBaseAttr.mGridIndex)
        {
            mMagic = attr.mMagicBase;
            mCurMagicBuff = MagicWeaponHelpBuffType.MWHBT_None;
            // -1 marks that no help buff is active; UpdateMagicWeaponHelpBuff resets to this value
            // when the buff runs out.
            mMagicBuffRemainTime = -1;
            mMainInfo = attr;
            mPrepareUseSkill = null;
            mHasTrasferUpdateCount = 0;
            mTransfering = false;
            mUpdateMagicTime = 0;
        }
        public int32 mMagic
        {
            get;
            private set;
        }
        public MagicWeaponHelpBuffType mCurMagicBuff
        {
            get;
            private set;
        }
        public int mMagicBuffRemainTime
        {
            get;
            private set;
        }
        /// <summary>
        /// Set by Transfer and never cleared in this class, so a player transfers at most once.
        /// </summary>
        public bool mHasTransfer
        {
            get;
            private set;
        }
        public bool IsTransfering
        {
            get
            {
                return mTransfering;
            }
            private set
            {
            }
        }
        /// <summary>
        /// Returns mMainInfo's own list, so cooldowns and use counts written through it are stored
        /// in the MagicWeaponInfo objects held by mMainInfo.
        /// </summary>
        public List<MagicWeaponInfo> mMagicSkillList
        {
            get
            {
                return mMainInfo.mMagicSkill;
            }
        }
        public MatchPet mPet
        {
            get;
            set;
        }
        /// <summary>
        /// Gates all help-buff effects. While it is false, processHelpBuff does nothing and the
        /// three buff readers return the base values.
        /// </summary>
        public bool mOpenMagicHelp;
        public List<string> mMagicSkillAvatar = new List<string>();

        public override bool Update()
        {
            // Nothing below runs when the base update reports false.
            var result = base.Update();
            if (result)
            {
                // Transfer leaves the chosen skill pending. After TransferUpdateCount updates, the
                // pause is resumed and that pending skill is finally fired.
                if (mTransfering)
                {
                    ++mHasTrasferUpdateCount;
                    if (mHasTrasferUpdateCount >= TransferUpdateCount)
                    {
                        mTransfering = false;
                        mHasTrasferUpdateCount = 0;
                        mLogicManager.ResumeSkillPause(this, true, null);
                        RealUseMagicWeaponSkill();
                    }
                }
                // While mAnimalPause is set, regeneration, cooldowns, the buff timer and the pet
                // cooldown all freeze together.
                if (!mAnimalPause)
                {
                    UpdateMagicWeaponHelpBuff();
                    UpdateMagicAdd();
                    UpdateMagicWeaponskillCd();
                    if (mPet != null)
                    {
                        mPet.UpdateManualSkillCd();
                    }
                }
            }       
            return result;
        }

        protected override void OnDead()
        {
            if (mPet != null)
            {
                mPet.AvatarCtrl.DieAndFadeout();
            }
        }

        /// <summary>
        /// Example: from magic 3 with no pause, 200 calls of 20 ms reach 4000 and add one point,
        /// then the accumulator restarts at 0. It stops accumulating at the cap of 10 and while a
        /// fired magic skill holds mMagicSkillPause.
        /// </summary>
        private void UpdateMagicAdd()
        {
            if ((int)mMagic >= MaxMagicValue)
            {
                return;
            }
            if (mMagicSkillPause)
            {
                return;
            }
            mUpdateMagicTime = (int)mUpdateMagicTime + 20;
            if ((int)mUpdateMagicTime >= AddMagicInterval)
            {
                AddMagicValue(1);
                mUpdateMagicTime = 0;
            }
        }

        /// <summary>
        /// Only skills still cooling down are touched. The remaining time is clamped at zero and
        /// reported every tick, including the tick on which it reaches zero.
        /// </summary>
        private void UpdateMagicWeaponskillCd()
        {
            foreach (MagicWeaponInfo info in mMagicSkillList)
            {
                if (info.mRemainCanUseTime > 0)
                {
                    info.mRemainCanUseTime -= 20;
                    if (info.mRemainCanUseTime <= 0)
                    {
                        info.mRemainCanUseTime = 0;
                    }
                    if (mLogicManager.mOnUpdateManualSkillCD != null)
                    {
                        mLogicManager.mOnUpdateManualSkillCD.Invoke(mCamp == PlayerCamp.PC_USER, info.mSkill.mType, info.mRemainCanUseTime);
                    }
                }
            }
        }

        /// <summary>
        /// Clears every cooldown and reports each one, even those already at zero.
        /// </summary>
        public void ResetMagicWeaponCoolDown()
        {
            foreach (var info in mMagicSkillList)
            {
                info.mRemainCanUseTime = 0;
                if (mLogicManager.mOnUpdateManualSkillCD != null)
                {
                    mLogicManager.mOnUpdateManualSkillCD.Invoke(mCamp == PlayerCamp.PC_USER, info.mSkill.mType, info.mRemainCanUseTime);
                }
            }
        }

        /// <summary>
        /// The callback receives whether the buff is still active and the remaining time as a
        /// fraction of 5000 ms. For example, 2500 ms left gives 0.5.
        /// </summary>
        private void UpdateMagicWeaponHelpBuff()
        {
            if (mCurMagicBuff != MagicWeaponHelpBuffType.MWHBT_None)
            {
                mMagicBuffRemainTime -= 20;
                if (mMagicBuffRemainTime < 0)
                {
                    mCurMagicBuff = MagicWeaponHelpBuffType.MWHBT_None;
                    mMagicBuffRemainTime = -1;
                }
                if (null != mLogicManager.nextSkillPowerup)
                {
                    mLogicManager.nextSkillPowerup.Invoke(mCamp == PlayerCamp.PC_USER, mCurMagicBuff != MagicWeaponHelpBuffType.MWHBT_None, (float)(mMagicBuffRemainTime) / MagicWeaponHelpBuffContinueTime);
                }
            }
        }

        /// <summary>
        /// Notifies activeSkillIsReady only when a skill's availability flips, so repeated calls
        /// with unchanged state send nothing. The second argument is true for magic-weapon skills
        /// and false for the pet skill.
        /// </summary>
        public override void CheckMagicSkillUse()
        {
            foreach (var ms in mMagicSkillList)
            {
                var curCanUse = CanUseMagicWeaponSkill(ms);
                if (ms.mMagicWeaponCanBeUsed != curCanUse)
                {
                    ms.mMagicWeaponCanBeUsed = curCanUse;
                    LogWrapper.LogInfo("player : " + mID + " cur_can_use " + curCanUse);
                    if (null != mLogicManager.activeSkillIsReady)
                    {
                        mLogicManager.activeSkillIsReady.Invoke(mCamp == PlayerCamp.PC_USER, true, ms.mSkill.mType, ms.mMagicWeaponCanBeUsed);
                    }
                }
            }

            if (mPet != null && mPet.mSkill != null)
            {
                var petSk = mPet.mSkill;
                var curCanUse = mPet.CanUsePetSkill();
                if (petSk.mCanBeUsed != curCanUse)
                {
                    petSk.mCanBeUsed = curCanUse;
                    LogWrapper.LogInfo("pet : " + mID + " cur_can_use " + curCanUse);
                    if (null != mLogicManager.activeSkillIsReady)
                    {
                        mLogicManager.activeSkillIsReady.Invoke(mCamp == PlayerCamp.PC_USER, false, petSk.mSkill.mType, petSk.mCanBeUsed);
                    }
                }
            }
        }

        /// <summary>
        /// Reused across calls and cleared at the start of each AutoUseMagicSkill call.
        /// </summary>
        private List<MagicWeaponInfo> mCanAutoUseSkill = new List<MagicWeaponInfo>();
        /// <summary>
        /// Picks the most expensive usable skill. For equal cost, the comparer puts a Monster skill
        /// first and God before Buddha. Example: with usable skills costing 6 and 4, the one
        /// costing 6 fires. Only when no magic-weapon skill is usable does it fall back to the pet
        /// skill.
        /// </summary>
        public bool AutoUseMagicSkill()
        {
            mCanAutoUseSkill.Clear();
            foreach (var ws in mMagicSkillList)
            {
                if (CanUseMagicWeaponSkill(ws))
                {
                    mCanAutoUseSkill.Add(ws);
                }
            }
            if (mCanAutoUseSkill.Count > 0)
            {
                mCanAutoUseSkill.Sort((x, y) =>
                {
                    var xNeed = GetSkillNeedMagic(x);
                    var yNeed = GetSkillNeedMagic(y);
                    if (xNeed == yNeed)
                    {
                        if (x.mSkill.mType == SkillType.ST_MagicWeaponMonster 
                            || (x.mSkill.mType == SkillType.ST_MagicWeaponGod && y.mSkill.mType == SkillType.ST_MagicWeaponBuddha))
                        {
                            return -1;
                        }
                        else
                        {
                            return 1;
                        }
                    }
                    // The reversed comparison sorts by descending magic cost.
                    return yNeed.CompareTo(xNeed);
                });
                return UseMagicWeaponSkill(mCanAutoUseSkill[0]);
            }
            else if (mCanAutoUseSkill.Count <= 0)
            {
                if (mPet != null && mPet.CanUsePetSkill())
                {
                    return mPet.UsePetSkill();
                }
            }
            return false;
        }

        /// <summary>
        /// Cost is checked through GetSkillNeedMagic, so an active God buff lets a skill costing 5
        /// fire with only 3 magic.
        /// </summary>
        public bool CanUseMagicWeaponSkill(MagicWeaponInfo sk)
        {
            if (!mFighting)
            {
                return false;
            }
            if (mTransfering)
            {
                return false;
            }
            if ((mStatus == FightPlayerStatus.FPS_Control) || IsDead())
            {
                return false;
            }
            if (GetSkillNeedMagic(sk) > (int)mMagic)
            {
                return false;
            }
            if (sk.mRemainCanUseTime != 0)
            {
                return false;
            }
            return true;
        }

        public bool UseMagicWeaponSkill(MagicWeaponInfo sk)
        {
            if (!CanUseMagicWeaponSkill(sk))
            {
                return false;
            }
            if ((mCurTarget == null) || mCurTarget.IsDead())
            {
                SearchTarget();
            }
            // The use count rises before the threshold test. With mUseCanTransferCount 3, the
            // third use triggers Transfer, and that use is fired later from Update.
            ++sk.mHasUseCount;
            if (!mHasTransfer && (sk.mHasUseCount >= sk.mSkill.mUseCanTransferCount))
            {
                Transfer(sk);
                mPrepareUseSkill = sk;
            }
            else
            {
                mPrepareUseSkill = sk;
                RealUseMagicWeaponSkill();
            }
            return true;
        }

        private bool RealUseMagicWeaponSkill()
        {
            // Falls back to the player itself when no target is found, so the skill still fires.
            var target = GetSkillUseTarget(mPrepareUseSkill.mSkill);
            if (target == null)
            {
                LogWrapper.LogError("player magic skill : ", mPrepareUseSkill.mSkill + " don't find skill target");
                target = this;
            }
            UseSkill(mPrepareUseSkill.mSkill, target);

            LogWrapper.LogInfo("time : " + mLogicManager.mUpdateCount + " player : " + ToString() + " use magic weapon skill", mPrepareUseSkill.mSkill.mId);
            mStatus = FightPlayerStatus.FPS_UseSkill;
            // Cost is read at this moment, so a God buff active now halves what is spent.
            // AddMagicValue clamps the result at 0.
            AddMagicValue(-GetSkillNeedMagic(mPrepareUseSkill));

            mPrepareUseSkill.mRemainCanUseTime = GetSkillCd(mPrepareUseSkill);

            if (mLogicManager.activeSkillUsed != null)
            {
                mLogicManager.activeSkillUsed.Invoke(mCamp == PlayerCamp.PC_USER, mPrepareUseSkill.mSkill.mType, mPrepareUseSkill.mHasUseCount);
            }

            // mHasUseCount equals 1 only on the first use, so this callback fires once per skill.
            if (mCamp == PlayerCamp.PC_USER && mPrepareUseSkill.mHasUseCount == 1)
            {
                if (mLogicManager.mOnMainPlayerFirstUseManualSkill != null)
                {
                    mLogicManager.mOnMainPlayerFirstUseManualSkill.Invoke(mPrepareUseSkill.mSkill.mType);            
                }
            }
            // Blocks magic regeneration until OnSkillPause(false) clears this flag and
            // mPrepareUseSkill.
            mMagicSkillPause = true;
            return true;
        }

        /// <summary>
        /// Swaps each magic skill's template to its transfer skill wherever the manager returns
        /// one. It then picks a general template from the triggering skill type and the player's
        /// sex, and switches base skills and appearance to it. Clearing the counter makes Update
        /// count TransferUpdateCount fresh ticks before firing the pending skill.
        /// </summary>
        private void Transfer(MagicWeaponInfo sk)
        {
            foreach (var ws in mMagicSkillList)
            {
                var info = mLogicManager.GetSkillInfo(ws.mSkill.mTransferMagicSkillId);
                if (info != null)
                {
                    ws.mSkill.mTemplate = info;
                }
            }
            GeneralsTemplate g = null;
            if (sk.mSkill.mType == SkillType.ST_MagicWeaponGod)
            {
                if (mAttrInfo.mBaseAttr.mSex == GeneralsSex.GS_Male)
                {
                    g = mLogicManager.GetGeneralsTemplate(123);
                }
                else
                {
                    g = mLogicManager.GetGeneralsTemplate(126);
                }
            }
            else if (sk.mSkill.mType == SkillType.ST_MagicWeaponMonster)
            {
                if (mAttrInfo.mBaseAttr.mSex == GeneralsSex.GS_Male)
                {
                    g = mLogicManager.GetGeneralsTemplate(125);
                }
                else
                {
                    g = mLogicManager.GetGeneralsTemplate(128);
                }
            }
            else
            {
                if (mAttrInfo.mBaseAttr.mSex == GeneralsSex.GS_Male)
                {
                    g = mLogicManager.GetGeneralsTemplate(124);
                }
                else
                {
                    g = mLogicManager.GetGeneralsTemplate(127);
                }
            }
            ChangeBaseSkillInfo(g);
            mHasTrasferUpdateCount = 0;
            mTransfering = true;
            mHasTransfer = true;
            StopUseSkill();
            AvatarCtrl.ChangeDefaultAppearance(g.mAvatar);
            mHasTrasferUpdateCount = 0;
            mLogicManager.OnUseSkillPause(this, sk.mSkill, null, true);
        }

        /// <summary>
        /// Clamps magic to 0..10 and records the applied delta, not the requested one. Example: at
        /// 9, adding 3 stores 10 and records +1. A zero delta is still recorded but raises no match
        /// event.
        /// </summary>
        public void AddMagicValue(int addValue)
        {
            int lastValue = mMagic;
            mMagic = (int)mMagic + addValue;
            if ((int)mMagic < 0)
            {
                mMagic = 0;
            }
            if ((int)mMagic > MaxMagicValue)
            {
                mMagic = MaxMagicValue;
            }
            var changeValue = (int)mMagic - lastValue;
            MagicConsumeInfo mcInfo = new MagicConsumeInfo();
            mcInfo.mTime = mLogicManager.mShowUpdateCount;
            mcInfo.mChangeValue = changeValue;
            mMagicChangeInfo.Add(mcInfo);
            if (changeValue > 0)
            {
                mLogicManager.GenerateMatchEvent(MatchEventType.MET_AddMagic, this, changeValue);
            }
            else if (changeValue < 0)
            {
                mLogicManager.GenerateMatchEvent(MatchEventType.MET_ConsumeMagic, this, changeValue);
            }
            if (mLogicManager.magicPowerChanged != null)
            {
                mLogicManager.magicPowerChanged.Invoke(mCamp == PlayerCamp.PC_USER, (int)mMagic, MaxMagicValue);
            }
        }

        /// <summary>
        /// Sums the magic spent in the last timeLen milliseconds, converting update counts to
        /// milliseconds at 20 per update. Example: at update 100, a -4 record from update 60 is 800
        /// ms old, so it counts for a timeLen of 1000.
        /// </summary>
        public int GetTimeConsumeMagic(int timeLen)
        {
            var curTime = mLogicManager.mShowUpdateCount;
            int useValue = 0;
            foreach (var magicChangeInfo in mMagicChangeInfo)
            {
                var aTime = ((curTime - magicChangeInfo.mTime) * 20);
                if (magicChangeInfo.mChangeValue < 0
                    && aTime <= timeLen)
                {
                    useValue -= magicChangeInfo.mChangeValue;
                }
            }
            return useValue;
        }

        /// <summary>
        /// Empties magic through AddMagicValue so the loss is recorded and reported like any other
        /// spend.
        /// </summary>
        public override void OnRelive()
        {
            base.OnRelive();
            AddMagicValue(-(int)mMagic);
        }

        public float GetMagicWeaponHelpBuffEffectSkillParam()
        {
            if (mOpenMagicHelp && mCurMagicBuff == MagicWeaponHelpBuffType.MWHBT_Monster)
            {
                LogWrapper.LogInfo(" 联协影响基技能参数");
                return 0.5f;
            }
            return 0;
        }

        /// <summary>
        /// With the God buff the cost is halved and rounded up, so 5 becomes 3 and 4 becomes 2.
        /// </summary>
        public int GetSkillNeedMagic(MagicWeaponInfo info)
        {
            int result = info.mSkill.mNeedMagic;
            if (mOpenMagicHelp && mCurMagicBuff == MagicWeaponHelpBuffType.MWHBT_God)
            {
                result = (int)Math.Ceiling(((double)result) / 2);
            }
            
            return result;
        }

        /// <summary>
        /// An active Buddha buff makes the cooldown zero.
        /// </summary>
        public int GetSkillCd(MagicWeaponInfo info)
        {
            
            if (mOpenMagicHelp && mCurMagicBuff == MagicWeaponHelpBuffType.MWHBT_Buddha)
            {
                LogWrapper.LogInfo(" 联协影响法宝技能cd");
                return 0;
            }
            return info.mSkill.mCd;
        }

        /// <summary>
        /// Toggles rather than stacks. If any buff is active, it is cleared and no new one starts.
        /// Otherwise the buff matching the skill type begins for 5000 ms, and availability is
        /// rechecked because cost may have changed.
        /// </summary>
        private void processHelpBuff(MagicWeaponInfo mwSkl)
        {
            if (mOpenMagicHelp && mwSkl != null)
            {
                //只能开启一次联协技，使用另一个联协技的时候关闭之前的。
                if (mCurMagicBuff != MagicWeaponHelpBuffType.MWHBT_None)
                {
                    mCurMagicBuff = MagicWeaponHelpBuffType.MWHBT_None;
                    mMagicBuffRemainTime = -1;

                    if (null != mLogicManager.nextSkillPowerup)
                    {
                        mLogicManager.nextSkillPowerup.Invoke(mCamp == PlayerCamp.PC_USER, false, 0);
                    }
                }
                else
                {
                    
                    if (mwSkl.mSkill.mType == SkillType.ST_MagicWeaponMonster)
                    {
                        mCurMagicBuff = MagicWeaponHelpBuffType.MWHBT_Monster;
                    }
                    else if (mwSkl.mSkill.mType == SkillType.ST_MagicWeaponGod)
                    {
                        mCurMagicBuff = MagicWeaponHelpBuffType.MWHBT_God;
                    }
                    else
                    {
                        mCurMagicBuff = MagicWeaponHelpBuffType.MWHBT_Buddha;
                    }
                    mMagicBuffRemainTime = MagicWeaponHelpBuffContinueTime;
                    CheckMagicSkillUse();
                }
            }
        }

        /// <summary>
        /// Only the resume edge clears the magic pause; a pause call leaves it set.
        /// </summary>
        public override void OnSkillPause(bool pause)
        {
            base.OnSkillPause(pause);
            if (!pause && mMagicSkillPause)
            {
                mMagicSkillPause = false;
                mPrepareUseSkill = null;
            }
        }

        /// <summary>
        /// Restarts the cooldown of the skill whose pause just ended, using the buff state before
        /// the toggle. It then toggles the help buff from that skill.
        /// </summary>
        public override void OnMatchSkillPauseEnd(MatchSkill skl)
        {
            base.OnMatchSkillPauseEnd(skl);
            foreach (var ws in mMagicSkillList)
            {
                if (ws.mSkill == skl)
                {
                    ws.mRemainCanUseTime = GetSkillCd(ws);
                    processHelpBuff(ws);
               }
            }
        }

        private bool mMagicSkillPause;
        /// <summary>
        /// Milliseconds accumulated since the last regenerated point.
        /// </summary>
        private int32 mUpdateMagicTime;
        /// <summary>
        /// Grows by one record per AddMagicValue call and is not trimmed in this class.
        /// </summary>
        private List<MagicConsumeInfo> mMagicChangeInfo = new List<MagicConsumeInfo>();
        private int mHasTrasferUpdateCount;
        private bool mTransfering;
        private MainPlayerInfo mMainInfo;
        private MagicWeaponInfo mPrepareUseSkill;
    }
}
