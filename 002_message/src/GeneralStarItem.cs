/*
 * Shows the first value star sprites found under this object, hides the rest and moves the visible
 * ones to the grid's preset slots before a reposition. The sprite array and grid are looked up on
 * the first set and kept.
 */
using UnityEngine;

public class GeneralStarItem : MonoBehaviour
{

    /// <summary>
    /// For example, Star = 3 with 5 sprites shows sprites 0 to 2 at preset positions 0 to 2 and
    /// hides 3 and 4. GetComponentsInChildren without includeInactive skips inactive objects, so
    /// only stars active at the first set are ever managed.
    /// </summary>
    public int Star
    {
        set
        {
            if (starItems == null)
            {
                starItems = GetComponentsInChildren<UISprite>();
            }
            if (null == gridPlus)
            {
                gridPlus = GetComponent<UIGridPlusComp>();
            }
            LogWrapper.LogInfo("gridPLus" + gridPlus);
            int size = starItems.Length;

            for (int i = 0; i < size; i++)
            {
                NGUITools.SetActive(starItems[i].gameObject, (i < value));
                if (i < value)
                {
                    starItems[i].transform.localPosition = gridPlus.GetPreSetPosition(i);
                }
            }

            gridPlus.Reposition();
        }
    }

    private UISprite[] starItems;

    private UIGridPlusComp gridPlus;

}
