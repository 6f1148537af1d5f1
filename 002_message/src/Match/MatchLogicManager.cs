/*
 * Runs one battle between a home team and an away team. Init builds both teams from a
 * MatchStateParam, along with a replay record and a server result record. PlayRound prepares a
 * round and BeginFight starts it; after that, each Update call advances skill units, both teams,
 * assists, active skills and the match clock by one 20 ms step. Active skills open nested pauses
 * through OnUseSkillPause and ResumeSkillPause, which share mMagicPauseCount; while it is above
 * zero the shown clock, assist triggers and round-end checks stop. Hp changes and deaths reported
 * by players feed per-camp totals and per-round records, CheckFightEnd and CheckTimeOut decide
 * when a round or the match ends, and QuitMatch completes the results and hands them to the end
 * callback.
 */
using System.Collections.Generic;
using System;
using Spark;
using ArtSharedDll;
using message;
using UnityEngine;
using System.IO;
using ProtoBuf;

namespace Match
{
    /// <summary>
    /// Construct, then call Init before any other member, because most members read mHomeTeam,
    /// mAwayTeam, mResult or the modules that Init sets up.
    /// </summary>
    public class MatchLogicManager
    {
        /// <summary>
        /// The end count is measured on mUpdateCount, which keeps rising during skill pauses but
        /// stops while the match is paused or not in MS_Matching, so the delay follows logic steps
        /// rather than wall time or the shown clock.
        /// </summary>
        public void SetAbsorbHeroDelay(float delay = 2f)
        {
            // The delay in seconds becomes a count of Update calls, 50 per second (mUpdateInterfal
            // is 20 ms). With mUpdateCount at 500 and the default delay of 2, the end count is 600.
            mAbsorbEndUpdateCount = mUpdateCount + (int)(delay * 1000 / mUpdateInterfal);
        }
        public float GetAbsorbHeroDelay()
        {
            // The remaining updates read back as seconds. With the end at 600 and the count at 550,
            // it returns 1.0. It returns 0 once the count has reached or passed the end, never a
            // negative value.
            if (mAbsorbEndUpdateCount <= mUpdateCount)
                return 0;
            else
                return (mAbsorbEndUpdateCount - mUpdateCount) * mUpdateInterfal / 1000f;
        }
        /// <summary>
        /// 比赛update次数, 理论上一次update增加20ms的时间
        /// </summary>
        public int mUpdateCount
        {
            // Set to 0 by Init and raised by one near the end of each Update that passes its
            // status and pause checks; unlike the shown step count, it still rises while a skill
            // pause is open.
            get;
            private set;
        }
        /// <summary>
        /// Milliseconds per logic step, the same span as UPDATE_DELTA in seconds; GetUpdateTime and
        /// the absorb delay convert step counts with it.
        /// </summary>
        public const int mUpdateInterfal = 20;
        public const float UPDATE_DELTA = 0.02f;
        /// <summary>
        /// The counter starts at 0 and is pre-incremented, so the first three calls return 1, 2 and
        /// 3; nothing in this class resets it.
        /// </summary>
        public int GeneratePlayerId()
        {
            return ++mIndex;
        }
        /// <summary>
        /// Shown step count; unlike mUpdateCount it does not advance during skill pauses, and round
        /// times written into mResult are in these steps.
        /// </summary>
        public int mShowUpdateCount
        {
            get
            {
                return mShowTimeUpdateCount;
            }
        }
        /// <summary>
        /// Shown match time in milliseconds, for example 3000 shown steps give 60000.
        /// </summary>
        public int GetUpdateTime()
        {
            return mShowTimeUpdateCount * mUpdateInterfal;
        }
        /// <summary>
        /// Advances the shown clock by one step unless a skill pause is open, then compares the
        /// whole seconds before and after. Timeout needs the current second to be strictly greater
        /// than mTimeOut: with mTimeOut 60, step 3000 reaches second 60 and only reports 0 seconds
        /// left, and step 3050 reaches second 61 and ends the match.
        /// </summary>
        public void CheckTimeOut()
        {
            if (mMagicPauseCount > 0)
            {
                return;
            }
            var oldUpdateTim = GetUpdateTime();
            int oldSecond = oldUpdateTim / 1000;
            mShowTimeUpdateCount++;
            var curUpdateTime = GetUpdateTime();
            int curSecond = curUpdateTime / 1000;
            // A timeout ends the whole match with the enemy camp as winner, and every round from
            // the current one to the last receives the current shown step count as its time.
            if (curSecond > mTimeOut)
            {
                for (int i = mCurRound; i < mResult.round_results.Count; ++i)
                {
                    mResult.round_results[i].time = mShowUpdateCount;
                }
                mStatus = MatchStatus.MS_End;
                mWinCamp = PlayerCamp.PC_ENMY;
                mResult.time = GetUpdateTime();
                // In the MoneySpinner type a timeout counts as a home win, so home_win is set and
                // RoundEnd gets true; every other type reports a loss to the scene.
                if (mType == MatchType.MT_MoneySpinner)
                {
                    mResult.home_win = 1;
                    RoundEnd(true, true);
                }
                else
                {
                    RoundEnd(false, true);
                }
                LogWrapper.LogInfo("time out !");
            }
            else if (oldSecond != curSecond && mOnTimeChange != null)
            {
                mOnTimeChange(mTimeOut - curSecond);
            }
        }
        /// <summary>
        /// Stores the chosen speed so Pause(false) can restore it, and maps it to Unity's global
        /// Time.timeScale, which scales all frame-time-driven behaviour in the scene. A value
        /// outside the listed cases is stored but leaves timeScale as it was.
        /// </summary>
        public void SetBattlePlaySpeed(BattlePlaySpeed speed)
        {
            mPlaySpeed = speed;
            switch (mPlaySpeed)
            {
                case BattlePlaySpeed.Speed_1x:
                    Time.timeScale = 1f;
                    break;
                case BattlePlaySpeed.Speed_2x:
                    Time.timeScale = 2f;
                    break;
                case BattlePlaySpeed.Speed_3x:
                    Time.timeScale = 2f;
                    break;
                case BattlePlaySpeed.Speed_boost:
                    Time.timeScale = 20f;
                    break;
                default:
                    break;
            }
        }
        public BattlePlaySpeed GetBattlePlaySpeed()
        {
            return mPlaySpeed;
        }
        /// <summary>
        /// One logic step. Nothing runs unless the status is MS_Matching, which BeginFight sets,
        /// and the match is not paused. The order is: skill units, home then away team updates,
        /// normal assist triggers (skipped while a skill pause is open), active skill checks in
        /// first-mover order, skill methods, and then the step counter, the clock and the automatic
        /// active skill.
        /// </summary>
        public void Update()
        {
            if (mStatus != MatchStatus.MS_Matching)
            {
                return;
            }
            if (mPause)
            {
                return;
            }
            mSkillUnitManager.Update();
            mHomeTeam.Update();
            mAwayTeam.Update();
            if (!IsInSkillPause())
            {
                mHomeTeam.CheckNormalAssistTrigger(mAwayTeam);
                mAwayTeam.CheckNormalAssistTrigger(mHomeTeam);
            }
            if (mIsHomeFirst)
            {
                mHomeTeam.CheckMagicSkillUse();
                mAwayTeam.CheckMagicSkillUse();
            }
            else
            {
                mAwayTeam.CheckMagicSkillUse();
                mHomeTeam.CheckMagicSkillUse();
            }
            mSkillMethodManager.Update();
            //怒气技能一定要在战斗回合结束之前检查
            mUpdateCount++;
            // CheckTimeOut may end the match and call RoundEnd; autoUseMagicSkill then sees a
            // status other than MS_Matching and returns without casting.
            CheckTimeOut();
            autoUseMagicSkill();
        }
        /// <summary>
        /// mCurRound is 0-based, so after round 0 this plays round 1; PlayRound rejects the index
        /// once it reaches the round count.
        /// </summary>
        public void PlayNextRound()
        {
            PlayRound(mCurRound + 1);
        }
        /// <summary>
        /// Prepares a round without starting it. The index must be valid and the status must be
        /// neither MS_End nor MS_Matching, so MS_Wait and MS_Wait_Next_Battle pass. The status is
        /// set back to MS_Wait, so BeginFight must follow before Update does anything.
        /// </summary>
        public void PlayRound(int round)
        {
            if (round < 0 || round >= mRoundCount)
            {
                LogWrapper.LogError("invalid round index : " + round);
                return;
            }
            if (mStatus == MatchStatus.MS_End)
            {
                LogWrapper.LogError("match has end !");
                return;
            }
            if (mStatus == MatchStatus.MS_Matching)
            {
                LogWrapper.LogError("is matching !");
                return;
            }
            mStatus = MatchStatus.MS_Wait;
            // Drops any skill pause left open by the previous round, so the new round's clock,
            // assists and end checks are not held back.
            mMagicPauseCount = 0;
            mCurRound = round;
            mHomeTeam.InitRound(round, this, mParam.ignoreNonGuideMatchStory);
            mAwayTeam.InitRound(round, this, mParam.ignoreNonGuideMatchStory);
            // Both teams are initialised for the round before either RoundBegin call, and the
            // skill managers are cleared only after the teams are set up.
            bool isFirstRound = round == 0;
            mHomeTeam.RoundBegin(isFirstRound);
            mAwayTeam.RoundBegin(isFirstRound);
            mSkillMethodManager.Clear();
            mSkillUnitManager.Clear();
        }
        /// <summary>
        /// Switches the status to MS_Matching so Update starts running. It begins both teams and
        /// their fight UI in first-mover order, then sends the fight-begin event to the pets
        /// through GenerateMatchEvent.
        /// </summary>
        public void BeginFight()
        {
            mStatus = MatchStatus.MS_Matching;
            if (mIsHomeFirst)
            {
                mHomeTeam.BeginFight();
                mAwayTeam.BeginFight();
                mHomeTeam.FightBeginUI();
                mAwayTeam.FightBeginUI();
            }
			else
            {
                mAwayTeam.BeginFight();
                mHomeTeam.BeginFight();
				mAwayTeam.FightBeginUI();
				mHomeTeam.FightBeginUI();
            }
             
            GenerateMatchEvent(MatchEventType.MET_FightBegin, null, 0);
            LogWrapper.LogInfo("fight begin time : " + Environment.TickCount);

        }
        /// <summary>
        /// Tries at most one automatic active skill per call: the side that moves first is tried
        /// first, and the method returns after the first successful AutoUseMagicSkill. The away
        /// main player is always considered, the home main player only when IsAutoFight is set.
        /// Each side must also pass CanCastActiveSkill.
        /// </summary>
        public void autoUseMagicSkill()
        {
            if (mStatus != MatchStatus.MS_Matching)
            {
                return;
            }
            if (mIsHomeFirst)
            {
                MatchMainPlayer home = mHomeTeam.mMainPlayer;
                if (IsAutoFight && home != null && CanCastActiveSkill(home.mCamp, home.mType) && home.AutoUseMagicSkill())
                {
                    return;
                }
                MatchMainPlayer away = mAwayTeam.mMainPlayer;
                if (away != null && CanCastActiveSkill(away.mCamp, away.mType) && away.AutoUseMagicSkill())
                {
                    return;
                }
            }
            else
            {
                MatchMainPlayer away = mAwayTeam.mMainPlayer;
                if (away != null && CanCastActiveSkill(away.mCamp, away.mType) && away.AutoUseMagicSkill())
                {
                    return;
                }
                MatchMainPlayer home = mHomeTeam.mMainPlayer;
                if (IsAutoFight && home != null && CanCastActiveSkill(home.mCamp, home.mType) && home.AutoUseMagicSkill())
                {
                    return;
                }
            }
        }
        /// <summary>
        /// Opens one level of skill pause for a skill used by usePlayer, and every fight player and
        /// pet in both teams is told to pause for the user's id. Two flags record whether the pause
        /// blocks the other camp and which camp cast, and CanCastActiveSkill reads them. The
        /// counter is raised at the end, so each call needs one matching ResumeSkillPause.
        /// </summary>
        public void OnUseSkillPause(SkillPlayer usePlayer, MatchSkill sk, SkillPlayer tarPlayer, bool isTransformingAvatar = false)
        {
            foreach (var p in mHomeTeam.mFightPlayer)
            {
                p.SkillPause(usePlayer.mID);
            }
            if (mHomeTeam.mPet != null)
            {
                mHomeTeam.mPet.SkillPause(usePlayer.mID);
            }

            foreach (var p in mAwayTeam.mFightPlayer)
            {
                p.SkillPause(usePlayer.mID);
            }
            if (mAwayTeam.mPet != null)
            {
                mAwayTeam.mPet.SkillPause(usePlayer.mID);
            }
            switch (sk.mType)
            {
                //暂停主角逻辑
                case SkillType.ST_MagicWeaponGod:
                case SkillType.ST_MagicWeaponBuddha:
                case SkillType.ST_MagicWeaponMonster:
                case SkillType.ST_PetManual:
                    // Only magic weapon and manual pet skills cast by a main player or a pet set
                    // the flag. For example, ST_PetManual from a pet sets it, while the same type
                    // from a normal general clears it.
                    mIsPauseCausedByActiveSkill = usePlayer.mType == MatchPlayerType.MPT_Main || usePlayer.mType == MatchPlayerType.MPT_Pet;
                    break;
                //不暂停主角逻辑
                case SkillType.ST_PetPassive:
                case SkillType.ST_DaZhao:
                default:
                    mIsPauseCausedByActiveSkill = false;
                    break;
            }
            // Each nested call overwrites these flags, so while pauses are nested they describe
            // the latest skill.
            mIsActiveSkillUsedByPlayer = usePlayer.mCamp == PlayerCamp.PC_USER;
            // For an avatar transformation the players are still paused and the flags set, but
            // display, mask and foreground state are left alone.
            if (!isTransformingAvatar)
            {
                // Slowing skill units, pausing assists and hiding avatars happen only at the
                // outermost pause; inner pauses add only their mask and foreground players.
                if (mMagicPauseCount == 0)
                {
                    //avatar,bullet速度慢放
                    mSkillUnitManager.SetPauseState(true);
                    mHomeTeam.PauseAssist(true);
                    mAwayTeam.PauseAssist(true); 
                    mHomeTeam.SetAllAvatarDisplayStatus(false, false);
                    mAwayTeam.SetAllAvatarDisplayStatus(false, false);
                }
                // The scene mask is set on every non-transform call, from the mask in the skill's
                // visual info and the skill name.
                mSceneManager.SetAvatarMaskEnable(true, mGenerals.GetVisualSkillInfo(sk.mShowSkill).mask,sk.mName);
                //特效主角，大招影响人物，aoe发起人 归位
                HashSet<SkillPlayer> setPlayerToFore = new HashSet<SkillPlayer>() { usePlayer };
                if (sk != null && tarPlayer != null)
                {
                    List<LogicPlayer> lst = GetAffectedPlayers(usePlayer, sk, tarPlayer, true);
                    foreach (var item in lst)
                    {
                        setPlayerToFore.Add(item as SkillPlayer);
                    }
                }

                foreach (var pl in setPlayerToFore)
                {
                    pl.AvatarCtrl.SetForeEnd(true);
                    if (pl is LogicPlayer)
                    {
                        (pl as LogicPlayer).HpVisible = true;
                        (pl as LogicPlayer).HpEnable = true;
                    }
                }
            }
            mMagicPauseCount++;
        }
        /// <summary>
        /// Closes one level of skill pause. The caster's end hook runs for each non-transform
        /// skill, but shared state is restored only when the counter drops to 0 or below. With two
        /// nested pauses, the first resume leaves the counter at 1 and changes nothing else.
        /// </summary>
        public void ResumeSkillPause(SkillPlayer attackPlayer, bool isTransformingAvatar, MatchSkill skl)
        {
            if (!isTransformingAvatar && skl != null) attackPlayer.OnMatchSkillPauseEnd(skl);
            --mMagicPauseCount;
            // Only players still in fight are resumed, while pets are resumed whenever present.
            // After that, the flags, avatar display, skill units, assists, scene mask and pause
            // callback are reset.
            if (mMagicPauseCount <= 0 && !isTransformingAvatar)
            {
                foreach (var p in mHomeTeam.mFightPlayer)
                {
                    if (p.IsInFight())
                    {
                        p.ResumeSkillPause(attackPlayer.mID);
                    }
                }
                if (mHomeTeam.mPet != null)
                {
                    mHomeTeam.mPet.ResumeSkillPause(attackPlayer.mID);
                }

                foreach (var p in mAwayTeam.mFightPlayer)
                {
                    if (p.IsInFight())
                    {
                        p.ResumeSkillPause(attackPlayer.mID);
                    }
                }
                if (mAwayTeam.mPet != null)
                {
                    mAwayTeam.mPet.ResumeSkillPause(attackPlayer.mID);
                }
                mIsPauseCausedByActiveSkill = false;
                mIsActiveSkillUsedByPlayer = false;
                mHomeTeam.SetAllAvatarDisplayStatus(false, true);
                mAwayTeam.SetAllAvatarDisplayStatus(false, true);
                mSkillUnitManager.SetPauseState(false);
                mHomeTeam.PauseAssist(false);
                mAwayTeam.PauseAssist(false);
                mSceneManager.SetAvatarMaskEnable(false, 0, null);
                if (mOnSetPause != null)
                {
                    mOnSetPause(false);
                }
                // CheckFightEnd returns early while a skill pause is open, so deaths during the
                // pause are judged only here, once it closes; the enemy camp is checked before the
                // user camp.
                CheckFightEnd(PlayerCamp.PC_ENMY);
                CheckFightEnd(PlayerCamp.PC_USER);
            }
        }
        /// <summary>
        /// Casts a skill for the home main player. For a hero skill it uses the first entry in the
        /// magic skill list whose type is st, and casts nothing if none matches; otherwise it uses
        /// the pet's manual skill. The home main player must exist, and for the pet branch so must
        /// its pet.
        /// </summary>
        public void UsePlayerSkill2(bool isHeroSkl, SkillType st)
        {
            MatchMainPlayer home = mHomeTeam.mMainPlayer;
            if (isHeroSkl)
            {
                foreach (var skl in home.mMagicSkillList)
                {
                    if (skl.mSkill.mType == st)
                    {
                        home.UseMagicWeaponSkill(skl);
                        break;
                    }
                }
            }
            else
            {
                home.mPet.UsePetSkill();
            }
        }
        public bool CanAutoFight()
        {
            return true;
        }
        public bool IsAutoFight
        {
            get;
            set;
        }
        /// <summary>
        /// Pausing freezes Unity time with timeScale 0 and stops Update; resuming re-applies the
        /// stored play speed rather than 1x.
        /// </summary>
        public void Pause(bool pause)
        {
            mPause = pause;
            if (pause)
            {
                Time.timeScale = 0f;
            }
            else
            {
                SetBattlePlaySpeed(mPlaySpeed);
            }
        }
        /// <summary>
        /// Unlike Pause, this leaves Time.timeScale alone but still sets mPause, which stops
        /// Update. On pause, each living player with an avatar plays the idle animation and stores
        /// its current animation state; on resume, the stored state is restored.
        /// forceStoreAnimState matters only when pausing.
        /// </summary>
        public void GuidePauseLogic(bool pause, bool forceStoreAnimState = false)
        {
            if (pause)
            {
                foreach (var p in mHomeTeam.mFightPlayer)
                {
                    if (p.IsDead())
                    {
                        continue;
                    }
                    if (p.AvatarCtrl != null)
                        p.AvatarCtrl.Appearance.PlayConbinedAnimationAndStoreCurrState(AvatarAnim.Idle.ToString(), true, forceStoreAnimState);
                }
                foreach (var p in mAwayTeam.mFightPlayer)
                {
                    if (p.IsDead())
                    {
                        continue;
                    }
                    if(p.AvatarCtrl != null)
                        p.AvatarCtrl.Appearance.PlayConbinedAnimationAndStoreCurrState(AvatarAnim.Idle.ToString(), true, forceStoreAnimState);
                }
            }
            else
            {
                foreach (var p in mHomeTeam.mFightPlayer)
                {
                    if (p.IsDead())
                    {
                        continue;
                    }
                    if(p.AvatarCtrl != null)
                        p.AvatarCtrl.Appearance.RecoverLastStoredAnimState();
                }
                foreach (var p in mAwayTeam.mFightPlayer)
                {
                    if (p.IsDead())
                    {
                        continue;
                    }
                    if(p.AvatarCtrl != null)
                        p.AvatarCtrl.Appearance.RecoverLastStoredAnimState();
                }
            }
            mPause = pause;
        }
        public bool IsPaused()
        {
            return mPause;
        }
        /// <summary>
        /// A missing or dead main player in the asking camp blocks casting, and with no skill pause
        /// open any camp may cast. During a pause, a camp is blocked only when the pause came from
        /// an active skill of the other camp. For example, after the player's magic weapon skill
        /// (both flags true) the user camp gets true and the enemy camp gets false.
        /// </summary>
        public bool CanCastActiveSkill(PlayerCamp plyCamp, MatchPlayerType plyType)
        {
            if(plyCamp == PlayerCamp.PC_USER && (mHomeTeam.mMainPlayer == null || mHomeTeam.mMainPlayer.IsDead()))
            {
                return false;
            }
            if(plyCamp == PlayerCamp.PC_ENMY && (mAwayTeam.mMainPlayer == null || mAwayTeam.mMainPlayer.IsDead()))
            {
                return false;
            }
            if (mMagicPauseCount <= 0)
            {
                return true;
            }
            if (plyCamp == PlayerCamp.PC_USER)
            {
                return !(mIsPauseCausedByActiveSkill && !mIsActiveSkillUsedByPlayer);
            }
            else
            {
                return !(mIsPauseCausedByActiveSkill && mIsActiveSkillUsedByPlayer);
            }
        }
        public int GetRoundCount()
        {
            return mRoundCount;
        }
        /// <summary>
        /// Returns the round number 1-based: with mCurRound 2 it returns 3, which CheckFightEnd
        /// compares with GetRoundCount to detect the last round.
        /// </summary>
        public int GetCurRound()
        {
            return mCurRound + 1;
        }
        /// <summary>
        /// Must run once before PlayRound, and the order of steps matters. mResult must exist
        /// before InitTeam and InitServerCheckInfo write into it, mType must be set before InitTeam
        /// tests it for PvP, and the teams must exist before InitServerCheckInfo reads them. The
        /// totals below are reset through the eight-slot store built in the constructor.
        /// </summary>
        public void Init(MatchStateParam param)
        {
            this.mParam = param;
            mResult = new Match_Result();
            mResult.home_win = 0;
            generateReplayInfo(param);
            mStatus = MatchStatus.MS_Wait;
            LogWrapper.LogInfo(" match seed : " + param.mSeed);
            // One System.Random seeded from the match parameters is shared with FightCalc and
            // exposed as mRandom; equal seeds give equal draw sequences, so fights repeat only if
            // draws happen in the same order.
            mRandom = new System.Random(param.mSeed);
            mFightCalc = new FightCalc(mRandom, this);
            mMatch = GameApp.Inst.ModuleMgr.GetModule<IMatch>();
            mUserModule = GameApp.Inst.ModuleMgr.GetModule<IUser>();
            mGenerals =  GameApp.Inst.ModuleMgr.GetModule<IGenerals>();
            mSceneManager = GameApp.Inst.CurrSceneMgr as MatchSceneManager;
            mType = param.mType;
            InitTeam(param);
            mTimeOut = param.mTimeOut;
            mHomeTotalDamage = 0;
            mHomeTotalPhyDamage = 0;
            mHomeTotalMagicDamage = 0;
            mAwayTotalDamage = 0;
            mAwayTotalPhyDamage = 0;
            mAwayTotalMagicDamage = 0;
            mHomeDeadPlayerCount = 0;
            mAwayDeadPlayerCount = 0;
            mUpdateCount = 0;
            mShowTimeUpdateCount = 0;
            mEndCallBack = param.mCallback;
            mIsHome = param.mIsHome;
            mIsHomeFirst = param.mIsHomeFirst;
            mCallBackParam = param.mOtherParam;
            InitServerCheckInfo(mHomeTeam, mAwayTeam);
            mHasDeadPlayer = false;
            mBuffType = param.mBuffType;
        }
        /// <summary>
        /// Builds the replay record from the input parameters, not from the live teams. The home
        /// side is a typed PvP player record taken from its single input round. The away side is
        /// stored as protobuf bytes: an NPC record (level, name, power) for NPC match types,
        /// otherwise a PvP player record built from the first away round only, plus its assists.
        /// </summary>
        void generateReplayInfo(MatchStateParam param)
        {
            mReplay = new Match_Replay();
            mReplay.seed = param.mSeed;
            mReplay.type = (int)param.mType;
            mReplay.scene = param.SceneName;
            mReplay.time_out = param.mTimeOut;
            mReplay.is_home_first = param.mIsHomeFirst ? 1 : 0;
            mReplay.home_player = new Match_PVP_Player_Info();
            mReplay.home_player.user_id = param.mUserId;
            mReplay.home_player.user_name = param.mUserName;
            mReplay.home_player.power = param.mPower;
            foreach (var p in param.mHomeTeam.mRound.mNormalPlayer)
            {
                Match_NormaPlayer_Info pl = generateReplayPlayerInfo(p);
                mReplay.home_player.players.Add(pl);
            }

            foreach (var p in param.mHomeTeam.mNormalAssistInfo)
            {
                Match_PVP_Assist_Normal_Info assist = generateReplayNormalAssistnfo(p);
                mReplay.home_player.normal_assist.Add(assist);
            }
            if (param.mHomeTeam.mCoupleAssistInfo != null) {
                mReplay.home_player.couple_assist = generateReplayCoupleAssistnfo(param.mHomeTeam.mCoupleAssistInfo);
            }
            if (param.mHomeTeam.mRound.mMainPlayer != null)
            {
                mReplay.home_player.main = generateReplayMainPlayerInfo(param.mHomeTeam.mRound.mMainPlayer);
            }
            if (ModuleUtility.IsNpcMatch(param.mType))
            {
                Match_Npc_Info npc = new Match_Npc_Info();
                npc.level_id = param.mLevelId;
                npc.show_name = param.mTargetName;
                npc.show_power = param.mTargetPower;
                // The away record is serialized with protobuf-net into a MemoryStream, and its
                // bytes are copied out with ToArray before the stream is closed.
                MemoryStream stream = new MemoryStream();
                Serializer.NonGeneric.Serialize(stream, npc);
                mReplay.away_player = stream.ToArray();
                stream.Close();
            }
            else
            {
                Match_PVP_Player_Info pvp = new Match_PVP_Player_Info();
                pvp.user_id = param.mTargetId;
                pvp.power = param.mTargetPower;
                pvp.user_name = param.mTargetName;
                foreach (var p in param.mAwayTeam.mRounds[0].mNormalPlayer)
                {
                    Match_NormaPlayer_Info pl = generateReplayPlayerInfo(p);
                    pvp.players.Add(pl);
                }

                if (param.mAwayTeam.mRounds[0].mMainPlayer != null)
                {
                    pvp.main = generateReplayMainPlayerInfo(param.mAwayTeam.mRounds[0].mMainPlayer);
                }

                foreach (var p in param.mAwayTeam.mNormalAssistInfo)
                {
                    Match_PVP_Assist_Normal_Info assist = generateReplayNormalAssistnfo(p);
                    pvp.normal_assist.Add(assist);
                }
                if (param.mAwayTeam.mCoupleAssistInfo != null) {
                    pvp.couple_assist = generateReplayCoupleAssistnfo(param.mAwayTeam.mCoupleAssistInfo);
                }
                MemoryStream stream = new MemoryStream();
                Serializer.NonGeneric.Serialize(stream, pvp);
                mReplay.away_player = stream.ToArray();
                stream.Close();
            }
        }
        /// <summary>
        /// Copies the main player's base attributes and magic value, then the weapon template id
        /// and skill level of each magic weapon skill. Pet fields are filled only when a pet
        /// exists, and its passive and manual skill fields only when each of those skills exists.
        /// </summary>
        Match_MainPlayer_Info generateReplayMainPlayerInfo(MainPlayerInfo p)
        {
            Match_MainPlayer_Info m = new Match_MainPlayer_Info();
            m.base_info = generateReplayPlayerInfo(p.mBaseInfo);
            m.magic = p.mMagicBase;
            foreach (var mag in p.mMagicSkill)
            {
                Match_MagicWeapon_Info magInfo = new Match_MagicWeapon_Info();
                magInfo.template_id = mag.mMagicWeaponId;
                magInfo.level = mag.mSkill.mLevel;
                m.magic_weapon_info.Add(magInfo);
            }
            if (p.mPetInfo != null) {
                m.pet = new Match_Pet_Info();
                m.pet.template_id = p.mPetInfo.mTemplateId;
                if (p.mPetInfo.mPassiveSkill != null) {
                    m.pet.passive_skill_lev = p.mPetInfo.mPassiveSkill.mLevel;
                    m.pet.passive_skill_id = p.mPetInfo.mPassiveSkill.mId;
                }
                if (p.mPetInfo.mSkill != null) {
                    m.pet.manual_skill_lev = p.mPetInfo.mSkill.mSkill.mLevel;
                    m.pet.manual_skill_id = p.mPetInfo.mSkill.mSkill.mId;
                }
            }
            return m;
        }
        /// <summary>
        /// Flattens a player's base attributes into the replay record. Integer attributes are
        /// copied as they are. Fractional ones are cast to float, multiplied by 10000 and truncated
        /// toward zero, so 0.15 becomes 1500 and 0.12345 becomes 1234.
        /// </summary>
        Match_NormaPlayer_Info generateReplayPlayerInfo(PlayerInfo p)
        {
            Match_NormaPlayer_Info pl = new Match_NormaPlayer_Info();
            pl.grid_index = p.mBaseAttr.mGridIndex;
            pl.template_id = p.mBaseAttr.mTemplateId;
            pl.max_hp = p.mBaseAttr.mMaxHP;
            pl.round_add_hp = (int)((float)p.mBaseAttr.mRoundAddHp * 10000);
            pl.attack_value = p.mBaseAttr.mAttackValue;
            pl.magic_def_value = p.mBaseAttr.mMagicDefenceValue;
            pl.phy_def_value = p.mBaseAttr.mPhysicalDefenceValue;
            pl.crit = p.mBaseAttr.mCrit;
            pl.anti_crit = p.mBaseAttr.mAntiCrit;
            pl.parry = p.mBaseAttr.mParry;
            pl.miss = p.mBaseAttr.mMiss;
            pl.final_damage = p.mBaseAttr.mFinalDamage;
            pl.final_miss_damage = p.mBaseAttr.mFinalMissDamage;
            pl.hit_add = p.mBaseAttr.mHitAdd;
            pl.monster_add_damage = (int)((float)p.mBaseAttr.mMonsterAddDamage * 10000);
            pl.god_add_damage = (int)((float)p.mBaseAttr.mGodAddDamage * 10000);
            pl.buddha_add_damage = (int)((float)p.mBaseAttr.mBuddhaAddDamage * 10000);
            pl.neutral_add_damage = (int)((float)p.mBaseAttr.mNeutralAddDamage * 10000);
            pl.monster_reduce_damage = (int)((float)p.mBaseAttr.mMonsterReduceDamage * 10000);
            pl.god_reduce_damage = (int)((float)p.mBaseAttr.mGodReduceDamage * 10000);
            pl.buddha_reduce_damage = (int)((float)p.mBaseAttr.mBuddhaReduceDamage * 10000);
            pl.neutral_reduce_damage = (int)((float)p.mBaseAttr.mNeutralReduceDamage * 10000);
            pl.phy_add_damage = (int)((float)p.mBaseAttr.mPhyAddDamage * 10000);
            pl.magic_add_damage = (int)((float)p.mBaseAttr.mMagicAddDamage * 10000);
            pl.phy_reduce_damage = (int)((float)p.mBaseAttr.mPhyReduceDamage * 10000);
            pl.magic_reduce_damage = (int)((float)p.mBaseAttr.mMagicReduceDamage * 10000);
            pl.add_damage = (int)((float)p.mBaseAttr.mAddDamage * 10000);
            pl.reduce_damage = (int)((float)p.mBaseAttr.mReduceDamage * 10000);
            pl.kill_recover_hp = (int)((float)p.mBaseAttr.mKillRecoverHp * 10000);
            foreach (var add in p.mBaseAttr.mHpAddDamage)
            {
                float a = (float)add;
                pl.hp_add_damage.Add((int)(a * 10000));
            }

            foreach (var reduce in p.mBaseAttr.mHpReduceDamage)
            {
                float a = (float)reduce;
                pl.hp_reduce_damage.Add((int)(a * 10000));
            }
            pl.low_hp_add_damage = (int)((float)p.mBaseAttr.mLowHpAddDamage * 10000);
            pl.high_hp_add_damage = (int)((float)p.mBaseAttr.mHighHpAddDamage * 10000);
            pl.low_hp_reduce_damage = (int)((float)p.mBaseAttr.mLowHpReduceDamage * 10000);
            pl.high_hp_reduce_damage = (int)((float)p.mBaseAttr.mHighHpReduceDamage * 10000);
            foreach (var b in p.mBaseAttr.mUseSkillAddBuff)
            {
                int addBuff = b;
                pl.use_skill_add_buff.Add(addBuff);
            }
            foreach (var b in p.mBaseAttr.mFightAddBuff)
            {
                int addBuff = b;
                pl.fight_add_buff.Add(addBuff);
            }
            pl.damage_to_hp = (int)((float)p.mBaseAttr.mDamageToHp * 10000);
            foreach (var add in p.mBaseAttr.mBeAttackLowHpAddDamage)
            {
                float a = (float)add;
                pl.be_attack_lowHp_add_damage.Add((int)(a * 10000));
            }
            pl.on_dead_damage = (int)((float)p.mBaseAttr.mOnDeadDamage * 10000);
            pl.on_dead_add_hp = (int)((float)p.mBaseAttr.mOnDeadAddHp * 10000);
            // Keeps the last skill whose level is above 1: with skills at levels 1, 3 and 2 in
            // that order, the level-2 skill is written. If no level exceeds 1, both fields keep
            // their defaults.
            foreach (var sk in p.mSkillInfo.mSkills)
            {
                if (sk.mLevel > 1)
                {
                    pl.normal_magic_weapon_skill_id = sk.mId;
                    pl.normal_magic_weapon_skill_level = sk.mLevel;
                }
            }
            return pl;
        }

