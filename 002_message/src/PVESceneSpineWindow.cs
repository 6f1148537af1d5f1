/*
 * Adds frame time in LateUpdate and fires mFinishCB once when the total passes the duration.
 * Disabling the object resets the timer and flag, so the next showing counts from zero again.
 */
using UnityEngine;

public class PVESceneSpineWindow : UIBasePane
{
    public UIButton _skipBtn;
    public UIFullScreenDynamicSpineSpawner _spineComp;
    public delegate void AnimationFinishCB();
    public AnimationFinishCB mFinishCB;
    /// <summary>
    /// Stays at 7 seconds until SetData supplies a duration.
    /// </summary>
    float _duration=7f;
    float mTime = 0;
    bool mExpired = false;
    public void SetData(string spinePath, float duration)
    {
        _duration = duration;
        _spineComp.SetData(spinePath);
    }

    void LateUpdate()
    {
        if (mExpired) return;
        mTime += UnityEngine.Time.deltaTime;
        if (mTime > _duration)
        {
            mExpired = true;
            if (mFinishCB != null)
                mFinishCB();
            
        }
    }

    void OnDisable()
    {
        mTime = 0;
        mExpired = false;
    }
}
