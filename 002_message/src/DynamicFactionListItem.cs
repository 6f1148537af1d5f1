/*
 * Fills one scroll row of faction list entries. The pool grows or shrinks to the entry count, each
 * entry gets the apply callback and its faction info, and then the grid is flagged to reposition.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DynamicFactionListItem : UIDynamicScrollItem
{
    public UIPrefabPool factionItemPool;
    public FactionListItem.OnFactionApplyHandler onFactionApplyHandler;
    List<FactionListItem> factionListItems = new List<FactionListItem>();
    public UIGridPlusComp grid;
    public override void SetGameItemData(ArrayList itemArr)
    {
        base.SetGameItemData(itemArr);

        int itemSum = itemArr.Count;
        factionItemPool.SetSpawnCount(itemArr.Count, ref factionListItems);
        for (int i = 0; i < itemSum; i++)
        {
            FactionListItem factionListItem = factionListItems[i];
            factionListItem.onFactionApplyHandler = onFactionApplyHandler;
            // Every entry in this row gets false and 0 as its extra SetData arguments.
            factionListItem.SetData(itemArr[i] as QueryFactionInfo, false, 0);
        }
        grid.repositionNow = true;
    }
}
