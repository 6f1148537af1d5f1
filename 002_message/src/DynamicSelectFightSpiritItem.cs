/*
 * A row of a dynamic scroll list that holds several fight spirit entries. SetGameItemData spawns
 * one child for each element of the row's array and passes the click handler down. SetItemSelect
 * then restyles each child from the selection list, greys the unselected ones when asked, and
 * marks the focused spirit.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DynamicSelectFightSpiritItem : UIDynamicScrollItem {

    public SelectFightSpiritItem.OnClickFightSpiritItemHandler onClickFightSpiritItemHandler;
    public UISelectItem.OnSelectItemTriggerHandler onSelectItemHandler;
    public UIPrefabPool selectFightSpiritPool;
    public UIGridPlusComp grid;

    List<SelectFightSpiritItem> fightSpiritItems = new List<SelectFightSpiritItem>();

    public override void SetGameItemData(ArrayList itemArr)
    {
        base.SetGameItemData(itemArr);

        int count = itemArr.Count;
        selectFightSpiritPool.SetSpawnCount<SelectFightSpiritItem>(itemArr.Count, ref fightSpiritItems);
        for (int i = 0; i < count; ++i)
        {
            SelectFightSpiritItem fightSpiritItem = fightSpiritItems[i];
            // Elements that are not FightSpirit arrive as null through the as cast.
            fightSpiritItem.SetData(itemArr[i] as FightSpirit);
            fightSpiritItem.onClickFightSpiritItemFunc = onClickFightSpiritItemHandler;
            grid.repositionNow = true;
        }

    }

    public void SetItemSelect(List<FightSpirit> selectItemList, bool isGrayOther, FightSpirit selectFightSpirit)
    {
        if (fightSpiritItems == null)
        { return; }

        int count = fightSpiritItems.Count;
        for (int i = 0; i < count; ++i)
        {
            SelectFightSpiritItem item = fightSpiritItems[i];
            // Each child is reset to normal first so no earlier state persists. E.g. with
            // isGrayOther true, spirits in selectItemList become selected and all others disabled;
            // with it false, the others stay normal.
            item.state = UISelectItem.State.normal;
            if (selectItemList.Find(p => p == item.fightSpirit) != null)
            {
                item.state = UISelectItem.State.selected;
            }
            else if (isGrayOther)
            {
                item.state = UISelectItem.State.disable;
            }
            item.SetSelect(selectFightSpirit == item.fightSpirit);
        }
    }
}
