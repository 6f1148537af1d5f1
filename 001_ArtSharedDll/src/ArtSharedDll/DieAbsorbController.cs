/*
 * Moves an entity from a source to a point offset from a destination transform, scales it over the
 * same duration, and calls a completion action when the move ends.
 */
using System;
using UnityEngine;

namespace ArtSharedDll
{
    public class DieAbsorbController
    {
        MoveController mMoveCtrl;
        ScaleController mScaleCtrl;

        Action onComplete;

        public DieAbsorbController(Transform entity, Transform srcTrans, Vector3 srcPos, Transform dstTrans, AbsorbEntityInfo info, Action onComplete)
        {
            // The offset is given in the destination's local space and is turned into a world
            // position once, here.
            Vector3 dstPos = dstTrans.localToWorldMatrix.MultiplyPoint(info.absorbOffset);
            mMoveCtrl = new MoveController(entity, srcTrans, srcPos, dstTrans, dstPos, info.speed, info.maxMoveDuration, info.angle,
                info.heightOffsetCurve, info.lateralOffsetCurve, info.progressOffsetCurve, info.heightOffsetCurveScale, info.lateralOffsetCurveScale, info.minXDistToUseCustomCurve, info.missileLength);
            mScaleCtrl = new ScaleController(entity, info.scaleCurve, mMoveCtrl.Duration);
            this.onComplete = onComplete;
        }

        public bool Update(float dt)
        {
            mScaleCtrl.Update(dt);
            bool result = mMoveCtrl.Update(dt);

            // The callback is cleared after it fires, so it runs only once even if Update keeps
            // returning true.
            if (onComplete != null && result)
            {
                onComplete();
                onComplete = null;
            }

            return result;
        }
    }
}
