/*
 * Uses the same row-and-container pattern for gifts. The container copies the gift click handler
 * onto each row. The row sizes its FamousGiftItem pool to the number of Item entries, fills each
 * gift and its handler, and marks the grid for repositioning.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 名将礼物单条数据
/// </summary>
public class DynamicGiftItem : UIDynamicScrollItem
{
    public UIPrefabPool itemPool;
    public UIGridPlusComp grid;
    public FamousGiftItem.OnClickHandler onClickGiftItemHandler;

    private List<FamousGiftItem> giftItemList = new List<FamousGiftItem>();

    public override void SetGameItemData(ArrayList itemArr)
    {
        base.SetGameItemData(itemArr);
        int len = itemArr.Count;
        // giftItemList is reused across calls, and the pool must leave at least len entries for
        // the loop below.
        itemPool.SetSpawnCount<FamousGiftItem>(len, ref giftItemList);
        FamousGiftItem item;
        for (int i = 0; i < len; i++)
        {
            item = giftItemList[i] as FamousGiftItem;
            item.SetData(itemArr[i] as Item);
            item.onClickHandler = onClickGiftItemHandler;
        }

        grid.repositionNow = true;
    }
}

/// <summary>
/// 名将礼物动态容器使用到的组件
/// 添加在这个容器中的单条数据时，可以不添加这种类型的容器
/// </summary>
public class DynamicGiftItemContainer : UIDynamicScorllComp
{
    public FamousGiftItem.OnClickHandler onClickGiftItemHandler;

    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        DynamicGiftItem giftItem = item as DynamicGiftItem;
        // Copied onto the row before the base binds it to pageIndex.
        giftItem.onClickGiftItemHandler = onClickGiftItemHandler;

        base.SetDynamicScrollItemIndex(item, pageIndex, force);
    }
}
