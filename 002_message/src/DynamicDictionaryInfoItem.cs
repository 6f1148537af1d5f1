/*
 * Shows one scroll row of general cards. The container copies its click handler onto each row. The
 * row then spawns or reuses one FamousGeneralCardItem per general in its data, gives each card the
 * handler and its general, and asks the grid to lay the cards out again.
 */
using System.Collections;

/// <summary>
/// 名将图鉴单条数据
/// </summary>
public class DynamicDictionaryInfoItem : UIDynamicScrollItem
{
    public FamousGeneralCardItem.OnClickItemHandler onClickItemHandler;
    public UIGridPlusComp grid;
    public UIPrefabPool prefabPool;

    private System.Collections.Generic.List<FamousGeneralCardItem> famousGeneralCardItems = new System.Collections.Generic.List<FamousGeneralCardItem>();

    public override void SetGameItemData(ArrayList itemArr)
    {
        base.SetGameItemData(itemArr);
        int len = itemArr.Count;
        // famousGeneralCardItems is reused across calls, and the pool must leave at least len
        // cards in it for the loop below to index.
        prefabPool.SetSpawnCount<FamousGeneralCardItem>(len, ref famousGeneralCardItems);
        FamousGeneralCardItem prefab;
        for (int i = 0; i < len; i++)
        {
            prefab = (famousGeneralCardItems[i] as FamousGeneralCardItem);
            prefab.onClickItemHandler = onClickItemHandler;
            prefab.SetData((itemArr[i] as FamousGeneral));
        }

        // Flags the grid to reposition, since the number of cards may have changed.
        grid.repositionNow = true;
    }
}

/// <summary>
/// 名将图鉴动态容器使用到的组件
/// 添加在这个容器中的单条数据时，可以不添加这种类型的容器
/// </summary>
public class DynamicDictionaryInfoItemContainer : UIDynamicScorllComp
{
    public FamousGeneralCardItem.OnClickItemHandler onClickItemHandler;

    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        DynamicDictionaryInfoItem dItem = item as DynamicDictionaryInfoItem;
        // Set before the base call, so the row already holds the handler when it is bound to
        // pageIndex.
        dItem.onClickItemHandler = onClickItemHandler;

        base.SetDynamicScrollItemIndex(item, pageIndex, force);
    }
}
