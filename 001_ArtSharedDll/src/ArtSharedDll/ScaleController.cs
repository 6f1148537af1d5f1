/*
 * Scales a transform over a fixed duration by multiplying its scale at construction by an
 * animation curve evaluated at the elapsed fraction. Update is driven externally with each frame's
 * delta.
 */
using UnityEngine;

namespace ArtSharedDll
{
    public class ScaleController
    {
        public ScaleController(Transform target, AnimationCurve scaleCurve, float duration)
        {
            mTarget = target;
            mScaleCurve = scaleCurve;
            mDuration = duration;

            mInitScale = mTarget.localScale;
            mTimePassed = 0f;
        }

        public void Update(float dt)
        {
            mTimePassed += dt;
            // Past the duration the curve's value at 1 is held, so the final scale persists on
            // later calls.
            if (mTimePassed > mDuration)
            {
                float scale = mScaleCurve.Evaluate(1);
                mTarget.localScale = mInitScale * scale;
            }
            else
            {
                float percent = Mathf.Clamp01(mTimePassed / mDuration);
                float scale = mScaleCurve.Evaluate(percent);
                mTarget.localScale = mInitScale * scale;
            }
        }

        private Transform mTarget;
        private AnimationCurve mScaleCurve;
        private float mDuration;
        private Vector3 mInitScale;
        private float mTimePassed;
    }
}
