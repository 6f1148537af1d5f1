/*
 * Sizes one star-tier header background to fit its card rows, five cards to a row, and shows one
 * star per tier level.
 */
using System.Collections.Generic;
using UnityEngine;


public class CardMapTitleItem : MonoBehaviour
{
    public int ceilHeight;
    public UISprite ceilBg;
    public UIPrefabPool starPool;
    public UIGridPlusComp starGrid;

    private List<Transform> starItemObjList = new List<Transform>();

    public void SetData(int star, int ceilCount)
    {
        // Example: 7 cards gives ceil(1.4) = 2 rows, so the height is 2 * ceilHeight + 54.
        ceilBg.height = Mathf.CeilToInt(ceilCount * 1f/ 5) * ceilHeight + 54;
        starPool.SetSpawnCount(star, ref starItemObjList);
        starGrid.repositionNow = true;
    }
}