        /// <summary>
        /// Copies a normal assist's template id, advanced level and slot index into its replay
        /// entry.
        /// </summary>
        Match_PVP_Assist_Normal_Info generateReplayNormalAssistnfo(NormalAssistInfo p)
        {
            Match_PVP_Assist_Normal_Info info = new Match_PVP_Assist_Normal_Info();
            info.tempalte_id = p.mTemplateId;
            info.advanced_lev = p.mAdvancedLevel;
            info.assist_pos = p.mIndex;
            return info;
        }
		
		/// <summary>
		/// Copies a couple assist's template id, level and train count into its replay entry.
		/// </summary>
		Match_PVP_Assist_Couple_Info generateReplayCoupleAssistnfo(CoupleAssistInfo info)
        {
			Match_PVP_Assist_Couple_Info couple_info = new Match_PVP_Assist_Couple_Info();
			couple_info.template_id = info.mTemplateId;        
			couple_info.lev = info.mCoupleLevel;
			couple_info.train_count = info.mTrainCount;
			return couple_info;
        }

        /// <summary>
        /// 离散数据访问器
        /// </summary>
        MemeryConfusedMgr mConfusedMgr;

        /// <summary>
        /// 主队总伤害
        /// </summary>
        public int mHomeTotalDamage
        {
            // Each of the eight totals lives in its own slot of mConfusedMgr, 0 to 3 for the home
            // team and 4 to 7 for the away team. The store is created with 8 slots in the
            // constructor, so adding a total also needs a larger size there.
            get { return mConfusedMgr[0]; }
            private set { mConfusedMgr[0] = value; }
        }
        /// <summary>
        /// 主队总物理伤害
        /// </summary>
        public int mHomeTotalPhyDamage
        {
            get { return mConfusedMgr[1]; }
            private set { mConfusedMgr[1] = value; }
        }
        /// <summary>
        /// 主队总魔法伤害
        /// </summary>
        public int mHomeTotalMagicDamage
        {
            get { return mConfusedMgr[2]; }
            private set { mConfusedMgr[2] = value; }
        }
        /// <summary>
        /// 主队死亡武将数量
        /// </summary>
        public int mHomeDeadPlayerCount
        {
            get { return mConfusedMgr[3]; }
            private set { mConfusedMgr[3] = value; }
        }
        /// <summary>
        /// 客队总伤害
        /// </summary>
        public int mAwayTotalDamage
        {
            get { return mConfusedMgr[4]; }
            private set { mConfusedMgr[4] = value; }
        }
        /// <summary>
        /// 客队总物理伤害
        /// </summary>
        public int mAwayTotalPhyDamage
        {
            get { return mConfusedMgr[5]; }
            private set { mConfusedMgr[5] = value; }
        }
        /// <summary>
        /// 客队总魔法伤害
        /// </summary>
        public int mAwayTotalMagicDamage
        {
            get { return mConfusedMgr[6]; }
            private set { mConfusedMgr[6] = value; }
        }
        /// <summary>
        /// 客队死亡武将数量
        /// </summary>
        public int mAwayDeadPlayerCount
        {
            get { return mConfusedMgr[7]; }
            private set { mConfusedMgr[7] = value; }
        }


