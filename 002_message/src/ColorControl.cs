/*
 * Tweens a UIWidget's color between `from` and `to` using the base class's curve, easing and loop
 * settings.
 */
using UnityEngine;
using Prime31.GoKitLite;

public class ColorControl : GokitCtrlBase
{
	public UIWidget widget;
	public Color from = Color.white;
	public Color to = Color.white;
	/// <summary>
	/// If no widget is assigned, the one on this same object is used.
	/// </summary>
	void Start()
	{
		if(widget==null)
		{
			widget = GetComponent<UIWidget>();
		}
	}
	protected override void Begin()
	{
		System.Action<Transform,float> action = delegate(Transform trans,float dt){
			if(!forward)
				dt = 1-dt;
			// Each channel, alpha included, is interpolated separately.
			widget.color = (to-from)*animationCurve.Evaluate(dt)+from;
		};
		mTweenId = GoKitLite.instance.customAction(this.transform, duration, action, delay, mEasingFunc).setLoopType(this.loopType, loopNum).getId();
	}
}
