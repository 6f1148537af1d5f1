/*
 * Shows one attribute row whose value label flashes a before color and then settles on an after
 * color. SetOnFinishDele registers the tween's finish callback only once, so the delegates from
 * the first call stay in use. PlayAttrEffect restarts the tween from the beginning. When the tween
 * finishes, the after color is applied, then the optional window callback runs, then the unlock
 * callback.
 */
using UnityEngine;

public class DisasterAttrItem : MonoBehaviour
{
    
    public UILabel attrStrLabel;
    public UILabel attrValueLabel;
    public Color valueBeforeColor = new Color(0.12156863f, 1f, 0.20392157f);
    public Color valueAfterColor = new Color(0.83111113f, 0.59215686f, 0.46274510f);
    public UITweener valueTween;
    private EventDelegate eventDel;
    public delegate void VoidDele();


    public void setData(string attrStr, string attrValue,GeneralsEffectType effectType = GeneralsEffectType.GET_Invalid)
    {
        attrStrLabel.text = attrStr;
        attrValueLabel.text = attrValue;
        mEffectType = effectType;
    }

    /// <summary>
    /// 设置tween完成后的代理
    /// </summary>
    public void SetOnFinishDele(VoidDele initWindow,VoidDele unlock)
    {
        if (eventDel == null)
        {
            eventDel = new EventDelegate(() =>
            {
                this.attrValueLabel.color = valueAfterColor;
                if (initWindow != null)
                {
                    initWindow();
                }
                // Unlike initWindow, this is called without a null check, so callers must pass a
                // non-null unlock.
                unlock();
            });
            EventDelegate.Set(valueTween.onFinished, eventDel);
        }
    }

    /// <summary>
    /// 播放数值改变动画
    /// </summary>
    public void PlayAttrEffect()
    {
        this.attrValueLabel.color = valueBeforeColor;
        valueTween.ResetToBeginning();
        valueTween.PlayForward();
    }

    /// <summary>
    /// 析构
    /// </summary>
    public void Dispose()
    {
        // Detaches the finish delegate, but eventDel stays set, so a later SetOnFinishDele call
        // will not attach it again.
        valueTween.RemoveOnFinished(eventDel);
    }

    #region 属性
    private GeneralsEffectType mEffectType = GeneralsEffectType.GET_Invalid;
    public GeneralsEffectType EffectType
    {
        get
        {
            return this.mEffectType;
        }
    }
    #endregion
}