        public MatchType mType
        {
            get;
            private set;
        }
        public bool mCanDrop
        {
            get;
            private set;
        }
        /// <summary>
        /// CurrentRound is 0-based, unlike GetCurRound, and its setter stores nothing.
        /// </summary>
        public int CurrentRound
        {
            get
            {
                return mCurRound;
            }
            private set { ; }
        }
        public int RoundCount
        {
            get
            {
                return mRoundCount;
            }
            private set { ; }
        }
        public MatchTeam mHomeTeam
        {
            get;
            private set;
        }
        public MatchTeam mAwayTeam
        {
            get;
            private set;
        }
        public MatchStateParam mParam
        {
            get;
            private set;
        }

        //初始化
        public void InitTeam(MatchStateParam param)
        {
            // Builds the home team from its single input round and the away team from every away
            // round. Assists are created after the rounds because a couple assist is bound to the
            // main player of round 0. The home HP total is read once all players exist.
            mHomeTeam = new MatchTeam(PlayerCamp.PC_USER, 1000);
            GenerateRound(param.mHomeTeam.mRound, PlayerCamp.PC_USER, mHomeTeam, true);

            GenerateMatchAssist(PlayerCamp.PC_USER, mHomeTeam, param.mHomeTeam.mNormalAssistInfo, param.mHomeTeam.mCoupleAssistInfo);
            // The away team's constructor value depends on whether mType is PvP, so mType has to
            // be set before this runs.
            if (MatchUtil.IsPvP(mType))
            {
                mAwayTeam = new MatchTeam(PlayerCamp.PC_ENMY, 6000);
            }
            else
            {
                mAwayTeam = new MatchTeam(PlayerCamp.PC_ENMY, 10000);
            }
            foreach (var r in param.mAwayTeam.mRounds)
            {
                GenerateRound(r, PlayerCamp.PC_ENMY, mAwayTeam, false);
            }
            GenerateMatchAssist(PlayerCamp.PC_ENMY, mAwayTeam, param.mAwayTeam.mNormalAssistInfo, param.mAwayTeam.mCoupleAssistInfo);
            // The match length used by PlayRound and CheckFightEnd is the number of away rounds.
            mRoundCount = param.mAwayTeam.mRounds.Count;
            mCanDrop = param.mAwayTeam.mCanDrop;
            mResult.home_total_hp = GetHomeTeamCurTotalHp();
            mResult.attack_value = GetHomeTeamTotalAttackValue();
            mResult.def_value = GetHomeTeamTotalDefenceValue();
            mResult.attack_value = 0;
            mResult.def_value = 0;
        }
        /// <summary>
        /// Sums the current HP, truncated per player, of the main player and every normal general
        /// across all home rounds; it is the starting total in InitTeam and the remaining total in
        /// QuitMatch.
        /// </summary>
        int GetHomeTeamCurTotalHp()
        {
            int total = 0;
            foreach (var p in mHomeTeam.mRoundList)
            {
                if (p.mMainPlayer != null)
                {
                    total += (int)p.mMainPlayer.mCurHP;
                }

                foreach (var a in p.mNorGenerals)
                {
                    total += (int)a.mCurHP;
                }
            }
            return total;
        }
        /// <summary>
        /// Walks the same players as the HP total and adds each one's attack value.
        /// </summary>
        int GetHomeTeamTotalAttackValue()
        {
            int total = 0;
            foreach (var p in mHomeTeam.mRoundList)
            {
                if (p.mMainPlayer != null)
                {
                    total += p.mMainPlayer.GetAttackValue();
                }

                foreach (var a in p.mNorGenerals)
                {
                    total += a.GetAttackValue();
                }
            }
            return total;
        }
        /// <summary>
        /// Adds magic plus physical defence per player, truncating after the two are summed.
        /// </summary>
        int GetHomeTeamTotalDefenceValue()
        {
            int total = 0;
            foreach (var p in mHomeTeam.mRoundList)
            {
                if (p.mMainPlayer != null)
                {
                    total += (int)(p.mMainPlayer.GetMagicDefenceValue() + p.mMainPlayer.GetPhyDefenceValue());
                }

                foreach (var a in p.mNorGenerals)
                {
                    total += (int)(a.GetMagicDefenceValue() + a.GetPhyDefenceValue());
                }
            }
            return total;
        }
        /// <summary>
        /// Makes one normal assist player per input entry. A couple assist is made only when couple
        /// info is given and the team's first round has a main player.
        /// </summary>
        void GenerateMatchAssist(PlayerCamp camp, MatchTeam team, List<NormalAssistInfo> normal, CoupleAssistInfo couple)
        {
            foreach (var it in normal)
            {
                MatchNormalAssistPlayer mnap = new MatchNormalAssistPlayer(this, team, camp, it);
                team.mNormalAssistPlayer.Add(mnap);
            }
            if (couple !=null && team.mRoundList.Count > 0 && team.mRoundList[0].mMainPlayer != null) {
                team.mCoupleAssistPlayer = new MatchCoupleAssistPlayer(this, team, camp, team.mRoundList[0].mMainPlayer, couple);
            }
        }
        /// <summary>
        /// Creates the main player first when the input round has one, then one normal general per
        /// input entry, and appends the round to the team; self is passed through to the factory.
        /// </summary>
        void GenerateRound(MatchInputRound rd, PlayerCamp camp, MatchTeam team, bool self)
        {
            MatchRound ret = new MatchRound();
            if (rd.mMainPlayer != null)
            {
                ret.mMainPlayer = MatchPlayerFactory.CtreateMainPlayer(this, team, camp, rd.mMainPlayer, self);
            }
            foreach (var nor in rd.mNormalPlayer)
            {
                ret.mNorGenerals.Add(MatchPlayerFactory.CreateMatchNormalGeneral(this, team, camp, nor, false, self));
            }
            team.AddRound(ret);
        }
        /// <summary>
        /// Records the starting state that results are checked against. The home entry uses only
        /// home round 0, so the home team must have at least one round. Each away round gets one
        /// player entry and one empty round result, so round_results has one slot per away round,
        /// matching mRoundCount.
        /// </summary>
        public void InitServerCheckInfo(MatchTeam home, MatchTeam away)
        {
            mResult.home_player = new Match_Result_Round_player();
            GenerateServerCheckRoundPlayerInfo(home.mRoundList[0], mResult.home_player);

            for (int i = 0; i < away.mRoundList.Count; ++i)
            {
                Match_Result_Round_player player = new Match_Result_Round_player();
                GenerateServerCheckRoundPlayerInfo(away.mRoundList[i], player);
                mResult.away_player.Add(player);
                Match_Round_Result res = new Match_Round_Result();
                mResult.round_results.Add(res);
            }
        }
        /// <summary>
        /// Normal generals are added before the main player, each with its id and its max HP
        /// truncated to int.
        /// </summary>
        void GenerateServerCheckRoundPlayerInfo(MatchRound round, Match_Result_Round_player res)
        {
            foreach (var p in round.mNorGenerals)
            {
                Match_Result_player pl = new Match_Result_player();
                pl.id = p.mID;
                pl.hp = (int)p.GetPlayerAttr().mBaseAttr.mMaxHP;
                res.players.Add(pl);
            }
            if (round.mMainPlayer != null)
            {
                Match_Result_player pl = new Match_Result_player();
                pl.id = round.mMainPlayer.mID;
                pl.hp = (int)round.mMainPlayer.GetPlayerAttr().mBaseAttr.mMaxHP;
                res.players.Add(pl);
            }
        }
        /// <summary>
        /// 得到己方阵营的队员
        /// </summary>
        public List<LogicPlayer> GetTargetCampPlayers(PlayerCamp camp)
        {

            // Returns the team's own fight list, not a copy, so a caller that changes it changes
            // the team; any camp other than PC_USER counts as the away side.
            if (camp == PlayerCamp.PC_USER)
            {
                return mHomeTeam.mFightPlayer;
            }
            else
            {
                return mAwayTeam.mFightPlayer;
            }
        }
        /// <summary>
        /// 得到敌方阵营的队员
        /// </summary>
        public List<LogicPlayer> GetEnmyCampPlayers(PlayerCamp camp)
        {
            // Mirror of GetTargetCampPlayers: it returns the opposing team's own fight list, not a
            // copy.
            if (camp == PlayerCamp.PC_USER)
            {
                return mAwayTeam.mFightPlayer;
            }
            else
            {
                return mHomeTeam.mFightPlayer;
            }
        }
        public MatchTeam GetEnmyTeam(PlayerCamp camp)
        {
            if (camp == PlayerCamp.PC_USER)
            {
                return mAwayTeam;
            }
            else
            {
                return mHomeTeam;
            }
        }
        /// <summary>
        /// 发生一次攻击
        /// </summary>
        /// <param name="att_pl">攻击者</param>
        /// <param name="be_att_pl">受攻击者</param>
        /// <param name="sk">技能信息</param>
        public void OnSkillAttack(SkillPlayer att_pl, SkillPlayer be_att_pl, MatchSkill sk, SkillComputeAttr attr)
        {
            // Marks catch-effect use once in the return result, then reuses the single FightCalc
            // made in Init, loading this attacker, target, skill and computed attributes before
            // running the skill process.
            if (!mReturnRes.mUseCatchMagicWeapon && sk.mEffectType == SkillEffectType.SET_CatchBlame)
            {
                mReturnRes.mUseCatchMagicWeapon = true;
            }
            mFightCalc.Init(att_pl, be_att_pl, sk, attr);
            mFightCalc.DoSkillProcess();
        }

