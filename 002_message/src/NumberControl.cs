/*
 * Counts a number shown in a UILabel from one value to another, coloring the text while it runs,
 * and plays a repeating tick sound during the count. Begin works out the tween length from the
 * distance between the values and sets the sound interval, which PlaySound then uses to repeat the
 * clip and cancel it when the count ends.
 */
using UnityEngine;
using Prime31.GoKitLite;
using System;

/// <summary>
/// Number control.
/// </summary>
public class NumberControl : GokitCtrlBase {
    public double from;
    public double to;

    public string format = "{0}";
    public UILabel label;

    /// <summary>
    /// Decimal places in the display; negative values are treated as 0, so 3.14159 with 2 shows as
    /// 3.14.
    /// </summary>
    public int fractionLength;

    /// <summary>
    /// Only the Value property reads or writes this; the count tween writes the label directly and
    /// does not change it.
    /// </summary>
    int mValue;
	public double currentValue;

	/// <summary>
	/// Length the count tween actually runs, derived in Begin from the distance rather than taken
	/// from duration.
	/// </summary>
	float mTempDuration;// temp duration for cal delta in each second
	float mSoundInterval;// sound interval,and don't play  sound if the value is same

    #region properties 
    public int Value {
        get {
            return mValue;
        }
        set {
            mValue = value;
            label.text = string.Format(format, value);
        }
    }
    #endregion

    protected override void PlaySound()
    {
        if (audioClip != null)
        {
			// An interval of -1 means from equals to, so no sound is played.
			if(mSoundInterval>0)
			{
				InvokeRepeating("_PlaySound", delay, mSoundInterval);
				// Repeating ticks stop once the count has run its full length, measured from the
				// end of delay.
				Invoke("StopSound",delay+mTempDuration);
			}
        }
    }

    void StopSound()
    {
        CancelInvoke("_PlaySound");

    }

    /// <summary>
    /// Cancels both the ticks and their pending stop so neither fires while the object is inactive.
    /// </summary>
    void OnDisable()
    {
        CancelInvoke("_PlaySound");
        CancelInvoke("StopSound");
    }

    double mDist;
    protected override void Begin()
    {
		mSoundInterval = 0.05f;

        // Length is 0.05 seconds per unit of distance, capped at duration and at least 0.1: from 0
        // to 40 with duration 1 gives 2.0, capped to 1.0 with ticks every 0.05; from 0 to 1 gives
        // 0.05, raised to 0.1 with ticks every 0.1.
        mDist = (from > to) ? (from - to) : (to - from);
		mTempDuration = (float)(mDist*0.05f);
		if(mTempDuration>duration)
		{
			mTempDuration = duration;

		}
		else if(mTempDuration<0.1f)
		{
			mTempDuration = 0.1f;
			mSoundInterval = 0.1f;// if duration is too short,then keep a minimum interval only
		}

		if(mDist==0)
		{
			mSoundInterval = -1;

		}

        Action<Transform, float> easeProcess = (trans, dt) => {
            if (forward == false)
            {
                dt = 1 - dt;
            }

            double value = (to - from) * animationCurve.Evaluate(dt) + from;
            currentValue = value;
            if (fractionLength < 0)
            {
                fractionLength = 0;
            }
            string content = value.ToString(string.Format("F{0}", fractionLength));
            // NGUI color tags: green while counting up, red while counting down, plain text when
            // both ends are equal.
            if(from < to)
            {
                label.text = string.Format(format, "[00FF00]" + content + "[-]");
            }
            else if(to < from)
            {
                label.text = string.Format(format, "[FF0000]" + content + "[-]");
            }
            else
            {
                label.text = string.Format(format, content);
            }

            // At the final step the tags are dropped, so the finished number is shown without
            // color.
            if(dt == 1.0f)
            {
                label.text = string.Format(format, content);
            }
        };
		mTweenId = GoKitLite.instance.customAction(this.transform, mTempDuration, easeProcess, delay, mEasingFunc).setLoopType(loopType, loopNum).getId();
    }

    /// <summary>
    /// Sets a new target and duration and starts right away; the duration only caps the derived
    /// length, and the tween already running is not stopped first.
    /// </summary>
    public void Begin(float duration, float to)
    {
        this.duration = duration;
        this.to = to;
        Begin();
        PlaySound();
        SetCompleteHandler();
    }

}
