/*
 * Turns the transform between two sets of Euler angles with the base tween.
 */
using UnityEngine;
using Prime31.GoKitLite;
using System;

/// <summary>
/// Rotation control.
/// </summary>
public class RotationControl : GokitCtrlBase {

    public Vector3 from = Vector3.zero;
    public Vector3 to = Vector3.zero;

    protected override void Begin()
    {
        Action<Transform,float> easeProcess = (trans, dt) =>
        {
            if (forward == false)
            {
                dt = 1 - dt;
            }

            // Blends the angles component by component and writes them as world angles: from
            // (0,0,0) to (0,180,0) at blend 0.5 gives (0,90,0).
            this.transform.eulerAngles = (to - from) * animationCurve.Evaluate(dt) + from;
        };
        mTweenId = GoKitLite.instance.customAction(this.transform, duration, easeProcess,delay, mEasingFunc).setLoopType(loopType, loopNum).getId();
    }
}