        /// <summary>
        /// 检测本回合是否结束
        /// </summary>
        /// <returns>本回合是否结束</returns>
        public bool CheckFightEnd(PlayerCamp camp)
        {
            // No round can end while a skill pause is open; ResumeSkillPause calls this again for
            // both camps once the last pause closes.
            if (mMagicPauseCount > 0) {
                return false;
            }
            // Deaths flagged by OnPlayerDead produce one MET_PlayerDead event for the pets per
            // check, however many players died, and the flag is then cleared.
            if (mHasDeadPlayer)
            {
                GenerateMatchEvent(MatchEventType.MET_PlayerDead, null, 0);
                mHasDeadPlayer = false;
            }
            bool allDead = true;
            MatchTeam team = null;
            if (camp == PlayerCamp.PC_USER)
            {
                team = mHomeTeam;
            }
            else
            {
                team = mAwayTeam;
            }
            allDead = team.IsAllDead();
            // When the checked camp is wiped out, the status first becomes MS_Wait_Next_Battle and
            // the current round's time is stored; the branches below may change it to MS_End.
            if (allDead)
            {
                mStatus = MatchStatus.MS_Wait_Next_Battle;
                mResult.round_results[mCurRound].time = mShowUpdateCount;
                // Home side wiped out: the match ends with the enemy as winner, and every
                // remaining round gets the current time. Here homeWin reduces to !mIsHome.
                if (camp == PlayerCamp.PC_USER)
                {
                    for (int i = mCurRound; i < mResult.round_results.Count; ++i)
                    {
                        mResult.round_results[i].time = mShowUpdateCount;
                    }
                    mResult.time = GetUpdateTime();
                    mStatus = MatchStatus.MS_End;
                    mWinCamp = PlayerCamp.PC_ENMY;
                    bool homeWin = mIsHome && mWinCamp == PlayerCamp.PC_USER || !mIsHome && mWinCamp == PlayerCamp.PC_ENMY;
                    RoundEnd(homeWin, true);
                    LogWrapper.LogInfo("enemy win!");

                }
                else
                {
                    // Away side wiped out. With 3 rounds, mCurRound 2 gives GetCurRound 3 >= 3, so
                    // the match is won and homeWin reduces to mIsHome. In earlier rounds,
                    // RoundEnd(false, false) ends only the round, and the status stays
                    // MS_Wait_Next_Battle for PlayNextRound.
                    if (GetCurRound() >= GetRoundCount())
                    {
                        mResult.home_win = 1;
                        mResult.time = GetUpdateTime();
                        mStatus = MatchStatus.MS_End;
                        mWinCamp = PlayerCamp.PC_USER;
                        bool homeWin = mIsHome && mWinCamp == PlayerCamp.PC_USER || !mIsHome && mWinCamp == PlayerCamp.PC_ENMY;
                        RoundEnd(homeWin, true);
                        LogWrapper.LogInfo("user win!");
                    }
                    else
                    {
                        RoundEnd(false, false);
                    }
                }
            }
            return allDead;
        }
        /// <summary>
        /// Ends the round on both teams, then clears the skill method and unit managers, dropping
        /// any pending skill work.
        /// </summary>
        public void EndAndClear()
        {
            mHomeTeam.RoundEnd();
            mAwayTeam.RoundEnd();
            mSkillMethodManager.Clear();
            mSkillUnitManager.Clear();
        }

