/*
 * Fills one row of a dynamic scroll list with pooled experience-card items and later refreshes
 * their selection look. SetGameItemData sizes the pool to the row's data and hands each item the
 * shared click handler and its GeneralsCard. SetItemSelect then walks the same pooled items,
 * marking those found in the chosen list as selected. When asked, it grays out every other item,
 * and it highlights the one current card.
 */
using System.Collections;
using System.Collections.Generic;

public class DynamicSelectGeneralBagExpItem : UIDynamicScrollItem
{
    public UIPrefabPool generalBagItemPool;
    public SelectGeneralBagExpItem.OnClickGeneralBagExpItemHandler onClickGeneralBagExpItemHandler;
    public UIGridPlusComp grid;

    private List<SelectGeneralBagExpItem> generalBagItems = new List<SelectGeneralBagExpItem>();

    public override void SetGameItemData(ArrayList itemArr)
    {
        base.SetGameItemData(itemArr);
        int length = itemArr.Count;
        generalBagItemPool.SetSpawnCount(itemArr.Count, ref generalBagItems);
        for (int i = 0; i < length; i++)
        {
            var bagExpItem = generalBagItems[i];
            bagExpItem.onClickGeneralBagExpItemHandler = onClickGeneralBagExpItemHandler;
            bagExpItem.SetData(itemArr[i] as GeneralsCard);
            grid.repositionNow = true;
        }
    }


    public void SetItemSelect(List<GeneralsCard> saleSelectGeneralList, GeneralsCard selectCard, bool isGrayOther)
    {
        if (null == generalBagItems)
        {
            return;
        }

        int length = generalBagItems.Count;
        for (int i = 0; i < length; i++)
        {
            var bagExpItem = generalBagItems[i];
            // The state is reset to normal first, so an item reused from another row does not keep
            // an old selected or disabled state.
            bagExpItem.state = UISelectItem.State.normal;
            // Cards are matched by reference, so a different GeneralsCard instance with equal data
            // does not count as chosen.
            if (saleSelectGeneralList.Find(p => (object)p == (object)bagExpItem.card) != null)
            {
                bagExpItem.state = UISelectItem.State.selected;
            }
            else if (isGrayOther)
            {
                bagExpItem.state = UISelectItem.State.disable;
            }

            bagExpItem.SetSelect((object)selectCard == (object)bagExpItem.card);
        }
    }
}
