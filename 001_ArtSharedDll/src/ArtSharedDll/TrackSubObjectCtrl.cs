/*
 * Drives one missile-style sub-object through three states. In Prepare, the main effect timeline
 * plays while a scaled countdown runs to launch. In Launched, the object moves along a
 * fixed-length line on world x, optionally bent by a curve, and reports each target whose
 * precomputed hit time has been reached. In HitConfirmed, hit timelines play until all are
 * finished. Update is the per-frame entry point; it returns the avatars hit this frame plus an
 * UpdateResult. DoHit builds one world-space node per given target and shares it between two new
 * timelines.
 */
namespace ArtSharedDll
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityExtension;

    /// <summary>
    /// 命中流程：
    /// 发射：主动特效，子对象位置
    /// 飞行：飞行动画（循环），子对象位置
    /// 检测命中
    /// 命中：与Ariese流程类似
    /// </summary>
    public class TrackSubObjectCtrl : SubObjectCtrlBase
    {
        /// <summary>
        /// Pairs a target with the flight time after launch at which it counts as hit. The time
        /// stays 0 until DoLaunch computes it.
        /// </summary>
        private class HitTimeTarget
        {
            public float time;
            public AvatarAppearance target;
            public HitTimeTarget(float t, AvatarAppearance tar)
            {
                time = t; target = tar;
            }
        }

        MissileSubObjectInfo mInfo;
        TimeLine mMainFXTimeline;
        
        /// <summary>
        /// Multiplies dt only while counting down to launch.
        /// </summary>
        float mTimeScaleBeforeLaunch;
        float mTimeLeftBeforeLaunch;
        /// <summary>
        /// Flight time in seconds. mMoveTimePassed / mMoveDuration is the flight progress, which
        /// runs from 0 to 1.
        /// </summary>
        float mMoveDuration;
        float mMoveTimePassed;
        
        Vector3 mSrcPos, mDstPos;

        /// <summary>
        /// Targets not yet reported. Each is removed when reported, so no target is returned twice.
        /// </summary>
        LinkedList<HitTimeTarget> mHitTarget = new LinkedList<HitTimeTarget>();
        /// <summary>
        /// Each DoHit call adds one key here and one in mMovableFxTimeline, both with lists of the
        /// same nodes.
        /// </summary>
        Dictionary<TimeLine, List<Transform>> mHitEffectTargets = new Dictionary<TimeLine, List<Transform>>();  
        Dictionary<TimeLine, List<Transform>> mMovableFxTimeline = new Dictionary<TimeLine, List<Transform>>();
        bool mPause = false;
        /// <summary>
        /// A value of 0 turns off the curve offset in UpdateMovement.
        /// </summary>
        float mCurveRuntimeScale = 1.0f;

        public TrackSubObjectCtrl(RuntimeSubObjInfo soInfo, AvatarAppearance srcAvatar, List<AvatarAppearance> dstAvatars) : base(srcAvatar, soInfo.subObjTimePos, (srcAvatar.gameObject.layer))
        {
            // The layer passed to the base comes from the source avatar's GameObject. Every target
            // starts with hit time 0 until launch.
            mInfo = TypeCaster.TypeCastWithCheck<MissileSubObjectInfo>(soInfo.subObjInfo);
            mTimeLeftBeforeLaunch = mSubTimePos.launchAfterCreation;
            mTimeScaleBeforeLaunch = soInfo.timeScaleBeforeLaunch;

            // A short flight skips the curve. For example, a length of 2 with a minimum of 3 gives
            // scale 0 and a straight path.
            if (mInfo.attackLengthOnMultipleTarget < mInfo.minXDistToUseCustomCurve) mCurveRuntimeScale = 0.0f;

            mMainFXTimeline = new TimeLine(mInfo.mainFx);
            mGO.name = string.Format("SubObj_{0}_{1}", mInfo.SOType, mInfo.sortId);
            SetSrcPos(srcAvatar);

            if (dstAvatars != null)
            {
                for (int i = 0; i < dstAvatars.Count; ++i) mHitTarget.AddLast(new HitTimeTarget(0.0f, dstAvatars[i]));
            }

            // Only an exact zero launches at once. Any positive delay waits for Update in the
            // Prepare state.
            if (mTimeLeftBeforeLaunch == 0.0f) DoLaunch();
        }

        /// <summary>
        /// Places the object before launch under the named bone's attach node, or under the avatar
        /// root if none is found. Its position comes from the avatar root's matrix, not the bone's,
        /// and its rotation is the avatar rotation times the offset. Mirroring negates offset x and
        /// the quaternion's y and z, which reflects the rotation across the plane normal to x.
        /// </summary>
        void SetSrcPos(AvatarAppearance srcAvatar)
        {
            Vector3 offset = mSubTimePos.offsetPosAtRuntime;
            var rotation = Quaternion.Euler(mSubTimePos.offsetEulerAtRuntime);
            if (srcAvatar.mirrorEnabled)
            {
                offset.x = -offset.x;
                rotation.Set(rotation.x, -rotation.y, -rotation.z, rotation.w); //原来是看着z, 现在是x
            }

            Transform boneOrSrcRoot = srcAvatar.GetAttachNodeUnderBone(mSubTimePos.parentBone);
            if (boneOrSrcRoot == null) boneOrSrcRoot = srcAvatar.transform;
            // Parenting before setting the world pose is safe, since the pose is then written in
            // world space. With placeInWorld, the reparent to the world root keeps that world
            // pose.
            mGO.transform.parent = boneOrSrcRoot;
            mGO.transform.position = srcAvatar.transform.localToWorldMatrix.MultiplyPoint(offset);
            mGO.transform.rotation = srcAvatar.transform.rotation * rotation;
            if (mSubTimePos.placeInWorld) mGO.transform.parent = AvatarAppearance.SkillSystemWorldRootNode;
        }

        public void DoLaunch()
        {
            // The object is parented under the avatar only so launchPos is read in the avatar's
            // local space. The next reparent to the world root keeps that world position.
            mGO.transform.parent = mSrcAvatar.transform;
            if (!mSrcAvatar.mirrorEnabled)
                mGO.transform.localPosition = mSubTimePos.launchPos;
            else
                mGO.transform.localPosition = new Vector3(-mSubTimePos.launchPos.x, mSubTimePos.launchPos.y, mSubTimePos.launchPos.z);

            mGO.transform.parent = AvatarAppearance.SkillSystemWorldRootNode;
            mStatus = Status.Launched;
            mSrcPos = mGO.transform.position;
            mDstPos = mSrcPos;
            // The destination lies attackLengthOnMultipleTarget along world x, on the negative
            // side when mIsCasterMirrored is set. The object then faces along this line.
            mDstPos += mIsCasterMirrored ? new Vector3(-mInfo.attackLengthOnMultipleTarget, 0, 0)
                                         : new Vector3(mInfo.attackLengthOnMultipleTarget, 0, 0);
            mGO.transform.forward = mDstPos - mSrcPos;
            mMoveTimePassed = 0.0f;
            // For example, a length of 10 at speed 5 gives a 2-second flight.
            mMoveDuration = mInfo.attackLengthOnMultipleTarget / mInfo.speed;

            //对目标的攻击时间 = 离发射点距离/speed - missile长度/speed = (d-l)/s
            if (mHitTarget.Count > 0)
            {
                for (var it = mHitTarget.First; it != null; it = it.Next)
                {
                    // Only x distance counts, and the result is clamped at 0. A target 6 away with
                    // missile length 1 and speed 5 gets (6 - 1) / 5 = 1 s. A target within
                    // missileLength of the launch point gets 0.
                    it.Value.time = Mathf.Abs(it.Value.target.transform.position.x - mSrcPos.x) / mInfo.speed;
                    it.Value.time = Math.Max(0.0f, it.Value.time - mInfo.missileLength / mInfo.speed);
                }
            }
        }

        /// <summary>
        /// Destroys the effects, the object and every hit node from DoHit, then sets both
        /// dictionaries to null. Update must not be called afterwards.
        /// </summary>
        public override void Dispose()
        {
            mEffManager.Dispose();
            UnityEngine.Object.Destroy(mGO);
            foreach (KeyValuePair<TimeLine, List<Transform>> p in mHitEffectTargets)
            {
                for (int i = 0; i < p.Value.Count; ++i) UnityEngine.Object.Destroy(p.Value[i].gameObject);
            }
            foreach (KeyValuePair<TimeLine, List<Transform>> p in mMovableFxTimeline)
            {
                for (int i = 0; i < p.Value.Count; ++i) UnityEngine.Object.Destroy(p.Value[i].gameObject);
            }
            mHitEffectTargets = null;
            mMovableFxTimeline = null;
        }

        public override void DoHit(List<AvatarAppearance> targets)
        {
            // Null or empty input adds no timelines.
            if (targets == null || targets.Count == 0) return;
            TimeLine tl = new TimeLine(mInfo.eventsAfterHit);
            mHitEffectTargets.Add(tl, new List<Transform>());
            // Each call creates fresh TimeLine keys, so repeated hits each get their own timelines
            // and nodes.
            TimeLine tl2 = new TimeLine(mInfo.movableHifFx);
            mMovableFxTimeline.Add(tl2, new List<Transform>());

            for (int i = 0; i < targets.Count; ++i)
            {
                if (targets[i] == null) continue;
                // Each node sits at the hit part's world position when the hit happens, faces
                // world forward and uses the missile's layer. Null targets are skipped.
                Transform hitNode = targets[i].GetHitPartTransform(mInfo.ConvertHitFxPosTypeToHitTarget());
                var new_go = new GameObject();
                new_go.transform.SetParentAndClearLocal(AvatarAppearance.SkillSystemWorldRootNode);
                new_go.name = string.Format("{0}_hitEffect_{1}", mGO.name, targets[i].name);
                new_go.transform.position = hitNode.position;
                new_go.transform.forward = Vector3.forward;
                new_go.SetLayer(mGO.layer);
                mHitEffectTargets[tl].Add(new_go.transform);
                mMovableFxTimeline[tl2].Add(new_go.transform);
            }
        }

        public override void Pause()
        {
            // Update checks this flag first. Hit timelines are not paused here; they are just not
            // advanced while it is set.
            mPause = true;
            mMainFXTimeline.Pause();
            mEffManager.Pause();
        }

        public override void Resume()
        {
            mPause = false;
            mMainFXTimeline.Resume();
            mEffManager.Resume();
        }

        /// <summary>
        /// While progress is at most 1, the object is moved and due targets are reported. Once
        /// flight time passes the duration, the state becomes HitConfirmed, the main effects stop,
        /// and every remaining target is reported at once. So a target is still reported at the end
        /// even if the progress curve never passed its hit time.
        /// </summary>
        private List<AvatarAppearance> UpdateMovement(float dt, out UpdateResult ures)
        {
            mMoveTimePassed += dt;
            List<AvatarAppearance> hitAvatars = null;
            if (mMoveTimePassed <= mMoveDuration)
            {
                // The lerp factor is the flight progress, from 0 to 1. The curve offset is applied
                // on top of it when enabled.
                Vector3 srcToDst = GameHelper.Lerp(mSrcPos, mDstPos, mMoveTimePassed / mMoveDuration);
                if (mCurveRuntimeScale > 0.0f) srcToDst = MissileUtil.ComputeCurveOffset(srcToDst, mInfo, mCurveRuntimeScale, mMoveTimePassed / mMoveDuration, mSrcPos, mDstPos);
                mGO.transform.position = srcToDst;
                ures = UpdateResult.Continue;
                var it = mHitTarget.First;
                while (it != null)
                {
                    // The strict comparison matters: with duration 2 and a curve value of 0.5 at
                    // this progress, the limit is 1 s. A target whose time is exactly 1 waits for
                    // a later frame.
                    if (it.Value.time < mInfo.progressOffsetCurve.Evaluate(mMoveTimePassed / mMoveDuration) * mMoveDuration)
                    {
                        if (hitAvatars == null) hitAvatars = new List<AvatarAppearance>();
                        hitAvatars.Add(it.Value.target);
                        ures = UpdateResult.Hit;
                        
                        // The next node is taken before removal so the walk continues past the
                        // removed node.
                        LinkedListNode<HitTimeTarget> temp = it;
                        it = it.Next;
                        mHitTarget.Remove(temp);
                    }
                    else it = it.Next;
                }
                return hitAvatars;
            }
            else
            {
                mStatus = Status.HitConfirmed;
                mEffManager.StopFxFromTimeline(mMainFXTimeline);
                ures = UpdateResult.Continue;
                if (mHitTarget.Count > 0)
                {
                    ures = UpdateResult.Hit;
                    hitAvatars = new List<AvatarAppearance>();
                    for (var it = mHitTarget.First; it != null; it = it.Next)
                    {
                        hitAvatars.Add(it.Value.target);
                    }
                    mHitTarget.Clear();
                }
                return hitAvatars;
            }
        }

        private void UpdateHitEffectTimeline(float dt)
        {
            // Returns early before the first DoHit call, when both dictionaries are empty.
            if (mHitEffectTargets.Count <= 0 && mMovableFxTimeline.Count <= 0) return;
            foreach (KeyValuePair<TimeLine, List<Transform>> p in mHitEffectTargets) UpdateTimeline(p.Key, dt, p.Value, null);
            // Movable-fx timelines get mAbsorbNode as the last argument; hit-event timelines get
            // null.
            foreach (KeyValuePair<TimeLine, List<Transform>> p in mMovableFxTimeline) UpdateTimeline(p.Key, dt, p.Value, mAbsorbNode);
        }

        /// <summary>
        /// Gives Die only when every timeline in both dictionaries has no untriggered event and all
        /// its effects should be dead. With no DoHit calls both loops are empty, so the result is
        /// Die right away.
        /// </summary>
        private void CheckFinish(out UpdateResult ures)
        {
            //没有未执行 已经到时间（不空跑一段时间）的事件
            foreach (KeyValuePair<TimeLine, List<Transform>> p in mHitEffectTargets)
            {
                if (p.Key.HaveUntriggeredEvent() || !p.Key.IsAllEffectShouldBeDead())
                {
                    ures = UpdateResult.Continue;
                    return;
                }
            }
            foreach (KeyValuePair<TimeLine, List<Transform>> p in mMovableFxTimeline)
            {
                if (p.Key.HaveUntriggeredEvent() || !p.Key.IsAllEffectShouldBeDead())
                {
                    ures = UpdateResult.Continue;
                    return;
                }
            }
            ures = UpdateResult.Die;
        }

        public override List<AvatarAppearance> Update(float dt, out UpdateResult ures)
        {
            // While paused, dt is dropped, not saved up, and the effect manager is not updated
            // either.
            if (mPause)
            {
                ures = UpdateResult.Continue;
                return null;
            }
            mEffManager.Update(dt);
            ures = UpdateResult.Continue;
            if (mStatus == Status.Prepare)
            {
                UpdateTimeline(mMainFXTimeline, dt, mEffectParent);
                // The countdown is scaled. For example, a delay of 0.5 with scale 2 launches after
                // 0.25 s of dt. Movement starts on the Update after launch.
                mTimeLeftBeforeLaunch -= dt * mTimeScaleBeforeLaunch;
                if (mTimeLeftBeforeLaunch <= 0.0f) DoLaunch();
                ures = UpdateResult.Continue;
                return null;
            }
            else if (mStatus == Status.Launched)
            {
                // The main timeline keeps playing during flight until UpdateMovement stops it on
                // reaching the end.
                UpdateTimeline(mMainFXTimeline, dt, mEffectParent);
                UpdateHitEffectTimeline(dt);
                return UpdateMovement(dt, out ures);
            }
            else if (mStatus == Status.HitConfirmed)
            {
                UpdateHitEffectTimeline(dt);
                CheckFinish(out ures);
                return null;
            }

            // Any other status returns null with Continue.
            return null;
        }
    }
}
