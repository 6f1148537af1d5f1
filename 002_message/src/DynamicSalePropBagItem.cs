/*
 * A scroll-list row of sale item cells. SetGameItemData fills pooled cells from the row's data and
 * passes the click callback down. SetItemSelect recomputes each cell's selected, normal or
 * disabled state from the current sale selection.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
  
public class DynamicSalePropBagItem : UIDynamicScrollItem
{
    public UIPrefabPool propItemPool;
    public GeneralBaseTallCardItem.OnClickItemHandler onClickItemHandler;
    public UIGridPlusComp grid;

    List<SalePropBagItem> propItems = new List<SalePropBagItem>();

    public override void SetGameItemData(ArrayList itemArr)
    {
        base.SetGameItemData(itemArr);
        int count = itemArr.Count;
        propItemPool.SetSpawnCount(itemArr.Count, ref propItems);

        for (int i = 0; i < count; i++)
        {
            SalePropBagItem propsBag = propItems[i];
            propsBag.onClickItemHandler = onClickItemHandler;
            propsBag.SetData(itemArr[i] as PropItemVO);
            grid.repositionNow = true;
        }
    }

    public void SetItemSelect(List<PropItemVO> saleSelectGeneralList, PropItemVO selectCard)
    {
        if (propItems == null)
        {
            return;
        }

        int count = saleSelectGeneralList.Count;

        SalePropBagItem item;
        int itemCount = propItems.Count;
        for (int i = 0; i < itemCount; i++)
        {
            item = propItems[i];
            // Each cell is reset to normal first. Cells whose item is in the list become selected,
            // and once exactly 50 items are chosen every other cell is disabled.
            item.state = UISelectItem.State.normal;
            // Find compares by reference, so the list must hold the same PropItemVO objects the
            // cells were given.
            if (saleSelectGeneralList.Find(p => p == item.propItemVO) != null)
            {
                item.state = UISelectItem.State.selected;
            }
            else if (count == 50)
            {
                item.state = UISelectItem.State.disable;
            }
            // The highlight is separate from the selection state and also matches by reference.
            item.SetSelect(selectCard == item.propItemVO);

        }
    }
}
