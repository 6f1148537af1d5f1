/*
 * Drives one sub-object from creation to removal. The constructor places a GameObject either at
 * the first target's hit part, at the destination, or at an AOE-derived point. Update then steps a
 * state machine. Prepare runs the pre-launch timeline until a scaled countdown expires. Launched
 * runs the post-launch timeline until its time passes hitTriggerTime, then returns the targets
 * with Hit. JustHit waits until the owner calls DoHit, which builds the after-hit anchors and
 * timelines. HitConfirmed ends in Die once every timeline is spent or effects are disabled. Pause
 * freezes Update and the effect manager together.
 */
using UnityEngine;
using UnityExtension;
using System.Collections.Generic;
using System;

namespace ArtSharedDll
{
    public class AriseSubObjectCtrl : SubObjectCtrlBase
    {
        private AriseSubObjectInfo mInfo;
        private TimeLine mTimeLineAfterCreation;
        private TimeLine mTimeLineAfterLaunch;
        private TimeLine mTimeLineAfterHit;
        private TimeLine mTimeLineMovableHitFx;
        private float mTimeScaleBeforeLaunch;
        /// <summary>
        /// Counts down from the creation-to-launch delay, decreasing by dt times
        /// mTimeScaleBeforeLaunch each Prepare frame.
        /// </summary>
        private float mTimeLeftBeforeLaunch;

        bool mPause = false;

        List<AvatarAppearance> mTargetAvatarList;
        
        /// <summary>
        /// Filled by DoHit with one child anchor per target; the after-hit timeline plays its
        /// effects under these.
        /// </summary>
        protected List<Transform> mEffectParentAfterHit = new List<Transform>();

        public AriseSubObjectCtrl(RuntimeSubObjInfo info, AvatarAppearance srcAvatar, IEnumerable<AvatarAppearance> targetAvatar, Vector3 dstPos, Vector3 mainCharOriginPos)
            : base(srcAvatar, info.subObjTimePos, srcAvatar.gameObject.layer)
        {
            mInfo = TypeCaster.TypeCastWithCheck<AriseSubObjectInfo>(info.subObjInfo);
            mTimeLeftBeforeLaunch = mSubTimePos.launchAfterCreation;
            mTimeScaleBeforeLaunch = info.timeScaleBeforeLaunch;
            // The list copy is what Update returns at the hit moment, so later changes to the
            // caller's collection do not affect it.
            mTargetAvatarList = new List<AvatarAppearance>(targetAvatar);

            mGO.name = string.Format("SubObj_{0}_{1}", mInfo.SOType, mInfo.sortId);

            switch (mInfo.subType)
            {
                case AriseSubObjectInfo.AriseSubType.Single:
                case AriseSubObjectInfo.AriseSubType.Multiple:
                    // An empty target collection falls back to the destination position.
                    mGO.transform.position = targetAvatar != null && mTargetAvatarList.Count > 0 ?
                        mTargetAvatarList[0].GetHitPartTransform(mInfo.hitTarget).position :
                        dstPos;
                    break;
                // AOE uses the base helper with every target, the hit part, the main character's
                // original position and the destination, instead of a single target's part.
                case AriseSubObjectInfo.AriseSubType.AOE:
                    mGO.transform.position = ComputeTargetPosForAOE(mTargetAvatarList, mInfo.hitTarget, mainCharOriginPos, dstPos);
                    break;
            }

            // Whatever the placement case, the object faces world forward, so effects parented to
            // it share a fixed orientation.
            mGO.transform.forward = Vector3.forward;

            mTimeLineAfterCreation = new TimeLine(mInfo.eventsBeforeLaunch);

            // A zero delay launches inside the constructor, so the first Update already finds the
            // Launched state.
            if (mTimeLeftBeforeLaunch == 0)
                DoLaunch();
        }

        /// <summary>
        /// Nothing should be called after this, because Update and DoHit dereference the info and
        /// timelines cleared here.
        /// </summary>
        public override void Dispose()
        {
            mInfo = null;
            mTimeLineAfterLaunch = null;
            mTimeLineAfterCreation = null;
            mTimeLineAfterHit = null;
            mEffectParent = null;
            mEffectParentAfterHit = null;

            mEffManager.Dispose();

            UnityEngine.Object.Destroy(mGO);
        }

