/*
 * Fills one row of a dynamic scroll list with pooled soul-bag items, handing each the shared click
 * handler and its PropItemVO. SetItemSelect highlights the item whose data matches the given one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DynamicSoulBagItem : UIDynamicScrollItem
{
    public UIPrefabPool generalSoulItemPool;
    public GeneralBaseTallCardItem.OnClickItemHandler onClickItemHandler;
    public UIGridPlusComp grid;

    private List<SoulBagItem> generalSoulItems = new List<SoulBagItem>();

    public override void SetGameItemData(ArrayList itemArr)
    {
        base.SetGameItemData(itemArr);
        int length = itemArr.Count;
        generalSoulItemPool.SetSpawnCount(itemArr.Count, ref generalSoulItems);
        for (int i = 0; i < length; i++)
        {
            var soulBagItem = generalSoulItems[i];
            soulBagItem.onClickItemHandler = onClickItemHandler;
            soulBagItem.SetData(itemArr[i] as PropItemVO);
            grid.repositionNow = true;
        }
    }


    public void SetItemSelect(PropItemVO vo)
    {
        int length = generalSoulItems.Count;
        for (int i = 0; i < length; i++)
        {
            var soulBagItem = generalSoulItems[i];
            // Items are matched by mHeapId, not by reference, so any PropItemVO carrying the same
            // heap id highlights the item.
            soulBagItem.SetSelect(vo.mHeapId == soulBagItem.propItemVO.mHeapId);
        }
    }
}
