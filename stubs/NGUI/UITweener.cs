// Replaces NGUI: UITweener, the base of tweens: a factor runs 0..1 over the duration, through a curve, then onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method
    {
        Linear,
        EaseIn,
        EaseOut,
        EaseInOut,
        BounceIn,
        BounceOut,
        ElasticEaseInOut,
    }

    public enum Style
    {
        Once,
        Loop,
        PingPong,
    }

    public static UITweener current;

    public Method method = Method.Linear;
    public Style style = Style.Once;
    public bool ignoreTimeScale = true;
    public float delay = 0f;
    public float duration = 1f;
    // When set, the eased factor is mapped through it before it is shown.
    public AnimationCurve animationCurve;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    bool mStarted = false;
    float mStartTime = 0f;
    float mDuration = 0f;
    float mAmountPerDelta = 1000f;
    float mFactor = 0f;

    // Factor change per second; negative while playing in reverse.
    public float amountPerDelta
    {
        get
        {
            if (mDuration != duration)
            {
                mDuration = duration;
                mAmountPerDelta = Mathf.Abs(duration > 0f ? 1f / duration : 1000f) * Mathf.Sign(mAmountPerDelta);
            }
            return mAmountPerDelta;
        }
    }

    protected virtual void Update()
    {
        float delta = ignoreTimeScale ? RealTime.deltaTime : Time.deltaTime;
        float time = ignoreTimeScale ? RealTime.time : Time.time;

        if (!mStarted)
        {
            // The frame that starts the tween shows its first value; the delay counts from here.
            delta = 0f;
            mStarted = true;
            mStartTime = time + delay;
        }
        if (time < mStartTime)
        {
            return;
        }

        mFactor += amountPerDelta * delta;

        if (style == Style.Loop)
        {
            if (mFactor > 1f)
            {
                mFactor -= Mathf.Floor(mFactor);
            }
        }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f)
            {
                mFactor = 1f - (mFactor - Mathf.Floor(mFactor));
                mAmountPerDelta = -mAmountPerDelta;
            }
            else if (mFactor < 0f)
            {
                mFactor = -mFactor;
                mFactor -= Mathf.Floor(mFactor);
                mAmountPerDelta = -mAmountPerDelta;
            }
        }

        if (style == Style.Once && (duration == 0f || mFactor > 1f || mFactor < 0f))
        {
            mFactor = Mathf.Clamp01(mFactor);
            Sample(mFactor, true);
            enabled = false;
            Finish();
        }
        else
        {
            Sample(mFactor, false);
        }
    }

    void Finish()
    {
        UITweener before = current;
        current = this;
        try
        {
            EventDelegate.Execute(onFinished);
        }
        finally
        {
            current = before;
        }
    }

    public void AddOnFinished(EventDelegate.Callback del)
    {
        EventDelegate.Add(onFinished, del);
    }

    public void AddOnFinished(EventDelegate del)
    {
        EventDelegate.Add(onFinished, del);
    }

    public void RemoveOnFinished(EventDelegate del)
    {
        EventDelegate.Remove(onFinished, del);
    }

    // Shows the tween at a factor (0..1, before the curve).
    public void Sample(float factor, bool isFinished)
    {
        float value = Curve(method, Mathf.Clamp01(factor));
        if (animationCurve != null)
        {
            value = animationCurve.Evaluate(value);
        }
        OnUpdate(value, isFinished);
    }

    public static float Curve(Method method, float t)
    {
        switch (method)
        {
            case Method.EaseIn:
                return 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - t));
            case Method.EaseOut:
                return Mathf.Sin(0.5f * Mathf.PI * t);
            case Method.EaseInOut:
                return t - Mathf.Sin(t * 2f * Mathf.PI) / (2f * Mathf.PI);
            case Method.BounceIn:
                return 1f - Bounce(1f - t);
            case Method.BounceOut:
                return Bounce(t);
            case Method.ElasticEaseInOut:
                return ElasticInOut(t);
        }
        return t;
    }

    // Falls to 1 and bounces back up three times, each bounce lower.
    static float Bounce(float t)
    {
        const float k = 7.5625f;
        if (t < 1f / 2.75f)
        {
            return k * t * t;
        }
        if (t < 2f / 2.75f)
        {
            t -= 1.5f / 2.75f;
            return k * t * t + 0.75f;
        }
        if (t < 2.5f / 2.75f)
        {
            t -= 2.25f / 2.75f;
            return k * t * t + 0.9375f;
        }
        t -= 2.625f / 2.75f;
        return k * t * t + 0.984375f;
    }

    // Swings about the start, then overshoots and settles on the end (a damped sine on either half).
    static float ElasticInOut(float t)
    {
        if (t <= 0f || t >= 1f)
        {
            return t;
        }
        const float period = 0.45f;
        const float shift = period / 4f;
        t = t * 2f - 1f;
        float wave = Mathf.Sin((t - shift) * (2f * Mathf.PI) / period);
        if (t < 0f)
        {
            return -0.5f * Mathf.Pow(2f, 10f * t) * wave;
        }
        return 0.5f * Mathf.Pow(2f, -10f * t) * wave + 1f;
    }

    public void Play()
    {
        Play(true);
    }

    public void PlayForward()
    {
        Play(true);
    }

    public void PlayReverse()
    {
        Play(false);
    }

    public void Play(bool forward)
    {
        mAmountPerDelta = Mathf.Abs(amountPerDelta);
        if (!forward)
        {
            mAmountPerDelta = -mAmountPerDelta;
        }
        enabled = true;
    }

    // Back to the start of the current direction, shown at once; the delay counts again.
    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = amountPerDelta < 0f ? 1f : 0f;
        Sample(mFactor, false);
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    // Puts the tween on the object (or takes the one there), set to play forward once from the start.
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null)
        {
            comp = go.AddComponent<T>();
        }
        comp.mStarted = false;
        comp.duration = duration;
        comp.mFactor = 0f;
        comp.mAmountPerDelta = Mathf.Abs(comp.amountPerDelta);
        comp.style = Style.Once;
        comp.enabled = true;
        return comp;
    }
}
