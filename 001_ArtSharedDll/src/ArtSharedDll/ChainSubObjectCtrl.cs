/*
 * Flies one missile-style object from a source avatar to each target avatar in turn and runs the
 * after-hit effects for each target. The constructor places the object and then either launches it
 * at once or waits in Prepare. Update counts down to launch, moves the object along a parabola to
 * the current target, and on arrival marks that target Wait and retargets the next one from the
 * current spot. UpdateAfterHitTimelines turns a Wait entry into a Hit result once its delay runs
 * out, and DoHit then gives that entry its timelines and parent nodes. The object reports Die once
 * all effects are done and the after-all-hit delay has elapsed.
 */
namespace ArtSharedDll
{


using System.Collections.Generic;
using UnityEngine;
using UnityExtension;

public class ChainSubObjectCtrl : SubObjectCtrlBase
{
    // Fields
    MissileSubObjectInfo mInfo;
    Vector3 mDstPos;
    TimeLine mTimelineMain;
    List<HitTargetData> mHitTargetList;
    /// <summary>
    /// Multiplies dt while counting down to launch, so a value of 0.5 makes the wait last twice as
    /// long.
    /// </summary>
    float mTimeScaleBeforeLaunch;
    float mTimeLeftBeforeLaunch;
    /// <summary>
    /// Counted down only after the last target is reached; Die requires it to be below zero.
    /// </summary>
    float mTimeAfterAllHit;

    /// <summary>
    /// Duration, peak height and vertical deceleration of the current leg, set by PrepareMovement
    /// for each target.
    /// </summary>
    float mMoveDuration;
    float mMoveTimePassed;
    float mMoveMaxHeight;
    float mMoveVerticalAcc;
    /// <summary>
    /// Start of the current leg; each leg starts where the previous one ended.
    /// </summary>
    Vector3 mSrcPos;
    List<AvatarAppearance> mTargetAvatarList; //可能为null
    /// <summary>
    /// Index of the target being flown to; entries up to and including it are the ones
    /// UpdateAfterHitTimelines looks at.
    /// </summary>
    int mCurTargetIdx;
    /// <summary>
    /// Set once the last target is reached; after that UpdateMovement only counts down
    /// mTimeAfterAllHit.
    /// </summary>
    bool mMoveEnd;
    /// <summary>
    /// Scale for the custom curve offset; a value of 0 or below skips the offset.
    /// </summary>
    float mCurveRuntimeScale = 1.0f;

    /// <summary>
    /// While set, Update returns Continue at once and nothing advances.
    /// </summary>
    bool mPause = false;

    /// <summary>
    /// Per-target hit progress: Init becomes Wait on arrival, Wait becomes Hited in DoHit, and
    /// Hited becomes Dead when both after-hit timelines are finished.
    /// </summary>
    internal class HitTargetData
    {
        internal enum State
        {
            Init, //初始
            Wait, //击中之前
            Hited, //已击中
            Dead //特效均消失
        }

        /// <summary>
        /// Copied from the info for each target and counted down on its own while that target is in
        /// Wait.
        /// </summary>
        internal float delayBeforeHit;

        internal State state = State.Init;
        internal TimeLine timelineHit;
        internal TimeLine movableHitFxTimeline;
        /// <summary>
        /// Parent nodes created by DoHit for the after-hit effects; Dispose destroys them.
        /// </summary>
        internal List<Transform> effParent;
    }

    // Methods
    public ChainSubObjectCtrl(RuntimeSubObjInfo soInfo, AvatarAppearance srcAvatar, IEnumerable<AvatarAppearance> dstAvatar, Vector3 dstPos)
        : base(srcAvatar, soInfo.subObjTimePos, srcAvatar.gameObject.layer)
    {
        // The targets are copied, so later changes to the passed sequence do not affect the chain.
        mTargetAvatarList = new List<AvatarAppearance>(dstAvatar);
        mInfo = TypeCaster.TypeCastWithCheck<MissileSubObjectInfo>(soInfo.subObjInfo);
        mTimelineMain = new TimeLine(mInfo.mainFx);

        // One entry per target, in the same order, so an index means the same target in both
        // lists.
        mHitTargetList = new List<HitTargetData>(mTargetAvatarList.Count);
        for (int i = 0; i < mTargetAvatarList.Count; ++i)
        {
            mHitTargetList.Add(new HitTargetData() { delayBeforeHit = mInfo.delayBeforeHit });
        }

        mGO.name = string.Format("SubObj_{0}_{1}", mInfo.SOType, mInfo.sortId);


        SetSrcPos(srcAvatar);

        // CurTargetAvatar indexes the list directly, so at least one target is needed. dstPos is
        // used only when that avatar is null.
        SetDstPos(CurTargetAvatar, dstPos);

        mTimeLeftBeforeLaunch = mSubTimePos.launchAfterCreation;
        mTimeScaleBeforeLaunch = soInfo.timeScaleBeforeLaunch;

        mTimeAfterAllHit = mInfo.delayAfterAllHit;

        // A launch delay of exactly 0 launches in the constructor, so the object never sits in
        // Prepare.
        if (mTimeLeftBeforeLaunch == 0)
            DoLaunch();
    }

