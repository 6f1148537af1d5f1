/*
 * Runs a team's assist helpers during a match: Start arms the checks and Stop makes every active
 * helper begin to quit. CheckNormalAssistTrigger is the per-tick entry point. It first advances
 * active helpers, then tries the next indexed normal assist each time the cooldown fires, and
 * tests the couple assist once. A triggered helper must find both a target and a free grid. Only
 * then is it added to the active list, given a cast position and sent running. Pause and hide
 * calls walk that same active list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Match
{
    /// <summary>
    /// 普通助战算法
    /// </summary>
    public class NormalAssistAlgorithm
    {
        /// <summary>
        /// Reset on every Start, so each Start–Stop session begins a fresh cooldown.
        /// </summary>
        private LogicTimeCountDown mPlayerAssistCoolDownTimer;
        /// <summary>
        /// Helpers stay here from trigger until their Update returns true, including while quitting
        /// after HideAllAssist.
        /// </summary>
        private LinkedList<AssistGeneralProxyBase> mActiveAssist = new LinkedList<AssistGeneralProxyBase>();
        private int mNextAssistTriggerIndex; //依次尝试触发AssistTrigger
        private MatchTeam mSelfTeam;
        /// <summary>
        /// Never cleared, not even by Start, so the couple assist is tested at most once for this
        /// object's lifetime.
        /// </summary>
        private bool mCoupleAssistTested;
        /// <summary>
        /// False until Start, so CheckNormalAssistTrigger does nothing before Start or after Stop.
        /// </summary>
        private bool mStartChecking;

        public NormalAssistAlgorithm(int cd, MatchTeam selfTeam)
        {
            mPlayerAssistCoolDownTimer = new LogicTimeCountDown(cd);
            mSelfTeam = selfTeam;
        }

        public void Start()
        {
            mPlayerAssistCoolDownTimer.Reset();
            mNextAssistTriggerIndex = 0;
            mStartChecking = true;
        }

        public void Stop()
        {
            HideAllAssist();
            mStartChecking = false;
        }

        //普通助战
        public void CheckNormalAssistTrigger(MatchTeam rival)
        {
            if (!mStartChecking)
                return;

            UpdateActiveAssist();

            #region 普通助战
            // The index advances on every cooldown trigger, even when no assist player has that
            // index or the trigger fails. It also stops at 8, so indexes 0 to 7 each get exactly
            // one attempt.
            bool isTrigger = mPlayerAssistCoolDownTimer.CheckTrigger(20);
            if (isTrigger && mNextAssistTriggerIndex < 8)
            {
                for (int i = 0; i < mSelfTeam.mNormalAssistPlayer.Count; ++i)
                {
                    MatchNormalAssistPlayer ap = mSelfTeam.mNormalAssistPlayer[i];
                    if (ap.mIndex == mNextAssistTriggerIndex)
                    {
                        TryTriggerNormalAssist(new NormalAssistGeneralProxy(ap), rival);
                        break;
                    }
                }
                mNextAssistTriggerIndex++;
            }
            #endregion

            //夫妻
            if (mSelfTeam.mCoupleAssistPlayer != null && !mCoupleAssistTested)
            {
                // In PvP the test happens on the first check. Otherwise it waits until
                // CurrentRound + 1 equals RoundCount, for example round 2 when RoundCount is 3.
                if (MatchUtil.IsPvP(mSelfTeam.mCoupleAssistPlayer.mLogicManager.mParam.mType))
                {
                    mCoupleAssistTested = true;
                    if (mSelfTeam.mCoupleAssistPlayer.IsTrigger())
                    {
                        TryTriggerNormalAssist(new CoupleAssistGeneralProxy(mSelfTeam.mCoupleAssistPlayer), rival);
                    }
                }
                else
                {
                    if (mSelfTeam.mCoupleAssistPlayer.mLogicManager.CurrentRound + 1 == mSelfTeam.mCoupleAssistPlayer.mLogicManager.RoundCount)
                    {
                        mCoupleAssistTested = true;
                        if (mSelfTeam.mCoupleAssistPlayer.IsTrigger())
                        {
                            TryTriggerNormalAssist(new CoupleAssistGeneralProxy(mSelfTeam.mCoupleAssistPlayer), rival);
                        }
                    }
                }
            }
        }

        public void UpdateActiveAssist()
        {
            LinkedListNode<AssistGeneralProxyBase> n = mActiveAssist.First;
            while (n != null)
            {
                // The next node is taken before Update so that removing the current node does not
                // break the walk.
                var temp = n;
                n = n.Next;

                bool isAssistFinish = temp.Value.Update();
                if (isAssistFinish)
                    mActiveAssist.Remove(temp);
            }
        }

        public void HideAllAssist()
        {
            LinkedListNode<AssistGeneralProxyBase> n = mActiveAssist.First;
            while (n != null)
            {
                var temp = n;
                n = n.Next;
                // StartQuit only begins the exit; the node is removed later, when
                // UpdateActiveAssist sees Update return true.
                temp.Value.StartQuit();
            }
        }

        public void PauseActiveAssist(bool pause)
        {
            LinkedListNode<AssistGeneralProxyBase> n = mActiveAssist.First;
            while (n != null)
            {
                var temp = n;
                n = n.Next;
                temp.Value.GetSkillPlayer().PauseAnimal(pause);
            }
        }
        private void TryTriggerNormalAssist(AssistGeneralProxyBase ast, MatchTeam rival)
        {
            // If no target or no grid is found, the proxy is dropped without joining the active
            // list.
            LogicPlayer target = null;

            //先找到助战的目标
            if (ast.GetAssistType() == AssistSelectTargetType.ASTT_SelfMain)
            {
                target = mSelfTeam.FindAssistTarget(AssistSelectTargetType.ASTT_SelfMain);
            }
            else
            {
                target = rival.FindAssistTarget(ast.GetAssistType());
            }
            if (target == null)
            {
                LogWrapper.LogInfo("can't find assist skill target, " + ast.GetAssistType());
                return;
            }

            //查找是否有可用于释放助战技能的空格子
            bool ret = mSelfTeam.FindNormalAssistGrid(ast.GetAssistType() != AssistSelectTargetType.ASTT_SelfMain, ast);
            if (!ret)
            {
                LogWrapper.LogInfo("can't find assist grid");
                return;
            }

            // Added before the position is computed and the run starts, so the next update already
            // ticks it.
            mActiveAssist.AddLast(ast);
            //计算出ast将run去的目标点
            Vector2 runToPos = ComputeAssistPosition(ast, target);

            ast.SetSkillTarget(target);
            ast.GetSkillPlayer().mLogicManager.mSceneManager.InitAvatarController(ast.GetSkillPlayer(), GameApp.Inst.ModuleMgr.GetModule<IGenerals>());
            ast.StartRunToSkillCastPos(runToPos);
        }

        //计算出助战武将skill释放的位置
        Vector2 ComputeAssistPosition(AssistGeneralProxyBase ast, LogicPlayer skillTarget)
        {
            //助战技能太复杂了， 先用简单粗暴的方法计算skill位置吧
            //根据SelectTarget类型计算合适的位置去释放

            Vector2 targetPos = skillTarget.mCurPos;
            Vector2 assistSkillCastPos = Vector2.zero;
            // Bound on the cast x: user-camp positions are kept at or above -7.6, the other camp's
            // at or below 7.6.
            float pos_x_actual = 7.6f;

            //主角旁1个X位置释放
            if (ast.GetAssistType() == AssistSelectTargetType.ASTT_SelfMain)
            {
                Vector2 objPos = skillTarget.mCurPos;
                assistSkillCastPos.x = objPos.x;
                // Places the helper one unit from the main player: +1 for non-user camps, -1 for
                // the user camp.
                assistSkillCastPos.x += (ast.GetCamp() != PlayerCamp.PC_USER) ? 1 : -1;
                assistSkillCastPos.y = ast.GetBornPos().y;
            }
            else
            {
                //先站到目标X坐标前方攻击距离的位置 再释放技能
                if (ast.GetCamp() == PlayerCamp.PC_USER)
                {
                    // Stands at 90% of attack distance short of the target. For target x 5 and
                    // distance 4 the result is 1.4. For target x -6 and distance 3 it is -8.7,
                    // which is clamped to -7.6.
                    assistSkillCastPos.x = targetPos.x - ast.GetAttackDis() * 0.9f;
                    assistSkillCastPos.x = Mathf.Max(-pos_x_actual, assistSkillCastPos.x);
                    assistSkillCastPos.y = ast.GetBornPos().y;
                }
                else
                {
                    // Mirror of the user-camp case. Target x 6 with distance 3 gives 8.7, which is
                    // clamped to 7.6.
                    assistSkillCastPos.x = targetPos.x + ast.GetAttackDis() * 0.9f;
                    assistSkillCastPos.x = Mathf.Min(pos_x_actual, assistSkillCastPos.x);
                    assistSkillCastPos.y = ast.GetBornPos().y;
                }
            }

            return assistSkillCastPos;
        }
    }
}
