using System.Collections.Generic;
using UnityEngine;

namespace Match
{
    /// <summary>
    /// One side of a match: its rounds, the fighters of the current round (with summons and
    /// reinforcements), and its helper fighters. The logic manager drives both teams through
    /// InitRound, RoundBegin, BeginFight, FightBeginUI, Update and RoundEnd.
    /// </summary>
    public class MatchTeam
    {
        public MatchTeam(PlayerCamp camp, int assistCoolDown)
        {
            mCamp = camp;
            mAssistAlgorithm = new NormalAssistAlgorithm(assistCoolDown, this);
        }

        public List<MatchRound> mRoundList = new List<MatchRound>();
        public MatchRound mCurRound { get; private set; }

        /// <summary>
        /// Fighters of the current round, the dead included until the next round is set up.
        /// Helpers are not in it: they are neither targets nor counted as losses.
        /// </summary>
        public List<LogicPlayer> mFightPlayer = new List<LogicPlayer>();
        public List<MatchNormalAssistPlayer> mNormalAssistPlayer = new List<MatchNormalAssistPlayer>();
        public MatchCoupleAssistPlayer mCoupleAssistPlayer;

        public MatchMainPlayer mMainPlayer
        {
            get
            {
                return mCurRound != null ? mCurRound.mMainPlayer : null;
            }
        }

        public MatchPet mPet
        {
            get
            {
                return mCurRound != null ? mCurRound.mPet : null;
            }
        }

        public void AddRound(MatchRound round)
        {
            mRoundList.Add(round);
        }

        /// <summary>
        /// A side with fewer rounds than the match (the home side has one) keeps fighting with its
        /// last round. Fighters that died in an earlier round stay out, living reinforcements stay
        /// with the round they joined, and the reinforcements listed for this round join unless
        /// non-guide stories and reinforcements are switched off.
        /// </summary>
        public void InitRound(int round, MatchLogicManager logicManager, bool ignoreNonGuideMatchStory)
        {
            mLogicManager = logicManager;
            mCurRound = mRoundList.Count > 0 ? mRoundList[Mathf.Min(round, mRoundList.Count - 1)] : null;

            mFightPlayer.Clear();
            if (mReinforceRound != mCurRound)
            {
                mReinforcements.Clear();
                mReinforceRound = mCurRound;
            }
            if (mCurRound != null)
            {
                if (mCurRound.mMainPlayer != null && !mCurRound.mMainPlayer.IsDead())
                {
                    mFightPlayer.Add(mCurRound.mMainPlayer);
                }
                foreach (MatchNormalGeneral g in mCurRound.mNorGenerals)
                {
                    if (!g.IsDead())
                    {
                        mFightPlayer.Add(g);
                    }
                }
            }
            foreach (MatchNormalGeneral g in mReinforcements)
            {
                if (!g.IsDead())
                {
                    mFightPlayer.Add(g);
                }
            }
            if (!ignoreNonGuideMatchStory)
            {
                AddReinforcements(round);
            }

            MatchSceneManager scene = mLogicManager.mSceneManager;
            if (scene != null)
            {
                IGenerals generals = GameApp.Inst.ModuleMgr.GetModule<IGenerals>();
                scene.ClearAvatarCtrlRef(mCamp);
                foreach (LogicPlayer p in mFightPlayer)
                {
                    scene.InitAvatarController(p, generals);
                }
                if (mPet != null && !mPet.IsDead())
                {
                    scene.InitAvatarController(mPet, generals);
                }
            }
        }

        void AddReinforcements(int round)
        {
            MatchStateParam param = mLogicManager.mParam;
            List<KeyValuePair<PlayerInfo, float>>[] lists = mCamp == PlayerCamp.PC_USER ? param.mHomeTeam.mReinforcePlayerList : param.mAwayTeam.mReinforcePlayerList;
            if (lists == null || round >= lists.Length || lists[round] == null)
            {
                return;
            }
            foreach (KeyValuePair<PlayerInfo, float> pair in lists[round])
            {
                // The entry's ratio applies to the row's full HP.
                pair.Key.mBaseAttr.mInitHp = (long)(pair.Key.mBaseAttr.mMaxHP * pair.Value);
                MatchNormalGeneral g = MatchPlayerFactory.CreateMatchNormalGeneral(mLogicManager, this, mCamp, pair.Key, true, mCamp == PlayerCamp.PC_USER);
                mReinforcements.Add(g);
                mFightPlayer.Add(g);
            }
        }