    AvatarAppearance CurTargetAvatar { get { return mTargetAvatarList[mCurTargetIdx]; } }

    void SetSrcPos(AvatarAppearance srcAvatar)
    {
        //set pos when in battle scene
        Vector3 localOffset = mSubTimePos.offsetPosAtRuntime;
        Quaternion localRot = Quaternion.Euler(mSubTimePos.offsetEulerAtRuntime);

        //apply avatar mirror effect
        if (srcAvatar.mirrorEnabled)
        {
            localOffset.x = -localOffset.x;
            localRot.Set(localRot.x, -localRot.y, -localRot.z, localRot.w);
        }

        //set src effect position
        Transform boneNode = srcAvatar.GetAttachNodeUnderBone(mSubTimePos.parentBone);
        if (boneNode == null)
            boneNode = srcAvatar.transform;

        mGO.transform.parent = boneNode;
        // The position is computed from the avatar root's transform rather than the bone, while
        // parenting to the bone lets the object follow the bone afterwards.
        mGO.transform.position = srcAvatar.transform.localToWorldMatrix.MultiplyPoint(localOffset);
        mGO.transform.rotation = srcAvatar.transform.rotation * localRot;
        // Setting parent keeps the world pose, so placeInWorld detaches the object from the avatar
        // at the spot just computed.
        if (mSubTimePos.placeInWorld)
            mGO.transform.parent = AvatarAppearance.SkillSystemWorldRootNode;
    }

    void SetDstPos(AvatarAppearance dstAvatar, Vector3 dstPos)
    {
        //set dest effect position
        if (dstAvatar != null)
        {
            Transform hitPart = dstAvatar.GetHitPartTransform(mInfo.hitTarget);
            Transform aniTrans = dstAvatar._avatarAnimation.transform;
            // The animation transform's local offset is cleared while the hit part is read and
            // then restored, so the target point ignores that offset.
            Vector3 oriPos = aniTrans.localPosition;
            aniTrans.localPosition = Vector3.zero;
            mDstPos = hitPart.position;
            aniTrans.localPosition = oriPos;
        }
        else
        {
            mDstPos = dstPos;
        }

        //完善导弹朝向，解决起始位置为（0,0,0）时特效不正确问题
        if (mSubTimePos.placeInWorld)
        {
            // Orientation is set only when the two points differ, since a zero vector cannot serve
            // as a forward direction.
            if ((mDstPos - mGO.transform.position).sqrMagnitude > 0)
                mGO.transform.forward = GuessMisssileDir(mGO.transform.position, mDstPos, mInfo.speed, mInfo.angle);
        }
    }

    public override void Pause()
    {
        mPause = true;

        // The timelines and the effect manager carry their own pause flags, so each one is paused
        // here as well as mPause.
        mTimelineMain.Pause();
        for (int i = 0; i < mHitTargetList.Count; ++i)
        {
            TimeLine effHit = mHitTargetList[i] != null ? mHitTargetList[i].timelineHit : null;
            if (effHit != null)
                effHit.Pause();
            if (mHitTargetList[i] != null && mHitTargetList[i].movableHitFxTimeline != null)
                mHitTargetList[i].movableHitFxTimeline.Pause();
        }

        mEffManager.Pause();
    }

    public override void Resume()
    {
        mPause = false;

        mTimelineMain.Resume();
        for (int i = 0; i < mHitTargetList.Count; ++i)
        {

            TimeLine effHit = mHitTargetList[i] != null ? mHitTargetList[i].timelineHit : null;
            if (effHit != null)
                effHit.Resume();
            if (mHitTargetList[i] != null && mHitTargetList[i].movableHitFxTimeline != null)
                mHitTargetList[i].movableHitFxTimeline.Resume();
        }

        mEffManager.Resume();
    }

