/*
 * Scroll list of sale cards. Whenever an item is bound to a page or the marks change, it reapplies
 * the marked list, the card tapped last and the limit to every live item.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;

public class SaleGeneralBagContainer : UIDynamicScorllComp
{
    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        DynamicSaleGeneralBagItem subItem = item as DynamicSaleGeneralBagItem;
        // Each item gets the container's click handler every time it is rebound.
        subItem.onClickBagItemHandler = onClickItemHandler;
        base.SetDynamicScrollItemIndex(item, pageIndex, force);
        FreshItemSelect();
    }
    public GeneralBaseTallCardItem.OnClickItemHandler onClickItemHandler;
    private List<GeneralsCard> mSelectCardsList = new List<GeneralsCard>();
    private GeneralsCard mSelectCard;
    private int mMaxSelectCount;
    public void SetItemsSelect(List<GeneralsCard> saleSelectCardsList,GeneralsCard selectCard,int maxSelectCount)
    {
        // Keeps a reference to the caller's list, so later changes to it show on the next refresh.
        mSelectCardsList = saleSelectCardsList;
        mSelectCard = selectCard;
        mMaxSelectCount = maxSelectCount;
        FreshItemSelect();
    }
    private void FreshItemSelect()
    {
        foreach(UIDynamicScrollItem item in dynamicItems)
        {
            // Every dynamic item must be a DynamicSaleGeneralBagItem, or this cast throws.
            DynamicSaleGeneralBagItem subItem = (DynamicSaleGeneralBagItem)item;
            subItem.SetItemSelect(mSelectCardsList, mSelectCard, mMaxSelectCount);
        }
    }

}
