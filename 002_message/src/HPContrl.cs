using UnityEngine;

/// <summary>
/// A fighter's HP bar over its avatar: the filled share, whether it shows, and a fade in or out
/// over a given time.
/// </summary>
public class HPContrl : MonoBehaviour
{
    public float hpRatio
    {
        get { return mHpRatio; }
        set { mHpRatio = Mathf.Clamp01(value); }
    }

    public bool visible { get; set; }

    /// <summary>
    /// 0 is faded out, 1 fully shown.
    /// </summary>
    public float alpha
    {
        get { return mAlpha; }
    }

    public void SetPosition(Vector3 worldPos)
    {
        transform.position = worldPos;
    }

    public void Fade(bool fadeIn, float time)
    {
        mTargetAlpha = fadeIn ? 1f : 0f;
        if (fadeIn)
        {
            visible = true;
        }
        if (time <= 0f)
        {
            mAlpha = mTargetAlpha;
            mFadeSpeed = 0f;
        }
        else
        {
            mFadeSpeed = 1f / time;
        }
    }

    void Update()
    {
        if (mAlpha != mTargetAlpha && mFadeSpeed > 0f)
        {
            mAlpha = Mathf.MoveTowards(mAlpha, mTargetAlpha, mFadeSpeed * Time.deltaTime);
        }
    }

    float mHpRatio = 1f;
    float mAlpha;
    float mTargetAlpha;
    float mFadeSpeed;
}
