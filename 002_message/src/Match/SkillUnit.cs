/*
 * Wraps one sub-object spawned by a skill's timeline and turns its hits into damage. The
 * constructor picks the appearance that launches the sub-object: the magic weapon's for the Weapon
 * types, and the attacker's for the Avatar types and non-weapon skills. Update advances the
 * sub-object by a fixed delta. On a Hit, the touched appearances are mapped back to players,
 * OnSkillAttack is applied to each, and the absorb animation starts for players who died after
 * dropping. The actual targets are then handed back to the sub-object. ReplaceAffectedPlayer lets
 * a summon take over a target so that later hits still resolve.
 */
using System;
using System.Collections.Generic;
using ArtSharedDll;
using UnityEngine;

namespace Match
{
    public class SkillUnit
    {
        public SkillUnit(SkillPlayer att_pl, MatchSkill sk, List<SkillPlayer> affected, SkillComputeAttr sa, MatchLogicManager logic, SkillUnitManager parent, RuntimeSubObjInfo soInfo, MWAnimType mwAnimType)
        {
            mAttackPlayer = att_pl;
            mAffectedPlayers = affected;
            mSkill = sk;
            mComputeAttr = sa;
            mLogic = logic;
            mParent = parent;
            mSOInfo = soInfo;

            // The appearance list follows the same order as mAffectedPlayers. Every affected
            // player must have an avatar controller, or this throws.
            List<AvatarAppearance> spList = new List<AvatarAppearance>(mAffectedPlayers.Count);
            for (int i = 0; i < mAffectedPlayers.Count; ++i)
            {
                spList.Add(mAffectedPlayers[i].AvatarCtrl.Appearance);
            }

            // The scene position fetched here is passed to the factory as the default root for the
            // sub-object.
            Vector3 defaultRoot = mLogic.mSceneManager.GetAvatarWorldPosition(true, 4);
            if (MatchUtil.IsMagicWeaponSkill(mSkill.mType))
            {
                switch(mwAnimType)
                {
                    case MWAnimType.Avatar_Melee:
                    case MWAnimType.Avatar_Ranged:
                        mSubObj = SubObjectFactory.CreateSubObject(soInfo, att_pl.AvatarCtrl.Appearance, spList, Vector3.zero, defaultRoot);
                        break;
                    case MWAnimType.Weapon_Melee:
                    case MWAnimType.Weapon_Ranged:
                        mSubObj = SubObjectFactory.CreateSubObject(soInfo, att_pl.AvatarCtrl.GetMagicWeapon(mSkill.mMagicSkillInfo.mAvatarName).appearance, spList, Vector3.zero, defaultRoot);
                        break;
                }
            }
            else
            {
                mSubObj = SubObjectFactory.CreateSubObject(soInfo, att_pl.AvatarCtrl.Appearance, spList, Vector3.zero, defaultRoot);
            }
        }

        public SkillPlayer mAttackPlayer
        { get; private set; }

        public List<SkillPlayer> mAffectedPlayers
        { get; private set; }

        public MatchSkill mSkill
        {
            get; private set;
        }

        public SkillComputeAttr mComputeAttr
        { get; private set; }

        // summon back door
        public void ReplaceAffectedPlayer(SkillPlayer oldOne, SkillPlayer newOne)
        {
            // Every entry equal to oldOne is swapped for newOne, and a second match logs an error.
            // The old appearance is recorded so that a hit on the old avatar still finds the new
            // player.
            bool doneReplace = false;
            for (int i = 0; i < mAffectedPlayers.Count; ++i)
            {
                if (mAffectedPlayers[i] == oldOne)
                {
                    if (doneReplace)
                        LogWrapper.LogError("summon replacement already occured");

                    mAffectedPlayers[i] = newOne;
                    doneReplace = true;
                    if (mAffetecdPlayerReplaycement == null)
                        mAffetecdPlayerReplaycement = new Dictionary<AvatarAppearance, SkillPlayer>();
                    mAffetecdPlayerReplaycement.Add(oldOne.AvatarCtrl.Appearance, newOne);
                }
            }
        }

        /// <summary>
        /// Any status other than Prepare counts as launched, including finished or dying
        /// sub-objects.
        /// </summary>
        public bool IsLaunched()
        {
            return mSubObj.GetStatus() != SubObjectCtrlBase.Status.Prepare;
        }

