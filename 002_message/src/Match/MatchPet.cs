/*
 * Models a pet attached to a main player: it borrows the host's stats, life and control state, and
 * adds one manual skill and one passive skill. The manual skill is gated by CanUsePetSkill on the
 * host's fighting state, magic and a cooldown that UpdateManualSkillCd lowers by 20 per call and
 * reports through the logic manager's callback. The passive skill fires either from that same
 * per-call timer or from OnMatchEvent, which routes each event type to a checker comparing it
 * against the skill's trigger type and parameters. mUseSkill is set whenever either skill starts
 * and cleared in OnSkillEnd.
 */
using ArtSharedDll;

namespace Match
{
    public class MatchPet : SkillPlayer
    {
        /// <summary>
        /// True from the moment a manual or passive skill is started here until OnSkillEnd clears
        /// it.
        /// </summary>
        public bool mUseSkill { get; private set; }
        public MatchMainPlayer mHost { get; private set; }

        private PetInfo mBaseInfo=null;

        /// <summary>
        /// Counts successful manual uses; only the step to 1 matters, to raise the first-use
        /// callback once for the user camp.
        /// </summary>
        private int mManualSkillUsedCount = 0;
        /// <summary>
        /// Grows by 20 on each UpdateManualSkillCd call and drives time-triggered passive skills;
        /// reset to 0 after each firing.
        /// </summary>
        private int mTimeCdSkillUpdate = 0;

        public MatchPet(MatchLogicManager logicManager, MatchTeam team, PlayerCamp camp, MatchMainPlayer host, PetInfo pet)
            : base(logicManager, team, camp,MatchPlayerType.MPT_Pet,pet.mAvatarName, 6) 
        {
            mHost = host;
            mBaseInfo = pet;
            mUseSkill = false;
        }

        public MatchSkill mPassiveSkill
        {
            get { return mBaseInfo.mPassiveSkill; }
        }

        public PetManualSkill mSkill
        {
            get { return mBaseInfo.mSkill; }
        }

        /// <summary>
        /// All stat queries and the dead and control checks below forward to the host, so the pet's
        /// damage, defence and life always follow its main player.
        /// </summary>
        public override PlayerInfo GetPlayerAttr()
        {
            return mHost.GetPlayerAttr();
        }

        public override int GetAttackValue()
        {
            return mHost.GetAttackValue();
        }

        public override float GetMagicDefenceValue()
        {
            return mHost.GetMagicDefenceValue();
        }

        public override float GetPhyDefenceValue()
        {
            return mHost.GetPhyDefenceValue();
        }

        public override void OnSkillEnd(MatchSkill skl)
        {
            mUseSkill = false;
            LogWrapper.LogInfo(" pet skill end ");
        }

        public override void OnSkillPause(bool pause)
        {
            LogWrapper.LogInfo(" pet OnSkillPause ");
        }

        public override bool IsDead()
        {
            return mHost.IsDead();
        }

        public override bool IsInControl()
        {
            return mHost.IsInControl();
        }

        public void UpdateManualSkillCd()
        {
            if(mSkill!=null&&mSkill.mRemainCanUseTime > 0)
            {
                // The cooldown counts down in steps of 20; e.g. mCd 100 reaches 0 after five
                // calls.
                mSkill.mRemainCanUseTime -= 20;

                // Clamp to 0 because CanUsePetSkill requires exactly 0, and a negative remainder
                // from a cooldown not divisible by 20 would fail the outer check and block the
                // skill for good.
                if(mSkill.mRemainCanUseTime <= 0)
                {
                   mSkill.mRemainCanUseTime = 0;
                }

                if (mLogicManager.mOnUpdateManualSkillCD != null)
                {
                    mLogicManager.mOnUpdateManualSkillCD(mCamp == PlayerCamp.PC_USER, mSkill.mSkill.mType, mSkill.mRemainCanUseTime);
                }
            }

            // Runs on every call, even when there is no manual skill or it is already off
            // cooldown.
            DoTriggerTimeCDSkill();
        }

         private void DoTriggerTimeCDSkill()
        {
            // The counter grows whatever the trigger type and only resets when a time-triggered
            // skill fires; e.g. mTriggerParam 3000 fires on every 150th call.
            mTimeCdSkillUpdate += 20;

            // Unlike OnMatchEvent, this path ignores mHasTriggerCount, so a time-triggered skill
            // can fire repeatedly.
            if ( mPassiveSkill != null && mPassiveSkill.mTriggerType == PetPassiveSkillTriggerType.PPSTT_TimeCD )
            {
                if(mTimeCdSkillUpdate >= mPassiveSkill.mTriggerParam )
                {
                    // No event player is passed, so a skill targeting the trigger player gets no
                    // target and UsePassiveSkill returns early; the counter is still reset below.
                    UsePassiveSkill(null);

                    mTimeCdSkillUpdate = 0;
                }
            }
        }