    public override void Dispose()
    {
        // The object and every hit parent node are destroyed; the timelines are only dropped.
        mEffManager.Dispose();

        GameObject.Destroy(mGO);
        for (int i = 0; i < mHitTargetList.Count; ++i)
        {
            HitTargetData d = mHitTargetList[i];
            if (d == null)
                continue;
            
            d.timelineHit = null;
            d.movableHitFxTimeline = null;
            
            var parents = d.effParent;
            if (parents != null)
            {
                for (int j = 0; j < parents.Count; ++j)
                {
                    GameObject.Destroy(parents[j].gameObject);
                }
                parents.Clear();
            }
        }
        mHitTargetList.Clear();
    }

    public override void DoHit(List<AvatarAppearance> targets)
    {
        HitTargetData htd = null;
        // Only the first entry in Wait is taken, so each DoHit call advances one target. Entries
        // reach Wait in target order.
        for (int i = 0; i < mHitTargetList.Count; ++i)
        {
            if (mHitTargetList[i].state == HitTargetData.State.Wait)
            {
                htd = mHitTargetList[i];
                htd.timelineHit = new TimeLine(mInfo.eventsAfterHit);
                htd.movableHitFxTimeline = new TimeLine(mInfo.movableHifFx);
                htd.effParent = new List<Transform>();

                htd.state = HitTargetData.State.Hited;
                break;
            }
        }

        //可能由于击中动画事件滞后于击中计算的事件，htd可能为null
        if (htd != null)
        {
            // With targets, one parent node is made per target at its hit part, under the world
            // root and on the object's layer. With null targets, one node is made at the current
            // destination.
            if (targets != null)
            {
                for (int i = 0; i < targets.Count; ++i)
                {
                    Transform effP = targets[i].GetHitPartTransform(mInfo.ConvertHitFxPosTypeToHitTarget());

                    GameObject go = new GameObject();
                    go.name = string.Format("hit {0}", targets[i].name);
                    go.transform.SetParentAndClearLocal(AvatarAppearance.SkillSystemWorldRootNode, false);
                    go.transform.position = effP.position;
                    go.transform.forward = Vector3.forward;
                    go.SetLayer(mGO.layer);

                    htd.effParent.Add(go.transform);
                }
            }
            else
            {
                GameObject go = new GameObject();
                go.name = "AfterHitEffectParentNode";
                go.transform.SetParentAndClearLocal(AvatarAppearance.SkillSystemWorldRootNode, false);
                go.transform.position = mDstPos;
                go.transform.forward = Vector3.forward;
                go.SetLayer(mGO.layer);

                htd.effParent.Add(go.transform);
            }
        }
    }

    Vector3 GuessMisssileDir(Vector3 srcPos, Vector3 dstPos, float speed, float angle)
    {
        // With an arc, the heading points toward the position 0.02 seconds into the flight rather
        // than straight at the target.
        if (angle > 0)
        {
            float tmp1, tmp2, tmp3;
            ComputeParabolaParameter(srcPos, dstPos, speed, angle, out tmp1, out tmp2, out tmp3);
            Vector3 tt = ComputeParabolaPos(srcPos, dstPos, 0.02f, tmp1, tmp2, tmp3);
            return tt - srcPos;
        }

        return dstPos - srcPos;
    }

    /// <summary>
    /// Duration is the horizontal distance divided by speed, and the peak is half the straight-line
    /// distance times tan(angle). Example: points 10 apart on flat ground with speed 5 and angle 45
    /// give duration 2, peak 5 and verticalAcc 5*8/4 = 10.
    /// </summary>
    static void ComputeParabolaParameter(Vector3 srcPos, Vector3 dstPos, float speed, float angle, out float duration, out float maxHeight, out float verticalAcc)
    {
        Vector3 v1 = srcPos;
        v1.y = 0;
        Vector3 v2 = dstPos;
        v2.y = 0;
        float horizonDist = Vector3.Distance(v1, v2);
        if (speed > 0)
            duration = horizonDist / speed;
        else
        {
            // A speed of zero or below is logged and replaced by 5, so the duration stays finite.
            float defaultSpeed = 5f;
            LogWrapper.LogError(string.Format("missile speed is {0}, use {1} instead", speed, defaultSpeed));
            duration = horizonDist / defaultSpeed;
        }
        maxHeight = 0;
        if (angle > 0)
            maxHeight = Vector3.Distance(srcPos, dstPos) * 0.5f * Mathf.Tan(angle * Mathf.Deg2Rad);
        // Chosen so the arc is at height 0 at both ends, since 0.5*acc*(duration/2)^2 equals
        // maxHeight.
        verticalAcc = maxHeight * 8.0f / (duration * duration);
    }

