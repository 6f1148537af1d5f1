using UnityEngine;

/// <summary>
/// Tweens a number from one value to another and hands each step to a callback (counting a
/// reward up, filling a bar).
/// </summary>
public class UITweenValue : UITweener
{
    public delegate void OnValueChange(float value);

    public float from;
    public float to;
    public OnValueChange onValueChange;

    public float value { get; private set; }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = Mathf.Lerp(from, to, factor);
        if (onValueChange != null)
        {
            onValueChange(value);
        }
    }

    public static UITweenValue Begin(GameObject go, float duration, float from, float to, OnValueChange onValueChange = null)
    {
        UITweenValue comp = UITweener.Begin<UITweenValue>(go, duration);
        comp.from = from;
        comp.to = to;
        comp.onValueChange = onValueChange;
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}