        public void ResetManualSkillCollDown()
        {
            // Acts, and notifies, only when there is a skill still cooling down.
            if (mSkill != null && mSkill.mRemainCanUseTime > 0)
            {
                mSkill.mRemainCanUseTime = 0;
                if (mLogicManager.mOnUpdateManualSkillCD != null)
                {
                    mLogicManager.mOnUpdateManualSkillCD(mCamp == PlayerCamp.PC_USER, mSkill.mSkill.mType, mSkill.mRemainCanUseTime);
                }
            }
        }

        public bool CanUsePetSkill()
        {
            // Fails while the host is not fighting, is transferring or is dead, when there is no
            // manual skill, when the host's magic is below the cost after both are cast to int, or
            // while any cooldown remains.
            if (!mHost.mFighting || mHost.IsTransfering || IsDead() || mSkill == null || (int)mSkill.mSkill.mNeedMagic > (int)mHost.mMagic || mSkill.mRemainCanUseTime != 0)
            {
                return false;
            }

            return true;
        }

        public bool UsePetSkill()
        {
            if (!CanUsePetSkill())
            {
                return false;
            }

            // Target choice is left to the host; with no target the host itself becomes the target
            // rather than the use being cancelled.
            LogicPlayer target = mHost.GetSkillUseTarget(mSkill.mSkill);
            if (target == null)
            {
                LogWrapper.LogError("pet manumal skill" + mSkill.mSkill.mId + " don't has skill target : " );
                target = mHost;
            }

            UseSkill(mSkill.mSkill, target);

            mManualSkillUsedCount++;
            // Fires once per pet, on the first successful manual use, and only for the user camp.
            if (mCamp == PlayerCamp.PC_USER && mManualSkillUsedCount == 1 && mLogicManager.mOnMainPlayerFirstUseManualSkill != null)
            {
                mLogicManager.mOnMainPlayerFirstUseManualSkill(mSkill.mSkill.mType);
            }

            mUseSkill = true;
            // Cost and cooldown are applied after the cast; setting mRemainCanUseTime to mCd makes
            // CanUsePetSkill fail until UpdateManualSkillCd brings it back to 0.
            mHost.AddMagicValue(-mSkill.mSkill.mNeedMagic);
            mSkill.mRemainCanUseTime = mSkill.mSkill.mCd;

            return true;
        }

        public void OnMatchEvent(MatchEventType t, LogicPlayer envetPlayer, int eventParam)
        {
            // Event-driven passives fire at most once per pet: UsePassiveSkill raises
            // mHasTriggerCount, which blocks every later event here.
            if (IsDead() || mPassiveSkill == null || mPassiveSkill.mHasTriggerCount >= 1)
            {
                return ;
            }

            if ( IsMatchType(t, envetPlayer,eventParam) )
            {
                LogWrapper.LogInfo("match event : " + t + " trigger pet skill : " + mPassiveSkill.mId);
                UsePassiveSkill(envetPlayer);
            }
        }

        private void UsePassiveSkill(SkillPlayer eventPlayer)
        {
            SkillPlayer target = GetPassiveTarget(eventPlayer);
            if (target == null)
            {
                LogWrapper.LogError("pet skill" + mPassiveSkill.mId + " don't has skill target use fail");
                return;
            }


            // Fight-begin passives go through UseImmediatelySkill; every other trigger type uses
            // the normal UseSkill path.
            if (mPassiveSkill.mTriggerType == PetPassiveSkillTriggerType.PPSTT_FightBegin)
            {
                UseImmediatelySkill(mPassiveSkill, target);
            }
            else
            {
                UseSkill(mPassiveSkill, target);
            }

            mUseSkill = true;
            // Raised only after a target was found, so a failed lookup leaves the skill free to
            // trigger on a later event.
            mPassiveSkill.mHasTriggerCount++;
        }

        private SkillPlayer GetPassiveTarget(SkillPlayer eventPlayer)
        {
            SkillPlayer target = null;
            // Trigger-player skills target whoever raised the event; others ask the host, and only
            // no-target skills fall back to the host when it finds none.
            if ( mPassiveSkill.mTargetType == SkillTargetType.STT_TriggerPlayer)
            {
                target = eventPlayer;
            }
            else
            {
                target = mHost.GetSkillUseTarget(mPassiveSkill);
                if(target == null && mPassiveSkill.mTargetType == SkillTargetType.STT_NoTarget)
                {
                    target = mHost;
                }
            }
            return target;
        }

