/*
 * Fills one row of a dynamic scroll list with treasure formula items and marks the item whose
 * formula is the chosen one as selected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DynamicTreasureFormulaItem : UIDynamicScrollItem
{
	public UIPrefabPool generalBagItemPool;

	public UIGridPlusComp grid;

	public TreasureFormulaItem.OnClickItemHandler onClickBagItemHandler;

	private List<TreasureFormulaItem> listItems = new List<TreasureFormulaItem>();

	public override void SetGameItemData(ArrayList itemArr)
	{
		base.SetGameItemData(itemArr);
		int count = itemArr.Count;
		this.generalBagItemPool.SetSpawnCount<TreasureFormulaItem>(itemArr.Count, ref this.listItems);
		for (int i = 0; i < count; i++)
		{
			TreasureFormulaItem treasureFormulaItem = this.listItems[i];
			treasureFormulaItem.onClickItemHandler = this.onClickBagItemHandler;
			// Each entry is cast with as, so a non-TreasureFormula entry is passed as null.
			treasureFormulaItem.SetData(itemArr[i] as TreasureFormula);
			treasureFormulaItem.onClickItemHandler = this.onClickBagItemHandler;
			this.grid.repositionNow = true;
		}
	}

	/// <summary>
	/// Items are matched by reference, so only the same TreasureFormula instance counts as
	/// selected; a null selectFormula selects no item unless an item holds a null formula.
	/// </summary>
	public void SetItemSelect(TreasureFormula selectFormula)
	{
		if (this.listItems == null)
		{
			return;
		}
		int count = this.listItems.Count;
		for (int i = 0; i < count; i++)
		{
			TreasureFormulaItem treasureFormulaItem = this.listItems[i];
			if (selectFormula == treasureFormulaItem.Formula)
			{
				treasureFormulaItem.state = UISelectItem.State.selected;
			}
			else
			{
				treasureFormulaItem.state = UISelectItem.State.normal;
			}
		}
	}
}