    static Vector3 ComputeParabolaPos(Vector3 srcPos, Vector3 dstPos, float time, float duration, float maxHeight, float verticalAcc)
    {
        // Horizontal progress is linear in time, and the height term peaks at mid-flight. With
        // duration 2, peak 5 and acc 10, time 0 gives h = 5 - 5*1 = 0 and time 1 gives h = 5.
        Vector3 result = GameHelper.Lerp(srcPos, dstPos, time / duration);
        if (maxHeight > 0)
        {
            float t = time - duration * 0.5f;
            float h = maxHeight - verticalAcc * 0.5f * t * t;
            result.y += h;
        }
        return result;
    }

    public void DoLaunch()
    {
        // Parenting to the source avatar first lets launchPos be set in its local space, with x
        // negated when mirrored. Reparenting to the world root then keeps that world position.
        mGO.transform.parent = mSrcAvatar.transform;
        if (!mSrcAvatar.mirrorEnabled)
            mGO.transform.localPosition = mSubTimePos.launchPos;
        else
            mGO.transform.localPosition = new Vector3(-mSubTimePos.launchPos.x, mSubTimePos.launchPos.y, mSubTimePos.launchPos.z);
        mGO.transform.parent = AvatarAppearance.SkillSystemWorldRootNode;
        mStatus = Status.Launched;

        PrepareMovement();
    }

    void PrepareMovement()
    {
        mMoveTimePassed = 0;

        mSrcPos = mGO.transform.position;
        ComputeParabolaParameter(mSrcPos, mDstPos, mInfo.speed, mInfo.angle, out mMoveDuration, out mMoveMaxHeight, out mMoveVerticalAcc);

        // The curve scale depends only on this leg's x distance and
        // mInfo.minXDistToUseCustomCurve.
        mCurveRuntimeScale = MissileUtil.ComputeCurveRuntimeScle(Mathf.Abs(mDstPos.x - mSrcPos.x), mInfo.minXDistToUseCustomCurve);
    }

    /// <summary>
    /// Returns true only when every target has been reached and the after-all-hit delay has gone
    /// below zero; at that point the object is hidden.
    /// </summary>
    bool UpdateMovement(float dt)
    {
        UpdateTimeline(mTimelineMain, dt, mEffectParent, null);

        mMoveTimePassed += dt;
        // A leg ends when its time is used up or when the object is within missileLength of the
        // destination, whichever comes first.
        if (mMoveTimePassed >= mMoveDuration || (mGO.transform.position - mDstPos).sqrMagnitude < mInfo.missileLength * mInfo.missileLength)
        {
            if (mMoveEnd)
            {
                mTimeAfterAllHit -= dt;
                if (mTimeAfterAllHit < 0)
                {
                    mGO.SetActive(false);
                    return true;
                }
                else
                    return false;
            }
            
            // The object snaps to the destination, facing along the last gap it closed.
            Vector3 moveDir = mDstPos - mGO.transform.position;
            mGO.transform.position = mDstPos;
            mGO.transform.forward = moveDir;

            // Only Init becomes Wait here, so an entry that is already further along keeps its
            // state.
            if (mHitTargetList[mCurTargetIdx].state == HitTargetData.State.Init)
            {
                mHitTargetList[mCurTargetIdx].state = HitTargetData.State.Wait;
            }

            if (mCurTargetIdx + 1 < mTargetAvatarList.Count)
            {
                mCurTargetIdx++;
                // The current destination is passed as the fallback position for the next target,
                // and the next leg starts from it.
                SetDstPos(CurTargetAvatar, mDstPos);
                PrepareMovement();
            }
            else
            {
                mMoveEnd = true;
            }
            return false;
        }

        // Mid-leg, the position follows the parabola, optionally bent by the custom curve, and the
        // object faces the way it moved.
        Vector3 newPos = ComputeParabolaPos(mSrcPos, mDstPos, mMoveTimePassed, mMoveDuration, mMoveMaxHeight, mMoveVerticalAcc);
        if (mCurveRuntimeScale > 0)
            newPos = MissileUtil.ComputeCurveOffset(newPos, mInfo, mCurveRuntimeScale, mMoveTimePassed / mMoveDuration, mSrcPos, mDstPos);

        Vector3 moveDelta = newPos - mGO.transform.position;
        mGO.transform.position = newPos;
        mGO.transform.forward = moveDelta;
        return false;

    }