        private bool IsMatchType(MatchEventType t,LogicPlayer envetPlayer, int eventParam)
        {
            // Each checker also tests the skill's trigger type, so an event only matches the
            // passive built for it; unlisted event types log an error and never match.
            switch (t)
            {
                case MatchEventType.MET_PlayerDead:
                    return DoTriggerDeadEvent();
                case MatchEventType.MET_HpChange:
                    return DoTriggerHpChangeEvent(envetPlayer, eventParam);
                case MatchEventType.MET_ConsumeMagic:
                    return DoTriggerConsumeMagicEvent(envetPlayer, eventParam);
                case MatchEventType.MET_AddBuff:
                    return DoTriggerAddBuffEvent(envetPlayer, eventParam);
                case MatchEventType.MET_AddMagic:
                    return DoTriggerAddMagicEvent(envetPlayer, eventParam);
                case MatchEventType.MET_FightBegin:
                    return DoTriggerFightBeginEvent();
            }

            LogWrapper.LogError(" unknow match event type : " + t);
            return false;
        }

        private bool DoTriggerDeadEvent()
        {
            if (mPassiveSkill.mTriggerType == PetPassiveSkillTriggerType.PPSTT_SelfTeamDeadPlayer)
            {
                // Compares the running dead count for the pet's camp, so with mTriggerParam 2 the
                // skill fires on the second friendly death or on any later one.
                if (mLogicManager.GetSelfDeadPlayerCount(mCamp) >= mPassiveSkill.mTriggerParam)
                {
                    return true;
                }
            }
            else if (mPassiveSkill.mTriggerType == PetPassiveSkillTriggerType.PPSTT_TargetTeamDeadPlayer && mLogicManager.GetEnmyDeadPlayerCount(mCamp) >= mPassiveSkill.mTriggerParam)
            {
                return true;
            }

            return false;
        }

         private bool DoTriggerHpChangeEvent(LogicPlayer eventPlayer,int eventParam)
        {
            // Both values are scaled to parts of 10000 of max HP: current HP 300 of 1000 gives
            // 3000, below a 3500 threshold; an eventParam of 250 gives 2500 for the damage checks.
            float oldHpPer = (float)eventPlayer.mCurHP * 10000f / eventPlayer.mMaxHp;
            float damagePer = eventParam * 10000f / eventPlayer.mMaxHp;

            // Low-HP types need current HP below the threshold; once-percent-damage types need
            // eventParam above it.
            if (mPassiveSkill.mTriggerType == PetPassiveSkillTriggerType.PPSTT_SelfAnyPlayerHpLow)
            {
                if (IsSelfAnyPlayer(eventPlayer) && oldHpPer < mPassiveSkill.mTriggerParam)
                {
                    return true;
                }
            }
            else if (mPassiveSkill.mTriggerType == PetPassiveSkillTriggerType.PPSTT_SelfMainHpLow)
            {
                if (IsSelfMain(eventPlayer) && oldHpPer < mPassiveSkill.mTriggerParam)
                {
                    return true;
                }
            }
            else if (mPassiveSkill.mTriggerType == PetPassiveSkillTriggerType.PPSTT_SelfNormalGeneralHpLow)
            {
                if (IsSelfNormalGeneral(eventPlayer) && oldHpPer < mPassiveSkill.mTriggerParam)
                {
                    return true;
                }
            }
            else if (mPassiveSkill.mTriggerType == PetPassiveSkillTriggerType.PPSTT_TargetAnyPlayerHpLow)
            {
                if (IsEnemyAnyPlayer(eventPlayer) && oldHpPer < mPassiveSkill.mTriggerParam)
                {
                    return true;
                }
            }
            else if (mPassiveSkill.mTriggerType == PetPassiveSkillTriggerType.PPSTT_SelfMainOncePercentDamage)
            {
                if (IsSelfMain(eventPlayer) && damagePer > mPassiveSkill.mTriggerParam)
                {
                    return true;
                }
            }
            else if (mPassiveSkill.mTriggerType == PetPassiveSkillTriggerType.PPSTT_SelfNormalGeneralOncePercentDamage)
            {
                if (IsSelfNormalGeneral(eventPlayer) && damagePer > mPassiveSkill.mTriggerParam)
                {
                    return true;
                }
            }
            else if (mPassiveSkill.mTriggerType == PetPassiveSkillTriggerType.PPSTT_SelfAnyPlayerOncePercentDamage)
            {
                if (IsSelfAnyPlayer(eventPlayer) && damagePer > mPassiveSkill.mTriggerParam)
                {
                    return true;
                }
            }

            return false;
        }

