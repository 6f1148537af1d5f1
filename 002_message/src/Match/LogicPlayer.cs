/*
 * Runs one fighter's side of an automated match: HP and HP bar, targeting, skill rotation,
 * movement toward the target, buffs, and what happens on damage, death, revival and summoning. The
 * match manager calls FightBegin, then Update once per tick while the fighter is fighting and
 * alive, then FightEnd. Update drives the buff timers and a small state machine held in mStatus:
 * Wait picks a target and skill, Move closes the x distance, UseSkill lasts until OnSkillEnd, and
 * Control freezes decisions. All HP changes go through AddHP, which applies shields, reflection,
 * buff removal, revival, death and summoning in a fixed order and reports each change to the logic
 * manager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Spark;

namespace Match
{
    public class LogicPlayer : SkillPlayer
    {
        /// <summary>
        /// Distance moved per time unit; each Update step drives 20 units, so a fighter moves 0.006
        /// × 20 = 0.12 per tick along x.
        /// </summary>
        public const float MoveSpeed = 0.006f;

        ////////////////////attr interface
        public long mMaxHp
        {
            get
            {
                return mAttrInfo.mBaseAttr.mMaxHP;
            }
        }

        /// <summary>
        /// Current HP; zero or below is what IsDead tests, and AddHP and InitHP clamp it to mMaxHp
        /// from above.
        /// </summary>
        public int64 mCurHP { get; set; }

        /// <summary>
        /// Fighter being chased while mStatus is FPS_Move; UpdateAnimal reads its current position
        /// every tick.
        /// </summary>
        protected LogicPlayer mMoveTargetPlayer { get; set; }

        public MatchLogicPlayerAttrEffectMgr mEffectAttrMgr { get; private set; }
        public int mTotalDamage { get; set; }
        /// <summary>
        /// Drives the tick logic: FPS_Wait runs ProcessStatus, FPS_Move runs movement, FPS_UseSkill
        /// waits for OnSkillEnd, and FPS_Control stops ProcessStatus outright.
        /// </summary>
        protected FightPlayerStatus mStatus;

        public bool mFighting;//是否正在战斗
        protected PlayerInfo mAttrInfo;
        /// <summary>
        /// Set through PauseSkillCD; while true, Update skips both movement and the skill cooldown
        /// countdown.
        /// </summary>
        protected bool mAnimalPause;
        /// <summary>
        /// Set through PauseBuff; while true, Update skips buff timers so buff durations stop
        /// running.
        /// </summary>
        private bool mBuffPause;

        /// <summary>
        /// Active buff instances in the order they were added; every removal loop below removes the
        /// node itself after RemoveBuff has undone the buff's effect.
        /// </summary>
        private LinkedList<Buff> mBuffs;

        protected LogicPlayer mCurTarget;

        /// <summary>
        /// Position in the skill loop list; GetUseSkill wraps it back into range before reading, so
        /// it can be incremented without bounds checks.
        /// </summary>
        private int mCurSkillCycleIndex;

        /// <summary>
        /// May be null until SetHPUIController is called, and is set to null when the fighter is
        /// replaced by a summon.
        /// </summary>
        protected HPContrl mHPUIContrl;

        public bool mAlreadyDropped;

        /// <summary>
        /// Reset to zero in FightBegin; nothing else in this class reads or changes it.
        /// </summary>
        protected int mMagicWeaponPauseCount;

        /// <summary>
        /// Starts with the configured initial HP rather than the maximum, an empty buff list, and
        /// the fighter idle and not fighting.
        /// </summary>
        public LogicPlayer(MatchLogicManager logicManager, MatchTeam team, PlayerCamp camp, MatchPlayerType t, PlayerInfo attr, int gridIndex)
            : base(logicManager, team, camp, t, attr.mBaseAttr.mAvatarName, gridIndex)
        {
            mAttrInfo = attr;
            mEffectAttrMgr = new MatchLogicPlayerAttrEffectMgr();
            mCurHP = attr.mBaseAttr.mInitHp;
            mBuffs = new LinkedList<Buff>();
            mStatus = FightPlayerStatus.FPS_Wait;
            mFighting = false;
            mTotalDamage = 0;
        }

        /// <summary>
        /// Prepares a fighter for a round. A dead fighter is only parked in FPS_Wait with mFighting
        /// false, so CanUpdate keeps it out of the tick loop. A live one is placed at its grid slot
        /// (the pet too, for the main player), has its skill, target and pause state reset, and
        /// then gets its start-of-fight buffs. mFighting must be true before that buff loop,
        /// because CanAddBuff rejects every buff while it is false.
        /// </summary>
        public void FightBegin()
        {
            if (IsDead())
            {
                mStatus = FightPlayerStatus.FPS_Wait;
                mFighting = false;
                return;
            }
            // Grid indices are treated as 1-based here, so slot 1 maps to index 0 of the scene's
            // position indicator.
            mBornPos = Get2DMatchStartPos(mGridIndex - 1, mCamp);
            mCurPos = mBornPos;
            if (MatchUtil.IsMain(this))
            {
                MatchMainPlayer main = this as MatchMainPlayer;
                if (main.mPet != null)
                {
                    main.mPet.mBornPos = Get2DMatchStartPos(main.mPet.mGridIndex - 1, mCamp);
                    main.mPet.mCurPos = main.mPet.mBornPos;
                }
            }
            mStatus = FightPlayerStatus.FPS_Wait;
            mFighting = true;
            mMagicWeaponPauseCount = 0;
            mCurTarget = null;
            mAnimalPause = false;
            mBuffPause = false;
            mCurSkillMethods.Clear();
            mCurSkillCycleIndex = 0;
            // Zero means ProcessStatus may pick and cast a skill on the very first Wait tick.
            mCanUseSkillTime = 0;
            // Buff ids with no BuffInfo are skipped silently; each found buff is added at level 1
            // with this fighter as its own source.
            foreach (int b_id in GetPlayerAttr().mBaseAttr.mFightAddBuff)
            {
                BuffInfo b = mLogicManager.GetBuffInfo(b_id);
                if (b != null)
                {
                    AddBuff(this, b, 1, 0);
                }
            }
        }

        public bool IsInFight()
        {
            return mFighting;
        }
        /// <summary>
        /// Turns the scene's 3D slot position into the 2D logic position by keeping x and using z
        /// as the second axis. Every camp other than the enemy camp asks for the first side.
        /// Without a match scene it logs and returns the origin.
        /// </summary>
        private Vector2 Get2DMatchStartPos(int index, PlayerCamp camp)
        {
            Vector2 pos = Vector2.zero;
            MatchSceneManager scene = GameApp.Inst.CurrSceneMgr as MatchSceneManager;
            if (scene == null)
            {
                LogWrapper.LogError("can't find match scene manager");
                return pos;
            }
            UnityEngine.Vector3 v = scene._positionIndicator.GetDefaultPosition(camp != PlayerCamp.PC_ENMY,
                index,
                true);
            pos = new Vector2(v.x, v.z);
            return pos;
        }
        /// <summary>
        /// With first true nothing changes. Otherwise the round heal is mMaxHp × mRoundAddHp,
        /// truncated, then clamped to the maximum; e.g. 1000 max and 0.1 gives +100. The manager is
        /// told the full computed amount, even when the clamp cut it short.
        /// </summary>
        public void InitHP(bool first)
        {
            if (IsDead())
            {
                return;
            }
            if (!first)
            {
                int add = (int)(mMaxHp * mAttrInfo.mBaseAttr.mRoundAddHp);
                mCurHP += add;
                if (mCurHP >= mMaxHp)
                {
                    mCurHP = mMaxHp;
                }
                mLogicManager.OnPlayerHpChanged(this, this, HpChangeReasonType.HCRT_AddHp, add);
            }
        }
        /// <summary>
        /// Dereferences mHPUIContrl without a null check, so SetHPUIController must already have
        /// been called for every live fighter that reaches this point.
        /// </summary>
        public void FightBeginUI()
        {
            if (IsDead())
            {
                return;
            }
            mHPUIContrl.SetPosition(mPlayerAvatar.HpPosition);
            mHPUIContrl.hpRatio = (float)mCurHP / mMaxHp;
            mHPUIContrl.Fade(true, 1.3f);
            CheckMagicSkillUse();
        }

        public virtual void CheckMagicSkillUse()
        {

        }

        /// <summary>
        /// mFighting is cleared first so that buffs cannot be added during round-end cleanup; only
        /// buffs flagged for round clearing are removed, the rest carry into the next round.
        /// </summary>
        public void FightEnd()
        {
            mFighting = false;
            if (!IsDead())
            {
                mStatus = FightPlayerStatus.FPS_Wait;
                AvatarCtrl.OnRoundEnd();
                RoundEndRemoveBuff();
            }
            if (mHPUIContrl != null)
            {
                mHPUIContrl.Fade(false, 0);
            }
        }
        /// <summary>
        /// Names the bar's GameObject after the fighter and syncs the ratio and position at once,
        /// so a bar attached mid-fight starts out showing the right HP.
        /// </summary>
        public void SetHPUIController(HPContrl con)
        {
            con.name = ToString();
            mHPUIContrl = con;
            mHPUIContrl.hpRatio = (float)mCurHP / mMaxHp;
            mHPUIContrl.SetPosition(mPlayerAvatar.HpPosition);
        }
        /// <summary>
        /// The setter has no effect in super-speed mode or without a bar, and it always hides the
        /// bar of a dead fighter whatever value is passed.
        /// </summary>
        public bool HpVisible
        {
            get
            {
                if (mHPUIContrl != null)
                {
                    return mHPUIContrl.visible;
                }
                return false;
            }
            set
            {
                if (mHPUIContrl && !mLogicManager.mParam.EnableSuperSpeed)
                {
                    if (IsDead() == false)
                    {
                        mHPUIContrl.visible = value;
                    }
                    else
                    {
                        mHPUIContrl.visible = false;
                    }
                }
            }
        }
        /// <summary>
        /// Switches the bar's whole GameObject, unlike HpVisible which only changes the
        /// controller's visible flag; it is also ignored in super-speed mode.
        /// </summary>
        public bool HpEnable
        {
            get
            {
                if (mHPUIContrl != null)
                {
                    return mHPUIContrl.gameObject.activeSelf;
                }
                return false;
            }
            set
            {
                if (mHPUIContrl && !mLogicManager.mParam.EnableSuperSpeed)
                {
                    mHPUIContrl.gameObject.SetActive(value);
                }
            }
        }
        public Vector3? HpWorldPosition
        {
            get
            {
                return mPlayerAvatar.HpPosition;
            }
        }
        public override PlayerInfo GetPlayerAttr()
        {
            return mAttrInfo;
        }
        /// <summary>
        /// Base miss scaled by one plus the summed miss effect and truncated; e.g. 200 with 0.15
        /// gives 230.
        /// </summary>
        public int GetMissPort()
        {
            float miss = ((float)mAttrInfo.mBaseAttr.mMiss * (float)(1 + mEffectAttrMgr.GetFloatEffectValue(LogicPlayerFloatEffectType.LPFET_Miss)));
            return (int)miss;
        }
        /// <summary>
        /// Same percentage rule for attack; e.g. 500 with +0.2 gives 600, and a −0.5 effect halves
        /// it to 250.
        /// </summary>
        public override int GetAttackValue()
        {
            float attack = ((float)mAttrInfo.mBaseAttr.mAttackValue * (float)(1 + mEffectAttrMgr.GetFloatEffectValue(LogicPlayerFloatEffectType.LPFET_AddAttackPercent)));
            return (int)attack;
        }
        public override float GetMagicDefenceValue()
        {
            return (float)mAttrInfo.mBaseAttr.mMagicDefenceValue *
                (float)(1 + mEffectAttrMgr.GetFloatEffectValue(LogicPlayerFloatEffectType.LPFET_AddMagicDefencePercent));
        }
        public override float GetPhyDefenceValue()
        {
            return (float)mAttrInfo.mBaseAttr.mPhysicalDefenceValue *
                (float)(1 + mEffectAttrMgr.GetFloatEffectValue(LogicPlayerFloatEffectType.LPFET_AddPhyDefencePercent));
        }
        /// <summary>
        /// Both the tick loop and SearchTarget's caller rely on this so that dead or idle fighters
        /// never move or cast.
        /// </summary>
        public bool CanUpdate()
        {
            if (!mFighting || IsDead())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false when the fighter was skipped this tick. Each tick is a fixed 20 time
        /// units; buffs and movement are paused independently, and the skill cooldown only counts
        /// down when movement is not paused.
        /// </summary>
        public virtual bool Update()
        {
            if (CanUpdate() == false)
            {
                return false;
            }
            if (!mBuffPause)
            {
                int drive_time = 20;
                UpdateBuffs(drive_time);
            }
            if (!mAnimalPause)
            {
                int drive_time = 20;
                UpdateAnimal(drive_time);
                mCanUseSkillTime -= drive_time;
            }
            return true;
        }

        /// <summary>
        /// The next node is fetched before Buff.Update, so removing the current node does not end
        /// the walk; a true return from Update means the buff has expired.
        /// </summary>
        private void UpdateBuffs(int drive_time)
        {
            LinkedListNode<Buff> node = mBuffs.First;
            while (node != null)
            {
                LinkedListNode<Buff> remove = node;
                Buff b = node.Value;
                node = node.Next;
                if (b.Update(drive_time))
                {
                    RemoveBuff(b);
                    mBuffs.Remove(remove);
                }
            }
        }

        /// <summary>
        /// Only x matters for range: the fighter moves straight toward the target's x and keeps its
        /// own y, and stops as soon as the x gap is below the attack distance. For the main player,
        /// the pet is moved by the same step toward the same x on its own row. Any status other
        /// than Move or Wait (UseSkill, Control) does nothing here.
        /// </summary>
        private void UpdateAnimal(long drive_time)
        {
            if (mStatus == FightPlayerStatus.FPS_Move && mMoveTargetPlayer != null)
            {
                Vector2 target_pos = mMoveTargetPlayer.mCurPos;
                float abs_x = Math.Abs(target_pos.x - mCurPos.x);
                if (abs_x < mAttrInfo.mBaseAttr.mAttackDist)
                {
                    // Hands control back to ProcessStatus, which now finds the target in range and
                    // casts.
                    OnMoveEnd();
                    return;
                }
                Vector2 next_push = new Vector2(target_pos.x, mCurPos.y);
                mCurPos = Vector2.MoveTowards(mCurPos, next_push, MoveSpeed * drive_time);
                SyncAppearanPosByLogicPos();
                if (MatchUtil.IsMain(this))
                {
                    MatchMainPlayer main = this as MatchMainPlayer;
                    if (main.mPet != null)
                    {
                        Vector2 next_pos = new Vector2(target_pos.x, main.mPet.mCurPos.y);
                        main.mPet.mCurPos = Vector2.MoveTowards(main.mPet.mCurPos, next_pos, MoveSpeed * drive_time);
                        main.mPet.SyncAppearanPosByLogicPos();
                    }
                }

                // The HP bar is moved each step because it does not follow the avatar on its own.
                if (mHPUIContrl != null && mPlayerAvatar != null)
                {
                    mHPUIContrl.SetPosition(mPlayerAvatar.HpPosition);
                }
            }
            else if (mStatus == FightPlayerStatus.FPS_Wait)
            {
                ProcessStatus();
            }

        }

        /// <summary>
        /// Decides the next action from FPS_Wait: keep or replace the target, then cast the next
        /// skill of the loop if the cooldown has run out, walk toward the target if it is out of
        /// range, or stay waiting.
        /// </summary>
        private void ProcessStatus()
        {
            if (mStatus == FightPlayerStatus.FPS_Control)
            {
                return;
            }
            if (mCurTarget == null || mCurTarget.IsDead())
            {
                SearchTarget();
            }
            if (mCanUseSkillTime <= 0)
            {
                MatchSkill sk = GetUseSkill();
                if (sk == null)
                {
                    // A missing skill still consumes its loop slot and a full attack cooldown,
                    // then goes through OnSkillEnd, which calls back into this method; with the
                    // cooldown now above zero that nested call only waits.
                    LogWrapper.LogError("Can't find skill to use, player : ", ToString());

                    mCurSkillCycleIndex++;
                    mCanUseSkillTime = mAttrInfo.mBaseAttr.mAttackCD;
                    mStatus = FightPlayerStatus.FPS_Wait;
                    OnSkillEnd(sk);
                    return;
                }
                LogicPlayer target = GetSkillUseTarget(sk);
                if (target == null)
                {
                    LogWrapper.LogError("player skill : ", sk.mId + " don't find skill target");
                    // Skills whose target rule finds nobody, such as a dead or missing main
                    // player, fall back to the caster.
                    target = this;
                }
                NoUseSkillReason reason = CanUseSkill(sk, target);
                if (reason == NoUseSkillReason.NUSR_CanUse)
                {
                    // Status becomes UseSkill after UseSkill is called, and the loop index only
                    // advances on a real cast, so an out-of-range skill is retried after the move.
                    UseSkill(sk, target);
                    mStatus = FightPlayerStatus.FPS_UseSkill;
                    foreach (int b_id in GetPlayerAttr().mBaseAttr.mUseSkillAddBuff)
                    {
                        BuffInfo b = mLogicManager.GetBuffInfo(b_id);
                        if (b != null)
                        {
                            AddBuff(this, b, 1, 0);
                        }
                    }
                    mCurSkillCycleIndex++;
                }
                else if (reason == NoUseSkillReason.NUSR_Dist)
                {
                    MoveTo(mCurTarget);
                }
            }
            else
            {
                Wait();
            }
        }

        /// <summary>
        /// Range is measured only along x, from this fighter to mCurTarget, and the limit is
        /// inclusive: a gap equal to the attack distance still counts as in range.
        /// </summary>
        private NoUseSkillReason CanUseSkill(MatchSkill sk, LogicPlayer target)
        {
            if (mCurTarget == null || mAttrInfo == null || mAttrInfo.mBaseAttr == null)
            {
                return NoUseSkillReason.NUSR_Dist;
            }
            Vector2 tar = mCurPos;

            if (Math.Abs(tar.x - mCurTarget.mCurPos.x) > mAttrInfo.mBaseAttr.mAttackDist)
            {
                return NoUseSkillReason.NUSR_Dist;
            }
            return NoUseSkillReason.NUSR_CanUse;
        }

        /// <summary>
        /// A catch-type skill first looks for an enemy normal general that can drop and is alive;
        /// the loop keeps overwriting, so the last such enemy in list order wins. When none exists,
        /// or the skill is another kind, the target type decides; several branches can still return
        /// null.
        /// </summary>
        public LogicPlayer GetSkillUseTarget(MatchSkill sk)
        {
            LogicPlayer target = null;
            if (sk.mEffectType == SkillEffectType.SET_CatchBlame)
            {
                foreach (LogicPlayer em in mLogicManager.GetEnmyCampPlayers(mCamp))
                {
                    if (MatchUtil.IsNormalGeneral(em, false))
                    {
                        MatchNormalGeneral general = em as MatchNormalGeneral;
                        if (general.mCandrop && !general.IsDead())
                        {
                            target = em;
                        }
                    }
                }
            }
            if (target == null)
            {
                switch (sk.mTargetType)
                {
                    case SkillTargetType.STT_Enemy:
                    case SkillTargetType.STT_NoTarget:
                        target = mCurTarget;
                        break;
                    case SkillTargetType.STT_Self:
                        target = this;
                        break;
                    case SkillTargetType.STT_SelfMain:
                        {
                            if (mTeam.mMainPlayer != null
                                && !mTeam.mMainPlayer.IsDead())
                            {
                                target = mTeam.mMainPlayer;
                            }
                        }
                        break;
                    case SkillTargetType.STT_TargetMain:
                        {
                            if (mLogicManager.GetEnmyTeam(mCamp).mMainPlayer != null
                                && !mLogicManager.GetEnmyTeam(mCamp).mMainPlayer.IsDead())
                            {
                                target = mLogicManager.GetEnmyTeam(mCamp).mMainPlayer;
                            }
                        }
                        break;

                    case SkillTargetType.STT_SelfMinHpPercent:
                        // The lowest-HP teammate, as chosen by the team; the candidates and tie
                        // handling are decided there.
                        target = mTeam.GetMinHpPlayer();
                        break;
                    case SkillTargetType.STT_SelfRandGeneral:
                        {
                            // Candidates are living normal generals and the main player of the own
                            // team; e.g. Next() returning 7 with 3 candidates selects index 1.
                            List<LogicPlayer> li = new List<LogicPlayer>();
                            foreach (LogicPlayer pl in mTeam.mFightPlayer)
                            {
                                if (MatchUtil.IsNormalGeneral(pl, true) || MatchUtil.IsMain(pl))
                                {
                                    if (!pl.IsDead())
                                    {
                                        li.Add(pl);
                                    }
                                }
                            }
                            if (li.Count > 0)
                            {
                                int index = mLogicManager.mRandom.Next() % li.Count;
                                target = li[index];
                            }
                        }
                        break;
                    case SkillTargetType.STT_TargetRandGeneral:
                        {
                            List<LogicPlayer> li = new List<LogicPlayer>();
                            foreach (LogicPlayer pl in mLogicManager.GetEnmyCampPlayers(mCamp))
                            {
                                if (MatchUtil.IsNormalGeneral(pl, true) || MatchUtil.IsMain(pl))
                                {
                                    if (!pl.IsDead())
                                    {
                                        li.Add(pl);
                                    }
                                }
                            }
                            if (li.Count > 0)
                            {
                                int index = mLogicManager.mRandom.Next() % li.Count;
                                target = li[index];
                            }
                        }
                        break;
                    default:
                        target = this;
                        break;
                }
            }
            return target;
        }

        /// <summary>
        /// Only starts the chase: sets Move state and the target, faces and runs the avatar; the
        /// actual steps happen in UpdateAnimal. A pet that is busy casting keeps its own animation.
        /// </summary>
        protected void MoveTo(LogicPlayer target)
        {
            mStatus = FightPlayerStatus.FPS_Move;
            mMoveTargetPlayer = target;
            Vector3 dir = GetSkillDir(target);
            mPlayerAvatar.SetDirection(dir);
            mPlayerAvatar.PlayAnim(AvatarAnim.Run.ToString());
            if (MatchUtil.IsMain(this))
            {
                MatchMainPlayer main = this as MatchMainPlayer;
                if (main.mPet != null && !main.mPet.mUseSkill)
                {
                    main.mPet.AvatarCtrl.SetDirection(dir);
                    main.mPet.AvatarCtrl.PlayAnim(AvatarAnim.Run.ToString());
                }
            }
        }

        /// <summary>
        /// The loop stores skill ids, not skills, so the current id is looked up in the skill list;
        /// e.g. a loop of 3 with the index at 4 wraps to 1. Returns null for an empty loop or an id
        /// with no matching skill.
        /// </summary>
        private MatchSkill GetUseSkill()
        {
            if (mAttrInfo.mSkillInfo.mSkillCycle.Count <= 0)
            {
                return null;
            }
            if (mCurSkillCycleIndex >= mAttrInfo.mSkillInfo.mSkillCycle.Count)
            {
                mCurSkillCycleIndex %= mAttrInfo.mSkillInfo.mSkillCycle.Count;
            }
            foreach (MatchSkill skill in mAttrInfo.mSkillInfo.mSkills)
            {
                if (skill.mId == mAttrInfo.mSkillInfo.mSkillCycle[mCurSkillCycleIndex])
                {
                    return skill;
                }
            }
            return null;
        }

        /// <summary>
        /// Removes only the first running skill method that came from this skill, then immediately
        /// decides the next action.
        /// </summary>
        public override void OnSkillEnd(MatchSkill skl)
        {
            for (int i = 0; i < mCurSkillMethods.Count; i++)
            {
                if (mCurSkillMethods[i].CausedByMatchSkill(skl))
                {
                    mCurSkillMethods.RemoveAt(i);
                    break;
                }
            }
            ProcessStatus();
        }

        private void Wait()
        {
            if (mStatus != FightPlayerStatus.FPS_Wait)
            {
                mStatus = FightPlayerStatus.FPS_Wait;
            }
        }

        /// <summary>
        /// Picks the nearest living enemy by starting slots, not current positions, with x distance
        /// weighted ten times: an enemy 2 across and 1 down scores 21 and loses to one 1 across and
        /// 5 down at 15. Scores of 10000 or more never win. When no enemy qualifies, the previous
        /// target is kept.
        /// </summary>
        protected void SearchTarget()
        {
            if (mFighting == false)
            {
                return;
            }
            List<LogicPlayer> enemys = mLogicManager.GetEnmyCampPlayers(mCamp);
            LogicPlayer target = null;
            float most_relate = 10000f;
            foreach (LogicPlayer pl in enemys)
            {
                if (pl.IsDead())
                {
                    continue;
                }
                float dis = Math.Abs(pl.mBornPos.x - mBornPos.x) * 10 + Math.Abs(pl.mBornPos.y - mBornPos.y);
                if (dis < most_relate)
                {
                    most_relate = dis;
                    target = pl;
                }
            }
            if (target != null)
            {
                mCurTarget = target;
            }
            if (mCurTarget == null)
            {
                LogWrapper.LogError(" all enemy is dead logic has drive ");
            }
        }

        /// <summary>
        /// ProcessStatus runs first so the fighter is already casting before the pet drops back to
        /// idle.
        /// </summary>
        protected void OnMoveEnd()
        {
            ProcessStatus();
            if (MatchUtil.IsMain(this))
            {
                MatchMainPlayer main = this as MatchMainPlayer;
                if (main.mPet != null && !main.mPet.mUseSkill)
                {
                    main.mPet.AvatarCtrl.PlayAnim(AvatarAnim.Idle.ToString());
                }
            }
        }

        /// <summary>
        /// Adds a buff from att to this fighter. forceAdd bypasses CanAddBuff, but not the overlap
        /// or halo rules below. Buffs marked as overlapping first remove every buff of the group
        /// named by mOverlapParam. A vice halo that is already present only has its duration reset,
        /// so it never stacks.
        /// </summary>
        public void AddBuff(LogicPlayer att, BuffInfo buff, int lev, float skillParam, float assistParam = 0, bool forceAdd = false)
        {
            if (buff == null || CanAddBuff(buff) == false)
            {
                if (forceAdd == false)
                {
                    return;
                }
            }
            if (buff.mBOverlap)
            {
                RemoveOverlapBuff(buff.mOverlapParam);
            }
            if (buff.mType == BuffType.BT_ViceHalo)
            {
                Buff d = GetBuffById(buff.mID);
                if (d != null)
                {
                    d.ResetContinueTime();
                    return;
                }
            }
            BuffCalcPlayerInfo info = new BuffCalcPlayerInfo();
            // Every stat here, the attack value included, is taken from the attacker.
            info.mAttackValue = att.GetAttackValue();
            info.mCritPort = att.mAttrInfo.mBaseAttr.mCrit;
            info.mHitAdd = att.mAttrInfo.mBaseAttr.mHitAdd;
            info.mFinalDamage = att.mAttrInfo.mBaseAttr.mFinalDamage;
            info.mMonsterAddDamage = att.mAttrInfo.mBaseAttr.mMonsterAddDamage;
            info.mGodAddDamage = att.mAttrInfo.mBaseAttr.mGodAddDamage;
            info.mBuddhaAddDamage = att.mAttrInfo.mBaseAttr.mBuddhaAddDamage;
            info.mNeutralAddDamage = att.mAttrInfo.mBaseAttr.mNeutralAddDamage;
            info.mMonsterReduceDamage = att.mAttrInfo.mBaseAttr.mMonsterReduceDamage;
            info.mGodReduceDamage = att.mAttrInfo.mBaseAttr.mGodReduceDamage;
            info.mBuddhaReduceDamage = att.mAttrInfo.mBaseAttr.mBuddhaReduceDamage;
            info.mNeutralReduceDamage = att.mAttrInfo.mBaseAttr.mNeutralReduceDamage;
            info.mPhyAddDamage = att.mAttrInfo.mBaseAttr.mPhyAddDamage;
            info.mMagicAddDamage = att.mAttrInfo.mBaseAttr.mMagicAddDamage;
            info.mPhyReduceDamage = att.mAttrInfo.mBaseAttr.mPhyReduceDamage;
            info.mMagicReduceDamage = att.mAttrInfo.mBaseAttr.mMagicReduceDamage;
            info.mAddDamage = att.mAttrInfo.mBaseAttr.mAddDamage;
            info.mReduceDamage = att.mAttrInfo.mBaseAttr.mReduceDamage;
            int total_damge = 0;
            if (buff.mRemoveType == BuffEventRemoveType.BERT_TotalDamage)
            {
                // For buffs removed after a total amount of damage, that amount is the attacker's
                // max HP × skillParam; e.g. 5000 × 0.2 gives 1000.
                total_damge = (int)(att.GetPlayerAttr().mBaseAttr.mMaxHP * skillParam);
            }
            Buff buff_instance = new Buff(att, this, buff, info, mLogicManager.mRandom, mLogicManager.mFormulaConfig,
                lev, total_damge, assistParam);
            // The effect is applied before the buff is stored, so its stat changes are active from
            // the moment it is added.
            buff_instance.DoEffect(true);
            mBuffs.AddLast(buff_instance);
            // The avatar shows the type of the buff's first effect, or ET_None when the buff has
            // no effects.
            AvatarCtrl.AddBuff(buff_instance.InstID,
                buff.mType,
                buff_instance.mInfo.mEffects.Count <= 0 ? EffectType.ET_None : buff_instance.mInfo.mEffects[0].mType,
                buff_instance.mInfo.mFxName);
            mLogicManager.GenerateMatchEvent(MatchEventType.MET_AddBuff, this, (int)buff.mType);
            LogWrapper.LogInfo("time : " + mLogicManager.mUpdateCount + " player : " + ToString() + " add buff : " + buff.mID + " by : " + att);
        }

        /// <summary>
        /// Rejects every buff outside a fight. A fighter with control flag 1 ignores control and
        /// transform buffs. Any active mutex buff whose mutex parameter equals the new buff's
        /// overlap group blocks it.
        /// </summary>
        private bool CanAddBuff(BuffInfo buff)
        {
            if (!mFighting)
            {
                return false;
            }
            if (mAttrInfo.mBaseAttr.mControlFalg == 1)
            {
                if (buff.mType == BuffType.BT_Control || buff.mType == BuffType.BT_Transform)
                {
                    return false;
                }
            }
            LinkedListNode<Buff> node = mBuffs.First;
            while (node != null)
            {
                Buff b = node.Value;
                node = node.Next;
                if (b.mInfo.mBMutex)
                {
                    if (b.mInfo.mMutexParam == buff.mOverlapGroup)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Removes every buff in the group, not just the first; the next node is saved before
        /// removal so the walk goes on.
        /// </summary>
        private void RemoveOverlapBuff(int overlap_group)
        {
            LinkedListNode<Buff> node = mBuffs.First;
            while (node != null)
            {
                LinkedListNode<Buff> remove = node;
                Buff b = node.Value;
                node = node.Next;
                if (b.mInfo.mOverlapGroup == overlap_group)
                {
                    RemoveBuff(b);
                    mBuffs.Remove(remove);
                }
            }
        }

        /// <summary>
        /// Undoes a buff's visuals and effect but leaves its list node to the caller. If cancelling
        /// the effect took the fighter out of Control, the idle animation is forced so it does not
        /// stay frozen in the control pose.
        /// </summary>
        private void RemoveBuff(Buff b)
        {
            LogWrapper.LogInfo("time : " + mLogicManager.mUpdateCount + " player : " + ToString() + " remove buff : " + b.mInfo.mID);

            AvatarCtrl.RemoveBuff(b.mInfo.mType, b.mInfo.mFxName, b.InstID);
            FightPlayerStatus prev_status = mStatus;
            b.CancelEffect();
            if (prev_status == FightPlayerStatus.FPS_Control && mStatus != FightPlayerStatus.FPS_Control)
            {
                AvatarCtrl.PlayAnim(AvatarAnim.Idle.ToString(), null, true);
            }
        }
        /// <summary>
        /// Only buffs flagged for round clearing go; each removal is written to the error log.
        /// </summary>
        public void RoundEndRemoveBuff()
        {
            LinkedListNode<Buff> node = mBuffs.First;
            while (node != null)
            {
                LinkedListNode<Buff> remove = node;
                Buff b = node.Value;
                node = node.Next;
                if (b.mInfo.mRoundClear)
                {
                    LogWrapper.LogError(ToString() + " round end remove buff : " + b.mInfo.mID);
                    RemoveBuff(b);
                    mBuffs.Remove(remove);
                }
            }
        }

        /// <summary>
        /// Lets each buff count the incoming damage and removes those that report they are used up.
        /// </summary>
        public void ProcessDamageRemoveBuff(int damage)
        {
            LinkedListNode<Buff> node = mBuffs.First;
            while (node != null)
            {
                LinkedListNode<Buff> remove = node;
                Buff b = node.Value;
                node = node.Next;
                if (b.ProcessDamageRemoveBuff(damage))
                {
                    LogWrapper.LogInfo("remove damage buff : " + b.mInfo.mID);
                    RemoveBuff(b);
                    mBuffs.Remove(remove);
                }
            }
        }

        /// <summary>
        /// Called for every magic or physical hit; buffs that end on being struck report true and
        /// are removed.
        /// </summary>
        public void ProcessSkillAttack()
        {
            LinkedListNode<Buff> node = mBuffs.First;
            while (node != null)
            {
                LinkedListNode<Buff> remove = node;
                Buff b = node.Value;
                node = node.Next;
                if (b.ProcessSkillAttack())
                {
                    LogWrapper.LogInfo("remove be attack buff : " + b.mInfo.mID);
                    RemoveBuff(b);
                    mBuffs.Remove(remove);
                }
            }
        }

        /// <summary>
        /// RemoveBuff is called on every buff before the list is cleared in one step, so no effect
        /// stays applied.
        /// </summary>
        public void RemoveAllBuff()
        {
            LinkedListNode<Buff> node = mBuffs.First;
            while (node != null)
            {
                Buff b = node.Value;
                node = node.Next;
                RemoveBuff(b);
            }
            mBuffs.Clear();
        }

        /// <summary>
        /// Returns the first buff with this config id, or null.
        /// </summary>
        private Buff GetBuffById(int id)
        {
            LinkedListNode<Buff> node = mBuffs.First;
            while (node != null)
            {
                Buff b = node.Value;
                node = node.Next;
                if (b.mInfo.mID == id)
                {
                    return b;
                }
            }
            return null;
        }

        public override bool IsDead()
        {
            return mCurHP <= 0;
        }

        public override bool IsInControl()
        {
            return mStatus == FightPlayerStatus.FPS_Control;
        }

        /// <summary>
        /// Applies a signed HP change: negative values are damage, positive values are healing.
        /// Order matters: shields adjust the value first, then damage is reflected, damage-counting
        /// and on-hit buffs react, and the number is shown, all before the HP itself changes. If
        /// the change would be fatal and revival applies, the fighter is revived instead and the
        /// damage is never applied. Otherwise HP changes and is clamped to the maximum, and a fall
        /// to zero or below runs the death sequence.
        /// </summary>
        public void AddHP(LogicPlayer mReasonPlayer, HpChangeReasonType reason, HitDamageType hitType, int add_value)
        {
            if (IsDead())
            {
                return;
            }

            int realAddValue = GetRealAddHpValue(add_value);

            if (realAddValue < 0)
            {
                ProcessReflexDamage(mReasonPlayer, reason, realAddValue);
            }

            // Damage-counting buffs see the raw amount before any shield took its share.
            if (add_value < 0)
            {
                ProcessDamageRemoveBuff(-add_value);
            }

            if (reason == HpChangeReasonType.HCRT_MagicDamage ||
                reason == HpChangeReasonType.HCRT_PhyDamage)
            {
                ProcessSkillAttack();
            }
            if (realAddValue < 0)
            {
                OnBeAttack(hitType, -realAddValue);
            }
            else
            {
                OnBeAttack(hitType, realAddValue);
            }

            if (mCurHP + realAddValue <= 0 &&
                ProcessRelive())
            {
                // After revival the manager is told the restored HP as the change value, not the
                // damage that caused it.
                int hp = (int)mCurHP;
                mLogicManager.OnPlayerHpChanged(mReasonPlayer, this, reason, hp);
                return;
            }

            mLogicManager.OnPlayerHpChanged(mReasonPlayer, this, reason, realAddValue);
            mCurHP += realAddValue;
            if (mCurHP >= mMaxHp)
            {
                mCurHP = mMaxHp;
            }

            // World boss mode also forwards the boss's HP to the registered callback after each
            // change.
            if (mLogicManager.mType == MatchType.MT_WorldBoss && mCamp == PlayerCamp.PC_ENMY && mLogicManager.mOnBossHpChange != null)
            {
                mLogicManager.mOnBossHpChange((long)mCurHP, mMaxHp);
            }
            if (mCurHP <= 0)
            {
                mLogicManager.OnPlayerDead(this);
                // A summon only replaces the fighter when the fight is not over; its avatar is
                // destroyed and the bar dropped because the summon has its own. Either way status
                // becomes Control, so ProcessStatus returns at once for the dead fighter.
                if (!mLogicManager.CheckFightEnd(mCamp) && ProcessSummon())
                {
                    RemoveAllBuff();
                    StopUseSkill();
                    mPlayerAvatar.Destroy();
                    mHPUIContrl = null;
                }
                else
                {
                    RemoveAllBuff();
                    mPlayerAvatar.DieAndFadeout();
                }
                mStatus = FightPlayerStatus.FPS_Control;
                StopUseSkill();
                OnDead();
            }
            if (mHPUIContrl != null)
            {
                mHPUIContrl.hpRatio = (float)mCurHP / mMaxHp;

                if (IsDead())
                {
                    mHPUIContrl.Fade(false, 1.3f);
                }
            }
            if (realAddValue < 0)
            {
                mLogicManager.GenerateMatchEvent(MatchEventType.MET_HpChange, this, -realAddValue);
            }
        }

        protected virtual void OnDead()
        {

        }
        /// <summary>
        /// Reflects a share of the damage back to a fighter of another camp; e.g. −200 with a 0.25
        /// effect sends −50 to the attacker as a reflex hit. A result that truncates to 0 sends
        /// nothing.
        /// </summary>
        private void ProcessReflexDamage(LogicPlayer reasonPlayer, HpChangeReasonType reason, int damage)
        {
            if (reasonPlayer.mCamp == mCamp)
            {
                return;
            }
            //必须是负数
            if (damage >= 0)
            {
                return;
            }
            float refx = mEffectAttrMgr.
                GetFloatEffectValue(
                LogicPlayerFloatEffectType.LPFET_ReflexDamage);
            int realDamge = (int)(damage * refx);
            if (realDamge < 0)
            {
                LogWrapper.LogInfo(ToString() + " reflex damage");
                reasonPlayer.AddHP(this, reason, HitDamageType.HDT_Reflex, realDamge);
            }
        }

        /// <summary>
        /// Healing, or a fighter with no shield entry, passes through unchanged. Otherwise the
        /// shield value is added to the damage: a shield of 30 against −50 gives −20, and 0 is
        /// passed on as the remaining shield. The remainder is never below zero.
        /// </summary>
        private int GetRealAddHpValue(int addValue)
        {
            if (addValue > 0 ||
                !mEffectAttrMgr.HasDynamicAttr(LogicPlayerDynamicEffectType.LPDET_AbsorbDamage))
            {
                return addValue;
            }
            int absorbDamage = (int)mEffectAttrMgr.GetDynamicAttr(LogicPlayerDynamicEffectType.LPDET_AbsorbDamage);
            if (absorbDamage > 0)
            {
                LogWrapper.LogInfo(ToString() + " absorb Damage");
            }
            int realAdd = absorbDamage + addValue;
            int leaveShield = realAdd;
            if (realAdd < 0)
            {
                leaveShield = 0;
            }
            mEffectAttrMgr.AddDynamicAttr(LogicPlayerDynamicEffectType.LPDET_AbsorbDamage,
                leaveShield);
            return realAdd;

        }

        /// <summary>
        /// Revival sets HP to max × the relive value, capped at the maximum; e.g. 2000 × 0.3 gives
        /// 600. All buffs are then removed. Returns false when there is no relive entry.
        /// </summary>
        private bool ProcessRelive()
        {
            if (mEffectAttrMgr.HasDynamicAttr(LogicPlayerDynamicEffectType.LPDET_Relive))
            {
                long add_hp = (long)(mMaxHp * mEffectAttrMgr.
                    GetDynamicAttr(LogicPlayerDynamicEffectType.LPDET_Relive));
                if (add_hp > mMaxHp)
                {
                    add_hp = mMaxHp;
                }
                mCurHP = add_hp;
                RemoveAllBuff();
                OnRelive();
                LogWrapper.LogInfo(ToString() + " relive");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds a summon from a fixed template with the relive-style dynamic value as its
        /// parameter. It is placed on the dead fighter's slot and position and inherits the skill
        /// units that were affecting this fighter. Returns false when there is no summon entry.
        /// </summary>
        private bool ProcessSummon()
        {
            if (mEffectAttrMgr.HasDynamicAttr(LogicPlayerDynamicEffectType.LPDET_Summon))
            {
                GeneralsTemplate r = mLogicManager.GetGeneralsTemplate(96);
                MatchSummon s = MatchPlayerFactory.CreateMatchSummon(mLogicManager, mTeam, mCamp, this, r, (int)mEffectAttrMgr.GetDynamicAttr(LogicPlayerDynamicEffectType.LPDET_Summon), mGridIndex);
                mTeam.OnAddSummon(s);
                s.mCurPos = mCurPos;
                (GameApp.Inst.CurrSceneMgr as MatchSceneManager)._positionIndicator.SetPositionByLogicPos(s.mCamp != PlayerCamp.PC_ENMY, s.mGridIndex - 1, s.mCurPos, s.mPlayerAvatar.transform);
                mLogicManager.mSkillUnitManager.ReplaceAffectedPlayer(this, s);
                s.mHPUIContrl.SetPosition(mPlayerAvatar.HpPosition);
                LogWrapper.LogInfo(ToString() + " summon");
                return true;
            }
            return false;
        }

        public virtual void OnRelive()
        {

        }

        /// <summary>
        /// Control flag 1 makes a fighter immune outright; otherwise any positive break-avoid
        /// effect blocks interruption.
        /// </summary>
        public bool CanBeBreak()
        {
            if (mAttrInfo.mBaseAttr.mControlFalg == 1)
            {
                return false;
            }
            return mEffectAttrMgr.GetIntEffectValue(LogicPlayerIntEffectType.LPIET_BreakAvoid) <= 0;
        }

        /// <summary>
        /// Any positive avoid count makes the fighter immune to physical damage; CanMagicDamage
        /// uses the same rule for magic.
        /// </summary>
        public bool CanPhysicalDamage()
        {
            int avoid = mEffectAttrMgr.GetIntEffectValue(LogicPlayerIntEffectType.LPIET_PhysicalDamageAvoid);
            return avoid <= 0;
        }

        public bool CanMagicDamage()
        {
            int avoid = mEffectAttrMgr.GetIntEffectValue(LogicPlayerIntEffectType.LPIET_MagicDamageAvoid);
            return avoid <= 0;
        }

        /// <summary>
        /// Entering control stops the current move or cast and freezes decisions, unless CanBeBreak
        /// refuses. Leaving control only acts when the fighter is actually in Control, and a living
        /// fighter decides its next action immediately instead of waiting a tick.
        /// </summary>
        public void OnControl(bool control)
        {
            if (control)
            {
                if (CanBeBreak())
                {
                    StopAnimal();
                    mStatus = FightPlayerStatus.FPS_Control;
                }
            }
            else
            {
                if (mStatus == FightPlayerStatus.FPS_Control)
                {
                    mStatus = FightPlayerStatus.FPS_Wait;
                    if (!IsDead())
                    {
                        ProcessStatus();
                    }
                }
            }
        }

        protected void StopAnimal()
        {
            if (mStatus == FightPlayerStatus.FPS_Move)
            {
                StopMove();
            }
            else if (mStatus == FightPlayerStatus.FPS_UseSkill)
            {
                StopUseSkill();
            }
        }

        protected void StopMove()
        {
            mPlayerAvatar.Pause();
        }


        /// <summary>
        /// Purely visual and always logged; in super-speed mode nothing is shown. Floating text
        /// appears for every hit type. The hit effect plays only for normal, block, critical and
        /// reflex hits, and the hit animation is skipped while running so it does not break the run
        /// cycle.
        /// </summary>
        public void OnBeAttack(HitDamageType ht, int damage)
        {
            LogWrapper.LogInfo("pl : " + ToString() + " cur hp : " + mCurHP + "max hp:" + mMaxHp + "damage:" + damage);
            //播放受击动画/显示伤害
            if (!mLogicManager.mParam.EnableSuperSpeed)
            {
                GameObject go = TextPoolManager.Inst.GetItem();
                TextContrl text = go.GetComponent<TextContrl>();
                text.SetPosition(mPlayerAvatar.HpPosition);
                text.SetText(ht, damage.ToString());
                text.Show();
                if (ht == HitDamageType.HDT_Normal ||
                    ht == HitDamageType.HDT_Block ||
                    ht == HitDamageType.HDT_Critical ||
                    ht == HitDamageType.HDT_Reflex)
                {
                    AvatarCtrl.PlayOnHitEffect(ht);
                    if (mStatus != FightPlayerStatus.FPS_Move)
                    {
                        AvatarCtrl.TryPlayHitAnimation();
                    }
                }
            }
        }

        public List<LogicPlayer> GetCircleRangePlayer(float dis, bool enemy)
        {
            return mLogicManager.GetCircleRangePlayer(this, mCurPos, dis, enemy);
        }

        /// <summary>
        /// A skill pause stops both buff timers and movement with the skill cooldown, because both
        /// flags are set together.
        /// </summary>
        public override void OnSkillPause(bool pause)
        {
            PauseBuff(pause);
            PauseSkillCD(pause);
        }

        protected void PauseBuff(bool pause)
        {
            mBuffPause = pause;
        }

        protected void PauseSkillCD(bool pause)
        {
            mAnimalPause = pause;
        }

        /// <summary>
        /// Replaces the skill list and the loop from a template and restarts the loop; this edits
        /// the shared PlayerInfo held in mAttrInfo.
        /// </summary>
        public void ChangeBaseSkillInfo(GeneralsTemplate t)
        {
            mAttrInfo.mSkillInfo.mSkills.Clear();
            foreach (int skillId in t.mSkills)
            {
                MatchSkill sk = new MatchSkill(mLogicManager.GetSkillInfo(skillId), 1, null, 0);
                mAttrInfo.mSkillInfo.mSkills.Add(sk);
            }
            mAttrInfo.mSkillInfo.mSkillCycle.Clear();
            foreach (int cycle in t.mSkillLoop)
            {
                mAttrInfo.mSkillInfo.mSkillCycle.Add(cycle);
            }
            mCurSkillCycleIndex = 0;
        }

        /// <summary>
        /// Healing on a kill is a fraction of own max HP; e.g. 0.05 × 4000 gives 200, then the heal
        /// visual plays.
        /// </summary>
        public void OnKillOther()
        {
            if (GetPlayerAttr().mBaseAttr.mKillRecoverHp > 0)
            {
                int hpRecover = (int)(GetPlayerAttr().mBaseAttr.mKillRecoverHp * mMaxHp);
                AddHP(this, HpChangeReasonType.HCRT_AddHp, HitDamageType.HDT_AddHp, hpRecover);
                ArtSharedDll.VisualBuffInfo addHpVi = GameApp.Inst.ModuleMgr.GetModule<IGenerals>().GetVisualBuffInfo(HardcodedResources.triggerAddHpBuff);
                AvatarCtrl.Appearance.TriggerTransformEffect(addHpVi);
            }
        }
        /// <summary>
        /// Converts dealt damage into healing for the lowest-HP teammate; e.g. 300 × 0.1 heals 30.
        /// </summary>
        public void OnAttack(int damage)
        {
            if (GetPlayerAttr().mBaseAttr.mDamageToHp > 0)
            {
                int hpAdd = (int)(damage * GetPlayerAttr().mBaseAttr.mDamageToHp);
                LogicPlayer minHpPlayer = mTeam.GetMinHpPlayer();
                if (minHpPlayer != null)
                {
                    minHpPlayer.AddHP(this, HpChangeReasonType.HCRT_AddHp, HitDamageType.HDT_AddHp, hpAdd);
                    ArtSharedDll.VisualBuffInfo decraseHpVi = GameApp.Inst.ModuleMgr.GetModule<IGenerals>().GetVisualBuffInfo(HardcodedResources.triggerReduceHpBuff);
                    minHpPlayer.AvatarCtrl.Appearance.TriggerTransformEffect(decraseHpVi);
                }
            }
        }
        /// <summary>
        /// On death, the killer takes a magic hit worth a fraction of the killer's own max HP,
        /// unless the killer has control flag 1. Separately, the lowest-HP teammate is healed by a
        /// fraction of that teammate's max HP. Both go through AddHP, so shields, reflection and
        /// death rules apply to them.
        /// </summary>
        public void OnBeKilled(LogicPlayer killer)
        {
            if (GetPlayerAttr().mBaseAttr.mOnDeadDamage > 0 &&
                killer.GetPlayerAttr().mBaseAttr.mControlFalg != 1)
            {
                int realHarm = (int)(killer.mMaxHp * GetPlayerAttr().mBaseAttr.mOnDeadDamage);
                killer.AddHP(this, HpChangeReasonType.HCRT_MagicDamage, HitDamageType.HDT_Normal, -realHarm);
                ArtSharedDll.VisualBuffInfo decraseHpVi = GameApp.Inst.ModuleMgr.GetModule<IGenerals>().GetVisualBuffInfo(HardcodedResources.triggerReduceHpBuff);
                killer.AvatarCtrl.Appearance.TriggerTransformEffect(decraseHpVi);
            }
            if (GetPlayerAttr().mBaseAttr.mOnDeadAddHp > 0)
            {
                LogicPlayer minHpPlayer = mTeam.GetMinHpPlayer();
                if (minHpPlayer != null)
                {
                    int hpRecover = (int)(GetPlayerAttr().mBaseAttr.mOnDeadAddHp * minHpPlayer.mMaxHp);
                    minHpPlayer.AddHP(this, HpChangeReasonType.HCRT_AddHp, HitDamageType.HDT_AddHp, hpRecover);
                    ArtSharedDll.VisualBuffInfo addHpVi = GameApp.Inst.ModuleMgr.GetModule<IGenerals>().GetVisualBuffInfo(HardcodedResources.triggerAddHpBuff);
                    minHpPlayer.AvatarCtrl.Appearance.TriggerTransformEffect(addHpVi);
                }
            }
        }
    }
}
