/*
 * Fills one row of a dynamic scroll list with shop entries. The pool is resized to the row's item
 * count, and each pooled GeneralShopItem gets the row's four callbacks and its collider and
 * disable flags before SetData receives its PropShopItemVO. The grid is then asked to reposition.
 */
using System.Collections.Generic;

public class DynamicPropShopItem : UIDynamicScrollItem
{
    public UIPrefabPool propShopItemPool;
    public GeneralShopItem.OnClickShopItemHeadHandler onClickShopItemHeadHandler;
    public GeneralShopItem.OnClickShopItemHandler onClickPropShopHandler;
    public GeneralShopItem.OnGetRealResNum onGetRealResNumHandler;
    public GeneralShopItem.OnGetUserLevelHandler onGetUserLevelHandler;
    public UIGridPlusComp grid;
    List<GeneralShopItem> propShopItems = new List<GeneralShopItem>();
    public override void SetGameItemData(System.Collections.ArrayList itemArr)
    {
        base.SetGameItemData(itemArr);
        int len = itemArr.Count;
        propShopItemPool.SetSpawnCount(itemArr.Count, ref propShopItems);
        for (int i = 0; i < len; i++)
        {
            GeneralShopItem shopItem = propShopItems[i];
            shopItem.isColliderItem = true;
            shopItem.disableWhenDisable = false;
            shopItem.onClickShopItemHeadHandler = onClickShopItemHeadHandler;
            shopItem.onClickShopItemHandler = onClickPropShopHandler;
            shopItem.onGetRealResNumHandler = onGetRealResNumHandler;
            shopItem.onGetUserLevelHandler = onGetUserLevelHandler;
            shopItem.SetData(itemArr[i] as PropShopItemVO);
            // This is set inside the loop, so an empty row never flags the grid for repositioning.
            grid.repositionNow = true;
        }
    }
}
