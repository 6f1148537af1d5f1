/*
 * Base for any fighter that casts skills. A skill use becomes an avatar animation plus a
 * SkillMethod, registered both with the match's SkillMethodManager and in this player's own
 * mCurSkillMethods. Pause, resume and StopUseSkill act on that list, so a player can freeze or
 * break its own running skills. During a skill pause, the player whose mID equals use_id is
 * flagged through mUsePauseSkill and keeps animating, while any other player receiving the call
 * freezes. Subclasses supply stats, death and control state, and the OnSkillEnd and OnSkillPause
 * hooks.
 */
using System.Collections.Generic;
using UnityEngine;
using ArtSharedDll;

namespace Match
{
    public abstract class SkillPlayer
    {
        public MatchTeam mTeam { get; private set; }
        public MatchLogicManager mLogicManager { get; private set; }
        public int mID { get; set; }
        public PlayerCamp mCamp { get; private set; }
        public Vector2 mCurPos { get; set; }

        public Vector2 mBornPos { get; set; }

        public string mAvatarName { get;  private set; }
        /// <summary>
        /// Setting a non-null controller registers HandleNonLoopAnimationFinish on it. A player
        /// therefore reacts to finished clips only after a controller is assigned through this
        /// property.
        /// </summary>
        public AvatarController AvatarCtrl
        {
            get 
            {
                return mPlayerAvatar;
            }
            set
            {
                mPlayerAvatar = value;
                if (mPlayerAvatar != null)
                {
                    mPlayerAvatar.OnNonLoopAnimationFinish = HandleNonLoopAnimationFinish;
                }
            }
        }

        public MatchPlayerType mType
        { get; private set; }
		
        public void UseSkill(MatchSkill sk, SkillPlayer target)
        {
            // The play time is capped by the attack CD. With mAnimalPlayTime 1500 and mAttackCD
            // 1000, playTime is 1000 and PlaySkill receives 1.0 second.
            int playTime = sk.mAnimalPlayTime >= GetPlayerAttr().mBaseAttr.mAttackCD ? (int)GetPlayerAttr().mBaseAttr.mAttackCD : sk.mAnimalPlayTime;

            // Look-forward skills face the camp's default direction: right for PC_USER, left
            // otherwise. Other skills face the target.
            if (mLogicManager.IsSkillLookForward(sk.mShowSkill))
            {
                mPlayerAvatar.SetDirection(mCamp == PlayerCamp.PC_USER ? Vector2.right : -1f * Vector2.right);
            }
            else
            {
                mPlayerAvatar.SetDirection(GetSkillDir(target));
            }

            string skillNodeName = sk.mMagicSkillInfo != null ? sk.mMagicSkillInfo.mAvatarName : "dummy";

            mPlayerAvatar.Resume();
            MagicWeaponAnimator magWeaponAnimator = mPlayerAvatar.PlaySkill(sk.mShowSkill, playTime / 1000f, MatchUtil.IsMagicWeaponSkill(sk.mType), skillNodeName);

            // If AddSkillMethod returns null because the target has no avatar controller, the
            // animation still plays and the cooldown is still set, but nothing can pause or break
            // it.
            var skillMethod = mLogicManager.mSkillMethodManager.AddSkillMethod(this, sk, target, magWeaponAnimator);
            if (skillMethod != null)
            {
                mCurSkillMethods.Add(skillMethod);
            }
            mCanUseSkillTime = GetPlayerAttr().mBaseAttr.mAttackCD;

            // The pause starts after the method is registered. It is lifted later by the
            // SkillMethod when the skill ends or is broken.
            if (sk.mPause)
            {
                mLogicManager.OnUseSkillPause(this, sk, target, false);
            }
        }

