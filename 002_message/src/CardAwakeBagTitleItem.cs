/*
 * Sizes a star-group header to fit its cells in rows of six and shows as many star icons as the
 * star value.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardAwakeBagTitleItem : MonoBehaviour
{
	public int ceilHeight;

	public UISprite ceilBg;

	public UIPrefabPool starPool;

	public UIGridPlusComp starGrid;

	private List<Transform> starItemObjList = new List<Transform>();

	public void SetData(int star, int ceilCount)
	{
		// Rows round up: 7 cells give 2 rows, so the height is 2 * ceilHeight + 54.
		this.ceilBg.height = Mathf.CeilToInt((float)ceilCount * 1f / 6f) * this.ceilHeight + 54;
		this.starPool.SetSpawnCount<Transform>(star, ref this.starItemObjList);
		this.starGrid.repositionNow = true;
	}
}
