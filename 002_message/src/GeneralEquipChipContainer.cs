/*
 * Scrolling list of equipment-chip bag items. As each recycled item is bound, it gets the click
 * handler and the current selected PropItemVO. Changing the selection pushes it to every item.
 */
using Spark;


public  class GeneralEquipChipContainer : UIDynamicScorllComp
{

    public GeneralBaseTallCardItem.OnClickItemHandler onClickItemHandler;
    private PropItemVO mSelectPropItemVO = null;
    
    /// <summary>
    /// The selection is refreshed after base binding, so a rebound item shows the stored selection
    /// for its new data.
    /// </summary>
    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex,bool force = false)
    {
        DynamicEquipChipBagItem itemTmp = item as DynamicEquipChipBagItem;
        itemTmp.onClickBagItemHandler = this.onClickItemHandler;
        base.SetDynamicScrollItemIndex(item, pageIndex, force);
        FreshItemSelect();
    }
    public void SetItemsSelect(PropItemVO vo)
    {
        this.mSelectPropItemVO = vo;
        FreshItemSelect();
    }

    /// <summary>
    /// Passes the same stored value to every item, which then decides its own selected look.
    /// </summary>
    private void FreshItemSelect() { 
        DynamicEquipChipBagItem dynamicEquipChipBagItem = null;
        foreach (UIDynamicScrollItem item in this.dynamicItems)
        {
            dynamicEquipChipBagItem = (DynamicEquipChipBagItem)item;
            dynamicEquipChipBagItem.SetItemSelect(mSelectPropItemVO);
        }
    }
}