        /// <summary>
        /// Expected in reply to a Hit result, while the state is JustHit; until then Update
        /// advances no timeline.
        /// </summary>
        public override void DoHit(List<AvatarAppearance> targets)
        {
            mStatus = Status.HitConfirmed;
            mTimeLineAfterHit = new TimeLine(mInfo.eventsAfterHit);
            // The movable hit-effect timeline exists only when the container has runtime events;
            // Update tests it for null.
            if (mInfo.movableHifFx.RuntimeEventCount > 0) mTimeLineMovableHitFx = new TimeLine(mInfo.movableHifFx);

            if(targets != null)
            {
                for (int i = 0; i < targets.Count; ++i)
                {
                    // Anchors use the resolved effect part, which is either hitTarget or a fixed
                    // Top, Body or Foot part, as ConvertHitFxPosTypeToHitTarget decides.
                    var tsf = targets[i].GetHitPartTransform(mInfo.ConvertHitFxPosTypeToHitTarget());

                    GameObject go = new GameObject();
                    go.name = string.Format("hit {0}", targets[i].name);
                    // Parenting to mGO means Dispose's Destroy of mGO also removes every anchor.
                    go.transform.parent = mGO.transform;
                    go.transform.position = tsf.position;
                    go.transform.forward = Vector3.forward;

                    RuntimeExtension.SetLayer(go, mGO.layer);

                    mEffectParentAfterHit.Add(go.transform);
                }
            }
        }

        private void DoLaunch()
        {
            if (mInfo == null)
            {
                LogWrapper.LogError("arise subObj info is null");
                mStatus = Status.Die;
                return;
            }
            
            // A near-zero tick of the pre-launch timeline is its only update when the launch
            // happens in the constructor, before any Update call.
            UpdateTimeline(mTimeLineAfterCreation, 0.000001f, mEffectParent);

            mStatus = Status.Launched;
            mTimeLineAfterLaunch = new TimeLine(mInfo.eventsBeforeHit);

        }

        /// <summary>
        /// Returns a non-null list only on the frame of the Hit transition; every other path
        /// returns null.
        /// </summary>
        public override List<AvatarAppearance> Update(float dt, out UpdateResult ures)
        {
            if (mPause)
            {
                ures = UpdateResult.Continue;
                return null;
            }

            mEffManager.Update(dt);
            
            ures = UpdateResult.Continue;

            if (mStatus == Status.Prepare)
            {
                UpdateTimeline(mTimeLineAfterCreation, dt, mEffectParent);
                
                // Example: delay 1, scale 2, dt 0.1 removes 0.2 per frame, so the launch happens
                // on the fifth Prepare frame.
                mTimeLeftBeforeLaunch -= dt * mTimeScaleBeforeLaunch;
                if (mTimeLeftBeforeLaunch <= 0)
                    DoLaunch();

            }
            else if (mStatus == Status.Launched)
            {
                UpdateTimeline(mTimeLineAfterLaunch, dt, mEffectParent);

                // The comparison is strict, so with hitTriggerTime 1 the hit fires on the first
                // frame the timeline time exceeds 1.
                if (mTimeLineAfterLaunch.GetTime() > mInfo.hitTriggerTime)
                {
                    mStatus = Status.JustHit;

                    ures = UpdateResult.Hit;
                    return new List<AvatarAppearance>(mTargetAvatarList);
                }
            }
            else if(mStatus == Status.JustHit)
            {
                
            }
            else if (mStatus == Status.HitConfirmed)
            {
                // The launch timeline keeps running after the hit, so its effects finish alongside
                // the after-hit ones.
                UpdateTimeline(mTimeLineAfterLaunch, dt, mEffectParent);
                UpdateTimeline(mTimeLineAfterHit, dt, mEffectParentAfterHit);
                // Only the movable timeline also gets mAbsorbNode, as a second anchor besides
                // mEffectParent.
                if(mTimeLineMovableHitFx != null)       UpdateTimeline(mTimeLineMovableHitFx, dt, mEffectParent, mAbsorbNode);

                // Dies when all live timelines have no pending events and all their effects are
                // due to be dead, or at once when EffectFactory disables effects.
                if ((!mTimeLineAfterHit.HaveUntriggeredEvent() && mTimeLineAfterHit.IsAllEffectShouldBeDead() && 
                    !mTimeLineAfterLaunch.HaveUntriggeredEvent() && mTimeLineAfterLaunch.IsAllEffectShouldBeDead() &&
                    (mTimeLineMovableHitFx==null || (!mTimeLineMovableHitFx.HaveUntriggeredEvent() && mTimeLineMovableHitFx.IsAllEffectShouldBeDead()))
                    ) || !EffectFactory.EnableEffect)
                {
                    ures = UpdateResult.Die;
                    mStatus = Status.Die;
                    return null;
                }
            }
            else if (mStatus == Status.Die)
            {
                // Die is sticky: each later call keeps reporting Die.
                ures = UpdateResult.Die;
                mStatus = Status.Die;
                return null;
            }

            return null;
        }

        public override void Pause()
        {
            mPause = true;
            mEffManager.Pause();
        }

        public override void Resume()
        {
            mPause = false;
            mEffManager.Resume();
        }
    }//AriseSubObjectCtrl
}
