/*
 * Runs one cast skill tick by tick until it ends or is broken. The constructor resolves the
 * affected players and hands their transforms to the MagicWeaponAnimator. Each Update then
 * advances that animator by a fixed interval. Plain skills read timeline events from the avatar
 * state, while magic weapon skills step through the animator's return codes and start the
 * pre-cast, move and main animations in turn. Every RuntimeSubObj event becomes a skill unit in
 * SkillUnitManager, sharing this method's affected list and compute attributes. When the method is
 * finished or broken, Update returns true, which tells the owning manager to drop it.
 */
using System.Collections.Generic;
using ArtSharedDll;
using UnityEngine;

namespace Match
{
    public class SkillMethod
    {
        /// <summary>
        /// Captures everything Drive needs for the whole cast. The affected list and the compute
        /// attribute are fixed here and passed unchanged to every skill unit the method later
        /// creates.
        /// </summary>
        public SkillMethod(SkillPlayer att_pl, MatchSkill sk, SkillPlayer target_pl, SkillComputeAttr sa, SkillUnitManager um, MatchLogicManager logic, MagicWeaponAnimator sklAnimator)
        {
            mUnitManager = um;
            mLogic = logic;
            mAttackPlayer = att_pl;
            mTargetPlayer = target_pl;
            mSkill = sk;
            mComputeAttr = sa;
            mSklAnimator = sklAnimator;
            mPause = false;
            mBreak = false;
            // ConvertAll builds a new List<SkillPlayer>. Any entry the as cast cannot convert
            // becomes null, and the loop below skips nulls.
            mAffectedPlayers = mLogic.GetAffectedPlayers(att_pl, sk, target_pl, true)
                .ConvertAll<SkillPlayer>(item =>
                {
                    var spl = item as SkillPlayer;
                    return spl;
                });
            // Slots are indexed by each avatar's PosIdx, so a PosIdx outside 0 to 8 throws. Slots
            // with no affected player stay null when passed to Prepare.
            Transform[] avatarTransforms = new Transform[9];
            for (int i = 0, cnt = mAffectedPlayers?.Count ?? 0; i < cnt; ++i)
                if (mAffectedPlayers[i] != null)
                    avatarTransforms[mAffectedPlayers[i].AvatarCtrl.PosIdx] = mAffectedPlayers[i].AvatarCtrl.transform;
            // The flag is true only when the attacker is MPT_Main and the skill is ST_PetManual or
            // one of the three ST_MagicWeapon kinds listed.
            mSklAnimator.Prepare(avatarTransforms, att_pl.mType == MatchPlayerType.MPT_Main &&
                (sk.mType == SkillType.ST_PetManual || sk.mType == SkillType.ST_MagicWeaponBuddha ||
                sk.mType == SkillType.ST_MagicWeaponGod || sk.mType == SkillType.ST_MagicWeaponMonster));
        }

        SkillPlayer mAttackPlayer { get; set; }
        MatchSkill mSkill { get; set; }
        SkillComputeAttr mComputeAttr { get; set; }
        SkillPlayer mTargetPlayer { get; set; }
        List<SkillPlayer> mAffectedPlayers { get; set; }

        /// <summary>
        /// Returns true when the manager should remove this method. A broken method ends at once
        /// without driving. A paused one returns false, so it stays in the list but its animation
        /// does not advance.
        /// </summary>
        public bool Update()
        {
            if (mBreak)
                return true;

            if (mPause)
                return false;

            // The step is the fixed logic interval, not the real frame time, so the pace of the
            // skill does not depend on frame rate.
            return Drive(MatchLogicManager.mUpdateInterfal);
        }

        public void Pause(bool pause)
        {
            mPause = pause;
        }

        /// <summary>
        /// Aborts the skill mid-cast. Unlike Stop, it works for every skill type: it hides the
        /// weapon appearance if one exists, then disposes the animator.
        /// </summary>
        public void Break()
        {
            if (mSklAnimator != null)
            {
                AvatarAppearance temp = mSklAnimator.mwApp;
                if (temp != null)
                {
                    temp.RemoveAllEffect();
                    temp.avatarVisible = false;
                    temp.gameObject.SetActive(false);
                }
                mSklAnimator.Dispose();
                mSklAnimator = null;
            }
            // With mBreak set, the next Update returns true without calling Drive. This matters
            // because mSklAnimator is now null.
            mBreak = true;

            // A broken method never reaches the resume calls inside Drive, so a skill that paused
            // the match has to resume it here.
            if (mSkill.mPause)
            {
                mLogic.ResumeSkillPause(mAttackPlayer, false, mSkill);
            }

            // Discards this attacker's sub-objects that were queued but not yet launched. Units
            // already in flight keep running.
            mUnitManager.RemoveUnlauncedUnit(mAttackPlayer);
        }

        /// <summary>
        /// Compares by reference, so only the exact MatchSkill instance passed to the constructor
        /// matches.
        /// </summary>
        public bool CausedByMatchSkill(MatchSkill skl)
        {
            return mSkill == skl;
        }

