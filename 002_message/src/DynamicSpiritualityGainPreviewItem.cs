/*
 * A row of a dynamic scroll list. It spawns one FightSpiritItem for each FightSpiritTemplate in
 * its array, gives each the row's click handler, then flags the grid for relayout.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DynamicSpiritualityGainPreviewItem : UIDynamicScrollItem {

    public FightSpiritItem.OnClickItemHandler onClickBagItemHandler;
    public UIPrefabPool generalBagItemPool;
    public UIGridPlusComp grid;

    List<FightSpiritItem> generalBagItems = new List<FightSpiritItem>();

    public override void SetGameItemData(ArrayList itemArr)
    {
        base.SetGameItemData(itemArr);

        int count = itemArr.Count;
        generalBagItemPool.SetSpawnCount<FightSpiritItem>(itemArr.Count, ref generalBagItems);
        for (int i = 0; i < count; ++i)
        {
            FightSpiritItem item = generalBagItems[i];
            // Elements that are not templates reach SetData as null through the as cast.
            item.SetData(itemArr[i] as FightSpiritTemplate);
            item.onClickItemCard = onClickBagItemHandler;
            grid.repositionNow = true;
        }
    }
}