        /// <summary>
        /// Returns true only when the sub-object reports Die. A paused unit neither advances nor
        /// reports.
        /// </summary>
        public bool Update()
        {
            if (mIsPaused)
                return false;
            SubObjectCtrlBase.UpdateResult updateRet;
            List<AvatarAppearance> targetHit = mSubObj.Update(MatchLogicManager.UPDATE_DELTA, out updateRet);
            switch (updateRet)
            {
                case SubObjectCtrlBase.UpdateResult.Continue:
                    break;
                case SubObjectCtrlBase.UpdateResult.Hit:
                    // DoHit receives only the appearances that were actually damaged, which can
                    // differ from what the sub-object touched.
                    mSubObj.DoHit(DoCollision(targetHit));
                    break;
                case SubObjectCtrlBase.UpdateResult.Die:
                    return true;
            }

            return false;
        }

        public void SetPauseState(bool pause)
        {
            mIsPaused = pause;
            if (pause)
            {
                mSubObj.Pause();
            }
            else
            {
                mSubObj.Resume();
            }
        }

        /// <summary>
        /// Splits by target count type. A single-target hit is widened to the skill's whole area
        /// around the touched player. A multi-target hit damages each touched player that is still
        /// alive.
        /// </summary>
        List<AvatarAppearance> DoCollision(List<AvatarAppearance> targetHit)
        {
            if (mSOInfo.subObjInfo.TargetCountType() == SubObjTargetCountType.SingleTarget)
            {
                // single target
                List<AvatarAppearance> actualHitTargets = new List<AvatarAppearance>();
                if (targetHit.Count > 1)
                {
                    LogWrapper.LogError("single target subObj hit multiple target");
                }
                // The area is re-queried around the first touched player with dead players
                // included. A second touched appearance only triggers the log above.
                List<LogicPlayer> updateTargetList = mLogic.GetAffectedPlayers(mAttackPlayer, mSkill, FindFightPlayer(targetHit[0]), withoutDead: false);
                // Drops nulls and dead players, unless a dead player was already affected when the
                // skill was cast. Those still take the hit.
                updateTargetList.RemoveAll(item => item == null || (item.IsDead() && !mAffectedPlayers.Contains(item)));

                for (int i = 0; i < updateTargetList.Count; ++i)
                {
                    mLogic.OnSkillAttack(mAttackPlayer, updateTargetList[i], mSkill, mComputeAttr);
                    CheckRedundantHit(updateTargetList[i].mGridIndex);
                    actualHitTargets.Add(updateTargetList[i].AvatarCtrl.Appearance);

                    // Absorb plays only for a target that is dead after this hit, has already
                    // dropped, and whose parent skill defines at least one absorb entity. Only the
                    // first entity is used.
                    if (updateTargetList[i].IsDead() && updateTargetList[i].mAlreadyDropped && mSOInfo.subObjInfo.parentSkill.absorbEntityInfo.Count > 0)
                    {
                        // The template id and fragment flag are read now, so the completion
                        // callback uses values from the moment of the hit.
                        int tempId = updateTargetList[i].GetPlayerAttr().mBaseAttr.mTemplateId;
                        bool isFragment = (updateTargetList[i].GetPlayerAttr().mDropInfo.mDropType == Match.PlayerDropType.PDT_Chip);
                        updateTargetList[i].AvatarCtrl.Appearance.DieAndAbsorbAway(mSubObj.AbsorbNode,
                            mSOInfo.subObjInfo.parentSkill.absorbEntityInfo[0],
                            () =>
                            {
                                AbsorbHeroComplete(tempId, isFragment);
                            });

                        mLogic.SetAbsorbHeroDelay(2.0f);
                    }
                }
        
                return actualHitTargets;
            }
            else
            {
                // multi target
                List<AvatarAppearance> actualHitTargets = new List<AvatarAppearance>();

                // A touched appearance that cannot be mapped, or whose player is already dead, is
                // skipped and not reported as hit.
                for (int i = 0; i < targetHit.Count; ++i)
                {
                    SkillPlayer hitPlayer = FindFightPlayer(targetHit[i]);
                    if (hitPlayer != null && !hitPlayer.IsDead())
                    {
                        mLogic.OnSkillAttack(mAttackPlayer, hitPlayer, mSkill, mComputeAttr);
                        CheckRedundantHit(hitPlayer.mGridIndex);
                        actualHitTargets.Add(hitPlayer.AvatarCtrl.Appearance);

                        bool isAlreadyDrop = false;
                        LogicPlayer logicPlayer = hitPlayer as LogicPlayer;
                        if(logicPlayer != null)
                        {
                            if(logicPlayer.mAlreadyDropped)
                            {
                                isAlreadyDrop = true;
                            }
                        }

                        // Checked after OnSkillAttack, so it catches a player killed by this very
                        // hit.
                        if (hitPlayer.IsDead())
                        {
                            if (isAlreadyDrop && mSOInfo.subObjInfo.parentSkill != null && mSOInfo.subObjInfo.parentSkill.absorbEntityInfo.Count>0)
                            {
                                int tempId = hitPlayer.GetPlayerAttr().mBaseAttr.mTemplateId;
                                bool isFragment = (hitPlayer.GetPlayerAttr().mDropInfo.mDropType == Match.PlayerDropType.PDT_Chip);
                                hitPlayer.AvatarCtrl.Appearance.DieAndAbsorbAway(mSubObj.AbsorbNode,
                                    mSOInfo.subObjInfo.parentSkill.absorbEntityInfo[0],
                                    () =>
                                    {
                                        AbsorbHeroComplete(tempId, isFragment);
                                    });

                                mLogic.SetAbsorbHeroDelay(2.0f);
                            }
                        }
                    }
                }
                return actualHitTargets;
            }
        }

