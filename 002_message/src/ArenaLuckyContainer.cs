/*
 * Sizes the pooled list to the entry count, fills rows in order, marks the row whose user id
 * equals curUserId, then flags the grid to reposition. Filling stops at the first null entry; with
 * the default curUserId of -1, a row is marked only if its id is -1.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArenaLuckyContainer : MonoBehaviour 
{

	public UIPrefabPool itemPool;

	public UIGridPlusComp container;

	private List<ArenaLuckyItem> rankingItems = new List<ArenaLuckyItem>();

	public void SetData(List<ArenaLuckyUserInfo> infos, ArenaLuckyItem.WhichTurn turn, long curUserId = -1)
	{
		itemPool.SetSpawnCount<ArenaLuckyItem>(infos.Count, ref rankingItems);
		
		for(int i = 0; i < rankingItems.Count; i++)
		{
			if (infos[i] != null)
			{
				rankingItems[i].SetData(infos[i], i, infos[i].mUserId == curUserId, turn);
			}
			else
			{
				break;
			}
		}
		
		container.repositionNow = true;
	}
}
