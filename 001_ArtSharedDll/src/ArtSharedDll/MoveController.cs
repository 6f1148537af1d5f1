/*
 * Moves an entity transform from a source point to a destination point over a fixed duration,
 * combining a ground path (straight or shaped by curves) with a parabolic height arc. The
 * constructor stores the curves and scales, then InitForLaunch caches the endpoints in world and
 * local space and derives duration, peak height and vertical acceleration through
 * ComputeParabolaParameter. Each Update call advances elapsed time and re-reads both endpoints. It
 * then either snaps the entity to the destination and reports completion, or places it through
 * ComputeCurveOffset or a plain lerp followed by ComputeParabolaPos, turning it to face its
 * motion. GuessMisssileDir reuses the same math statically to estimate a heading.
 */
using System.Linq;
using UnityEngine;

namespace ArtSharedDll
{
    public class MoveController
    {
        /// <summary>
        /// The curve fields and mMissileLength are assigned before InitForLaunch runs.
        /// InitForLaunch reads mMinXDistToUseCustomCurve for the runtime curve scale, and Update
        /// reads mMissileLength.
        /// </summary>
        public MoveController(Transform entity, Transform srcTrans, Vector3 srcPos, Transform dstTrans,Vector3 dstPos, float speed, float maxMoveDuration, float launchAngle,
                      AnimationCurve heightOffsetCurve,
                      AnimationCurve depthOffsetCurve,
                      AnimationCurve progressOffsetCurve,
                      float heightOffsetCurveScale,
                      float depthOffsetCurveScale, float minXDistToUseCustomCurve,float missileLength)
        {
            mEntity = entity;
            mHeightOffsetCurve = heightOffsetCurve;
            mDepthOffsetCurve = depthOffsetCurve;
            mProgressOffsetCurve = progressOffsetCurve;

            mHeightOffsetCurveScale = heightOffsetCurveScale;
            mDepthOffsetCurveScale = depthOffsetCurveScale;
            mMinXDistToUseCustomCurve = minXDistToUseCustomCurve;
            mMissileLength = missileLength;
            InitForLaunch(srcTrans,srcPos, dstTrans,dstPos, speed, maxMoveDuration, launchAngle);
        }

        //每次update都调用，不允许缓存。解决target在飞行过程中被销毁/回收的问题
        private Vector3 CurrentDstPos
        {
            get
            {
                // With no destination transform, the fixed world position from launch is used. A
                // destroyed Transform also compares equal to null under Unity's equality, so this
                // fallback covers that case too. Otherwise the launch point, stored in the
                // transform's local space, is mapped back to world space so the endpoint follows a
                // moving target.
                if (mDstTrans == null)
                    return mDstPos;
                var trans = mDstTrans.localToWorldMatrix.MultiplyPoint(mLocalDstPos);
                return trans;
            }
        }
        
        private Vector3 CurrentSrcPos
        {
            get
            {
                // Same rule as CurrentDstPos, applied to the source end.
                if (mSrcTrans == null)
                    return mSrcPos;
                var trans = mSrcTrans.localToWorldMatrix.MultiplyPoint(mLocalSrcPos);
                return trans;
            }
        }

        private Transform mDstTrans;
        /// <summary>
        /// Destination point in mDstTrans's local space; it is only set when mDstTrans is non-null.
        /// </summary>
        private Vector3 mLocalDstPos;

        private Transform mSrcTrans;
        private Vector3 mLocalSrcPos;

        private Transform mEntity;
        private Vector3 mSrcPos;
        private Vector3 mDstPos;
        // 跟prefab及levelpack配置有关的数值在初始化的时候缓存下来
        private float mMoveMaxHeight = 0f;
        /// <summary>
        /// Downward acceleration chosen so the arc returns to its base height exactly at
        /// mMoveDuration; see ComputeParabolaParameter.
        /// </summary>
        private float mMoveVerticalAcc = 0f;
        private float mMoveDuration;
        private float mMoveTimePassed;
        /// <summary>
        /// Distance to the destination under which Update counts the hit early.
        /// </summary>
        private float mMissileLength = 0;
        private float mCurveRuntimeScale = 1f;// 和飞行距离相关的比例

        // 下蹲的曲线，前冲的左右摆动
        private AnimationCurve mHeightOffsetCurve;
        // 镜头向外的曲线，前冲的上下摆动
        private AnimationCurve mDepthOffsetCurve;
        // 飞行路径时间和整个飞行时间的线性关系，一般是线性的，特殊情况会变化
        private AnimationCurve mProgressOffsetCurve;

        /// <summary>
        /// Position computed by the last Update, used for the early-hit distance check.
        /// </summary>
        private Vector3 mCurrentPos;
        private float mHeightOffsetCurveScale = 1f;
        private float mDepthOffsetCurveScale = 1f;
        private float mMinXDistToUseCustomCurve = 0f;

