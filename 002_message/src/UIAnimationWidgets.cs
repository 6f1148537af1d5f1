/*
 * Play hides every widget at once, then a coroutine reveals them in list order; calling Play again
 * cancels any reveal still running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows widgets one after another: each starts hidden and pops in (scaling up from startScale)
/// interval seconds after the one before.
/// </summary>
public class UIAnimationWidgets : MonoBehaviour
{
    public float interval = 0.3f;
    public float popDuration = 0.2f;
    public Vector3 startScale = new Vector3(0.3f, 0.3f, 1f);

    public void Play(List<Transform> widgets)
    {
        StopAllCoroutines();
        for (int i = 0; i < widgets.Count; i++)
        {
            NGUITools.SetActive(widgets[i].gameObject, false);
        }
        // Copied so later changes to the caller's list leave this sequence alone.
        StartCoroutine(ShowInTurn(new List<Transform>(widgets)));
    }

    private IEnumerator ShowInTurn(List<Transform> widgets)
    {
        for (int i = 0; i < widgets.Count; i++)
        {
            // The first widget appears at once; with interval 0.3 the third appears 0.6 seconds
            // after Play.
            if (i > 0)
            {
                yield return new WaitForSeconds(interval);
            }
            Transform t = widgets[i];
            if (t == null)
            {
                continue;
            }
            // Saved before shrinking so the tween returns to the widget's own scale.
            Vector3 scale = t.localScale;
            NGUITools.SetActive(t.gameObject, true);
            t.localScale = startScale;
            TweenScale.Begin(t.gameObject, popDuration, scale);
        }
    }
}
