/*
 * Fills one row of a dynamic scroll list with general level attributes. It resizes its pooled
 * attribute items to the data count, makes sure each has a gesture-direction component, and fills
 * each with its level info, the shared general and both scroll views. It then repositions the
 * grid.
 */
using System.Collections.Generic;
using UnityEngine;

public class DynamicAttributeItem : UIDynamicScrollItem
{
    public UIPrefabPool itemPool;
    public UIGridPlusComp grid;
    public FamousGeneral curFamousGeneral;
    public UIScrollView bigScrollView;
    public UIScrollView smallScrollView;

    private List<FamousAttributeItem> attriItemList = new List<FamousAttributeItem>();

    public override void SetGameItemData(System.Collections.ArrayList itemArr)
    {
        base.SetGameItemData(itemArr);
        int arrCount = itemArr.Count;
        itemPool.SetSpawnCount(arrCount, ref attriItemList);
        FamousAttributeItem famousAttributeItem;
        for (var i = 0; i < arrCount; i++)
        {
            famousAttributeItem = attriItemList[i];

            // Pooled items are reused across rows, so the component is added only when missing and
            // never twice.
            if (famousAttributeItem.GetComponent<UIGestureDirection>() == null)
            {
                famousAttributeItem.gameObject.AddComponent<UIGestureDirection>();
            }
                

            // An element that is not a FamousGeneralLevelInfo reaches SetData as null.
            famousAttributeItem.SetData(itemArr[i] as FamousGeneralLevelInfo, curFamousGeneral, bigScrollView, smallScrollView);
        }
        grid.repositionNow = true;
    }


}
