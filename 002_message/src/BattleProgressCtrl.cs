using UnityEngine;

/// <summary>
/// The battle's top bar: the time left and how far through its rounds the match is.
/// </summary>
public class BattleProgressCtrl : MonoBehaviour
{
    public UILabel timeLabel;
    public UIProgressBar stageBar;
    public UILabel stageLabel;

    private int mStageCount = 1;

    public void Init(int stageCount, int startStage, int timeOut)
    {
        mStageCount = Mathf.Max(1, stageCount);
        SetStageProgress(startStage);
        SetTime(timeOut);
    }

    /// <summary>
    /// stage counts from 1.
    /// </summary>
    public void SetStageProgress(int stage)
    {
        int shown = Mathf.Clamp(stage, 1, mStageCount);
        stageLabel.text = shown + "/" + mStageCount;
        stageBar.value = (float)(shown - 1) / mStageCount;
    }

    public void SetFinishProgress()
    {
        stageLabel.text = mStageCount + "/" + mStageCount;
        stageBar.value = 1f;
    }

    /// <summary>
    /// seconds left, shown as m:ss.
    /// </summary>
    public void SetTime(int seconds)
    {
        int left = Mathf.Max(0, seconds);
        timeLabel.text = string.Format("{0}:{1:D2}", left / 60, left % 60);
    }
}
