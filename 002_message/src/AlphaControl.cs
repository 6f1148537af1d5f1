/*
 * Animates a UIWidget's alpha from `from` to `to` through a GoKitLite custom action. Delay,
 * easing, looping and the returned tween id go through the base class.
 */
using UnityEngine;
using Prime31.GoKitLite;

public class AlphaControl : GokitCtrlBase
{
	public UIWidget widget;
	public float from;
	public float to;

	void Start()
	{
		if(widget==null)
		{
			widget = GetComponent<UIWidget>();
		}
		if(widget==null)
		{
			LogWrapper.LogError("error");
		}
	}

	public float alpha
	{
		set{
			widget.alpha = value;
		}
	}

	protected override void Begin()
	{
		System.Action<Transform,float> action = delegate(Transform trans,float dt){
			// Reversing dt makes backward play read the curve from its end.
			if(!forward)
				dt = 1-dt;
			// With from 0, to 1 and a straight curve, dt 0.25 gives alpha 0.25, or 0.75 when not
			// forward.
			if(widget!=null)widget.alpha = (to-from)*animationCurve.Evaluate(dt)+from;
		};
		mTweenId = GoKitLite.instance.customAction(this.transform, duration, action, delay, mEasingFunc).setLoopType(this.loopType, loopNum).getId();
	}
}
