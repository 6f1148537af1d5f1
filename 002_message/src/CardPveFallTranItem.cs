/*
 * Fills a pooled grid with one PveFallTranItem per FallTranVO, giving each item the shared click
 * handler. An empty list shows the no-fall label instead, and the grid is repositioned.
 */
using UnityEngine;
using System.Collections.Generic;
public class CardPveFallTranItem : MonoBehaviour
{
    public UIPrefabPool pveFallTranItemPool;
    public UIGridPlusComp grid;
    public UILabel noFallLable;
    public PveFallTranItem.OnClickTranItemHandler onClickTranItemHandler;


    List<PveFallTranItem> fallItems = new List<PveFallTranItem>();

    public void SetData(List<FallTranVO> fallTranVoList)
    {
        int fallTranDataVoListCount = fallTranVoList.Count;
        // SetSpawnCount updates fallItems by ref, so the loop below can index it up to the list
        // count.
        pveFallTranItemPool.SetSpawnCount(fallTranDataVoListCount, ref fallItems);

        PveFallTranItem item;
        for (int i = 0; i < fallTranDataVoListCount; ++i)
        {
            item = fallItems[i];
            item.SetData(fallTranVoList[i]);
            item.onClickTranItemHandler = onClickTranItemHandler;
        }
        
        NGUITools.SetActive(noFallLable.gameObject, fallTranDataVoListCount == 0);
        grid.repositionNow = true;
    }
}
