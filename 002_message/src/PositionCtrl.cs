/*
 * Moves the transform's local position between two points with the base tween, either along one
 * chosen axis or on all three at once.
 */
using UnityEngine;
using Prime31.GoKitLite;
using System;


/// <summary>
/// Position control.
/// </summary>
public class PositionCtrl : GokitCtrlBase {

    public enum Axis {
        X,
        Y,
        Z,
        All
    }

    public Vector3 from;
    public Vector3 to;
    public Axis axis = Axis.All;

    protected override void Begin()
    {
        Action<Transform,float> easeProcess = (trans, dt)=>{
            if (forward == false) {
                dt = 1 - dt;
            }
            // Starts from the current local position, so axes the tween does not set keep their
            // value.
            Vector3 t = trans.localPosition;
            switch (axis) {
            case Axis.X:
                // From (0,0,0) to (10,0,0) with Axis.X, a blend of 0.25 sets x to 2.5 and leaves y
                // and z as they are.
                t.x = (to.x - from.x) * animationCurve.Evaluate(dt) + from.x;
                trans.localPosition = t;
                break;
            case Axis.Y:
                t.y = (to.y - from.y) * animationCurve.Evaluate(dt) + from.y;
                trans.localPosition = t;
                break;
            case Axis.Z:
                t.z = (to.z - from.z) * animationCurve.Evaluate(dt) + from.z;
                trans.localPosition = t;
                break;
            case Axis.All:
                // Axis.All overwrites all three components, including any changed elsewhere during
                // the tween.
                t = (to - from) * animationCurve.Evaluate(dt) + from;
                trans.localPosition = t;
                break;
            }

                
        };
        mTweenId = GoKitLite.instance.customAction(this.transform,duration,easeProcess,delay,mEasingFunc).setLoopType(loopType,loopNum).getId();
    }
}
