/*
 * Plays a gather-then-fly effect: the color effects tween toward a center point, a burst shows, a
 * flier moves to a destination, and Init resets all parts before the optional callbacks run.
 */
using System.Collections.Generic;
using Spark;
using UnityEngine;
using System.Collections;

public class TargetEffectFei : MonoBehaviour
{
    public GameObject effectFei;
    public TweenPosition tweenFei;
    public Transform effectFeiFrom;
    public GameObject effectFeiTo;

    public GameObject effectJuji;

    public ColorEffect[] colorEffects;
    public TweenPosition[] tweenJuji;
    public Transform[] juJiTransform;

    /// <summary>
    /// Hides every part and returns the flier and each color effect to their start positions;
    /// juJiTransform needs an entry for each color effect.
    /// </summary>
    public void Init()
    {
        NGUITools.SetActive(effectFei, false);
        effectFei.transform.localPosition = effectFeiFrom.localPosition;
        NGUITools.SetActive(effectFeiTo, false);

        NGUITools.SetActive(effectJuji, false);

        for (int i = 0; i < colorEffects.Length; i++)
        {
            colorEffects[i].Init();
            colorEffects[i].transform.localPosition = juJiTransform[i].localPosition;
        }
    }

    [ContextMenu("播放聚集-->飞特效")]
    public void Play()
    {
        StartCoroutine(PlayEffect(null, null));
    }


    /// <summary>
    /// The timeline is 0.9 s gather, 0.4 s burst, 1.0 s flight and 0.7 s at the destination, 3
    /// seconds in total; refresh runs before unlock and each is skipped when null, as Play passes
    /// null for both.
    /// </summary>
    public IEnumerator PlayEffect(UIVoidDelegate unLockUI, UIVoidDelegate trueFreshView)
    {
      for (int i = 0; i < tweenJuji.Length; i++)
      {
        tweenJuji[i].from = juJiTransform[i].position;
        tweenJuji[i].to = effectJuji.transform.position;
        tweenJuji[i].worldSpace = true;
        tweenJuji[i].ResetToBeginning();
        tweenJuji[i].PlayForward();
      }
      yield return new WaitForSeconds(0.9F);//等待聚集过程

      for (int i = 0; i < colorEffects.Length; i++)
      {
        colorEffects[i].Init();
      }
      NGUITools.SetActive(effectJuji, true);
      yield return new WaitForSeconds(0.4F);//持续时间

      //播放飞的特效
      NGUITools.SetActive(effectFei, true);
      tweenFei.from = effectFeiFrom.position;
      tweenFei.to = effectFeiTo.transform.position;
      tweenFei.worldSpace = true;
      tweenFei.ResetToBeginning();
      tweenFei.PlayForward();
      yield return new WaitForSeconds(1.0F);//飞的时间

      NGUITools.SetActive(effectFei, false);
      NGUITools.SetActive(effectFeiTo, true);
      yield return new WaitForSeconds(0.7F);
      Init();

      if (trueFreshView != null)
      {
          trueFreshView();
      }
      if (unLockUI != null)
      {
          unLockUI();
      }

    }

}
