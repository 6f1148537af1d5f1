/*
 * Fills one scroll row of pending faction applications. The pooled items are matched to the row's
 * entry count, and each one gets both click callbacks and its application info before the grid is
 * asked to reposition.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DynamicFactionWaitPassMemberItem : UIDynamicScrollItem
{
    public UIPrefabPool factionWaitPassItemPool;
    public FactionWaitPassMemberItem.OnClickConfirmButtonHandler onClickConfirmButtonHandler;
    public FactionWaitPassMemberItem.OnClickItemHeadHandler onClickItemHeadHandler;
    List<FactionWaitPassMemberItem> factionWaitPassMemberItems = new List<FactionWaitPassMemberItem>();
    public UIGridPlusComp grid;

    public override void SetGameItemData(ArrayList itemArr)
    {
        base.SetGameItemData(itemArr);

        int itemSum = itemArr.Count;
        factionWaitPassItemPool.SetSpawnCount(itemArr.Count, ref factionWaitPassMemberItems);
        for (int i = 0; i < itemSum; i++)
        {
            FactionWaitPassMemberItem factionWaitPassMemberItem = factionWaitPassMemberItems[i];
            // The callbacks are copied into each item on every refill. Reassigning these fields
            // only reaches the items at the next SetGameItemData call.
            factionWaitPassMemberItem.onClickConfirmButtonHandler = onClickConfirmButtonHandler;
            factionWaitPassMemberItem.onClickItemHeadHandler = onClickItemHeadHandler;
            factionWaitPassMemberItem.SetData(itemArr[i] as FactionApplyInfo);
        }
        grid.repositionNow = true;
    }
}
