/*
 * Scales the transform between two scale vectors with the base tween.
 */
using UnityEngine;
using Prime31.GoKitLite;
using System;

/// <summary>
/// Scale control.
/// </summary>
public class ScaleControl : GokitCtrlBase {

	/// <summary>
	/// When true, Begin does not copy from and to, and the tween reuses the realFrom and realTo it
	/// already holds.
	/// </summary>
	public bool relativeAnim = false;
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

	/// <summary>
	/// Scales the tween reads; set from from and to in Begin unless relativeAnim is true, and one
	/// (1,1,1) until then.
	/// </summary>
	Vector3 realFrom = Vector3.one;
	Vector3 realTo = Vector3.one;

    /// <summary>
    /// Write-only shortcut that sets localScale directly.
    /// </summary>
    public Vector3 scale {
        set {
            this.transform.localScale = value;
        }
    }

    protected override void Begin()
    {
		if(!relativeAnim)
		{
			realFrom = from;
			realTo = to;
		}

        Action<Transform,float> easeProcess = (trans, dt) =>{
            if (forward == false) {
                dt = 1 - dt;
            }
			trans.localScale = (realTo - realFrom) * animationCurve.Evaluate(dt) + realFrom;
        };
        mTweenId = GoKitLite.instance.customAction(this.transform, duration, easeProcess,delay, mEasingFunc).setLoopType(loopType, loopNum).getId();
    }
}
