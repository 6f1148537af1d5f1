/*
 * Static helpers that start NGUI position and alpha tweens from an explicit starting value,
 * optionally with a finish callback.
 */
using UnityEngine;

/// <summary>
/// 拖动组件用的缓动效果
/// </summary>
public class TweenMethod : MonoBehaviour
{

    /// <summary>
    /// 为对象 添加 位置缓动效果
    /// </summary>
    public static TweenPosition TweenPanelPosition(Transform target, float dur, Vector3 fromPos, Vector3 toPos, EventDelegate.Callback finishCall = null)
    {
        // The start value is applied immediately, so the tween begins from fromPos rather than
        // from wherever the object was.
        target.transform.localPosition = fromPos;
        TweenPosition tween = TweenPosition.Begin(target.gameObject, dur, toPos);
        if (null != finishCall)
        {
            // Add keeps finish callbacks already registered on the tweener. TweenPanelAlpha uses
            // Set instead, which replaces them.
            EventDelegate.Add(tween.onFinished, finishCall);
        }
        return tween;
    }

    /// <summary>
    /// 为对象 添加 alpha 缓动效果
    /// </summary>
    public static void TweenPanelAlpha(Transform target, float dur, float from, float to, EventDelegate.Callback finishCall = null)
    {
        SetGameObjectAlpha(target.gameObject, from);
        TweenAlpha tween = TweenAlpha.Begin(target.gameObject, dur, to);
        if (null != finishCall)
        {
            EventDelegate.Set(tween.onFinished, finishCall);
        }
    }

    /// <summary>
    /// 通过UIPanel或UIWidget设置 alpha值
    /// </summary>
    public static void SetGameObjectAlpha(GameObject obj, float alpha)
    {
        UIPanel up = obj.GetComponent<UIPanel>();
        UIWidget uw = obj.GetComponent<UIWidget>();
        // A UIPanel takes priority over a UIWidget on the same object. With neither present, the
        // alpha is left unchanged.
        if (null == up)
        {
            if (null == uw)
            {
                return;
            }
            uw.alpha = alpha;
        }
        else
        {
            up.alpha = alpha;
        }
    }
}
