/*
 * Fills one pooled row per damage reward in order and flags the grid to reposition. Rows at even
 * index (0, 2, 4) show their background, giving alternating stripes.
 */
using UnityEngine;
using System.Collections.Generic;

public class MoneyTreeInfoWindow:UIBasePane
{
	[SerializeField]
	public UIButton closeBtn;

	[SerializeField]
	public UIPrefabPool itemPool;

	[SerializeField]
	public UIGridPlusComp table;
	
	public void SetData(List<MoneySpinnerDamageReward> rewardList)
	{
		List<MoneyTreeItem> moneyTreeList = new List<MoneyTreeItem>();
		itemPool.SetSpawnCount<MoneyTreeItem>(rewardList.Count, ref moneyTreeList);

		for(int i = 0; i < rewardList.Count; i++)
		{
			moneyTreeList[i].SetData(rewardList[i], i%2 == 0);
		}

		table.repositionNow = true;
	}
}
