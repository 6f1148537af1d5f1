/*
 * Passes the shop's click and lookup callbacks down to each recycled scroll item before the base
 * class binds that item to its page index, so items reused by the dynamic scroll list carry the
 * current handlers.
 */
using UnityEngine;

public class PropShopItemContainer : UIDynamicScorllComp {

    public GeneralShopItem.OnClickShopItemHeadHandler onClickShopItemHeadHandler;

    public GeneralShopItem.OnClickShopItemHandler onClickPropShopItemHandler;

    public GeneralShopItem.OnGetRealResNum onGetRealResNumHandler;

    public GeneralShopItem.OnGetUserLevelHandler onGetUserLevelHandler;

    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        // The cast expects the items of this container to be DynamicPropShopItem.
        DynamicPropShopItem propShopItem = item as DynamicPropShopItem;
        propShopItem.onClickShopItemHeadHandler = onClickShopItemHeadHandler;
        propShopItem.onClickPropShopHandler = onClickPropShopItemHandler;
        propShopItem.onGetRealResNumHandler = onGetRealResNumHandler;
        propShopItem.onGetUserLevelHandler = onGetUserLevelHandler;

        base.SetDynamicScrollItemIndex(item, pageIndex, force);
    }

}