    /// <summary>
    /// Walks the targets reached so far plus the current one, and returns a list with the target
    /// whose delay just ran out, or null.
    /// </summary>
    List<AvatarAppearance> UpdateAfterHitTimelines(float dt, out UpdateResult ures)
    {
        List<AvatarAppearance> hitTargets = null;

        ures = UpdateResult.Continue;
        bool allTimelineDone = true;
        for (int i = 0; i <= mCurTargetIdx; ++i)
        {
            HitTargetData t = mHitTargetList[i];
            switch (t.state)
            {
                case HitTargetData.State.Init:
                    allTimelineDone = false;
                    break;
                case HitTargetData.State.Wait:
                    allTimelineDone = false;
                    // The entry stays in Wait after reporting Hit. Until DoHit moves it to Hited,
                    // later calls keep counting down and report Hit again.
                    t.delayBeforeHit -= dt;
                    if (t.delayBeforeHit < 0)
                    {
                        hitTargets = new List<AvatarAppearance>() { mTargetAvatarList[i] };
                        ures = UpdateResult.Hit;
                        mStatus = Status.JustHit;
                    }
                    else
                        break;
                    break;
                case HitTargetData.State.Hited:
                    // An entry becomes Dead only when both after-hit timelines have fired every
                    // event and outlived their longest effect. Otherwise both timelines are
                    // advanced, the movable one with AbsorbNode.
                    if (!t.timelineHit.HaveUntriggeredEvent() && t.timelineHit.IsAllEffectShouldBeDead() 
                        && !t.movableHitFxTimeline.HaveUntriggeredEvent() && t.movableHitFxTimeline.IsAllEffectShouldBeDead())
                    {
                        t.state = HitTargetData.State.Dead;
                    }
                    else
                    {
                        allTimelineDone = false;
                        UpdateTimeline(t.timelineHit, dt, t.effParent, null);
                        UpdateTimeline(t.movableHitFxTimeline, dt, t.effParent, AbsorbNode);
                    }
                    break;
                case HitTargetData.State.Dead:
                default:
                    // Dead targets leave the flag set, so Die needs every reached target Dead and
                    // the after-all-hit delay gone.
                    break;
            }
        }

        // A frame that reports Hit never reports Die, even if the delay has also run out.
        if (ures != UpdateResult.Hit && allTimelineDone)
        {
            if (mTimeAfterAllHit < 0)
                ures = UpdateResult.Die;
        }

        return hitTargets;
    }

    public override List<AvatarAppearance> Update(float dt, out UpdateResult ures)
    {
        // Paused frames report Continue and return no targets without advancing any timer.
        if (mPause)
        {
            ures = UpdateResult.Continue;
            return null;
        }

        mEffManager.Update(dt);

        ures = UpdateResult.Continue;

        if (mStatus == Status.Prepare)
        {
            UpdateTimeline(mTimelineMain, dt, mEffectParent, null);

            // Example: launchAfterCreation 1 and timeScaleBeforeLaunch 0.5 launch after 2 seconds
            // of dt.
            mTimeLeftBeforeLaunch -= dt * mTimeScaleBeforeLaunch;
            if (mTimeLeftBeforeLaunch <= 0)
                DoLaunch();

            ures = UpdateResult.Continue;

            return null;
        }

        bool inFlying;
        // Once movement is over and every hit timeline is null or past its last effect, the main
        // effect parent is cleared and the effect manager is disposed. This repeats on later
        // frames.
        if (UpdateMovement(dt))
            inFlying = !mHitTargetList.TrueForAll(htd => (htd.timelineHit == null || htd.timelineHit.IsAllEffectShouldBeDead()));
        else
            inFlying = true;

        if (!inFlying)
        {
            mEffectParent.Clear();
            mEffManager.Dispose();
        }
        // Hit timelines keep running after movement stops, so this runs on every unpaused frame
        // after launch.
        return UpdateAfterHitTimelines(dt, out ures);
    }
}
}