        /// <summary>
        /// Used when the manager clears its whole list. It only hides the weapon (magic weapon
        /// skills only) and disposes the animator. There is no OnSkillEnd, no pause resume, and
        /// mBreak is not set.
        /// </summary>
        public void Stop()
        {
            if (MatchUtil.IsMagicWeaponSkill(mSkill.mType) && mSklAnimator != null)
            {
                AvatarAppearance temp = mSklAnimator.mwApp;
                if (temp != null)
                {
                    temp.RemoveAllEffect();
                    temp.avatarVisible = false;
                    temp.gameObject.SetActive(false);
                }
            }
            if (mSklAnimator != null)
                mSklAnimator.Dispose();
            mSklAnimator = null;
        }

        /// <summary>
        /// Advances the skill by driveTime and returns true once it is over. Plain skills end when
        /// their avatar state finishes. Magic weapon skills end on the AllDone return code. In
        /// every ending path the animator is disposed and nulled.
        /// </summary>
        bool Drive(int driveTime)
        {
            if (mSklAnimator == null)
            {
                LogWrapper.LogError("skill method can't drive null animation");
                return true;
            }

            // The interval is scaled by 0.001, so a driveTime of 50 becomes a 0.05 second step.
            float driveSecond = driveTime * 0.001f;

            if (!MatchUtil.IsMagicWeaponSkill(mSkill.mType))
            {
                var aniState = mSklAnimator.avatarState;
                // Update yields the timeline events reached during this step. A null avatar state
                // gives no events and ends the skill just below.
                List<TimeLineEvent> runtimeNode = aniState?.Update(driveSecond);
                if (runtimeNode != null)
                {
                    for (int i = 0; i < runtimeNode.Count; ++i)
                    {
                        if (runtimeNode[i].Catagory == TimeLineEventCatagory.RuntimeSubObj)
                        {
                            RuntimeSubObjInfo subOjb = ArtSharedDll.TypeCaster.TypeCastWithCheck<RuntimeSubObjInfo>(runtimeNode[i]);
                            // Each sub-object event creates one skill unit that shares the
                            // attacker, skill, affected list and compute attributes. The animation
                            // type is passed along so the unit can pick its launch appearance.
                            mUnitManager.AddSkillUnit(mAttackPlayer, mSkill, mAffectedPlayers, mComputeAttr, subOjb, mSklAnimator.mwAnimData.animType);
                        }
                    }
                }

                // A missing avatar state counts as finished, so a plain skill with no animation
                // ends on its first tick.
                if (aniState == null || aniState.IsAnimationAndEventsFinished())
                {
                    mSklAnimator.Dispose();
                    mSklAnimator = null;

                    // OnSkillEnd and the pause resume run exactly once, here, for non-weapon
                    // skills. Weapon skills do this in SubObjectEventFinished or AllDone, depending
                    // on the animation type.
                    mAttackPlayer.OnSkillEnd(mSkill);

                    if (mSkill.mPause)
                        mLogic.ResumeSkillPause(mAttackPlayer, false, mSkill);

                    return true;
                }
            }
            else
            {
                if (MatchUtil.IsMagicWeaponSkill(mSkill.mType))// magic weapon skill
                {
                    // The animator reports at most one return code per step, and each code
                    // triggers the next stage. Pre-cast follows weapon release, the move follows
                    // pre-cast, and the main clip follows the move.
                    MagicWeaponAnimator.Retcode retcode = mSklAnimator.Update(driveSecond);
                    switch (retcode)
                    {
                        case MagicWeaponAnimator.Retcode.None:
                            //No need to do anything!
                            break;

                        // Only Avatar_Melee ends the skill here. The other animation types
                        // have already done so at SubObjectEventFinished, so doing it again would call
                        // OnSkillEnd twice.
                        case MagicWeaponAnimator.Retcode.AllDone:
                            {
                                if (mSklAnimator.mwAnimData.animType == MWAnimType.Avatar_Melee)
                                {
                                    mAttackPlayer.OnSkillEnd(mSkill);

                                    if (mSkill.mPause)
                                        mLogic.ResumeSkillPause(mAttackPlayer, false, mSkill);
                                }
                                mSklAnimator.Dispose();
                                mSklAnimator = null;
                                return true;
                            }

                        // Plays the pre-cast clip on the magic weapon named by the skill. The
                        // resulting state is stored so the animator can report PreCastAnimFinished
                        // later.
                        case MagicWeaponAnimator.Retcode.ReleaseMagicWeapon:
                            //Play pre-cast animation
                            mSklAnimator.mwState = mAttackPlayer.AvatarCtrl.GetMagicWeapon(mSkill.mMagicSkillInfo.mAvatarName).PlayAnim(mSklAnimator.mwAnimData.preCastAnimName);
                            break;

                        case MagicWeaponAnimator.Retcode.PreCastAnimFinished:
                            // The two Weapon types move the weapon avatar, and Avatar_Melee moves
                            // the player avatar. Avatar_Ranged has no move stage here.
                            switch (mSklAnimator.mwAnimData.animType)
                            {
                                case MWAnimType.Weapon_Melee:
                                case MWAnimType.Weapon_Ranged:
                                    {
                                        var avatar = mAttackPlayer.AvatarCtrl.GetMagicWeapon(mSkill.mMagicSkillInfo.mAvatarName);

                                        //Play move animation
                                        var clip = avatar.appearance._avatarAnimation.GetClip(mSklAnimator.mwAnimData.moveAnimName);
                                        float clipLenth;
                                        // When adjustMoveLenByMoveAnimLen is set, the move length
                                        // is the clip length divided by preMoveSpeed, so a 1.2
                                        // second clip at speed 2 gives 0.6. Otherwise -1 is passed
                                        // to PlayAnim.
                                        if (clip == null) clipLenth = -1f;
                                        else clipLenth = clip.length;

                                        // use move anim's length / preMoveSpeed to set the spell arrive time
                                        mSklAnimator.SetMoveAnim(true, avatar.PlayAnim(mSklAnimator.mwAnimData.moveAnimName, null, 
                                            !mSklAnimator.mwAnimData.adjustMoveLenByMoveAnimLen ? -1f : clipLenth / mSklAnimator.mwAnimData.preMoveSpeed));
                                        break;
                                    }
                                case MWAnimType.Avatar_Ranged:
                                    break;
                                case MWAnimType.Avatar_Melee:
                                    //Play move animation
                                    mSklAnimator.avatarState = mAttackPlayer.AvatarCtrl.PlayAnim(mSklAnimator.mwAnimData.moveAnimName, null, false, false);
                                    break;
                            }

                            break;

                        // Starts the main skill clip. Weapon types play mwAnimationClip on the
                        // weapon, and Avatar types play combinedAnimationClip on the player. Both
                        // use the skill info so the clip's events can be reported.
                        case MagicWeaponAnimator.Retcode.PreMoveFinished:
                            switch (mSklAnimator.mwAnimData.animType)
                            {
                                case MWAnimType.Weapon_Melee:
                                case MWAnimType.Weapon_Ranged:
                                    //Play magic weapon animation
                                    mSklAnimator.mwState = mAttackPlayer.AvatarCtrl.GetMagicWeapon(mSkill.mMagicSkillInfo.mAvatarName)
                                        .PlayAnim(mSklAnimator.skillInfo.mwAnimationClip, mSklAnimator.skillInfo);
                                    break;
                                case MWAnimType.Avatar_Ranged:
                                case MWAnimType.Avatar_Melee:
                                    mSklAnimator.avatarState = mAttackPlayer.AvatarCtrl.PlayAnim(mSklAnimator.skillInfo.combinedAnimationClip, mSklAnimator.skillInfo, false, false);
                                    break;
                            }
                            break;

                        case MagicWeaponAnimator.Retcode.SubObjectEventFinished:
                            // Avatar_Melee defers OnSkillEnd to AllDone because its
                            // body animation is still playing at this point.
                            if (mSklAnimator.mwAnimData.animType != MWAnimType.Avatar_Melee)
                            {
                                mAttackPlayer.OnSkillEnd(mSkill);

                                if (mSkill.mPause)
                                    mLogic.ResumeSkillPause(mAttackPlayer, false, mSkill);
                            }
                            break;

                        case MagicWeaponAnimator.Retcode.PostMoveFinished:
                            //No need to do anything!
                            break;

                        // Returns control to the player avatar with the post-cast clip and hides
                        // the weapon. This is the same teardown Break and Stop apply to the weapon
                        // appearance.
                        case MagicWeaponAnimator.Retcode.AttackAndHideFinished:
                            //Play attacking animation
                            mAttackPlayer.AvatarCtrl.PlayAnim(mSklAnimator.mwAnimData.postCastAnimName, null, false, false);

                            //Hide magic weapon avatar
                            AvatarAppearance mwApp = mSklAnimator.mwApp;
                            if (mwApp != null)
                            {
                                mwApp.RemoveAllEffect();
                                mwApp.avatarVisible = false;
                                mwApp.gameObject.SetActive(false);
                            }

                            break;
                    }

                    // create all sub-objects
                    var soList = mSklAnimator.soList;
                    // Runs on every tick that did not return inside the switch. Because AllDone
                    // returns first, the disposed animator is never read here.
                    if (soList != null)
                    {
                        for (int i = 0; i < soList.Count; ++i)
                        {
                            if (soList[i].Catagory == TimeLineEventCatagory.RuntimeSubObj)
                            {
                                RuntimeSubObjInfo subOjb = ArtSharedDll.TypeCaster.TypeCastWithCheck<RuntimeSubObjInfo>(soList[i]);
                                mUnitManager.AddSkillUnit(mAttackPlayer, mSkill, mAffectedPlayers, mComputeAttr, subOjb, mSklAnimator.mwAnimData.animType);
                            }
                        }
                    }
                }
                else
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Set only by Pause. While true, Update skips Drive entirely.
        /// </summary>
        bool mPause;
        /// <summary>
        /// Set once by Break. There is no path that clears it.
        /// </summary>
        bool mBreak;
        SkillUnitManager mUnitManager;
        MatchLogicManager mLogic;
        MagicWeaponAnimator mSklAnimator;
    }
}
