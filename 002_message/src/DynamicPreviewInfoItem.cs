/*
 * Fills one row of a dynamically scrolled list with general cards. The pool is resized to the
 * row's item count, each pooled card gets the shared click handler and its template, and the grid
 * is then flagged to lay itself out again.
 */
using System.Collections;
using System.Collections.Generic;

public class DynamicPreviewInfoItem : UIDynamicScrollItem
{
    public RefreshGeneralCardItem.OnClickItemHandler onClickItemHandler;
    public UIGridPlusComp grid;
    public UIPrefabPool prefabPool;
    List<RefreshGeneralCardItem> refreshGeneralCardItems = new List<RefreshGeneralCardItem>();

    public override void SetGameItemData(ArrayList itemArr)
    {
        base.SetGameItemData(itemArr);
        int len = itemArr.Count;
        // The loop below reads the first len entries of this list, so it relies on this pool call
        // leaving at least len cards in it.
        prefabPool.SetSpawnCount(len, ref refreshGeneralCardItems);
        for (int i = 0; i < len; i++)
        {
            RefreshGeneralCardItem refreshGeneralCardItem = refreshGeneralCardItems[i];
            refreshGeneralCardItem.onClickItemHandler = onClickItemHandler;
            refreshGeneralCardItem.SetData(itemArr[i] as GeneralsTemplate, true, false);
        }
        grid.repositionNow = true;
    }
}
