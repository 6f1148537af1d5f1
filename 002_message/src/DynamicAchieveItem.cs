/*
 * Fills one row of a dynamic scroll list with achievements. It resizes its pooled item list to the
 * row's data count, gives each item one achievement and the total level count, then asks the grid
 * to reposition.
 */
using System.Collections.Generic;
using UnityEngine;

public class DynamicAchieveItem : UIDynamicScrollItem
{
    public UIPrefabPool itemPool;
    public UIGridPlusComp grid;
    public GetTotalLevelHandler getTotalLevelCount;

    public delegate int GetTotalLevelHandler();

    private List<FamousGeneralAchieveItem> achieveItems = new List<FamousGeneralAchieveItem>();

    public override void SetGameItemData(System.Collections.ArrayList itemArr)
    {
        base.SetGameItemData(itemArr);
        int arrCount = itemArr.Count;
        itemPool.SetSpawnCount(arrCount, ref achieveItems);
        FamousGeneralAchieveItem achieveItem;
        for (var i = 0; i < arrCount; i++)
        {
            achieveItem = achieveItems[i];
            // getTotalLevelCount is called once per item, so it must be set before data arrives;
            // an element of another type reaches SetData as null.
            achieveItem.SetData(itemArr[i] as FamousGeneralAchievement, getTotalLevelCount());
        }
        grid.repositionNow = true;
    }
}
