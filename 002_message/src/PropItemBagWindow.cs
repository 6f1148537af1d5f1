/*
 * Drives the prop bag screen: SetData fills the item list, the empty hint, the "count/capacity"
 * label and the detail pane in one call, and the other methods forward selection, detail data and
 * handler cleanup to the container and the detail pane. SetData must run before SetBagCapacity,
 * because the capacity label reuses the count that SetData caches.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using ArtSharedDll;
using Spark;

public class PropItemBagWindow : UIBasePane
{
	public PropItemContainer propItemContainer;
	public UIButton saleBt;
	public UILabel numLabel;

	public GameObject emptyTipGo;

	public UIButton mAddBtn;
	/// <summary>
	/// Item count from the last SetData; SetBagCapacity shows 0 until SetData has run.
	/// </summary>
	int totalCount;
	public PropItemInfoWinodw mPropItemInfoWindow;

	public void SetBagCapacity (int packageCapacity)
	{
		numLabel.text = totalCount + "/" + packageCapacity;
	}

	public void SetData (ArrayList data, GeneralBaseTallCardItem.OnClickItemHandler onClickPropItemHandler, int maxPropBagCount, GeneralBaseTallCardItem.OnClickItemHandler onClickEquipItem)
	{
		totalCount = data.Count;
		NGUITools.SetActive (emptyTipGo.gameObject, data.Count == 0);
		numLabel.text = data.Count + "/" + maxPropBagCount;
		// Plain assignment replaces any earlier handler, so Dispose must be passed this same
		// delegate to remove it.
		propItemContainer.onClickBagItemHeadHandler = onClickEquipItem;
		propItemContainer.SetGameItemData (data);
		// An empty list shows the empty hint here and in the detail pane at the same time.
		mPropItemInfoWindow.SetEmptyData (data.Count == 0 ? true : false);
	}
	//左边数据
	public void SetLeftData (PropItemVO propItemVO)
	{
		mPropItemInfoWindow.SetData (propItemVO);
	}
	//设置选中
	public void SetItemSelect (PropItemVO selectBaseEquip)
	{
		propItemContainer.SetItemSelect (selectBaseEquip);
	}

	public void Dispose (GeneralBaseTallCardItem.OnClickItemHandler onClickEquipItem)
	{
		propItemContainer.onClickBagItemHeadHandler -= onClickEquipItem;
	}
}