        /// <summary>
        /// Plays the skill animation but applies its damage to every affected player at once. No
        /// SkillMethod or skill unit is created, so the hits do not wait for the animation.
        /// </summary>
        public void UseImmediatelySkill(MatchSkill sk, SkillPlayer target)
        {
            int playTime = sk.mAnimalPlayTime >= GetPlayerAttr().mBaseAttr.mAttackCD ? (int)GetPlayerAttr().mBaseAttr.mAttackCD : sk.mAnimalPlayTime;

            if (mLogicManager.IsSkillLookForward(sk.mShowSkill))
            {
                mPlayerAvatar.SetDirection(mCamp == PlayerCamp.PC_USER ? Vector2.right : -1f * Vector2.right);
            }
            else
            {
                mPlayerAvatar.SetDirection(GetSkillDir(target));
            }
            string skillNodeName = sk.mMagicSkillInfo != null ? sk.mMagicSkillInfo.mAvatarName : "dummy";

            mPlayerAvatar.Resume();
            var magWeaponAnimator = mPlayerAvatar.PlaySkill(sk.mShowSkill, playTime / 1000f, MatchUtil.IsMagicWeaponSkill(sk.mType), skillNodeName);
            mCanUseSkillTime = GetPlayerAttr().mBaseAttr.mAttackCD;
            var affectedPlayers = mLogicManager.GetAffectedPlayers(this, sk, target, true);
            SkillComputeAttr sa = MatchUtil.generateSkillComputeAttr(this, sk);
            for (int i = 0; i < affectedPlayers.Count; i++)
            {
                mLogicManager.OnSkillAttack(this, affectedPlayers[i], sk, sa);
            }
        }

        /// <summary>
        /// Null and self targets use the camp default. An invalid target also falls back to it,
        /// after logging, when either avatar controller or transform is null.
        /// </summary>
        public Vector3 GetSkillDir(SkillPlayer target)
        {
            if (target == null || target.mID == mID)
            {
                if (mCamp == PlayerCamp.PC_USER)
                    return Vector3.right;
                else
                    return -1f * Vector3.right;
            }
            else
            {
                if (target.AvatarCtrl == null || AvatarCtrl == null || target.AvatarCtrl.transform == null || AvatarCtrl.transform == null)
                {
                    LogWrapper.LogError("avatar ctrl is null, " + target.mAvatarName + " or " + mAvatarName + " can't compute skill dir, use team default");
                    if (mCamp == PlayerCamp.PC_USER)
                        return Vector3.right;
                    else
                        return -1f * Vector3.right;
                }
                // The vector is flattened to y 0 and not normalized, so its length is the ground
                // distance to the target.
                Vector3 ret = target.AvatarCtrl.transform.position - AvatarCtrl.transform.position;
                ret.y = 0f;
                return ret;
            }
        }

		/// <summary>
		/// Breaks every tracked method, which resumes any skill pause and drops unlaunched units,
		/// and then forgets them.
		/// </summary>
		public void StopUseSkill()
        {
            foreach (SkillMethod item in mCurSkillMethods)
            {
                item.Break();
            }
            mCurSkillMethods.Clear();
        }

        /// <summary>
        /// Only the player whose mID equals use_id clears its pause-skill flag. Unlike SkillPause,
        /// a dead player here receives no OnSkillPause call.
        /// </summary>
        public void ResumeSkillPause(int use_id)
        {
            if (IsDead())
            {
                LogWrapper.LogInfo("player : " + mID + " ResumeMagicWeaponSkillPause return for don't in fight");
            }
            else
            {
                if (use_id == mID)
                {
                    mUsePauseSkill = false;
                }
                PauseAnimal(false);
                OnSkillPause(false);
            }
        }

        /// <summary>
        /// When player 3 casts a pause skill, player 3 receives SkillPause(3), sets the flag and
        /// keeps animating. Player 5 receives SkillPause(3), keeps the flag false and freezes.
        /// </summary>
        public void SkillPause(int use_id)
        {
            OnSkillPause(true);
            if (use_id == mID)
            {
                mUsePauseSkill = true;
            }
            if (!IsDead())
            {
                if (mUsePauseSkill)
                {
                    PauseAnimal(false);
                }
                else
                {
                    PauseAnimal(true);
                }
            }
        }

