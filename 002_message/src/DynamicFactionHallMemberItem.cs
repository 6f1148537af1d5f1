/*
 * Fills one scroll row of faction hall members. The base class gets the row data first, and the
 * pool is resized to one item per entry. Each item receives both shared callbacks before its
 * member info, and then the grid is flagged to lay out again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DynamicFactionHallMemberItem : UIDynamicScrollItem
{
    public UIPrefabPool factionMemberItemPool;
    public FactionHallMemberItem.OnClickItemButtonHandler onClickItemButtonHandler;
    public FactionHallMemberItem.GetUserInfo getUserInfo;
    List<FactionHallMemberItem> factionHallMemberItems = new List<FactionHallMemberItem>();
    public UIGridPlusComp grid;
    public override void SetGameItemData(ArrayList itemArr)
    {
        base.SetGameItemData(itemArr);

        int itemSum = itemArr.Count;
        factionMemberItemPool.SetSpawnCount(itemArr.Count, ref factionHallMemberItems);
        for (int i = 0; i < itemSum; i++)
        {
            FactionHallMemberItem factionMemberItem = factionHallMemberItems[i];
            factionMemberItem.getUserInfo = getUserInfo;
            factionMemberItem.onClickItemButtonHandler = onClickItemButtonHandler;
            factionMemberItem.SetData(itemArr[i] as FactionMemberInfo);
        }
        grid.repositionNow = true;
    }
}
