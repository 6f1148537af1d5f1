/*
 * Shows a level number on a UILabel. When the level differs from a previous one, the label fades
 * in a ping-pong alpha tween while its text alternates between the two values every 0.8 seconds.
 */
using UnityEngine;

public class LevelChangeEffectItem : MonoBehaviour {
    private UILabel label;
    private int mPreShowLevel;
    private int mLevel;

    private TweenAlpha tweenAlpha;
    private float animationDur = 0.8f;

    private bool showLevel = true;
    public void SetData(int level,int preShowLevel)
    {
        CancelInvoke("ChangeValue");
        if (null != tweenAlpha)
        {
            tweenAlpha.enabled = false;
        }
        if (null == label)
        {
            label = GetComponent<UILabel>();
        }
        label.alpha = 1.0F;
        label.text = level.ToString();
        // With equal levels the label just shows the level at full alpha, because any earlier
        // tween and scheduled swap were stopped above.
        if (level == preShowLevel)
        {
            return;
        }
        mPreShowLevel = preShowLevel;
        mLevel = level;
        tweenAlpha = TweenAlpha.Begin(gameObject, animationDur, 0.0f);
        tweenAlpha.style = UITweener.Style.PingPong;
        // The swap delay equals the tween duration, so the text changes when alpha reaches zero
        // and the label is invisible.
        Invoke("ChangeValue", animationDur);
    }
    void ChangeValue()
    {
        showLevel = !showLevel;
        label.text = (!showLevel ? mLevel : mPreShowLevel).ToString();
        Invoke("ChangeValue", animationDur);
    }
}
