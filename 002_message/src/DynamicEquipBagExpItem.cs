/*
 * Fills one row of a dynamic scroll list with selectable treasure cards and updates their
 * selected, normal or disabled state from the current selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DynamicEquipBagExpItem : UIDynamicScrollItem
{
	public UIPrefabPool itemPool;

	public UIGridPlusComp grid;

	public SelectTreasureItem.OnClickItemHandler onClickItemHandler;

	public SelectTreasureItem.OnClickHeadItemHandler onClickHeadItemHandler;

	private List<SelectTreasureItem> treasureItems = new List<SelectTreasureItem>();

	public override void SetGameItemData(ArrayList itemArr)
	{
		base.SetGameItemData(itemArr);
		int count = itemArr.Count;
		// Resizes the pool to one card per entry in itemArr; each entry is cast with as, so a
		// non-Treasure entry reaches SetData as null.
		this.itemPool.SetSpawnCount<SelectTreasureItem>(itemArr.Count, ref this.treasureItems);
		for (int i = 0; i < count; i++)
		{
			SelectTreasureItem selectTreasureItem = this.treasureItems[i];
			// Handlers are copied onto each card before SetData, so the card's click closure finds
			// them.
			selectTreasureItem.onClickItemHandler = this.onClickItemHandler;
			selectTreasureItem.onClickHeadItemHandler = this.onClickHeadItemHandler;
			selectTreasureItem.SetData(itemArr[i] as Treasure);
		}
		this.grid.repositionNow = true;
	}

	/// <summary>
	/// card marks which base card is highlighted, and selectList holds the treasures chosen so far.
	/// </summary>
	public void SetItemSelect(Treasure card, List<Treasure> selectList)
	{
		int count = selectList.Count;
		int count2 = this.treasureItems.Count;
		for (int i = 0; i < count2; i++)
		{
			SelectTreasureItem selectTreasureItem = this.treasureItems[i];
			selectTreasureItem.state = UISelectItem.State.normal;
			// A card is selected when its treasure id is in selectList. Otherwise, once selectList
			// holds exactly six treasures, it is disabled so no more can be picked.
			if (selectList.Exists((Treasure self) => self.mId == selectTreasureItem.treasureCard.mId))
			{
				selectTreasureItem.state = UISelectItem.State.selected;
			}
			else if (count == 6)
			{
				selectTreasureItem.state = UISelectItem.State.disable;
			}
			selectTreasureItem.SetBaseItemSelect(card != null && card.mId == selectTreasureItem.treasureCard.mId);
			// Disabled cards stop taking clicks on their base item, but a base item in the
			// selected state keeps its collider on so it can still be clicked.
			if (selectTreasureItem.state == UISelectItem.State.disable)
			{
				selectTreasureItem.mBaseItem.collider.enabled = false;
			}
			if (selectTreasureItem.mBaseItem.state == UISelectItem.State.selected)
			{
				selectTreasureItem.mBaseItem.collider.enabled = true;
			}
		}
	}
}