        public float Duration
        {
            get { return mMoveDuration; }
        }
        /// <summary>
        /// Can be called again to relaunch: it resets elapsed time, places the entity at srcPos and
        /// recomputes all flight parameters. The local endpoint offsets are captured here so later
        /// Updates can follow the transforms.
        /// </summary>
        public void InitForLaunch(Transform srcTrans, Vector3 srcPos,Transform dstTrans,Vector3 dstPos, float speed, float maxMoveDuration, float launchAngle)
        {
            mSrcPos = srcPos;
            mSrcTrans = srcTrans;
            
            if (mSrcTrans != null)
                mLocalSrcPos = mSrcTrans.worldToLocalMatrix.MultiplyPoint(srcPos);

            mDstPos = dstPos;
            mDstTrans = dstTrans;
            if (mDstTrans != null)
                mLocalDstPos = mDstTrans.worldToLocalMatrix.MultiplyPoint(dstPos);

            mMoveTimePassed = 0f;
            mEntity.position = srcPos;
            mCurrentPos = srcPos;

            // The runtime scale depends only on the x distance; Update takes the curve path only
            // when this scale is above zero.
            mCurveRuntimeScale = MissileUtil.ComputeCurveRuntimeScle(Mathf.Abs(srcPos.x - dstPos.x), mMinXDistToUseCustomCurve);

            ComputeParabolaParameter(srcPos, dstPos, speed, maxMoveDuration, launchAngle, out mMoveDuration, out mMoveMaxHeight, out mMoveVerticalAcc);
        }

        /// <summary>
        /// For a positive angle, simulates one 0.02 s step of the arc, with the duration cap
        /// effectively lifted to 999, and returns the displacement from srcPos. Otherwise it
        /// returns the straight line to the destination. The result is not normalized.
        /// </summary>
        public static Vector3 GuessMisssileDir(Vector3 srcPos, Vector3 dstPos, float speed, float angle)
        {
            if (angle > 0)
            {
                float mMoveDuration, mMoveMaxHeight, mMoveVerticalAcc;
                //顺着米字形的横线走一个单位长度
                ComputeParabolaParameter(srcPos, dstPos, speed, 999, angle, out mMoveDuration, out mMoveMaxHeight, out mMoveVerticalAcc);

                float stepTime = 0.02f;
                // The ground point is lerped by stepTime/duration and then raised by the arc
                // height at stepTime. Height is 0 at t = 0, so the vector shows the initial climb
                // direction.
                Vector3 posNow = ComputeParabolaPos(GameHelper.Lerp(srcPos, dstPos, stepTime/ mMoveDuration, false), stepTime, mMoveDuration, mMoveMaxHeight, mMoveVerticalAcc);

                return posNow - srcPos;
            }
            else
            {
                //简单版直接跟目标位置交叉
                return (dstPos - srcPos);
            }
            
        }

        // 跟prefab及levelpack配置有关的数值在初始化的时候缓存下来
        private static void ComputeParabolaParameter(Vector3 srcPos, Vector3 dstPos, float speed, float maxMoveDuration, float angle,
                                              out float duration, out float maxHeight, out float verticalAcc)
        {
            // 让飞行时间只与投影距离有关，不与高度差异有关
            Vector3 srcFlat = srcPos; srcFlat.y = 0f;
            Vector3 dstFlat = dstPos; dstFlat.y = 0f;
            // xDist is the distance in the x–z plane.
            float xDist = Vector3.Distance(srcFlat, dstFlat);
            // Example: srcFlat (0,0,0), dstFlat (6,0,8) and speed 5 give xDist 10 and duration 2.
            // A non-positive speed falls back to maxMoveDuration, with a floor of 0.1.
            if (speed > 0f)
                duration = xDist / speed;
            else
                duration = Mathf.Max(0.1f, maxMoveDuration);
            // The cap applies to both branches; for example, maxMoveDuration 1.5 cuts the 2 s
            // above to 1.5.
            duration = Mathf.Min(duration, maxMoveDuration);

            maxHeight = 0f;
            // Peak height is half the full 3D distance times tan(angle); a distance of 10 at 45°
            // gives maxHeight 5.
            if (angle > 0f)
                maxHeight = Vector3.Distance(srcPos, dstPos) * 0.5f * Mathf.Tan(Mathf.Deg2Rad * angle);

            // With h(t) = maxHeight - 0.5*acc*(t - d/2)², h is 0 at t = 0 and t = d, so maxHeight
            // = acc*d²/8 and acc = 8*maxHeight/d². Example: maxHeight 5 and d 2 give acc 10.
            verticalAcc = 8f * maxHeight / (duration * duration); // 注意别丢了2= 8而不是4
        }

