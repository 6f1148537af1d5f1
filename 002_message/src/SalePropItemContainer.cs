/*
 * Scrolling sell list that shows a multi-selection and one focused item, and reapplies both to
 * reused cells each time they are rebound.
 */
using System.Collections.Generic;
using UnityEngine;
using ArtSharedDll;

public class SalePropItemContainer : UIDynamicScorllComp
{
    public GeneralBaseTallCardItem.OnClickItemHandler onClickEquipItem;
    PropItemVO mSelectItemVO;
    /// <summary>
    /// Starts as an empty list so a refresh before SetItemsSelect passes an empty selection instead
    /// of null.
    /// </summary>
    List<PropItemVO> mSelectCardsList = new List<PropItemVO>();

    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        DynamicSalePropBagItem cardItem = (DynamicSalePropBagItem)item;
        cardItem.onClickItemHandler = onClickEquipItem;

        base.SetDynamicScrollItemIndex(item, pageIndex, force);
        FreshItemSelect();
    }

    public void SetItemsSelect(List<PropItemVO> selectCardsList, PropItemVO vo)
    {
        // The caller's list is kept by reference, so later changes to it show on the next refresh
        // without calling this method again.
        mSelectCardsList = selectCardsList;
        mSelectItemVO = vo;
        FreshItemSelect();
    }

    void FreshItemSelect()
    {
        foreach (UIDynamicScrollItem cardItem in dynamicItems)
        {
            // Each cell gets the whole list and the focused item, and decides its own highlight
            // from them.
            DynamicSalePropBagItem equip = (DynamicSalePropBagItem)cardItem;
            equip.SetItemSelect(mSelectCardsList, mSelectItemVO);
        }
    }
}
