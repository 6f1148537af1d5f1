/*
 * Keeps a scroll list of card items in step with the chosen cards. Each recycled item gets the
 * click handler. After every rebind or SetItemsSelect call, the stored chosen list, the focused
 * card and the isGaryOther flag are pushed to every live item. Set isGaryOther before calling
 * SetItemsSelect, because FreshItemSelect reads it.
 */
using System.Collections.Generic;

/*-------------------------------------------------
 * 英雄详细背包界面
 --------------------------------------------------*/
public class SelectGeneralBagExpContainer : UIDynamicScorllComp
{
    /** 判断是否置灰处理*/
    public bool isGaryOther;

    private List<GeneralsCard> mSelectCardsList = new List<GeneralsCard>();
    private GeneralsCard mSelectCard;
    public SelectGeneralBagExpItem.OnClickGeneralBagExpItemHandler onClickGeneralBagExpItemHandler;

    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        DynamicSelectGeneralBagExpItem di = item as DynamicSelectGeneralBagExpItem;
        di.onClickGeneralBagExpItemHandler = onClickGeneralBagExpItemHandler;
        base.SetDynamicScrollItemIndex(item, pageIndex, force);
        // Runs after the base call, so selection marks are applied to the item as it stands after
        // rebinding.
        FreshItemSelect();
    }

    public void SetItemsSelect(List<GeneralsCard> saleSelectCardsList, GeneralsCard selectCard)
    {
        // Keeps the caller's list by reference, not a copy, so changes the caller makes to it show
        // up on the next refresh.
        mSelectCardsList = saleSelectCardsList;
        mSelectCard = selectCard;
        FreshItemSelect();
    }

    private void FreshItemSelect()
    {
        foreach (var item in dynamicItems)
        {
            DynamicSelectGeneralBagExpItem di = item as DynamicSelectGeneralBagExpItem;
            di.SetItemSelect(mSelectCardsList, mSelectCard, isGaryOther);
        }
    }
}
