/*
 * Drives a reusable scrolling list of pets for sale. Each time an item is bound to a page index,
 * it gets the click handler and the list re-applies the current selection to every visible item.
 * SetItemsSelect stores the selection the controller passes in and pushes it out in the same way.
 */
using System.Collections.Generic;
using UnityEngine;

public class SalePetBagContainer : UIDynamicScorllComp
{
    public GeneralBaseTallCardItem.OnClickItemHandler onClickItemHandler;
   

    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        DynamicSalePetBagItem bagItem = item as DynamicSalePetBagItem;
        bagItem.onClickBagItemHandler = this.onClickItemHandler;
        // The click handler is set before the base class binds the item; the selection is applied
        // after it.
        base.SetDynamicScrollItemIndex(item, pageIndex, force);
        FreshItemSelect();
    }

    private Pet mSelectCard;
    private bool mIsGaryOther = false;
    private List<Pet> mSelectCardsList = new List<Pet>();

    public void SetItemsSelect(List<Pet> saleSelectCardsList, Pet selectCard, bool isGaryOther)
    {
        // Only the list reference is stored, so later changes to the caller's list show up on the
        // next FreshItemSelect.
        mSelectCardsList = saleSelectCardsList;
        mSelectCard = selectCard;
        mIsGaryOther = isGaryOther;
        FreshItemSelect();
    }

    /// <summary>
    /// Visits every item in dynamicItems, so the items bound to other indexes pick up the same
    /// highlight and grey state.
    /// </summary>
    private void FreshItemSelect()
    {
        foreach (var v in dynamicItems)
        {
            DynamicSalePetBagItem item = (DynamicSalePetBagItem)v;
            item.SetItemSelect(mSelectCardsList, mIsGaryOther, mSelectCard);
        }
    }
}
