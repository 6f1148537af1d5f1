/*
 * Fills one row of a dynamic scroll list: the pool is sized to the row's data count, then each
 * pooled item gets the shared click and state handlers, the row's select type and its own data
 * entry, and the grid is flagged to reposition.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FormationDynamicSelectItem : UIDynamicScrollItem
{
	
	public UIPrefabPool selectHandlerItemPool;
	public UIGridPlusComp gridPlus;

	public SelectHandlerGeneralItem.OnClickItemHandler onClickItemHandler;
	public SelectHandlerGeneralItem.OnGetCardItemStateHandler onGetCardItemStateHandler;
	public SelectHandlerGeneralItem.selectType selectType;

	private ArrayList mDataArr;
	
	private List<SelectHandlerGeneralItem> generalBagItems = new List<SelectHandlerGeneralItem>();
	public override void SetGameItemData(ArrayList itemArr)
	{
		base.SetGameItemData(itemArr);
		mDataArr = itemArr;
		var count = itemArr.Count;

		// The loop below indexes generalBagItems up to count - 1, so it relies on this call
		// leaving at least count entries in the list.
		selectHandlerItemPool.SetSpawnCount(itemArr.Count,ref generalBagItems);
		{
			SelectHandlerGeneralItem item;
			for (int i = 0; i < count; i++)
			{
				item = generalBagItems[i];
				item.onClickItemHandler = onClickItemHandler;
				item.onGetCardItemStateHandler = onGetCardItemStateHandler;
				item.SetData(itemArr[i],selectType);
				gridPlus.repositionNow = true;
			}
		}
	}
}