        private bool DoTriggerAddBuffEvent(LogicPlayer eventPlayer, int eventParam)
        {
            if (mPassiveSkill.mTriggerType == PetPassiveSkillTriggerType.PPSTT_SelfAnyPlayerAddBuff)
            {
                // eventParam must equal mTriggerParam exactly, on top of the owner check.
                if (IsSelfAnyPlayer(eventPlayer) && mPassiveSkill.mTriggerParam == eventParam)
                {
                    return true;
                }
            }
            else if (mPassiveSkill.mTriggerType == PetPassiveSkillTriggerType.PPSTT_SelfMainAddBuff)
            {
                if (IsSelfMain(eventPlayer) && mPassiveSkill.mTriggerParam == eventParam)
                {
                    return true;
                }
            }
            else if (mPassiveSkill.mTriggerType == PetPassiveSkillTriggerType.PPSTT_SelfNormalGeneralAddBuff)
            {
                if (IsSelfNormalGeneral(eventPlayer) && mPassiveSkill.mTriggerParam == eventParam)
                {
                    return true;
                }
            }

            return false;
        }

        private  bool DoTriggerConsumeMagicEvent(LogicPlayer eventPlayer, int eventParam)
        {
            if (mPassiveSkill.mTriggerType == PetPassiveSkillTriggerType.PPSTT_SelfMainConsumeMagic && IsSelfMain(eventPlayer))
            {
                MatchMainPlayer mainPlayer = eventPlayer as MatchMainPlayer;
                // mTriggerParam is the argument to GetTimeConsumeMagic and mTriggerParam1 is the
                // threshold; the as cast is reached only after IsSelfMain passes.
                int consumeMagic = mainPlayer.GetTimeConsumeMagic(mPassiveSkill.mTriggerParam);
                // Scales by 10000/10, so a consumption of 3 gives 3000 and fires against a
                // threshold of 2500.
                float consumeMagicPer = consumeMagic * 10000f / 10f;
                if (consumeMagicPer > mPassiveSkill.mTriggerParam1)
                {
                    return true;
                }
            }

            return false;
        }

        private bool DoTriggerAddMagicEvent(LogicPlayer eventPlayer, int eventParam)
        {
            if (mPassiveSkill.mTriggerType == PetPassiveSkillTriggerType.PPSTT_SelfMainMagicHigh && IsSelfMain(eventPlayer))
            {
                MatchMainPlayer mainPlayer = eventPlayer as MatchMainPlayer;
                // Same scaling as the consume check: magic 8 gives 8000, which fires against a
                // threshold of 7500.
                float curMagicPer = (float)mainPlayer.mMagic * 10000f / 10f;
                if (curMagicPer > mPassiveSkill.mTriggerParam)
                {
                    return true;
                }
            }

            return false;
        }

        private bool DoTriggerFightBeginEvent()
        {
            if (mPassiveSkill.mTriggerType == PetPassiveSkillTriggerType.PPSTT_FightBegin)
            {
                return true;
            }
            return false;
        }

        private bool IsSelfAnyPlayer(LogicPlayer eventPlayer)
        {
            // Any non-summon in the pet's own camp counts.
            if (!MatchUtil.IsSummon(eventPlayer) && eventPlayer.mCamp == mCamp)
            {
                return true;
            }

            return false;
        }

        private bool IsSelfMain(LogicPlayer eventPlayer)
        {
            if (MatchUtil.IsMain(eventPlayer) && eventPlayer.mCamp == mCamp)
            {
                return true;
            }

            return false;
        }

        private bool IsSelfNormalGeneral(LogicPlayer eventPlayer)
        {
            if (MatchUtil.IsNormalGeneral(eventPlayer, true) && eventPlayer.mCamp == mCamp)
            {
                return true;
            }

            return false;
        }

        private bool IsEnemyAnyPlayer(LogicPlayer eventPlayer)
        {
            // Mirror of IsSelfAnyPlayer for the other side: any non-summon in a different camp.
            if ( !MatchUtil.IsSummon(eventPlayer) && eventPlayer.mCamp != mCamp)
            {
                return true;
            }

            return false;
        }

        public override void HandleNonLoopAnimationFinish(CombinedAnimationState state)
        {
            if (IsDead())
            {
                // Clearing the callback stops further animation-finish handling for a dead pet.
                AvatarCtrl.OnNonLoopAnimationFinish = null;
                return;
            }

            if (IsInControl())
            {
                // While in control, return to Idle instead of resuming Run.
                AvatarCtrl.PlayAnim(AvatarAnim.Idle.ToString(), null, false, false);
                return;
            }

            // Both branches currently do the same thing: play Run and face the skill direction.
            if (mCurSkillMethods.Count > 0)
            {
                AvatarCtrl.PlayAnim(AvatarAnim.Run.ToString(), null, false, false);
                AvatarCtrl.SetDirection(GetSkillDir(this));
            }
            else
            {
                AvatarCtrl.PlayAnim(AvatarAnim.Run.ToString(), null, false, false);
                AvatarCtrl.SetDirection(GetSkillDir(this));
            }
        }
    }
}
