/*-------------------------------------------------
 * 选择武将碎片
--------------------------------------------------*/


public class SoulBagContainer : UIDynamicScorllComp
{
    /// <summary>
    /// Copied onto each item as it is rebound, so assign it before the items are bound.
    /// </summary>
    public GeneralBaseTallCardItem.OnClickItemHandler onClickItemHandler;

    private PropItemVO mSelectPropItemVO;

    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        DynamicSoulBagItem di = item as DynamicSoulBagItem;
        di.onClickItemHandler = onClickItemHandler;
        base.SetDynamicScrollItemIndex(item, pageIndex, force);
        // Re-applies the single selected piece after every rebind.
        FreshItemSelect();
    }

    public void SetItemsSelect(PropItemVO vo)
    {
        // Keeps one selected piece; every refresh passes it to each live item.
        mSelectPropItemVO = vo;
        FreshItemSelect();
    }

    private void FreshItemSelect()
    {
        foreach (var item in dynamicItems)
        {
            DynamicSoulBagItem di = item as DynamicSoulBagItem;
            di.SetItemSelect(mSelectPropItemVO);
        }
    }
}
