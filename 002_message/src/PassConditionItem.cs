/*
 * One goal line: it sets the description and shows exactly one of two sprites, finished or not
 * finished, according to the flag.
 */
using UnityEngine;

public class PassConditionItem : MonoBehaviour
{
    public UILabel goalDescLable;
    public UISprite finishedSrpite;
    public UISprite noFinishedSrpite;

    public void SetData(string desc, bool finished)
    {
        goalDescLable.text = desc;
        NGUITools.SetActive(finishedSrpite.gameObject, finished);
        NGUITools.SetActive(noFinishedSrpite.gameObject, !finished);
    }
}
