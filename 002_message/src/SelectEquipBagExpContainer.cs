using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drives a recycling scroll list of treasure rows and keeps the highlighted treasure and the
/// selection list, so each row can be restyled whenever it is refilled or the selection changes.
/// </summary>
public class SelectEquipBagExpContainer : UIDynamicScorllComp
{
	public SelectTreasureItem.OnClickItemHandler onClickItemHandler;

	public SelectTreasureItem.OnClickHeadItemHandler onClickHeadItemHandler;

	private Treasure mSelectedTreasure;

	/// <summary>
	/// Holds the list passed to SetItemSelect itself, not a copy, so the caller's later changes are
	/// seen on the next refresh.
	/// </summary>
	private List<Treasure> mSelectList = new List<Treasure>();

	public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
	{
		// Every dynamic item must be a DynamicEquipBagExpItem; with any other type this is null
		// and the next line throws.
		DynamicEquipBagExpItem dynamicEquipBagExpItem = item as DynamicEquipBagExpItem;
		dynamicEquipBagExpItem.onClickItemHandler = this.onClickItemHandler;
		dynamicEquipBagExpItem.onClickHeadItemHandler = this.onClickHeadItemHandler;
		base.SetDynamicScrollItemIndex(item, pageIndex, force);
		// After the base call fills the row, the stored selection is applied again, because a
		// recycled row may now show different treasures.
		this.FreshItemSelect();
	}

	public void SetItemSelect(Treasure card, List<Treasure> selectCards)
	{
		this.mSelectedTreasure = card;
		this.mSelectList = selectCards;
		this.FreshItemSelect();
	}

	/// <summary>
	/// The cast throws if any dynamic item is not a DynamicEquipBagExpItem.
	/// </summary>
	private void FreshItemSelect()
	{
		foreach (UIDynamicScrollItem current in this.dynamicItems)
		{
			DynamicEquipBagExpItem dynamicEquipBagExpItem = (DynamicEquipBagExpItem)((object)current);
			dynamicEquipBagExpItem.SetItemSelect(this.mSelectedTreasure, this.mSelectList);
		}
	}
}
