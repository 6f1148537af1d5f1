/*
 * A tween control that steps a label through its strings over the duration, fading each entry with
 * the animation curve. Running backward reverses the order.
 */
using UnityEngine;

public class TextSwitchControl : GokitCtrlBase
{
    public UILabel label;
    public string[] strings;
	
    private void Start()
    {
        if(label == null)
        {
            label = this.GetComponent<UILabel>();
        }   
    }
	
    protected override void Begin()
    {
        System.Action<Transform, float> action = ( trans, dt ) =>
        {
            if( !forward )
                dt = 1f - dt;

            // Gives the progress within the current string: with 3 strings and dt 0.5, animTime
            // 1.5 drops to 0.5.
            float animTime = dt * strings.Length;
            for( ; animTime > 1; animTime-- )
            { }

            float alpha = animationCurve.Evaluate(animTime);
            label.alpha = alpha;
            // alpha 0-1之间的值用文本替代
            int v = (int)(dt * strings.Length);
            // At dt 1, v equals the string count, so it is clamped to the last string.
            v = Mathf.Clamp(v, 0, strings.Length - 1);
            label.text = strings[v];
        };
        mTweenId = Prime31.GoKitLite.GoKitLite.instance.customAction(transform, duration, action, delay, mEasingFunc).setLoopType(loopType, loopNum, 0f).getId();
    }
}
