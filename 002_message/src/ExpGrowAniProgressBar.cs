/*
 * Shows a level, an experience bar and a gained amount, either animated or set directly. SetData
 * stores the starting level and experience. With startWithAni and a threshold callback it runs a
 * chain of bar tweens: DoExpAniCheck fills the bar to the top whenever the remaining gain reaches
 * the current level's threshold, FinishTween uses up that part of the gain, raises the level and
 * checks again, and FinishLastTween settles the final partial bar. Otherwise AddExpToUp computes
 * the final level and remainder in one loop. QuickEndAni stops both tweens and jumps to that same
 * computed result.
 */
using UnityEngine;

/// <summary>
///     经验动画.
/// </summary>
public class ExpGrowAniProgressBar : MonoBehaviour
{
    public UILabel levelLabel;
    public UILabel addLabel;
    public UILabel expLable;

    public UIProgressBar progressBar;

    private UITweenValue ptv;
    private UITweenValue atv;

    private float afterValue;

    /// <summary>
    ///     Sets the aniTime.
    /// </summary>
    public float aniTime
    {
        set
        {
            // This is the total duration for the whole gain. Each bar segment gets a share of it
            // that matches the experience the segment covers.
            mAniTime = value;
        }
    }

    /// <summary>
    /// This is the total gain. It is also the divisor that turns each segment's experience into its
    /// share of mAniTime.
    /// </summary>
    private int mAddExp;

    /// <summary>
    /// Returns the experience needed to finish level lev. A return of 0 or -1 means the level has
    /// no threshold: the bar is drawn empty or full and the experience label is hidden.
    /// </summary>
    public delegate int OnGetCurrentLevelUpExpHandler(int lev);

    public OnGetCurrentLevelUpExpHandler onGetCurLevUpExpHandler;

    /// <summary>
    /// Called with true each time DoExpAniCheck starts a segment, and with false once
    /// FinishLastTween ends the chain.
    /// </summary>
    public delegate void OnAnimationDoHandler(bool doAni);

    public OnAnimationDoHandler onAnimationDoHandler;

    public bool startWithAni = true;
    public bool maxEmptyProgress = true;

    private float mAniTime = 2;
    private int mLevel;
    private int mCurExp;
    /// <summary>
    /// Kept so QuickEndAni can recompute the result from the starting level.
    /// </summary>
    private int mStartLevel;

    /// <summary>
    /// Holds the part of the gain not yet animated. It shrinks as each level-up segment finishes.
    /// </summary>
    private int preHaveAddExp;
    /// <summary>
    /// Holds the experience already in the level being animated when the current segment starts.
    /// </summary>
    private int preCurExp;

    /// <summary>
    /// Holds the threshold of the level last looked up. This is mLevel during animation.
    /// </summary>
    private int curUpExp;

    /// <summary>
    ///     Sets the data.
    /// </summary>
    /// <param name="level">The level.</param>
    /// <param name="curExp">Current exp.</param>
    /// <param name="addExp">Add exp.</param>
    public void SetData(int level, int curExp, int addExp)
    {
        mAddExp = addExp;
        mLevel = level;
        mStartLevel = level;
        mCurExp = curExp;

        // Animation needs the callback, because each segment is sized by a level's threshold.
        if (startWithAni && onGetCurLevUpExpHandler != null)
        {
            preHaveAddExp = mAddExp;
            preCurExp = curExp;
            DoExpAniCheck();
            // Counts the add label from 0 to addExp over the full mAniTime, running in parallel
            // with the bar segments.
            atv = UITweenValue.Begin(gameObject, mAniTime, 0, addExp, delegate(float value) { addLabel.text = "+" + ((int)value).ToString(); });
        }
        else
        {
            if (onGetCurLevUpExpHandler != null)
            {
                // Without the callback, curUpExp keeps its earlier value (0 before any lookup), so
                // the bar shows empty or full.
                AddExpToUp();
            }
            SetExpLabelAndProgressData(mCurExp);
            addLabel.text = "+" + addExp.ToString();
            levelLabel.text = "Lv." + mLevel;
        }
    }

    private void SetExpLabelAndProgressData(int curExp)
    {
        // The check for 0 and -1 also keeps the division below from using a zero threshold.
        if (curUpExp != -1 && curUpExp != 0)
        {
            // Example: with curExp 30 and curUpExp 120 the bar is at 0.25 and the label reads 30
            // over 120, with the threshold wrapped in NGUI color markup.
            progressBar.value = curExp * 1.0f / curUpExp;
            expLable.text = curExp.ToString() + "/[88D52C]" + curUpExp + "[-]";
            NGUITools.SetActive(expLable.gameObject, true);
        }
        else
        {
            if (maxEmptyProgress)
            {
                progressBar.value = 0;
            }
            else
            {
                progressBar.value = 1;
            }
            NGUITools.SetActive(expLable.gameObject, false);
        }
    }

    /// <summary>
    /// Shows a given final level and experience at once. It looks up the threshold of afterLevel
    /// when the callback exists, and leaves the tweens and mCurExp untouched.
    /// </summary>
    public void SetToLastData(int afterLevel, int afterExp, int addExp)
    {
        float progress = 0f;
        mAddExp = addExp;
        mLevel = afterLevel;
        if (onGetCurLevUpExpHandler != null)
        {
            curUpExp = onGetCurLevUpExpHandler(afterLevel);
        }
        if (curUpExp != 0 && curUpExp != -1)
        {
            progress = afterExp * 1.0f / curUpExp;
            expLable.text = afterExp.ToString() + "/[88D52C]" + curUpExp + "[-]";
            NGUITools.SetActive(expLable.gameObject, true);
        }
        else
        {
            if (maxEmptyProgress)
            {
                progress = 0;
            }
            else
            {
                progress = 1;
            }
            NGUITools.SetActive(expLable.gameObject, false);
        }
        progressBar.value = progress;
        addLabel.text = "+" + mAddExp.ToString();
        levelLabel.text = "Lv." + afterLevel;
    }