        // return true if finished
        public bool Update(float dt)
        {
            // Elapsed time is accumulated before any check, so a single large dt can end the
            // flight in this call.
            mMoveTimePassed += dt;

            // 强行在目标那拍击中
            Vector3 normalizedDstPos = CurrentDstPos;
            Vector3 normalizedSrcPos = CurrentSrcPos;

            // Arrival happens when elapsed time reaches the duration or the last position is
            // within mMissileLength of the current destination (squared distances compared).
            // Either way the entity snaps to the destination and true is returned. With
            // mMissileLength 0 only the time check can fire.
            if (mMoveTimePassed >= mMoveDuration || (mCurrentPos - normalizedDstPos).sqrMagnitude < mMissileLength * mMissileLength)
            {
                mEntity.position = normalizedDstPos;
                return true;
            }

            // A positive runtime scale selects the curve-shaped path; otherwise the ground point
            // is a linear lerp by time fraction. Both paths then add the parabolic height.
            if (mCurveRuntimeScale > 0f)
            {
                mCurrentPos = ComputeCurveOffset(mCurrentPos, mHeightOffsetCurve, mHeightOffsetCurveScale, mDepthOffsetCurve, mDepthOffsetCurveScale, mProgressOffsetCurve, mCurveRuntimeScale, mMoveTimePassed / mMoveDuration, normalizedSrcPos, normalizedDstPos);
                mCurrentPos = ComputeParabolaPos(mCurrentPos, mMoveTimePassed, mMoveDuration, mMoveMaxHeight, mMoveVerticalAcc);
            }
            else
            {
                mCurrentPos = GameHelper.Lerp(normalizedSrcPos, normalizedDstPos, mMoveTimePassed / mMoveDuration, false);
                mCurrentPos = ComputeParabolaPos(mCurrentPos, mMoveTimePassed, mMoveDuration, mMoveMaxHeight, mMoveVerticalAcc);
            }
            // dir is taken from the entity's previous position before it is overwritten, so the
            // entity faces its motion. A zero step leaves the facing unchanged.
            Vector3 dir = mCurrentPos - mEntity.position;
            mEntity.position = mCurrentPos;
            if (dir != Vector3.zero)
                mEntity.forward = dir;
            return false;
        }

        private static Vector3 ComputeCurveOffset(Vector3 oldPos, AnimationCurve heightOffsetCurve, float heightOffsetCurveScale, AnimationCurve depthOffsetCurve, float depthOffsetCurveScale, AnimationCurve progressOffsetCurve, float runtimeScale, float timePercent, Vector3 srcPos, Vector3 dstPos)
        {
            // The incoming oldPos is discarded and rebuilt from the endpoints. The progress curve,
            // when present, remaps the time fraction to a path fraction before the lerp.
            if (progressOffsetCurve != null)
                oldPos = GameHelper.Lerp(srcPos, dstPos, progressOffsetCurve.Evaluate(timePercent), false);
            else
                oldPos = GameHelper.Lerp(srcPos, dstPos, timePercent, false);

            float offsetYDegree = 0;
            if (depthOffsetCurve != null)
            {
                offsetYDegree = runtimeScale * depthOffsetCurveScale * depthOffsetCurve.Evaluate(timePercent);
            }
                
            // The depth offset is added to z and, scaled by 0.3, to y below; a depth offset of 1
            // raises the point by 0.3.
            oldPos.z += offsetYDegree;

            if (heightOffsetCurve != null)
            {
                oldPos.y += runtimeScale * heightOffsetCurveScale * heightOffsetCurve.Evaluate(timePercent);
            }
            // 水平移动也可能会冲出纵深，要给一个高度来补偿
            oldPos.y += offsetYDegree * 0.3f;

            return oldPos;
        }
        /// <summary>
        /// Adds arc height only; with maxHeight 0 (a non-positive launch angle) the position is
        /// returned unchanged.
        /// </summary>
        private static Vector3 ComputeParabolaPos(Vector3 oldPos, float time, float duration, float maxHeight, float verticalAcc)
        {
            // 抛物线运动的速度公式
            // V = t(MoveVerticalAcc) - 0.5 * duration * MoveVerticalAcc
            // 抛物线运动的位移公式 
            // S = 0.5 * Vo *t + 0.5 * Vt * t 
            // S = 0.5 * MoveVerticalAcc * (t * t - duration * t)
            if (maxHeight > 0f)
            {
                // Example: duration 2, maxHeight 5, acc 10. At t = 1, a = 0 and the height is 5;
                // at t = 0 or t = 2, a = ±1 and the height is 5 - 5 = 0.
                float a = time - 0.5f * duration;
                float b = maxHeight - 0.5f * verticalAcc * a * a;
                oldPos.y += b;
            }

            return oldPos;
        }
    }
}