        /// <summary>
        /// Between rounds the survivors regain their round HP; the first round starts as built.
        /// </summary>
        public void RoundBegin(bool isFirstRound)
        {
            foreach (LogicPlayer p in mFightPlayer)
            {
                p.InitHP(isFirstRound);
            }
        }

        public void BeginFight()
        {
            foreach (LogicPlayer p in mFightPlayer)
            {
                p.FightBegin();
            }
            mAssistAlgorithm.Start();
        }

        public void FightBeginUI()
        {
            foreach (LogicPlayer p in mFightPlayer)
            {
                p.FightBeginUI();
            }
        }

        /// <summary>
        /// Summons whose time is up leave the field. Fighters are stepped by index because a death
        /// during a step may add a summon to the list.
        /// </summary>
        public void Update()
        {
            for (int i = 0; i < mFightPlayer.Count; ++i)
            {
                mFightPlayer[i].Update();
            }
            for (int i = mFightPlayer.Count - 1; i >= 0; --i)
            {
                MatchSummon s = mFightPlayer[i] as MatchSummon;
                if (s != null && !s.IsDead() && s.mHasLiveTime >= s.mCanLiveTime)
                {
                    s.OnDisappear();
                    mFightPlayer.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Ends the fight of every fighter; living summons do not outlive their round. Dead ones
        /// stay listed, like dead generals, until the scene has cleared them away.
        /// </summary>
        public void RoundEnd()
        {
            mAssistAlgorithm.Stop();
            for (int i = mFightPlayer.Count - 1; i >= 0; --i)
            {
                LogicPlayer p = mFightPlayer[i];
                p.FightEnd();
                MatchSummon s = p as MatchSummon;
                if (s != null && !s.IsDead())
                {
                    s.OnDisappear();
                    mFightPlayer.RemoveAt(i);
                }
            }
        }

        public void CheckMagicSkillUse()
        {
            if (mMainPlayer != null && mMainPlayer.IsInFight())
            {
                mMainPlayer.CheckMagicSkillUse();
            }
        }

        public void CheckNormalAssistTrigger(MatchTeam rival)
        {
            mAssistAlgorithm.CheckNormalAssistTrigger(rival);
        }

        public void PauseAssist(bool pause)
        {
            mAssistAlgorithm.PauseActiveAssist(pause);
        }

        /// <summary>
        /// fore puts the living avatars (and the pet) in the foreground layer or back; hpVisible
        /// shows or hides their HP bars.
        /// </summary>
        public void SetAllAvatarDisplayStatus(bool fore, bool hpVisible)
        {
            foreach (LogicPlayer p in mFightPlayer)
            {
                if (p.IsDead())
                {
                    continue;
                }
                if (p.AvatarCtrl != null)
                {
                    p.AvatarCtrl.SetForeEnd(fore);
                }
                p.HpVisible = hpVisible;
            }
            if (mPet != null && !mPet.IsDead() && mPet.AvatarCtrl != null)
            {
                mPet.AvatarCtrl.SetForeEnd(fore);
            }
        }

        /// <summary>
        /// The round is lost when every fighter but the summons is dead.
        /// </summary>
        public bool IsAllDead()
        {
            foreach (LogicPlayer p in mFightPlayer)
            {
                if (!MatchUtil.IsSummon(p) && !p.IsDead())
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The living fighter with the lowest share of its max HP; the first in the list wins a
        /// tie. Null when none lives.
        /// </summary>
        public LogicPlayer GetMinHpPlayer()
        {
            LogicPlayer ret = null;
            float minRatio = float.MaxValue;
            foreach (LogicPlayer p in mFightPlayer)
            {
                if (p.IsDead() || p.mMaxHp <= 0)
                {
                    continue;
                }
                float ratio = (float)p.mCurHP / p.mMaxHp;
                if (ratio < minRatio)
                {
                    minRatio = ratio;
                    ret = p;
                }
            }
            return ret;
        }

        public void OnAddSummon(MatchSummon summon)
        {
            mFightPlayer.Add(summon);
            summon.FightBegin();
            summon.FightBeginUI();
        }

        /// <summary>
        /// Picks the helper's target on this team: its main player, or a random living general or
        /// main player of the front column (lowest grid column), the back column (highest), or any.
        /// Draws come from the match's seeded random.
        /// </summary>
        public LogicPlayer FindAssistTarget(AssistSelectTargetType type)
        {
            if (type == AssistSelectTargetType.ASTT_SelfMain)
            {
                if (mMainPlayer != null && !mMainPlayer.IsDead())
                {
                    return mMainPlayer;
                }
                return null;
            }

            List<LogicPlayer> alive = new List<LogicPlayer>();
            int minCol = int.MaxValue;
            int maxCol = int.MinValue;
            foreach (LogicPlayer p in mFightPlayer)
            {
                if (p.IsDead() || !(MatchUtil.IsMain(p) || MatchUtil.IsNormalGeneral(p, true)))
                {
                    continue;
                }
                alive.Add(p);
                int col = GridColumn(p.mGridIndex);
                minCol = Mathf.Min(minCol, col);
                maxCol = Mathf.Max(maxCol, col);
            }
            if (type == AssistSelectTargetType.ASTT_EnemyFrontRand)
            {
                alive.RemoveAll(p => GridColumn(p.mGridIndex) != minCol);
            }
            else if (type == AssistSelectTargetType.ASTT_EnemyBackRand)
            {
                alive.RemoveAll(p => GridColumn(p.mGridIndex) != maxCol);
            }
            if (alive.Count == 0)
            {
                return null;
            }
            return alive[mLogicManager.mRandom.Next() % alive.Count];
        }

        /// <summary>
        /// Gives the helper a free grid cell (no fighter, pet or shown helper on it) and the born
        /// position of that cell. A helper that attacks the enemy looks first in the column of its
        /// position type, one that helps its main player in the main player's column.
        /// </summary>
        public bool FindNormalAssistGrid(bool attackEnemy, AssistGeneralProxyBase ast)
        {
            int col;
            if (attackEnemy || mMainPlayer == null)
            {
                col = ast.GetPosType() == GeneralPositionType.GPT_Front ? 0 : ast.GetPosType() == GeneralPositionType.GPT_Mid ? 1 : 2;
            }
            else
            {
                col = GridColumn(mMainPlayer.mGridIndex);
            }

            int grid = -1;
            for (int i = 1; i <= GridCount && grid < 0; ++i)
            {
                if (GridColumn(i) == col && IsGridFree(i, ast.GetSkillPlayer()))
                {
                    grid = i;
                }
            }
            for (int i = 1; i <= GridCount && grid < 0; ++i)
            {
                if (IsGridFree(i, ast.GetSkillPlayer()))
                {
                    grid = i;
                }
            }
            if (grid < 0)
            {
                return false;
            }

            ast.SetGridIndex(grid);
            MatchSceneManager scene = mLogicManager.mSceneManager;
            if (scene != null)
            {
                Vector3 v = scene._positionIndicator.GetDefaultPosition(mCamp != PlayerCamp.PC_ENMY, grid - 1, true);
                ast.GetSkillPlayer().mBornPos = new Vector2(v.x, v.z);
            }
            return true;
        }

        bool IsGridFree(int grid, SkillPlayer self)
        {
            foreach (LogicPlayer p in mFightPlayer)
            {
                if (p.mGridIndex == grid)
                {
                    return false;
                }
            }
            if (mPet != null && mPet.mGridIndex == grid)
            {
                return false;
            }
            foreach (MatchNormalAssistPlayer a in mNormalAssistPlayer)
            {
                if (a != self && a.mGridIndex == grid && a.AvatarCtrl != null)
                {
                    return false;
                }
            }
            if (mCoupleAssistPlayer != null && mCoupleAssistPlayer != self && mCoupleAssistPlayer.mGridIndex == grid && mCoupleAssistPlayer.AvatarCtrl != null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Grid cells 1 to 9 run down the columns, three to a column, front column first.
        /// </summary>
        static int GridColumn(int grid)
        {
            return (grid - 1) / 3;
        }

        /// <summary>
        /// The heal between rounds comes only outside player-versus-player, while the partner's
        /// host lives.
        /// </summary>
        public bool CanFireCoupleAddHpBuff(MatchType type)
        {
            return mCoupleAssistPlayer != null && !mCoupleAssistPlayer.mHost.IsDead() && !MatchUtil.IsPvP(type);
        }

        /// <summary>
        /// The heal as a percentage of max HP, as the battle panel shows it.
        /// </summary>
        public float GetCoupleAddHpValue()
        {
            return mCoupleAssistPlayer.mBuffParam * 100f;
        }

        public void FireCoulpeAddHpBuff()
        {
            mCoupleAssistPlayer.AddAddHpBuff();
        }

        const int GridCount = 9;
        PlayerCamp mCamp;
        MatchLogicManager mLogicManager;
        NormalAssistAlgorithm mAssistAlgorithm;
        List<MatchNormalGeneral> mReinforcements = new List<MatchNormalGeneral>();
        MatchRound mReinforceRound;
    }
}