        /// <summary>
        /// 主角发生一次回合结束
        /// </summary>
        void RoundEnd(bool homeWin, bool matchEnd)
        {
            // Clears round state first, then passes homeWin and matchEnd to the scene manager;
            // matchEnd is false only between rounds.
            LogWrapper.LogInfo("fight end time : " + Environment.TickCount);
            EndAndClear();
            mSceneManager.BattleRoundEnd(homeWin, matchEnd);
        }
        /// <summary>
        /// Only main players and normal generals, as MatchUtil judges them, raise the dead count
        /// and set mHasDeadPlayer for the next CheckFightEnd. Any death gives the opposing team's
        /// main player, if present and alive, one point of magic value.
        /// </summary>
        public void OnPlayerDead(LogicPlayer mDeadPlayer)
        {
            if (MatchUtil.IsMain(mDeadPlayer) || MatchUtil.IsNormalGeneral(mDeadPlayer, true))
            {
                if (mDeadPlayer.mCamp == PlayerCamp.PC_USER)
                {
                    mHomeDeadPlayerCount++;
                }
                else
                {
                    mAwayDeadPlayerCount++;
                }
                mHasDeadPlayer = true;
            }

            MatchTeam enmyTeam = GetEnmyTeam(mDeadPlayer.mCamp);
            if (enmyTeam.mMainPlayer != null && !enmyTeam.mMainPlayer.IsDead())
            {
                enmyTeam.mMainPlayer.AddMagicValue(1);
            }
        }

