/*
 * Lists one general's fetters in a table, and shows a placeholder label when the general has none.
 */
using UnityEngine;
using System.Collections.Generic;
using ArtSharedDll;

public class PartnerGeneralFetterItem : MonoBehaviour {

	public UILabel nameLabel;
	public UITable table;
	public UILabel noFetterLabel;
	public UIPrefabPool fetterPrefabPool;

	private List<PartnerFetterItem> fetterItems = new List<PartnerFetterItem>();
	
	GeneralsCard mCard;
	
	public void SetData(GeneralsCard card)
	{
		mCard = card;
		int fetterCount = card.mFatterList.Count;
		// The list is passed to the pool by ref along with the count. The loop then indexes it up
		// to fetterCount, and the table is flagged to reposition.
		fetterPrefabPool.SetSpawnCount(fetterCount, ref fetterItems);
		for (int i = 0; i < fetterCount; i++) {
			fetterItems[i].SetData(card.mFatterList[i]);
		}

		table.repositionNow = true;

		nameLabel.text = card.mName;
		NGUITools.SetActive(noFetterLabel.gameObject, fetterCount == 0);
	}

	public void SetSelectGeneralsCard(GeneralsCard card)
	{
	}

}
