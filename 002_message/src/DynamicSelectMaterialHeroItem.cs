/*
 * Fills one scroll row with pooled hero cards and marks each as normal, selected or disabled, the
 * same way the equipment row does. SetGameItemData spawns one card per item and wires the click
 * handlers. SetItemSelect walks the same generalBagItems list, so it only updates the cards from
 * the latest fill.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class DynamicSelectMaterialHeroItem : UIDynamicScrollItem
{

    public UIPrefabPool generalBagItemPool;
    public SelectMaterialHeroItem.OnClickBagItemHandler onClickBagItemHandler;
    public SelectMaterialHeroItem.OnClickBagItemHeadHandler onClickBagItemHeadHandler;
    public UIGridPlusComp grid;

    private List<SelectMaterialHeroItem> generalBagItems = new List<SelectMaterialHeroItem>();

    public override void SetGameItemData(ArrayList itemArr)
	{
        base.SetGameItemData(itemArr);
        int len = itemArr.Count;
        // The pool writes the spawned cards into generalBagItems by ref, so entry i pairs with
        // itemArr[i] in the loop.
        generalBagItemPool.SetSpawnCount<SelectMaterialHeroItem>(itemArr.Count, ref generalBagItems);
        for (int i = 0; i < len; i++)
        {
            SelectMaterialHeroItem generalBagItem = generalBagItems[i];
            generalBagItem.onClickBagItemHeadHandler = onClickBagItemHeadHandler;
            // An item that is not a GeneralsCard is passed as null by the as cast.
            generalBagItem.SetData(itemArr[i] as GeneralsCard);
            generalBagItem.onClickBagItemCard = onClickBagItemHandler;
            //小卡片需重新排列
            grid.repositionNow = true;
        }

	}

    /// <summary>
    /// A card is selected when its mId is in selectList. When the list holds mSelectLimitCount
    /// entries and its first entry is a GeneralsCard, every unchosen card is disabled. For example,
    /// with a limit of 5 and five heroes chosen, only those five stay selectable.
    /// </summary>
    public void SetItemSelect(GeneralsCard card, List<ICard> selectList, int mSelectLimitCount)
    {
        SelectMaterialHeroItem item;
        int listLen = selectList.Count;

        int len = generalBagItems.Count;
        for (int i = 0; i < len; i++)
        {
            item = generalBagItems[i];
            // The state is reset to normal each call, so states left from a larger earlier
            // selection are cleared.
            item.state = UISelectItem.State.normal;

            if (selectList.Exists(delegate(ICard self) { return self.mId == item.generalCard.mId; }))
            {
                item.state = UISelectItem.State.selected;
            }
            else if (selectList.Count == mSelectLimitCount)
            {              
                if (selectList[0] is GeneralsCard)
                {
                    item.state = UISelectItem.State.disable;
                }
            }
            // The card argument only drives the base-item highlight, matched by mId. Passing null
            // clears the highlight everywhere.
            item.SetBaseItemSelect(card != null && card.mId == item.generalCard.mId);
            // Disabled cards drop their collider. The selected-base-item check comes last, so a
            // highlighted card stays tappable.
            if (item.state == UISelectItem.State.disable)
            {
                item.baseItem.GetComponent<Collider>().enabled = false;
            }
            if (item.baseItem.state == UISelectItem.State.selected)
            {
                item.baseItem.GetComponent<Collider>().enabled = true;
            }
        }
    }
}
