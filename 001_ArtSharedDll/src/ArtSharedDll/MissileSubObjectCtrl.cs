/*
 * Holds the data for a missile-type sub effect and the controller that flies it from a source
 * avatar to its target or to an AOE point. The info class stores movement tuning and four effect
 * timelines (body, after-hit events, hit explosion, movable hit effects), and maps its subtype to
 * a target-count category. The controller moves through four states. In Prepare, the body timeline
 * plays while a scaled countdown runs. In Launched, MoveController drives the object until it
 * reports a hit. JustHit stays idle until DoHit is called, and HitConfirmed runs the after-hit
 * timelines until they are all finished. Update hands back the target list only on the frame of
 * the hit. MissileUtil supplies the curve-offset math for trajectories.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityExtension;

namespace ArtSharedDll
{
    /// <summary>
    /// 远程特效【子特效】
    /// </summary>
    [Serializable]
    public class MissileSubObjectInfo : SubObjectInfoBase
    {
        public enum MissileSubType //导弹
        {
            Single = 0,//单体
            AttackFrontRectangle,//扫描区域，伤害矩形区域 [废弃]
            Multiple,//多个摄弹命中不同目标
            Chain,//连锁,有顺序的跳跃[废弃]
            AOE,//一个导弹命中多个目标
        };
        [LabelName("导弹子类型")]
        public MissileSubType subType;
        [LabelName("命中位置")]
        public FxTarget hitTarget;
        [LabelName("命中后特效位置")]
        public HitFxPosType hitFxPosType;

        public TimeLineEffectContainer mainFx = new TimeLineEffectContainer();  //导弹本体的特效
        
        [MinMaxRange(0, 5, "单个命中前延时")]
        public float delayBeforeHit = 0;//[废弃]
        [MinMaxRange(0, 5, "全部命中后延时")]
        public float delayAfterAllHit = 0;


        [MinMaxRange(0.01f, 100, 0.1f, 9999f, "速度")]
        public float speed = 5; //默认速度
        [MinMaxRange(0.1f, 10, "最长移动时间")]
        public float maxMoveDuration = 10;
        [MinMaxRange(0, 90, "角度")]
        public float angle = 0;
        [MinMaxRange(0, 20, "应用自定义曲线的最小距离")]
        public float minXDistToUseCustomCurve = 4f;
        [LabelName("高度偏移曲线")]
        public AnimationCurve heightOffsetCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 0));
        [MinMaxRange(0.1f, 100, "高度偏移曲线缩放")]
        public float heightOffsetCurveScale = 1;
        [LabelName("深度偏移曲线")]
        public AnimationCurve lateralOffsetCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 0));
        [MinMaxRange(0.1f, 100, "深度偏移曲线缩放")]
        public float lateralOffsetCurveScale = 1;
        [LabelName("进度偏移曲线")]
        public AnimationCurve progressOffsetCurve = new AnimationCurve(new Keyframe(0, 0,1,1), new Keyframe(1, 1,1,1));

        [MinMaxRange(0, 5, "提前命中距离")]
        public float missileLength = 0.2f;

        [MinMaxRange(0.1f, 25, "攻击前方矩形区域的长度")]
        public float attackLengthOnMultipleTarget = 5;//扫描区域，伤害矩形区域的参数

        public TimeLineEffectContainer eventsAfterHit = new TimeLineEffectContainer();
        public TimeLineEffectContainer hitExplosion = new TimeLineEffectContainer();

        public TimeLineMovableFxContainer movableHifFx = new TimeLineMovableFxContainer();

        public MissileSubObjectInfo():base(SubObjectType.Missile){}

        /// <summary>
        /// Collects resources from all four timeline containers, so a container added later must be
        /// listed here and in Deserialize.
        /// </summary>
        public override void ExportEffectResources(ref HashSet<string> instRes, HashSet<string> shareRes)
        {
            mainFx.ExportEffectResources(ref instRes, shareRes);
            eventsAfterHit.ExportEffectResources(ref instRes, shareRes);
            hitExplosion.ExportEffectResources(ref instRes, shareRes);
            movableHifFx.ExportEffectResources(ref instRes, shareRes);
        }

        public override void Deserialize()
        {
            mainFx.Deserialize();
            eventsAfterHit.Deserialize();
            hitExplosion.Deserialize();
            movableHifFx.Deserialize();
        }

        /// <summary>
        /// One missile that hits many targets maps to MultipleTargetBy1SubObj, and Multiple maps to
        /// one sub object per target. An unmatched value logs a warning and falls back to
        /// SingleTarget.
        /// </summary>
        public override SubObjTargetCountType TargetCountType()
        {
            switch (subType)
            {
                case MissileSubType.Single:
                    return SubObjTargetCountType.SingleTarget;
                case MissileSubType.AttackFrontRectangle:
                case MissileSubType.Chain:
                case MissileSubType.AOE:
                    return SubObjTargetCountType.MultipleTargetBy1SubObj;
                case MissileSubType.Multiple:
                    return SubObjTargetCountType.MultipleTargetByMultipleSubObj;
            }
            LogWrapper.LogWarning("unknown missile subtype "+subType);
            return SubObjTargetCountType.SingleTarget;
        }

        /// <summary>
        /// SameAsHitTarget reuses the flight hit point; the other values name a fixed body part. An
        /// unmatched value falls back to Body.
        /// </summary>
        public FxTarget ConvertHitFxPosTypeToHitTarget()
        {
            switch (hitFxPosType)
            {
                case HitFxPosType.SameAsHitTarget:
                    return hitTarget;
                case HitFxPosType.Top:
                    return FxTarget.Top;
                case HitFxPosType.Body:
                    return FxTarget.Body;
                case HitFxPosType.Foot:
                    return FxTarget.Foot;
            }
            return FxTarget.Body;
        }
    }


    
    public class MissileUtil
    {
        /// <summary>
        /// The scale is 1 from a distance of 7 upward and xDist/7 below that, but the minDist check
        /// runs last and forces 0. For example, xDist 5 with minDist 4 gives 5/7 ≈ 0.71, while
        /// xDist 3.5 with minDist 4 gives 0.
        /// </summary>
        public static float ComputeCurveRuntimeScle(float xDist, float minDist)
        {
            float runtimeScale = 1.0f;
            //小于7米开始缩放可摆动范围
            if (xDist < 7)
            {
                runtimeScale = xDist / 7;
            }
            if (xDist < minDist)
            {
                runtimeScale = 0;
            }
            return runtimeScale;
        }

        /// <summary>
        /// Adds the scaled lateral offset to z, and adds the height offset plus 30% of the lateral
        /// offset to y. x is replaced by the x of GameHelper.Lerp between the endpoints at the
        /// progress-curve value. Vector3 is passed by value, so callers must use the returned
        /// vector.
        /// </summary>
        public static Vector3 ComputeCurveOffset(Vector3 oldPos, MissileSubObjectInfo info, float runtimeScale, float timePercent,Vector3 srcPos,Vector3 dstPos)
        {
            float updateOffset = runtimeScale * info.lateralOffsetCurveScale * info.lateralOffsetCurve.Evaluate(timePercent);
            oldPos.z += updateOffset;
            oldPos.y += runtimeScale * info.heightOffsetCurveScale * info.heightOffsetCurve.Evaluate(timePercent);
            //fix 箭矢更新后模型的偏移问题
            oldPos.y += updateOffset * 0.3f;
            oldPos.x = GameHelper.Lerp(srcPos, dstPos, info.progressOffsetCurve.Evaluate(timePercent)).x;
            return oldPos;
        }
    }

    public class MissileSubObjectCtrl : SubObjectCtrlBase
    {
        private MissileSubObjectInfo mInfo;

        private Vector3 mSrcPos;
        private Vector3 mDstPos;
        private TimeLine mTimeline;
        private TimeLine mMovableFxTimeline;
        private TimeLine mExplosionTimeline;
        /// <summary>
        /// These are the parents for hit-explosion effects, created on the first frame of a hit.
        /// </summary>
        private List<Transform> mExplosionTrans;

        private float mTimeScaleBeforeLaunch;
        /// <summary>
        /// This countdown is reduced by dt times mTimeScaleBeforeLaunch in the Prepare state.
        /// </summary>
        private float mTimeLeftBeforeLaunch;


        private List<AvatarAppearance> mTargetAvatarList;
        private AvatarAppearance mTargetAvatar;
        private MoveController mMoveCtrl;

        private bool mPause = false;



        public MissileSubObjectCtrl(RuntimeSubObjInfo soInfo, AvatarAppearance srcAvatar, IEnumerable<AvatarAppearance> targetAvatar, Vector3 dstPos, Vector3 mainCharOriginPos)
            : base(srcAvatar, soInfo.subObjTimePos, srcAvatar.gameObject.layer)
        {
            mInfo = TypeCaster.TypeCastWithCheck<MissileSubObjectInfo>(soInfo.subObjInfo);
            mTimeLeftBeforeLaunch = mSubTimePos.launchAfterCreation;
            mTimeScaleBeforeLaunch = soInfo.timeScaleBeforeLaunch;
            // The targets are copied, and a fresh copy of this list is returned when the hit
            // occurs.
            mTargetAvatarList = new List<AvatarAppearance>(targetAvatar);
            mTimeline = new TimeLine(mInfo.mainFx);
            mGO.name = string.Format("SubObj_{0}_{1}",mInfo.SOType,mInfo.sortId);
            
            //attach to position
            SetSrcPos(srcAvatar);
            Transform dstTrans = null;

            // Single and Multiple aim at the first target, so the list must not be empty for them.
            // AOE aims at a computed point with no target transform. Other subtypes only log,
            // which leaves dstTrans null and mDstPos at its default.
            switch (mInfo.subType)
            {
                case MissileSubObjectInfo.MissileSubType.Single:
                case MissileSubObjectInfo.MissileSubType.Multiple:
                    mTargetAvatar = mTargetAvatarList[0];
                    dstTrans = mTargetAvatar.transform;
                    SetDstPos(mTargetAvatar, dstPos);
                    break;
                case MissileSubObjectInfo.MissileSubType.AOE:
                    mTargetAvatar = null;
                    dstTrans = null;
                    SetDstPos(mTargetAvatar, ComputeTargetPosForAOE(mTargetAvatarList, mInfo.hitTarget, mainCharOriginPos, dstPos));
                    break;
                default:
                    LogWrapper.LogError("Should not goes here, use ChainSubObjectCtrl or TrackSubObjectCtrl instead");
                    break;
            }

            mMoveCtrl = new MoveController(mGO.transform,null, mSrcPos, dstTrans , mDstPos, 
            mInfo.speed, mInfo.maxMoveDuration, mInfo.angle, 
            mInfo.heightOffsetCurve, mInfo.lateralOffsetCurve, mInfo.progressOffsetCurve,
            mInfo.heightOffsetCurveScale, mInfo.lateralOffsetCurveScale, mInfo.minXDistToUseCustomCurve,
            mInfo.missileLength);
            
            //launch immediately after created
            if (mTimeLeftBeforeLaunch == 0) DoLaunch();
        }
        /// <summary>
        /// In mirrored mode, the x offset is negated, and negating the y and z quaternion parts
        /// mirrors the rotation across the same plane. The object is parented to the bone node, or
        /// to the avatar root if there is no such node, but it is placed by the avatar's root
        /// matrix. placeInWorld then reparents it under the world root.
        /// </summary>
        void SetSrcPos(AvatarAppearance srcAvatar)
        {
            Vector3 offsetP = mSubTimePos.offsetPosAtRuntime;
            Quaternion offsetQ = Quaternion.Euler(mSubTimePos.offsetEulerAtRuntime);
            if (srcAvatar.mirrorEnabled)
            {
                offsetP.x = -offsetP.x;
                offsetQ.Set(offsetQ.x, -offsetQ.y, -offsetQ.z, offsetQ.w);
            }
            Transform nodeTrans = srcAvatar.GetAttachNodeUnderBone(mSubTimePos.parentBone);
            if (nodeTrans == null) nodeTrans = srcAvatar.transform;

            mGO.transform.parent = nodeTrans;
            mGO.transform.position = srcAvatar.transform.localToWorldMatrix.MultiplyPoint(offsetP);
            mGO.transform.rotation = srcAvatar.transform.rotation * offsetQ;
            if (mSubTimePos.placeInWorld) mGO.transform.parent = AvatarAppearance.SkillSystemWorldRootNode;
            mSrcPos = mGO.transform.position;
        }

        /// <summary>
        /// The animation node's local position is zeroed only while the hit part is sampled, so the
        /// target point ignores root-motion offset. It must be restored right after the read.
        /// Without a target avatar, the given position is used.
        /// </summary>
        void SetDstPos(AvatarAppearance dstAvatar, Vector3 dstPos)
        {
            if (dstAvatar != null)
            {
                Transform hitPartTrans = dstAvatar.GetHitPartTransform(mInfo.hitTarget);
                Transform animTrans = dstAvatar._avatarAnimation.transform;
                Vector3 backupRootMotionTranslationChange = animTrans.localPosition;
                //临时将root node的偏移量去掉, 获取相对角色原点的位置
                animTrans.localPosition = Vector3.zero;
                mDstPos = hitPartTrans.position;
                animTrans.localPosition = backupRootMotionTranslationChange;
            }
            else
            {
                mDstPos = dstPos;
            }

            if (mSubTimePos.placeInWorld)
            {
                // The squared-length check keeps a zero vector from being assigned as forward when
                // source and target coincide.
                if ((mDstPos - mGO.transform.position).sqrMagnitude > 0)
                    mGO.transform.forward = MoveController.GuessMisssileDir(mGO.transform.position, mDstPos, mInfo.speed, mInfo.angle);
            }
        }
        
        /// <summary>
        /// mPause makes Update return at once, so both movement and the launch countdown stop too.
        /// </summary>
        public override void Pause()
        {
            mPause = true;
            mTimeline.Pause();
            mEffManager.Pause();
        }

        public override void Resume()
        {
            mPause = false;
            mTimeline.Resume();
            mEffManager.Resume();
        }

        public override void Dispose()
        {
            mEffManager.Dispose();
            GameObject.Destroy(mGO);
        }

        /// <summary>
        /// The body timeline is replaced by the after-hit events. mEffectParent is cleared first so
        /// that new effects do not attach to the earlier parents. Each target gets its own parent
        /// at its hit part, and a null list gives a single parent at mDstPos.
        /// </summary>
        public override void DoHit(List<AvatarAppearance> targets)
        {
            mStatus = Status.HitConfirmed;
            mTimeline = new TimeLine(mInfo.eventsAfterHit);
            if (mInfo.movableHifFx.RuntimeEventCount > 0)
                mMovableFxTimeline = new TimeLine(mInfo.movableHifFx);
            mEffectParent.Clear();

            if (targets != null)
            {
                //命中不同avatar时使用对应avatar的命中点位置
                //如果target list包含自己，请确保自己也在targets的列表里
                for (int i = 0; i < targets.Count; i++)
                {
                    Transform hitTarget = targets[i].GetHitPartTransform(mInfo.ConvertHitFxPosTypeToHitTarget());
                    GameObject hitEffectParent = new GameObject();  //如果设置为子节点，需要让爆炸节点和本体节点平行
                    hitEffectParent.name = string.Format("hit {0}", targets[i].name);
                    hitEffectParent.transform.parent = mGO.transform;
                    hitEffectParent.transform.position = hitTarget.position;
                    hitEffectParent.transform.forward = Vector3.forward;
                    hitEffectParent.SetLayer(mGO.layer);
                    mEffectParent.Add(hitEffectParent.transform);
                }
            }
            else
            {
                //AOE命中所有特效都在一个节点下, 作为节点的子节点
                GameObject hitEffectParent = new GameObject();
                hitEffectParent.name = "AfterHitEffectParentNode";
                hitEffectParent.transform.parent = mGO.transform;
                hitEffectParent.transform.position = mDstPos;
                hitEffectParent.transform.forward = Vector3.forward;
                hitEffectParent.SetLayer(mGO.layer);
                mEffectParent.Add(hitEffectParent.transform);
            }
        }

        /// <summary>
        /// The object is parented to the source avatar only to place it at the local launch
        /// position, with x negated when mirrored. It is then reparented to the world root, and the
        /// movement restarts from that new world point.
        /// </summary>
        public void DoLaunch()
        {
            mGO.transform.parent = mSrcAvatar.transform;
            if (!mSrcAvatar.mirrorEnabled) mGO.transform.localPosition = mSubTimePos.launchPos;
            else mGO.transform.localPosition = new Vector3(-mSubTimePos.launchPos.x, mSubTimePos.launchPos.y, mSubTimePos.launchPos.z);

            mGO.transform.parent = AvatarAppearance.SkillSystemWorldRootNode;
            mStatus = Status.Launched;
            mSrcPos = mGO.transform.position;
            mMoveCtrl.InitForLaunch(null, mSrcPos, mTargetAvatar != null ? mTargetAvatar.transform : null, mDstPos, mInfo.speed, mInfo.maxMoveDuration, mInfo.angle);
        }

        /// <summary>
        /// On the hit frame, the effects from the pre-hit phase are disposed. The null check
        /// creates the explosion timeline at most once, placed at the target's hit part or at
        /// mDstPos for AOE.
        /// </summary>
        bool UpdateMovement(float dt)
        {
            var canHit = mMoveCtrl.Update(dt);
            if (canHit)
            {
                mStatus = Status.JustHit;
                //prepare hit 阶段创建的特效全部销毁
                mEffManager.Dispose();
                if (mInfo.hitExplosion.RuntimeEventCount > 0 && mExplosionTimeline == null)
                {
                    mExplosionTimeline = new TimeLine(mInfo.hitExplosion);
                    mExplosionTrans = new List<Transform>();
                    GameObject hitEffectParent = new GameObject();  //如果设置为子节点，需要让爆炸节点和本体节点平行
                    hitEffectParent.transform.parent = mGO.transform; 
                    if (mTargetAvatar != null)
                    {
                        hitEffectParent.name = string.Format("hit {0} explosion", mTargetAvatar.name);
                        Transform target = mTargetAvatar.GetHitPartTransform(mInfo.ConvertHitFxPosTypeToHitTarget());
                        hitEffectParent.transform.position = target.position;
                    }
                    else
                    {
                        hitEffectParent.name = string.Format("AoE hit explosion");
                        hitEffectParent.transform.position = mDstPos;
                    }
                    hitEffectParent.transform.forward = Vector3.forward;
                    hitEffectParent.SetLayer(mGO.layer);
                    mExplosionTrans.Add(hitEffectParent.transform);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// The missile dies when every existing timeline has no events left and all its effects are
        /// dead. Because &amp;&amp; binds tighter than ||, disabling effects globally also ends it
        /// at once. The movable timeline is updated with mAbsorbNode as well.
        /// </summary>
        void UpdateAfterHitPhase(float dt, out UpdateResult ures)
        {
            if (!mTimeline.HaveUntriggeredEvent() && mTimeline.IsAllEffectShouldBeDead()
                && (mExplosionTimeline == null || (!mExplosionTimeline.HaveUntriggeredEvent() && mExplosionTimeline.IsAllEffectShouldBeDead()))
                && (mMovableFxTimeline == null || (!mMovableFxTimeline.HaveUntriggeredEvent() && mMovableFxTimeline.IsAllEffectShouldBeDead())) ||
                !EffectFactory.EnableEffect)
            {
                ures = UpdateResult.Die;
                return;
            }

            UpdateTimeline(mTimeline, dt, mEffectParent, null);
            if(mExplosionTimeline != null) UpdateTimeline(mExplosionTimeline, dt, mExplosionTrans, null);
            if(mMovableFxTimeline != null) UpdateTimeline(mMovableFxTimeline, dt, mEffectParent, mAbsorbNode);
            ures = UpdateResult.Continue;
        }

        /// <summary>
        /// In the Prepare state with launch delay 0.5, time scale 2 and dt 0.1, the countdown goes
        /// 0.3, 0.1, -0.1, so DoLaunch runs on the third frame. mEffManager is updated in every
        /// state that is not paused.
        /// </summary>
        public override List<AvatarAppearance> Update(float dt, out UpdateResult ures)
        {
            if (mPause)
            {  //[用于被动技能击中触发的子特效]不受暂停影响
                ures = UpdateResult.Continue;
                return null;
            }

            mEffManager.Update(dt);
            ures = UpdateResult.Continue;
            if (mStatus == Status.Prepare)
            {
                UpdateTimeline(mTimeline, dt, mEffectParent, null);
                mTimeLeftBeforeLaunch -= dt * mTimeScaleBeforeLaunch;
                if (mTimeLeftBeforeLaunch <= 0)
                    DoLaunch();
                ures = UpdateResult.Continue;
                return null;
            }
            else if (mStatus == Status.Launched)
            {
                UpdateTimeline(mTimeline, dt, mEffectParent, null); //导弹发射前可以释放击中前的特效切换等
                ures = UpdateMovement(dt) ? UpdateResult.Hit : UpdateResult.Continue;
                // Only this frame returns targets, and the status is now JustHit, so later frames
                // return null until DoHit moves the missile to HitConfirmed.
                if (ures == UpdateResult.Hit)
                {
                    List<AvatarAppearance> hitResult = new List<AvatarAppearance>(mTargetAvatarList);
                    return hitResult;
                }
                return null;
            }
            else if (mStatus == Status.JustHit)
            {
                // do nothing
            }
            else if (mStatus == Status.HitConfirmed)
            {
                UpdateAfterHitPhase(dt, out ures);
            }
            return null;
        }
    }
}
