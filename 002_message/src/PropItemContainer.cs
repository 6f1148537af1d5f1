/*
 * Scrolling item list for the prop bag that keeps one selected item and reapplies it to the reused
 * cells whenever they are rebound.
 */
using UnityEngine;

public class PropItemContainer : UIDynamicScorllComp
{
    PropItemVO mSelectBaseEquip;
    public GeneralBaseTallCardItem.OnClickItemHandler onClickBagItemHeadHandler;

    /// <summary>
    /// The handler is set before the base binding so that the cell already has it when it is
    /// filled, and the selection is refreshed afterwards because a reused cell may still show an
    /// older item's highlight.
    /// </summary>
    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        DynamicPropBagItem cardItem = (DynamicPropBagItem)item;
        cardItem.onClickBagItemHeadHandler = onClickBagItemHeadHandler;

        base.SetDynamicScrollItemIndex(item, pageIndex, force);
        FreshItemSelect();
    }

    public void SetItemSelect(PropItemVO propItemVO)
    {
        // A null selection is ignored, so the previous highlight stays.
        if (null == propItemVO)
        {
            return;
        }
        mSelectBaseEquip = propItemVO;
        FreshItemSelect();
    }

    void FreshItemSelect()
    {
		// Every live cell is told the current selection, and each cell decides for itself whether
		// it matches.
		var max = dynamicItems.Length;
		for (int i = 0; i < max; i++)
		{
			DynamicPropBagItem equip = (DynamicPropBagItem)dynamicItems [i];
			equip.SetItemSelect (mSelectBaseEquip);
		}
    }

}
