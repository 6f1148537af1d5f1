/*
 * Scroll list for hero material tiles. It forwards the click handlers to each tile and pushes the
 * highlighted hero, the picks and the limit to every tile. It reapplies that state whenever a tile
 * is bound to a page.
 */
using System.Collections.Generic;


public class SelectMaterialHeroContainer : UIDynamicScorllComp
{
    public SelectMaterialHeroItem.OnClickBagItemHandler onClickBagItemHandler;
    public SelectMaterialHeroItem.OnClickBagItemHeadHandler onClickBagItemHeadHandler;
    private GeneralsCard mSelectedCard;
    private List<ICard> mSelectCardsList = new List<ICard>();
    private int mSelectLimitCount = 1;

    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        var ebItem = item as DynamicSelectMaterialHeroItem;
        ebItem.onClickBagItemHandler = onClickBagItemHandler;
        ebItem.onClickBagItemHeadHandler = onClickBagItemHeadHandler;
        // Handlers go on before the base binding and the selection is refreshed after it, so a
        // newly bound tile shows the current picks.
        base.SetDynamicScrollItemIndex(item, pageIndex, force);

        FreshItemSelect();
    }

    public void SetItemsSelect(GeneralsCard card, List<ICard> selectCardsList, int limitSelectCount)
    {
        mSelectedCard = card;
        // Keeps the passed list object, not a copy.
        mSelectCardsList = selectCardsList;
        mSelectLimitCount = limitSelectCount;
        FreshItemSelect();
    }

    private void FreshItemSelect()
    {
        foreach (var item in dynamicItems)
        {
            var select = (DynamicSelectMaterialHeroItem)item;
            select.SetItemSelect(mSelectedCard, mSelectCardsList, mSelectLimitCount);
        }
    }
}