        /// <summary>
        /// Reports the current and max HP of the first normal general of the first away round to
        /// the boss HP callback; that round and general must exist.
        /// </summary>
        public void InitWorldBossShowInfo()
        {
            var boss = mAwayTeam.mRoundList[0].mNorGenerals[0];
            if (mOnBossHpChange != null)
            {
                mOnBossHpChange((int)boss.mCurHP, boss.mMaxHp);
            }
        }
        /// <summary>
        /// 武将血量变化
        /// </summary>
        public void OnPlayerHpChanged(LogicPlayer mAttackPlayer, LogicPlayer mBeAttPlayer, HpChangeReasonType reason, int add_hp)
        {
            // Summoned units leave no record. Every other change, heal or damage, is appended to
            // the current round's result with a server damage type; mCurRound indexes slots sized
            // by InitServerCheckInfo.
            if (MatchUtil.IsSummon(mBeAttPlayer))
            {
                return;
            }
            Match_Fight_Result res = new Match_Fight_Result();
            res.hp = add_hp;
            res.hp_change_player = mBeAttPlayer.mID;
            res.damage_type = (int)changeDamageTypeToServerType(mAttackPlayer, reason);
            mResult.round_results[mCurRound].hp_change_info.Add(res);

            // Totals grow only for damage across camps. For example, add_hp of -250 adds 250 to
            // the attacker's own total and, for magic damage from the home side, 250 to both the
            // home magic and overall totals. A reason other than magic or physical damage still
            // raises the attacker's own total but only logs an error for the team totals.
            if (mAttackPlayer.mCamp!=mBeAttPlayer.mCamp && add_hp < 0) {
                mAttackPlayer.mTotalDamage-=add_hp;
                if (mAttackPlayer.mCamp==PlayerCamp.PC_USER) {
                    if(reason==HpChangeReasonType.HCRT_MagicDamage)
                    {
                        mHomeTotalMagicDamage+=-add_hp;
                        mHomeTotalDamage+=-add_hp;
                    }
                    else if (reason==HpChangeReasonType.HCRT_PhyDamage)
                    {
                        mHomeTotalPhyDamage+=-add_hp;
                        mHomeTotalDamage+=-add_hp;
                    }
                    else
                    {
                        LogWrapper.LogError("damage resaon : " + reason + " damage : "+add_hp);
                    }
                    // In the MoneySpinner type, the home overall damage is pushed to the callback
                    // after each home hit.
                    if (mType == MatchType.MT_MoneySpinner && mOnSetDamage != null)
                    {
                        mOnSetDamage(mHomeTotalDamage);
                    }
                }
                else
                {
                    if(reason==HpChangeReasonType.HCRT_MagicDamage)
                    {
                        mAwayTotalMagicDamage+=-add_hp;
                        mAwayTotalDamage+=-add_hp;
                    }
                    else if (reason==HpChangeReasonType.HCRT_PhyDamage)
                    {
                        mAwayTotalPhyDamage+=-add_hp;
                        mAwayTotalDamage+=-add_hp;
                    }
                    else
                    {
                        LogWrapper.LogError("damage resaon : " + reason + " damage : "+add_hp);
                    }
                }
            }
            return;
        }
        /// <summary>
        /// Heals map to the AddHp type. Magic damage, and every other reason treated as physical,
        /// map to a home or away variant chosen by the attacker's camp.
        /// </summary>
        ServerDamageType changeDamageTypeToServerType(LogicPlayer mAttackPlayer, HpChangeReasonType reason)
        {
            if (reason == HpChangeReasonType.HCRT_AddHp)
            {
                return ServerDamageType.HCRT_AddHp;
            }
            else if (reason == HpChangeReasonType.HCRT_MagicDamage)
            {
                if (mAttackPlayer.mCamp == PlayerCamp.PC_USER)
                {
                    return ServerDamageType.HCRT_MagicDamage_Home;
                }
                else
                {
                    return ServerDamageType.HCRT_MagicDamage_Away;
                }
            }
            else
            {
                if (mAttackPlayer.mCamp == PlayerCamp.PC_USER)
                {
                    return ServerDamageType.HCRT_PhyDamage_Home;
                }
                else
                {
                    return ServerDamageType.HCRT_PhyDamage_Away;
                }
            }
        }
        /// <summary>
        /// Switches to the Summary state first, whatever the status. Only when the match has ended
        /// and an end callback is set are the results completed: winner flag, damage totals and
        /// dead counts, replay, remaining home HP, check values and the damage list. The callback
        /// then receives the return result, the server result and the parameter kept by Init.
        /// </summary>
        public void QuitMatch(bool isWin, MatchType type)
        {
            SummaryStateParam param = new SummaryStateParam();
            param.IsWin = isWin;
            param.BattleType = type;
            GameApp.Inst.StateMgr.SwitchState(GameStateType.Summary, param);
            if (mStatus == MatchStatus.MS_End)
            {
                if (mEndCallBack != null)
                {
                    if (mIsHome && mWinCamp == PlayerCamp.PC_USER || !mIsHome && mWinCamp == PlayerCamp.PC_ENMY)
                    {
                        mReturnRes.host_win = true;
                    }
                    else
                    {
                        mReturnRes.host_win = false;
                    }

                    mReturnRes.mHomeTotalDamage = mHomeTotalDamage;
                    mResult.home_total_damage = mHomeTotalDamage;
                    mResult.home_total_magic_damage = mHomeTotalMagicDamage;
                    mResult.home_total_phy_damage = mHomeTotalPhyDamage;
                    mResult.home_dead_player_count = mHomeDeadPlayerCount;
                    mResult.away_total_damage = mAwayTotalDamage;
                    mResult.away_total_magic_damage = mAwayTotalMagicDamage;
                    mResult.away_total_phy_damage = mAwayTotalPhyDamage;
                    mResult.away_dead_player_count = mAwayDeadPlayerCount;
                    mReturnRes.mAwayTotalDamage = mAwayTotalDamage;
                    mReturnRes.mReplay = mReplay;
                    mResult.home_remain_total_hp = GetHomeTeamCurTotalHp();
                    // check_info XORs the home totals with attack_value and def_value, which
                    // InitTeam leaves at 0; with 100 total, 40 physical and 60 magic it is 100 ^
                    // 40 ^ 60 = 112. The power is XORed with the same value, so XORing home_power
                    // with check_info again gives the power back.
                    mResult.check_info = mResult.home_total_damage ^ mResult.home_total_phy_damage ^ mResult.home_total_magic_damage ^ mResult.attack_value ^ mResult.def_value;
                    mResult.home_power = mUserModule.GetPower() ^ mResult.check_info;
                    generateMatchDamageCount();
                    mEndCallBack(mReturnRes, mResult, mCallBackParam);
                }
            }
        }
        /// <summary>
        /// Picks whose damage counts as self and whose as target by mIsHome, using each team's
        /// current round, and stores the same info object both in the return result and on the
        /// match module.
        /// </summary>
        void generateMatchDamageCount()
        {
            MatchTeam homeTeam = null;
            MatchTeam awayTeam = null;
            if (mIsHome)
            {
                homeTeam = mHomeTeam;
                awayTeam = mAwayTeam;
            }
            else
            {
                homeTeam = mAwayTeam;
                awayTeam = mHomeTeam;
            }
            mReturnRes.mDanageCount = new MatchDamageInfo();
            MatchRound selfRd = homeTeam.mCurRound;
            generateDamageCountInfo(selfRd, mReturnRes.mDanageCount.mSelfDamage);

            MatchRound targetRd = awayTeam.mCurRound;
            generateDamageCountInfo(targetRd, mReturnRes.mDanageCount.mTargetDamage);
            mMatch.mDanageCount = mReturnRes.mDanageCount;
        }

