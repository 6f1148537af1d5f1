using UnityEngine;

/// <summary>
/// Blinks a label between its colour and blickColor along curve (0 is the label's colour, 1 the
/// blink colour), over duration seconds, times times; then the label gets its colour back.
/// </summary>
[RequireComponent(typeof(UILabel))]
public class LabelBlickItem : MonoBehaviour
{
    public Color blickColor = Color.white;
    public AnimationCurve curve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.5f, 1f), new Keyframe(1f, 0f));
    public float duration = 0.5f;

    private UILabel mLabel;
    private Color mNormalColor = Color.white;
    private int mTimes = 1;
    private float mDelay;
    private float mElapsed;
    private bool mPlaying;

    /// <summary>
    /// Stops any blink and sets the label's colour; the next Play blinks times times (at least
    /// once) after delay seconds.
    /// </summary>
    public void Reset(Color normalColor, int times, int delay)
    {
        mNormalColor = normalColor;
        mTimes = Mathf.Max(1, times);
        mDelay = delay;
        mPlaying = false;
        Label.color = normalColor;
    }

    public void Play()
    {
        mElapsed = -mDelay;
        mPlaying = true;
    }

    private UILabel Label
    {
        get
        {
            if (mLabel == null)
            {
                mLabel = GetComponent<UILabel>();
            }
            return mLabel;
        }
    }

    void Update()
    {
        if (!mPlaying)
        {
            return;
        }
        mElapsed += Time.deltaTime;
        if (mElapsed < 0f)
        {
            return;
        }
        float total = duration * mTimes;
        if (mElapsed >= total || duration <= 0f)
        {
            Label.color = mNormalColor;
            mPlaying = false;
            return;
        }
        float t = (mElapsed % duration) / duration;
        Label.color = Color.Lerp(mNormalColor, blickColor, curve.Evaluate(t));
    }
}
