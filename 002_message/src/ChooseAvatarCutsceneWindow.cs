/*
 * Holds the cutscene's skip button and finish callback, and plays a video through GameApp while
 * flagging that it is playing.
 */
using UnityEngine;

public class ChooseAvatarCutsceneWindow : UIBasePane {
    public UIButton _skipBtn;
    public AnimationFinishCB mFinishCB;
    public delegate void AnimationFinishCB();

    bool isPlayingVideo = false;

    bool readyToFinish = false;

    public void PlayVideo()
    {
        GameApp.PlayVideo("video2.mp4", null);
        isPlayingVideo = true;
    }

    /// <summary>
    /// Unity calls this on pause and on resume. On the first resume after PlayVideo, the flag is
    /// cleared and mFinishCB fires once; later resumes do nothing.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {// 暂停
        if (!pauseStatus)
        {
            if (isPlayingVideo)
            {
                isPlayingVideo = false;
                if (mFinishCB != null)
                {
                    mFinishCB();
                }
            }
        }
    }
}
