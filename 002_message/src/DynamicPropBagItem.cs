/*
 * A scroll-list row holding a variable number of bag item cells. SetGameItemData sizes the pooled
 * cell list to the row's data and fills each cell, and SetItemSelect highlights the cell that
 * matches a chosen item.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine; 

public class DynamicPropBagItem : UIDynamicScrollItem
{
    public UIPrefabPool generalPropItemPool;
    public GeneralBaseTallCardItem.OnClickItemHandler onClickBagItemHeadHandler;
    public UIGridPlusComp grid;

    List<PropBagItem> generalPropItems = new List<PropBagItem>();

    public override void SetGameItemData(ArrayList itemArr)
    {          
        base.SetGameItemData(itemArr);
        int count = itemArr.Count;
        // The list is indexed up to count after this call, so the pool must leave at least that
        // many cells in it.
        generalPropItemPool.SetSpawnCount(itemArr.Count, ref generalPropItems);
        
        for (int i = 0; i < count; i++)
        {
            PropBagItem propsBag = generalPropItems[i];
            propsBag.onClickBagItemHeadHandler = onClickBagItemHeadHandler;
            propsBag.SetData(itemArr[i] as PropItemVO);
            grid.repositionNow = true;
        }
    }

    public void SetItemSelect(PropItemVO selectCard)
    {
        int count = generalPropItems.Count;
        for (int i = 0; i < count; i++)
        {
            PropBagItem item = generalPropItems[i];
            // Matching is by mHeapId, so a different PropItemVO instance with the same id is still
            // highlighted.
            item.SetSelect(selectCard.mHeapId == item.card.mHeapId);
        }
    }
}
