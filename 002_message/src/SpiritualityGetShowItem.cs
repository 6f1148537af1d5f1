/*
 * One page of the reward scroll list. It resizes its pooled tiles to the page's item count, gives
 * each tile the click handler and its fight spirit, then asks the grid to reposition.
 */
using UnityEngine;
using System.Collections;

public class SpiritualityGetShowItem : UIDynamicScrollItem
{
    public UIPrefabPool prefabPool;
    public UIGridPlusComp grid;
    System.Collections.Generic.List<SpiritualityGetItem> sFightSpiritItems = new System.Collections.Generic.List<SpiritualityGetItem>();
    public SpiritualityGetItem.OnClickItemHandler onClickItemHandler;
    public override void SetGameItemData(ArrayList itemArr)
	{
		base.SetGameItemData(itemArr);
		// An empty page returns early, leaving previously spawned tiles as they were.
		if(itemArr.Count == 0)
		{
			return;
		}
        prefabPool.SetSpawnCount<SpiritualityGetItem>(itemArr.Count, ref sFightSpiritItems);
		for(int i = 0;i < itemArr.Count;i++)
		{
            sFightSpiritItems[i].onClickItemHandler = onClickItemHandler;
            sFightSpiritItems[i].SetData(itemArr[i] as FightSpirit);
		}
		grid.repositionNow = true;
	}
}
