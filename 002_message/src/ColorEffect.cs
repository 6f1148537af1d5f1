/*
 * Holds one effect object per background color; SetEffectActive takes a 1-based color, so color 1
 * toggles effectObj[0].
 */
using Spark;
using UnityEngine;

public class ColorEffect : MonoBehaviour 
{
  public GameObject[] effectObj;

  public void Init()
  {
    for (int i = 0; i < effectObj.Length; i++)
    {
      NGUITools.SetActive(effectObj[i], false);
    }
  }

  public void SetEffectActive(int backColor, bool hasActive)
  {
    NGUITools.SetActive(effectObj[backColor - 1], hasActive);
  }
}
