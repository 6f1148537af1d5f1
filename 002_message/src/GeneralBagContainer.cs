/*
 * Scroll container for general bag rows that keeps one selected card and reapplies it to every row
 * each time a row is rebound.
 */
using Logic;
public class GeneralBagContainer : UIDynamicScorllComp
{
    public GeneralBaseTallCardItem.OnClickItemHandler onClickBagItemHandler;

    private GeneralsCard mSelectCard;

    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        DynamicGeneralBagItem bagItem = item as DynamicGeneralBagItem;
        // The click handler is given to the row before the base call binds its data.
        bagItem.onClickBagItemHandler = onClickBagItemHandler;
        base.SetDynamicScrollItemIndex(item, pageIndex, force);
        // Selection is reapplied after each rebind, so recycled rows show the current selection.
        FreshItemSelect();
    }

    public void SetItemsSelect(GeneralsCard selectCard)
    {
        mSelectCard = selectCard;
        FreshItemSelect();
    }

    private void FreshItemSelect()
    {
        DynamicGeneralBagItem item;
        foreach (UIDynamicScrollItem genitem in dynamicItems)
        {
            item = (DynamicGeneralBagItem)genitem;
            // A null mSelectCard is passed through as is to each row.
            item.SetItemSelect(mSelectCard);
        }
    }
}