        /// <summary>
        /// Looks up the dead player's template. If one is found, it plays the drop animation at the
        /// attacker's HP position, using the template head and the fragment flag.
        /// </summary>
        void AbsorbHeroComplete(int tempId, bool isFragment)
        {
            GeneralsTemplate gt = GameApp.Inst.ModuleMgr.GetModule<IGenerals>().GetGeneralsTemplate(tempId);
            if (gt != null)
            {
                mLogic.playAbsorbDropItemAnimation(mAttackPlayer.AvatarCtrl.HpPosition, isFragment, gt.mHead);
            }
        }

        /// <summary>
        /// Records each grid index this unit hits. A repeat is logged but still damaged, because
        /// the callers do not check the result.
        /// </summary>
        void CheckRedundantHit(int playerId)
        {
            if (mPlayerAlreadyHit.Contains(playerId))
            {
                LogWrapper.LogError("player is hit multiple times by one sub obj", playerId, mAttackPlayer.AvatarCtrl.name, mSkill.mName);
            }
            else
            {
                mPlayerAlreadyHit.Add(playerId);
            }
        }

        /// <summary>
        /// Matches through the appearance's owning controller first, then through the summon
        /// replacement map. Returns null after logging when neither matches.
        /// </summary>
        SkillPlayer FindFightPlayer(AvatarAppearance app)
        {
            for (int i = 0; i < mAffectedPlayers.Count; ++i)
            {
                if (mAffectedPlayers[i].AvatarCtrl == app.ownerFightPlayer)
                {
                    return mAffectedPlayers[i];
                }
            }

            if (mAffetecdPlayerReplaycement != null && mAffetecdPlayerReplaycement.ContainsKey(app))
            {
                return mAffetecdPlayerReplaycement[app];
            }

            LogWrapper.LogError("avatar on hit can't be found in skill unit");
            return null;
        }

        /// <summary>
        /// Releases the sub-object. The unit must not be updated afterwards.
        /// </summary>
        public void Dispose()
        {
            mSubObj.Dispose();
        }

        MatchLogicManager mLogic;
        SkillUnitManager mParent;
        RuntimeSubObjInfo mSOInfo;
        SubObjectCtrlBase mSubObj;

        /// <summary>
        /// Set only through SetPauseState, which also pauses or resumes the sub-object itself.
        /// </summary>
        bool mIsPaused = false;

        // update:: summon back door
        Dictionary<AvatarAppearance, SkillPlayer> mAffetecdPlayerReplaycement;

        /// <summary>
        /// Holds grid indices rather than ids, since both callers pass mGridIndex.
        /// </summary>
        List<int> mPlayerAlreadyHit = new List<int>();
    }
}
