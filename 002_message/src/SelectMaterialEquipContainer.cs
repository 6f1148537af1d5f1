/*
 * Scroll list for the equipment-style material tiles. It forwards the controller's click handlers
 * to each tile and pushes the current selection state to every tile: the highlighted card, the
 * picks, the limit and the category index. That state is kept so tiles bound later by scrolling
 * get the same view.
 */
using System.Collections.Generic;


public class SelectMaterialEquipContainer : UIDynamicScorllComp
{
    public SelectMaterialEquipItem.OnClickBagItemHandler onClickBagItemHandler;
    public SelectMaterialEquipItem.OnClickBagItemHeadHandler onClickBagItemHeadHandler;

    private BaseEquip mSelectedCard;
    private List<ICard> mSelectCardsList = new List<ICard>();
    private int mSelectLimitCount = 1;
    private int mSelectIndex = 1;//材料类型选择Index

    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        var ebItem = item as DynamicSelectMaterialEquipItem;
        ebItem.onClickBagItemHandler = onClickBagItemHandler;
        ebItem.onClickBagItemHeadHandler = onClickBagItemHeadHandler;
        // Handlers are set before the base binding and the selection is reapplied after it, so a
        // freshly bound tile neither misses clicks nor shows stale ticks.
        base.SetDynamicScrollItemIndex(item, pageIndex, force);

        FreshItemSelect();
    }

    public void SetItemsSelect(BaseEquip card, List<ICard> selectCardsList, int limitSelectCount, int selectIndex)
    {
        mSelectedCard = card;
        // Keeps the passed list object, not a copy.
        mSelectCardsList = selectCardsList;
        mSelectLimitCount = limitSelectCount;
        mSelectIndex = selectIndex;
        FreshItemSelect();
    }

    private void FreshItemSelect()
    {
        foreach (var item in dynamicItems)
        {
            var select = (DynamicSelectMaterialEquipItem)item;
            select.SetItemSelect(mSelectedCard, mSelectCardsList, mSelectLimitCount, mSelectIndex);
        }
    }
}
