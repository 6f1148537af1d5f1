// Replaces NGUI: TweenAlpha, fades a widget or panel from one alpha to another.
using UnityEngine;

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    UIRect mRect;

    UIRect target
    {
        get
        {
            if (mRect == null)
            {
                mRect = GetComponent<UIRect>();
            }
            return mRect;
        }
    }

    public float value
    {
        get { return target != null ? target.alpha : 1f; }
        set
        {
            if (target != null)
            {
                target.alpha = value;
            }
        }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = Mathf.Lerp(from, to, factor);
    }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha comp = Begin<TweenAlpha>(go, duration);
        comp.from = comp.value;
        comp.to = alpha;
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}
