/*
 * Spawns one header for each entry of starList, in order, passing each star and its cell count
 * from titles, then lays out the table again. Every star in starList must be a key of titles.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardAwakeBagTitleItemContainer : MonoBehaviour
{
	public UIPrefabPool titlePrefabPool;

	public UITable table;

	private List<CardAwakeBagTitleItem> titlesList = new List<CardAwakeBagTitleItem>();

	public void SetData(Dictionary<int, int> titles, List<int> starList)
	{
		int count = starList.Count;
		this.titlePrefabPool.SetSpawnCount<CardAwakeBagTitleItem>(count, ref this.titlesList);
		for (int i = 0; i < count; i++)
		{
			this.titlesList[i].SetData(starList[i], titles[starList[i]]);
		}
		this.table.repositionNow = true;
	}
}
