/*
 * Fills one row of a dynamic scroll list with pooled material cards and sets each card to normal,
 * selected or disabled. SetGameItemData sizes the pool to the row's items, gives each card its
 * item with a kind code, and wires the click handlers. SetItemSelect then reads the same
 * generalBagItems list, so it only reaches the cards spawned by the latest SetGameItemData call.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class DynamicSelectMaterialEquipItem : UIDynamicScrollItem
{
    public UIPrefabPool generalBagItemPool;
    public SelectMaterialEquipItem.OnClickBagItemHandler onClickBagItemHandler;
    public SelectMaterialEquipItem.OnClickBagItemHeadHandler onClickBagItemHeadHandler;
    public UIGridPlusComp grid;

    private UIPrefabPool baseTallCardItemPool;
    private GeneralBaseTallCardItem mBaseItem;
    public GeneralBaseTallCardItem baseItem
    {
        get { return mBaseItem; }
    }

    /// <summary>
    /// Filled by the pool in SetGameItemData, where entry i is paired with itemArr[i].
    /// </summary>
    private List<SelectMaterialEquipItem> generalBagItems = new List<SelectMaterialEquipItem>();

    public override void SetGameItemData(ArrayList itemArr)
	{
        base.SetGameItemData(itemArr);
        int len = itemArr.Count;
        // Spawns or reuses one card per item and writes them into generalBagItems by ref, and the
        // loop below then indexes that list in step with itemArr.
        generalBagItemPool.SetSpawnCount<SelectMaterialEquipItem>(itemArr.Count, ref generalBagItems);
        for (int i = 0; i < len; i++)
        {
            SelectMaterialEquipItem generalBagItem = generalBagItems[i];
            generalBagItem.onClickBagItemHeadHandler = onClickBagItemHeadHandler;
            // The second SetData argument is a kind code: 1 for Equip, 2 for Treasure and 3 for
            // anything else. SetItemSelect uses the same 1, 2, other split through mSelectIndex.
            if (itemArr[i] is Equip)
            {
                generalBagItem.SetData(itemArr[i] as ICard, 1);
            }else if (itemArr[i] is Treasure)
            {
                generalBagItem.SetData(itemArr[i] as ICard, 2);
            }
            else
            {
                // An item that is not an ICard reaches SetData as null through the as cast.
                generalBagItem.SetData(itemArr[i] as ICard, 3);
            }
            generalBagItem.onClickBagItemCard = onClickBagItemHandler;
            //小卡片需重新排列
            grid.repositionNow = true;
        }

	}

    /// <summary>
    /// A card becomes selected when its mId is in selectList. It becomes disabled when it is not
    /// chosen, the list holds mSelectLimitCount entries, and the first entry is of the kind
    /// mSelectIndex names (1 Equip, 2 Treasure, otherwise MagicWeapon). For example, with a limit
    /// of 3, three Equips chosen and mSelectIndex 1, every unchosen card is disabled.
    /// </summary>
    public void SetItemSelect(BaseEquip card, List<ICard> selectList, int mSelectLimitCount, int mSelectIndex)
    {
        SelectMaterialEquipItem item;
        int listLen = selectList.Count;

        int len = generalBagItems.Count;
        for (int i = 0; i < len; i++)
        {
            item = generalBagItems[i];
            // The state is reset first so that a selected or disabled state from an earlier call
            // does not survive once the selection shrinks.
            item.state = UISelectItem.State.normal;

            if (selectList.Exists(delegate(ICard self) { return self.mId == item.baseEquip.mId; }))
            {
                item.state = UISelectItem.State.selected;
            }
            else if (listLen == mSelectLimitCount)
            {
                // The first selected entry decides whether the full selection is of this screen's
                // kind. If it is not, unchosen cards stay normal.
                bool variable = mSelectIndex == 1 ? selectList[0] is Equip : (mSelectIndex == 2 ? selectList[0] is Treasure : selectList[0] is MagicWeapon);
                if (variable)
                {
                    item.state = UISelectItem.State.disable;
                }
            }
            // Only the card whose mId equals card's gets the base-item highlight, and a null card
            // clears it on every entry.
            item.SetBaseItemSelect(card != null && card.mId == item.baseEquip.mId);
            // Disabled cards lose their collider so they take no taps. The selected-base-item
            // check runs second, so a highlighted card keeps its collider even when disabled.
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
