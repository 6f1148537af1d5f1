/*
 * Measures the frame rate: Update counts frames and, once at least updateInterval seconds of real
 * time have passed, divides the count by the time actually elapsed and starts a new window from
 * that moment.
 */
using UnityEngine;

/// <summary>
/// Counts the frames drawn each second of real time.
/// </summary>
public class FPS : MonoBehaviour
{
    public float updateInterval = 1f;

    private int mFrames;
    private float mIntervalStart;
    private float mFps;

    public float fps
    {
        get { return mFps; }
    }

    void Start()
    {
        mFrames = 0;
        mIntervalStart = Time.realtimeSinceStartup;
    }

    void Update()
    {
        mFrames++;
        float now = Time.realtimeSinceStartup;
        float elapsed = now - mIntervalStart;
        if (elapsed >= updateInterval)
        {
            mFps = mFrames / elapsed;
            mFrames = 0;
            mIntervalStart = now;
        }
    }
}
