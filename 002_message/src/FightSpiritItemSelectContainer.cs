/*
 * Scrolling list of selectable fight spirits. It passes its click handler to each recycled item
 * and reapplies the selection whenever an item is repositioned or the selection changes.
 */
using System.Collections.Generic;
using UnityEngine;

public class FightSpiritItemSelectContainer : UIDynamicScorllComp
{
    public SelectFightSpiritItem.OnClickFightSpiritItemHandler onClickFightSpiritItemHandler;
    private List<FightSpirit> mSelectFightSpiritList = new List<FightSpirit>();
    private FightSpirit mSelectFightSpirit;
    public bool isGaryOther;

    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        DynamicSelectFightSpiritItem dynamicSelectEquipItem = item as DynamicSelectFightSpiritItem;
        // The handler is set before the base call positions the item.
        dynamicSelectEquipItem.onClickFightSpiritItemHandler = onClickFightSpiritItemHandler;

        base.SetDynamicScrollItemIndex(item, pageIndex, force);

        FreshItemSelect();
    }

    public void SetItemsSelect(List<FightSpirit> selectCardsList, FightSpirit selectFightSpirit)
    {
        mSelectFightSpirit = selectFightSpirit;
        // The caller's list is stored as given.
        mSelectFightSpiritList = selectCardsList;
        FreshItemSelect();
    }

    private void FreshItemSelect()
    {
        // Refreshes dynamicItems[0] and [1] with the same selection arguments.
        for (int i = 0; i < 2; i++)
        {
            (dynamicItems[i] as DynamicSelectFightSpiritItem).SetItemSelect(mSelectFightSpiritList, isGaryOther, mSelectFightSpirit);
        }
    }
}