        /// <summary>
        /// Adds the main player's entry first, then one entry per normal general. The sort reorders
        /// rd.mNorGenerals in place: grid index 5 goes last and the rest ascend, so 5, 1, 3 become
        /// 1, 3, 5 and 2, 5, 0 become 0, 2, 5.
        /// </summary>
        void generateDamageCountInfo(MatchRound rd, List<MatchPlayerDamage> res)
        {
            if (rd.mMainPlayer != null)
            {
                MatchPlayerDamage main = new MatchPlayerDamage(rd.mMainPlayer.GetPlayerAttr().mBaseAttr.mName, rd.mMainPlayer.mTotalDamage,
                    GetGeneralsTemplate(rd.mMainPlayer.GetPlayerAttr().mBaseAttr.mTemplateId), rd.mMainPlayer.GetPlayerAttr().mBaseAttr.mAwakeAdvancedLevel);
                res.Add(main);
            }
            //排序，把雇佣兵那个武将排到最后
            rd.mNorGenerals.Sort(delegate (MatchNormalGeneral x, MatchNormalGeneral y)
            {
                if (x.mGridIndex == 5 && y.mGridIndex != 5)
                {
                    return 1;
                }
                if (y.mGridIndex == 5 && x.mGridIndex != 5)
                {
                    return -1;
                }
                return x.mGridIndex.CompareTo(y.mGridIndex);
            });

            foreach (var nor in rd.mNorGenerals)
            {
                MatchPlayerDamage normal = new MatchPlayerDamage(nor.GetPlayerAttr().mBaseAttr.mName, nor.mTotalDamage,
                    GetGeneralsTemplate(nor.GetPlayerAttr().mBaseAttr.mTemplateId), nor.GetPlayerAttr().mBaseAttr.mAwakeAdvancedLevel);
                res.Add(normal);
            }
        }
        /// <summary>
        /// 检查客户端血量扣减结果和服务器发送过来的信息是否相同
        /// 调试方法。
        /// </summary>
        void TestCheckRoundResult()
        {
            // Replays the recorded HP changes against the starting HP in mResult and logs the
            // deaths it finds. Heals are capped at the starting HP, and a player at 0 or below is
            // marked dead for that round with its later changes there skipped. A change for a
            // player marked dead in the previous round is logged as an error. Example: start 1000,
            // changes -600, +900, -1000 give 400, 1000 after the cap, then 0, a logged death.
            Dictionary<int, int> home = new Dictionary<int, int>();
            Dictionary<int, int> away = new Dictionary<int, int>();
            Dictionary<int, int> home_check = new Dictionary<int, int>();
            Dictionary<int, int> away_check = new Dictionary<int, int>();
            Dictionary<int, Dictionary<int, int>> dead_player_this_round = new Dictionary<int, Dictionary<int, int>>();
            foreach (var p in mResult.home_player.players)
            {
                home.Add(p.id, p.hp);
                home_check.Add(p.id, p.hp);
            }
            foreach (var aw in mResult.away_player)
            {
                foreach (var p in aw.players)
                {
                    away.Add(p.id, p.hp);
                    away_check.Add(p.id, p.hp);
                }
            }
            int lastRound = -1;
            for (int i = 0; i < mResult.round_results.Count; ++i)
            {
                Match_Round_Result rd = mResult.round_results[i];
                foreach (var change in rd.hp_change_info)
                {
                    if (lastRound >= 0 && dead_player_this_round.ContainsKey(lastRound) && dead_player_this_round[lastRound].ContainsKey(change.hp_change_player))
                    {
                        LogWrapper.LogError("last round dead player in this round ? pre round : " +
                        lastRound + " cur round : " + i);
                    }
                    if (dead_player_this_round.ContainsKey(i) && dead_player_this_round[i].ContainsKey(change.hp_change_player))
                    {
                        continue;
                    }
                    if (home.ContainsKey(change.hp_change_player))
                    {
                        // HP carries over between rounds here, since the check dictionaries are
                        // filled once before the round loop.
                        home_check[change.hp_change_player] += change.hp;
                        if (home[change.hp_change_player] < home_check[change.hp_change_player])
                        {
                            home_check[change.hp_change_player] = home[change.hp_change_player];
                        }
                        if (home_check[change.hp_change_player] <= 0)
                        {
                            if (dead_player_this_round.ContainsKey(i))
                            {
                                dead_player_this_round[i].Add(change.hp_change_player, 1);
                            }
                            else
                            {
                                Dictionary<int, int> dead = new Dictionary<int, int>();
                                dead.Add(change.hp_change_player, 1);
                                dead_player_this_round.Add(i, dead);
                            }
                            LogWrapper.LogError("test  pl : " + change.hp_change_player + " dead  cur round : " + i);
                        }
                    }
                    else if (away.ContainsKey(change.hp_change_player))
                    {
                        away_check[change.hp_change_player] += change.hp;
                        if (away[change.hp_change_player] < away_check[change.hp_change_player])
                        {
                            away_check[change.hp_change_player] = away[change.hp_change_player];
                        }
                        if (away_check[change.hp_change_player] <= 0)
                        {
                            if (dead_player_this_round.ContainsKey(i))
                            {
                                dead_player_this_round[i].Add(change.hp_change_player, 1);
                            }
                            else
                            {
                                Dictionary<int, int> dead = new Dictionary<int, int>();
                                dead.Add(change.hp_change_player, 1);
                                dead_player_this_round.Add(i, dead);
                            }
                            LogWrapper.LogError("test  pl : " + change.hp_change_player + " dead  cur round : " + i);
                        }
                    }
                }
                lastRound = i;
            }
        }
		
        /// <summary>
        /// Records in the return result that a drop happened, with the caught general's drop type
        /// and template id; a later call overwrites both.
        /// </summary>
        public void OnCatchBlame(MatchNormalGeneral beCatchGeneral)
        {
			mReturnRes.mHasDrop = true;
			mReturnRes.mDropType = beCatchGeneral.mDropType;
			mReturnRes.mTemplateId = beCatchGeneral.mTemplateId;
        }	
        /// <summary>
        /// 得到圆形范围的敌方/我方武将
        /// </summary>
        /// <param name="use_pl">释放者</param>
        /// <param name="dot">攻击落点</param>
        /// <param name="dis">范围半径</param>
        /// <param name="enemy">是否敌方</param>
        /// <returns></returns>
        public List<LogicPlayer> GetCircleRangePlayer(SkillPlayer use_pl, UnityEngine.Vector2 dot, float dis, bool enemy)
        {
            // Players whose base mRangeFlag is 1 are always included; the others only when
            // strictly closer than dis to the point, so with dis 2 a player at distance exactly 2
            // is left out. It returns null only when the camp list is null.
            List<LogicPlayer> playerLst = null;
            if (enemy)
            {
                playerLst = GetEnmyCampPlayers(use_pl.mCamp);
            }
            else
            {
                playerLst = GetTargetCampPlayers(use_pl.mCamp);
            }
            if (playerLst == null)
            {
                return null;
            }
            List<LogicPlayer> affectedPlayers = new List<LogicPlayer>();
            foreach (var pl in playerLst)
            {
                if (pl.GetPlayerAttr().mBaseAttr.mRangeFlag == 1)
                {
                    affectedPlayers.Add(pl);
                }
                else if (Vector2.Distance(dot, pl.mCurPos) < dis)
                {
                    affectedPlayers.Add(pl);
                }
            }
            return affectedPlayers;
        }
        /// <summary>
        /// 得到矩形范围的敌方/我方武将
        /// </summary>
        /// <param name="use_pl">释放者</param>
        /// <param name="from">起点</param>
        /// <param name="range">范围半径</param>
        /// <param name="enemy">是否敌方</param>
        /// <returns></returns>
        public List<LogicPlayer> GetRectRangePlayer(SkillPlayer use_pl, Vector2 from, float range, bool enemy)
        {
            // Selects players in a horizontal band. |y - from.y| must not exceed range; a home
            // caster keeps players with x at or beyond from.x, and an away caster keeps those at
            // or before it. From (0,0) with range 1 and a home caster, (3, 0.5) is kept, while (3,
            // 1.5) and (-1, 0) are not. Players with mRangeFlag 1 are always included.
            bool usingHome = true;
            if (use_pl.mCamp == PlayerCamp.PC_ENMY)
            {
                usingHome = false;
            }
            List<LogicPlayer> playerLst = null;
            if (enemy)
            {
                playerLst = GetEnmyCampPlayers(use_pl.mCamp);
            }
            else
            {
                playerLst = GetTargetCampPlayers(use_pl.mCamp);
            }
            if (playerLst == null)
            {
                return null;
            }
            List<LogicPlayer> affectedPlayers = new List<LogicPlayer>();
            foreach (var pl in playerLst)
            {
                if (pl.GetPlayerAttr().mBaseAttr.mRangeFlag == 1)
                {
                    affectedPlayers.Add(pl);
                    continue;
                }
                float rowattr = Math.Abs(pl.mCurPos.y - from.y);
                if (rowattr > range)
                {
                    continue;
                }
                if (usingHome)
                {
                    if (pl.mCurPos.x < from.x)
                    {
                        continue;
                    }
                }
                else
                {
                    if (pl.mCurPos.x > from.x)
                    {
                        continue;
                    }
                }
                affectedPlayers.Add(pl);
            }
            return affectedPlayers;
        }