        /// <summary>
        /// Freezes or unfreezes this player's running skill methods together with its avatar. Skill
        /// units already launched are not touched here.
        /// </summary>
        public void PauseAnimal(bool pause)
        {
            foreach (SkillMethod item in mCurSkillMethods)
            {
                item.Pause(pause);
            }

            if (mPlayerAvatar != null)
            {
                if (pause)
                    mPlayerAvatar.Pause();
                else
                    mPlayerAvatar.Resume();
            }
        }

        public virtual void OnMatchSkillPauseEnd(MatchSkill skl)
        {
            //hack: if animation for some reason stopped at the beginning
            if (mCurSkillMethods.Count == 0 && !AvatarCtrl.IsPaused && AvatarCtrl.Appearance.CombinedAnimState.IsFinished())
            {
                AvatarCtrl.PlayAnim(AvatarAnim.Attack.ToString());
            }
        }

        /// <summary>
        /// Runs whenever the avatar finishes a non-loop clip. While the player is alive, it returns
        /// to Idle when in control and to Attack otherwise.
        /// </summary>
        public virtual void HandleNonLoopAnimationFinish(CombinedAnimationState state)
        {
            if (IsDead())
            {
                // Unhooking stops further callbacks, so a dead player's avatar is not sent back
                // into a loop clip.
                AvatarCtrl.OnNonLoopAnimationFinish = null;
            }
            else
            {
                if (IsInControl())
                {
                    AvatarCtrl.PlayAnim(AvatarAnim.Idle.ToString());
                }
                else
                {
                    if (mCurSkillMethods.Count > 0)
                    {
                        AvatarCtrl.PlayAnim(AvatarAnim.Attack.ToString());
                    }
                    else
                    {
                        AvatarCtrl.PlayAnim(AvatarAnim.Attack.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// mGridIndex is passed minus one, so grid index 1 is placed at index 0 of the position
        /// indicator.
        /// </summary>
        public void SyncAppearanPosByLogicPos()
        {
            (GameApp.Inst.CurrSceneMgr as MatchSceneManager)._positionIndicator.SetPositionByLogicPos(mCamp == PlayerCamp.PC_USER, mGridIndex - 1, mCurPos, mPlayerAvatar.transform);
        }

        public int mGridIndex;

        /// <summary>
        /// mID is not set here. It must be assigned through its setter before GetSkillDir or the
        /// pause calls can compare ids.
        /// </summary>
        public SkillPlayer(MatchLogicManager logicManager, MatchTeam team, PlayerCamp camp, MatchPlayerType t, string avatarName, int gridIndex)
        {
            mLogicManager = logicManager;
            mCamp = camp;
            mType = t;
            mAvatarName = avatarName;
            mUsePauseSkill = false;
            mGridIndex = gridIndex;
            mTeam = team;
            mCanUseSkillTime = 0;
        }

        /// <summary>
        /// Yields, for example, PLY2_17 for a user-camp player on grid index 2 with id 17, or
        /// ENY2_17 on the other camp. The grid index comes from the player attributes, not
        /// mGridIndex.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}{1}_{2}", mCamp == PlayerCamp.PC_USER ? "PLY" : "ENY", GetPlayerAttr().mBaseAttr.mGridIndex, mID);
        }

        public abstract PlayerInfo GetPlayerAttr();
        public abstract void OnSkillEnd(MatchSkill skl);
        public abstract int GetAttackValue();
        public abstract float GetMagicDefenceValue();
        public abstract float GetPhyDefenceValue();
        public abstract bool IsDead();
        public abstract bool IsInControl();
        public abstract void OnSkillPause(bool pause);
        /// <summary>
        /// Zero at construction, and reset to the attack CD on each UseSkill or
        /// UseImmediatelySkill.
        /// </summary>
        protected int mCanUseSkillTime;
        /// <summary>
        /// Filled only by UseSkill and emptied only by StopUseSkill. It is the list that
        /// PauseAnimal and the animation-finish handler inspect.
        /// </summary>
        protected List<SkillMethod> mCurSkillMethods = new List<SkillMethod>();
        protected AvatarController mPlayerAvatar;

        /// <summary>
        /// True only for the player that started the current skill pause, so that player is never
        /// frozen by it.
        /// </summary>
        bool mUsePauseSkill;
    }
}