    private void DoExpAniCheck()
    {
        if (onAnimationDoHandler != null)
        {
            onAnimationDoHandler(true);
        }
        curUpExp = onGetCurLevUpExpHandler(mLevel);
        LogWrapper.LogInfo(mAddExp + "ddd" + preHaveAddExp + "preHaveAddExp" + preCurExp + "prehaveAddExp" + curUpExp);
        // Example: with preCurExp 80, preHaveAddExp 100 and curUpExp 120, the sum 180 reaches 120,
        // so the bar tweens from 80/120 to full.
        if (preHaveAddExp + preCurExp >= curUpExp && curUpExp != 0 && curUpExp != -1)
        {
            LogWrapper.LogInfo((curUpExp - preCurExp) + "preHaveAddExp" + preHaveAddExp);
            // Continuing the example with mAddExp 100 and mAniTime 2: (120 - 80) / 100 * 2 gives
            // 0.8 seconds.
            float curTime = (curUpExp - preCurExp) * 1.0f / mAddExp * mAniTime;
            LogWrapper.LogInfo(preCurExp + "cur111TweenTimeleve" + mLevel + "curUpExp" + curUpExp + "x" + curTime);
            ptv = UITweenValue.Begin(progressBar.gameObject, curTime, preCurExp * 1.0f / curUpExp, 1, delegate(float value)
            {
                progressBar.value = value;
                levelLabel.text = "Lv." + mLevel;
                expLable.text = ((int)(value * curUpExp)).ToString() + "/[88D52C]" + curUpExp + "[-]";
            });
            EventDelegate.Add(ptv.onFinished, FinishTween);
        }
        else
        {
            // The rest of the gain fits inside this level. The same branch is taken when the
            // threshold is 0 or -1.
            float curTime = preHaveAddExp * 1.0f / mAddExp * mAniTime;
            ptv = UITweenValue.Begin(progressBar.gameObject, curTime, preCurExp * 1.0f / curUpExp, (preHaveAddExp + preCurExp) * 1.0f / curUpExp, delegate(float value)
            {
                progressBar.value = value;
                levelLabel.text = "Lv." + mLevel;
                expLable.text = ((int)(value * curUpExp)).ToString() + "/[88D52C]" + curUpExp + "[-]";
            });
            EventDelegate.Add(ptv.onFinished, FinishLastTween);
            // When no gain remains, the final step runs at once instead of waiting for the tween's
            // onFinished.
            if (curTime == 0)
            {
                FinishLastTween();
            }
        }
    }

    private void FinishTween()
    {
        LogWrapper.LogInfo("continue tween");
        // Removes this callback from ptv so it does not run again for the next segment's tween.
        ptv.RemoveOnFinished(new EventDelegate(FinishTween));
        LogWrapper.LogInfo(mAddExp + "xx" + preHaveAddExp + "preHaveAddExp" + preCurExp + "prehaveAddExp" + curUpExp);
        if (preHaveAddExp + preCurExp > curUpExp)
        {
            // In the example this gives 100 - (120 - 80) = 60 left. An exact fit takes the else
            // branch and leaves 0.
            preHaveAddExp -= (curUpExp - preCurExp);
        }
        else
        {
            preHaveAddExp = 0;
        }
        LogWrapper.LogInfo(preHaveAddExp + "preHaveAddExp");
        // The next level starts from zero experience.
        preCurExp = 0;
        mLevel++;
        curUpExp = onGetCurLevUpExpHandler(mLevel);
        expLable.text = preCurExp.ToString() + "/[88D52C]" + curUpExp + "[-]";
        DoExpAniCheck();
    }

    private void FinishLastTween()
    {
        LogWrapper.LogInfo("lastTween");
        ptv.RemoveOnFinished(new EventDelegate(FinishLastTween));
        // In the example this gives 0 + 60 = 60, shown against the next level's threshold.
        preCurExp = preCurExp + preHaveAddExp;
        preHaveAddExp = 0;
        SetExpLabelAndProgressData(preCurExp);
        if (onAnimationDoHandler != null)
        {
            onAnimationDoHandler(false);
        }
    }

    /// <summary>
    /// Works out the level and remainder after the gain without animating. It stops when the
    /// threshold is at least the remaining total, or when the threshold is 0 or -1. It sets
    /// mCurExp to the leftover in the final level.
    /// </summary>
    private void AddExpToUp()
    {
        curUpExp = onGetCurLevUpExpHandler(mLevel);
        LogWrapper.LogInfo(mLevel + "mLevel" + curUpExp);
        int total = mAddExp + mCurExp;
        while (curUpExp != 0 && curUpExp != -1 && curUpExp < total)
        {
            total -= curUpExp;
            mLevel++;
            curUpExp = onGetCurLevUpExpHandler(mLevel);
        }
        mCurExp = total;
    }

    public void QuickEndAni()
    {
        // Expects both tweens to exist, which is the case only after an animated SetData.
        ptv.enabled = false;
        atv.enabled = false;
        // mCurExp still holds the starting experience, because only AddExpToUp changes it, so the
        // recomputation starts from scratch.
        mLevel = mStartLevel;
        AddExpToUp();
        SetExpLabelAndProgressData(mCurExp);
        addLabel.text = "+" + mAddExp.ToString();
        levelLabel.text = "Lv." + mLevel;

    }
}
