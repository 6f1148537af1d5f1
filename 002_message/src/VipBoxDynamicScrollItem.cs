/*
 * Fills one scroll row of VIP box rewards. It resizes a pooled set of VipBoxItem children to match
 * the row's data, then gives each child its reward, the player's cash and the shared click
 * handler. Finally it lays the grid out again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VipBoxDynamicScrollItem : UIDynamicScrollItem
{
	public UIGridPlusComp grid;
	public UIPrefabPool prefabPool;
	public VipBoxItem.OnClickItemHandler onClickItemHandler;
	private int mCash;

	private List<VipBoxItem> vipBoxItems = new List<VipBoxItem>();

	public int Cash
	{
		set{ mCash = value; }
	}

	public override void SetGameItemData( ArrayList itemArr )
	{		
		// The pool is resized first because the loop indexes vipBoxItems by the same positions as
		// itemArr. Cash must be set before this call, or each item gets the field default of 0.
		prefabPool.SetSpawnCount<VipBoxItem>( itemArr.Count, ref vipBoxItems );
		base.SetGameItemData(itemArr);
		for( int i = 0; i < itemArr.Count; i ++ )
		{
			vipBoxItems[i].onClickItemHandler = onClickItemHandler;
			vipBoxItems[i].SetData( itemArr[i] as VipBoxReward, mCash );
		}
		grid.Reposition();
	}

	public void Dispose(VipBoxItem.OnClickItemHandler onClickItemHandler)
	{
		for( int i = 0; i < vipBoxItems.Count; i ++ )
		{
			vipBoxItems[i].onClickItemHandler -= onClickItemHandler;
			vipBoxItems[i].Dispose();
		}	
	}
}