        public List<LogicPlayer> GetAffectedPlayers(SkillPlayer att_pl, MatchSkill sk, SkillPlayer target_pl, bool withoutDead)
        {
            // Null inputs give a logged error and an empty list. Circle ranges center on the
            // target's position and rectangle ranges start at the attacker's position. The All
            // ranges copy the whole camp, and SER_Skill_Target or any other value gives just the
            // target. Each case builds a new list, so removing dead players never touches the team
            // lists.
            if(att_pl == null || sk == null || target_pl == null)
            {
                LogWrapper.LogError("invalid param in GetAffectedPlayers");
                return new List<LogicPlayer>();
            }
            List<LogicPlayer> playerLst = null;
            switch (sk.mEffectRange)
            {
                case SkillEffectRange.SER_Circle_Self:
                    playerLst = GetCircleRangePlayer(att_pl, target_pl.mCurPos, sk.mEffectRangeParam, false);
                    break;
                case SkillEffectRange.SER_Circle_Enemy:
                    playerLst = GetCircleRangePlayer(att_pl, target_pl.mCurPos, sk.mEffectRangeParam, true);
                    break;
                case SkillEffectRange.SER_EnemyAll:
                    playerLst = new List<LogicPlayer>();
                    foreach (var item in GetEnmyCampPlayers(att_pl.mCamp))
                    {
                        playerLst.Add(item);
                    }
                    break;
                case SkillEffectRange.SER_UsAll:
                    playerLst = new List<LogicPlayer>();
                    foreach (var item in GetTargetCampPlayers(att_pl.mCamp))
                    {
                        playerLst.Add(item);
                    }
                    break;
                case SkillEffectRange.SER_Rect_Self:
                    playerLst = GetRectRangePlayer(att_pl, att_pl.mCurPos, sk.mEffectRangeParam, false);
                    break;
                case SkillEffectRange.SER_Rect_Enemy:
                    playerLst = GetRectRangePlayer(att_pl, att_pl.mCurPos, sk.mEffectRangeParam, true);
                    break;
                case SkillEffectRange.SER_Skill_Target:
                default:
                    {
                        List<LogicPlayer> res = new List<LogicPlayer>();
                        res.Add(target_pl as LogicPlayer);
                        playerLst = res;
                        break;
                    }
            }
            if (withoutDead == true)
            {
                playerLst.RemoveAll(delegate (LogicPlayer item)
                {
                    return item.IsDead();
                });
            }
            return playerLst;
        }

        public bool MatchHasEnd()
        {
            return mStatus == MatchStatus.MS_End;
        }
        public bool WaitPlayNextMatch()
        {
            return mStatus == MatchStatus.MS_Wait_Next_Battle;
        }
        public PlayerCamp GetWinCamp()
        {
            return mWinCamp;
        }
        /// <summary>
        /// These counts come from the store and include only main players and normal generals.
        /// </summary>
        public int GetSelfDeadPlayerCount(PlayerCamp camp)
        {
            if (camp == PlayerCamp.PC_USER)
            {
                return mHomeDeadPlayerCount;
            }
            else
            {
                return mAwayDeadPlayerCount;
            }
        }
        public int GetEnmyDeadPlayerCount(PlayerCamp camp)
        {
            if (camp == PlayerCamp.PC_USER)
            {
                return mAwayDeadPlayerCount;
            }
            else
            {
                return mHomeDeadPlayerCount;
            }
        }
        /// <summary>
        /// Match events reach only the two teams' pets, home first; other players are not notified
        /// here.
        /// </summary>
        public void GenerateMatchEvent(MatchEventType t, LogicPlayer envetPlayer, int eventParam)
        {
            if (mHomeTeam.mPet != null)
            {
                mHomeTeam.mPet.OnMatchEvent(t, envetPlayer, eventParam);
            }
            if (mAwayTeam.mPet != null)
            {
                mAwayTeam.mPet.OnMatchEvent(t, envetPlayer, eventParam);
            }
        }
        /// <summary>
        /// True while at least one skill pause is open, which also stops the shown clock and the
        /// round-end checks.
        /// </summary>
        public bool IsInSkillPause()
        {
            return mMagicPauseCount > 0;
        }
        public PlayerInfoConfig mPlayerConfig
        {
            get
            {
                return mMatch.GetPlayerConfig();
            }
        }
        public FormulaConfig mFormulaConfig
        {
            get
            {
                return mMatch.GetFormulaConfig();
            }
        }
        public ShakeInfoConfig GetShakeInfo()
        {
            return mMatch.GetShakeInfo();
        }
        public BuffInfo GetBuffInfo(int buff_id)
        {
            return mGenerals.GetBuffInfo(buff_id);
        }
        public SkillInfo GetSkillInfo(int skill_id)
        {
            return mGenerals.GetSkillInfo(skill_id);
        }
        public GeneralsTemplate GetGeneralsTemplate(int general_id)
        {
            return mGenerals.GetGeneralsTemplate(general_id);
        }
        /// <summary>
        /// 技能是否看向前方
        /// </summary>
        public bool IsSkillLookForward(string sklName)
        {
            // A null or empty name, or a name with no visual info, gives false.
            ArtSharedDll.VisualSkillInfo info = string.IsNullOrEmpty(sklName) ? null : mGenerals.GetVisualSkillInfo(sklName);
            return info != null ? info.avatarLookForward : false;
        }
        /// <summary>
        /// Callbacks assigned from outside. In this class only mOnTimeChange, mOnSetDamage,
        /// mOnSetPause and mOnBossHpChange are invoked, each after a null check.
        /// </summary>
        public OnMatchEndUICb mOnMatchEndUICb;
        public OnTimeChange mOnTimeChange;
        public OnPlayerFrenzyChange mOnPlayerFrenzyChange;
        public OnSetDamage mOnSetDamage;
        public OnSetPause mOnSetPause;
        public OnSetGrey mSetGrey;
        public OnShowNextBtn mOnShowNextBtn;
        public OnClickNextBtn mOnClickNextBtn;
        public OnSetSkillNameLabel mOnSetSkillNameLabel;
        public OnBossHpChange mOnBossHpChange;
        public OnUpdateManualSkillCD mOnUpdateManualSkillCD;
        public OnMagicPowerChanged magicPowerChanged;
        public OnActiveSkillUsed activeSkillUsed;
        public OnActiveSkillIsReady activeSkillIsReady;
        public OnNextSkillPowerupChanged nextSkillPowerup;
        public OnFirstUseMainPlayerManual mOnMainPlayerFirstUseManualSkill;
        public Action<Vector3, bool, string> playAbsorbDropItemAnimation;
        public System.Random mRandom
        {
            get;
            private set;
        }
        public MatchSceneManager mSceneManager
        {
            get;
            private set;
        }
        public SkillMethodManager mSkillMethodManager
        {
            get;
            private set;
        }
        public SkillUnitManager mSkillUnitManager
        {
            get;
            private set;
        }

        /// <summary>
        /// Status lifecycle: MS_Wait after construction, Init and PlayRound; MS_Matching after
        /// BeginFight; MS_Wait_Next_Battle after the away team loses a non-final round; MS_End
        /// after a timeout or a final result.
        /// </summary>
        private MatchStatus mStatus;
        public int mTimeOut;
        /// <summary>
        /// One return result per manager, filled during the match and passed to the end callback by
        /// QuitMatch.
        /// </summary>
        MatchReturnResult mReturnRes = new MatchReturnResult();
        /// <summary>
        /// Stays PC_ENMY unless the away team is wiped out in the final round.
        /// </summary>
        PlayerCamp mWinCamp = PlayerCamp.PC_ENMY;
        //比赛结果
        Match_Result mResult;
        /// <summary>
        /// Built by Init from the input parameters and handed back inside the return result.
        /// </summary>
        Match_Replay mReplay;
        //当前战斗轮次
        int mCurRound;
        //当前战斗的总轮数
        int mRoundCount;
        /// <summary>
        /// Set by OnPlayerDead when a main player or normal general dies; read and cleared by
        /// CheckFightEnd.
        /// </summary>
        bool mHasDeadPlayer;
        public CatchMonsterDuplicateSceneType mBuffType = CatchMonsterDuplicateSceneType.CMDST_None;
        /// <summary>
        /// Creates the skill managers and the eight-slot store behind the damage and death
        /// properties; Init must still run before the match can play.
        /// </summary>
        public MatchLogicManager()
        {
            mStatus = MatchStatus.MS_Wait;
            mCurRound = 0;
            mSkillMethodManager = new SkillMethodManager(this);
            mSkillUnitManager = new SkillUnitManager(this);
            mPause = false;

            mConfusedMgr = new MemeryConfusedMgr(8, "MatchLogicManager");
        }
		/// <summary>
		/// Compared with mUpdateCount by GetAbsorbHeroDelay; it stays 0 until SetAbsorbHeroDelay
		/// runs.
		/// </summary>
		int mAbsorbEndUpdateCount = 0;
        /// <summary>
        /// Nesting depth of skill pauses: raised by OnUseSkillPause, lowered by ResumeSkillPause
        /// and reset to 0 by PlayRound.
        /// </summary>
        int mMagicPauseCount = 0;//使用怒气技能时要暂停主角逻辑
        bool mIsPauseCausedByActiveSkill = false;
        //注：mIsPauseCausedByActiveSkill有效时：当前使用怒气技能的方为我方
        bool mIsActiveSkillUsedByPlayer = false;
        int mIndex = 0;//武将的id
        OnMatchEnd mEndCallBack;
        /// <summary>
        /// Decides how the winning camp maps to host_win and homeWin: when it is false, a PC_ENMY
        /// win counts as a home win.
        /// </summary>
        bool mIsHome;
        /// <summary>
        /// Set by Init; chooses which team updates, begins its fight and tries active skills first.
        /// </summary>
        bool mIsHomeFirst;
        object mCallBackParam;
        //显示的时间
        int mShowTimeUpdateCount = 0;
        /// <summary>
        /// Set by Pause and GuidePauseLogic; while true, Update returns at once.
        /// </summary>
        bool mPause;
        /// <summary>
        /// Last speed passed to SetBattlePlaySpeed, re-applied when Pause(false) lifts a pause.
        /// </summary>
        BattlePlaySpeed mPlaySpeed;
        IUser mUserModule;
        IMatch mMatch;
        IGenerals mGenerals;
        FightCalc mFightCalc;
    }
}
