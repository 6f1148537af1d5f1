/*
 * Fades the alpha of a set of NGUI widgets between two values through the base tween, applying one
 * shared value to every widget on each step.
 */
using UnityEngine;
using Prime31.GoKitLite;
using System;


/// <summary>
/// Alpha control
/// </summary>
public class MultiAlphaControl : GokitCtrlBase {

	public UIWidget[] widgets;
    public float from;
    public float to;

    void OnEnable() {
    }

    /// <summary>
    /// Collects all UIWidgets under this transform, inactive ones included, only when none were
    /// assigned.
    /// </summary>
    void Init() {

		if( widgets == null || widgets.Length == 0) {
			widgets = transform.GetComponentsInChildren<UIWidget>(true);
		}

    }

	// if use this method,firstly,active the parent object.
	public void ReInitWidgets(){
		// Always re-collects, so widgets added since the last collection are picked up.
		widgets  = transform.GetComponentsInChildren<UIWidget>(true);
	}

    /// <summary>
    /// Write-only; sets the same alpha on every widget, collecting them first if the array is
    /// empty.
    /// </summary>
    public float alpha {
        set
        {
            Init();
            foreach (UIWidget w in widgets) {
                w.alpha = value;
            }
        }
    }

    protected override void Begin()
    {
        Action<Transform,float> easeProcess = (trans, dt) =>{ 
            if (forward == false) {
                dt = 1 - dt;
            }
            // With from 0, to 1 and the default curve, dt 0.4 gives alpha 0.4; run backwards it
            // gives 0.6.
            float value = (to - from) * animationCurve.Evaluate(dt) + from;
            foreach (UIWidget w in widgets) {
                // Skips widgets that have been destroyed since they were collected.
                if (w)
                    w.alpha = value;
            }
        };
        mTweenId = GoKitLite.instance.customAction(this.transform, duration, easeProcess, delay, mEasingFunc).setLoopType(loopType, loopNum).getId();
    }
}
