/*
 * Builds one row of the dynamic general-preview list: each entry of the row's ArrayList is read as
 * a GeneralsTemplate and shown on a pooled card. The list of cards is reused between calls, and
 * the grid is repositioned after the cards are filled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DynamicGeneralPreviewItem : UIDynamicScrollItem
{
	public UIGridPlusComp grid;
	public UIPrefabPool prefabPool;

	public RefreshGeneralCardItem.OnClickItemHandler onClickItemHandler;
	private List<RefreshGeneralCardItem> refreshGeneralCardItems = new List<RefreshGeneralCardItem>();

	public override void SetGameItemData (System.Collections.ArrayList itemArr)
	{
		base.SetGameItemData(itemArr);
		int allAmount = itemArr.Count;
		prefabPool.SetSpawnCount<RefreshGeneralCardItem>(allAmount, ref refreshGeneralCardItems);
		for(int i = 0; i < allAmount; i++)
		{
			RefreshGeneralCardItem tmpItem = refreshGeneralCardItems[i];
			// The row's handler is copied onto each card before SetData, so a recycled card
			// reports taps to the current handler.
			tmpItem.onClickItemHandler = onClickItemHandler;
			tmpItem.SetData(itemArr[i] as GeneralsTemplate, true,false);
		}
		grid.repositionNow = true;
	}
}
