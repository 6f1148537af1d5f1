/*
 * Shows one equipment item as a swipe page with a card and two tabbed panels, strengthen and wash.
 * SetGameItemData takes the item from the first list entry and, once per instance, points every
 * gesture child at the parent swipe component. It then fills both panels, picks the tab, and
 * fetches a fresh card from the pool. The tab index is shared: it is read through
 * onGetCurrentMenuSelectHandler, which must be set before data arrives. User tab clicks go out
 * through onSelectItemHandler, which may answer through UpdateSelectCom, and the strengthen panel
 * calls back here to redraw or animate the card.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EquipReforceInfoItem : UIDynamicScrollItem
{
	public UISelectOneComp selectBtMenus;
	public UIPrefabPool equipCardInfPool;
	/// <summary>
	/// Replaced on every SetGameItemData and null before the first one, so the card helpers below
	/// need data to have been set first.
	/// </summary>
	EquipCardInfoItem equipCardInfoItem;
	public EquipReforceShowItem reforceShowItem;
	public EquipWashShowItem washShowItem;
	public OnSelectHandler onSelectItemHandler;
	public ChangeSelectHandler onChangeSelectHandler;
	public GetCurrentMenuSelectHandler onGetCurrentMenuSelectHandler;
	public EquipCardInfoItem.OnClickBtn onReplaceHandler;
	public EquipCardInfoItem.OnClickBtn onUnloadHandler;

	public bool isShowUnloadOrReplace = false;
	public bool isShowOpration = false;


	/// <summary>
	/// A true result means the switch was accepted and the container is told through
	/// onChangeSelectHandler; the callback later receives the index and whether washing is allowed.
	/// </summary>
	public delegate bool OnSelectHandler(int equipId, int index, SelectCallback callback);
	public delegate void SelectCallback(int index, bool canWash);

	public delegate void ChangeSelectHandler(int selectIndex);
	public delegate int GetCurrentMenuSelectHandler();

	UIGestureDirection[] gesDirections = null;
	Equip mEquip = null;
	bool init = false;
	public Equip equip
	{
		get
		{
			return mEquip;
		}
	}

	public EquipCardInfoItem equipInfoItem{
		get{ 
			return equipCardInfoItem;
		}
	}

	public override void SetGameItemData (ArrayList itemArr)
	{
		base.SetGameItemData (itemArr);
		// On an empty list the previous mEquip and card are kept.
		if(itemArr.Count == 0)
			return;
		mEquip = itemArr[0] as Equip;

		if(mEquip == null)
			return;


		//当为洗练面板时，不是可洗的武器不显示
		if(onGetCurrentMenuSelectHandler() == 1){
			if(!mEquip.mCanWash)
				NGUITools.SetActive(washShowItem.gameObject, false);
		}

		if(init == false)
		{

			if(gesDirections == null)
				gesDirections = GetComponentsInChildren<UIGestureDirection>(true);

			// Runs once per instance because of init, so the gesture handlers are bound to the
			// swipe component found on the first call.
			for(int i = 0, imax = gesDirections.Length; i < imax; i++)
			{
				gesDirections[i].showDirectionHandler = NGUITools.FindInParents<UISwipeComp>(transform).DragChangePage;
			}

			init = true;
		}

		SetData(mEquip);
		// Reforce and unload handlers are copied onto the card before its SetData.
		equipCardInfoItem = equipCardInfPool.SetSpawnCount<EquipCardInfoItem>();
		equipCardInfoItem.onReplaceHandler = onReplaceHandler;
		equipCardInfoItem.onUnloadHandler = onUnloadHandler;
		equipCardInfoItem.SetData(EquipCardUtil.CreateEquipCard(mEquip), isShowUnloadOrReplace, isShowOpration, false, false);
	}

	public void SetData(Equip equip)
	{
		reforceShowItem.SetData(equip);
		// The strengthen panel's callbacks are pointed at this item's card helpers, so its
		// animation can redraw or flash the card.
		reforceShowItem.updateCardInfoItem = UpdateCardInfoItem;
		reforceShowItem.onRefreshLeftUpHandler = RefreshCardInfoItem;
		reforceShowItem.onEquipCardPlayEffect = PlayCardInfoItemEffect;
		washShowItem.SetData(equip);


		SelectMenuHandler(onGetCurrentMenuSelectHandler());

		selectBtMenus.onSeletItemTriggerHandler = OnSelectItemHandler;
	}

	public void SelectMenuHandler(int selectIndex){
		if(mEquip == null)
			return;

		// The tab comes from the shared index, not the argument. Example: shared index is the wash
		// tab and mCanWash is false, so the strengthen tab is chosen. Any other index leaves the
		// tab button unchanged.
		switch (onGetCurrentMenuSelectHandler()) {
		case ConstInt.Equip_Reforce_Tag:
			selectBtMenus.selectIndex = ConstInt.Equip_Reforce_Tag;
			break;
		case ConstInt.Equip_Wash_Tag:
			if(mEquip.mCanWash)
				selectBtMenus.selectIndex = ConstInt.Equip_Wash_Tag;
			else
				selectBtMenus.selectIndex = ConstInt.Equip_Reforce_Tag;
			break;
		}

		SelectMenu(selectBtMenus.selectIndex);
	}

	
	void OnSelectItemHandler(int index)
	{
		if(onSelectItemHandler != null)
		{
			// Needs mEquip; only when the outer handler accepts the switch is the container told,
			// and that update syncs the other pages.
			if(onSelectItemHandler(mEquip.mId, index, UpdateSelectCom) && onChangeSelectHandler != null)
				onChangeSelectHandler(index);
		}else
			SelectMenu(index);
	}


	void SelectMenu(int index)
	{
		// Shows the chosen panel, hides the other, and refreshes the one shown; other indices
		// change nothing.
		switch(index)
		{
		case ConstInt.Equip_Reforce_Tag:
			NGUITools.SetActive(reforceShowItem.gameObject, true);
			NGUITools.SetActive(washShowItem.gameObject, false);

			reforceShowItem.UpdateReforceChangeItems();
			//刷新强化面版
			break;
		case ConstInt.Equip_Wash_Tag:
			NGUITools.SetActive(reforceShowItem.gameObject, false);
			NGUITools.SetActive(washShowItem.gameObject, true);

			washShowItem.UpdateWashChangeItems(false);
			//刷新洗练面版
			break;
		}
	}

	void UpdateSelectCom(int index, bool canWash){
		if(index == ConstInt.Equip_Reforce_Tag){
			NGUITools.SetActive(reforceShowItem.gameObject, true);
			NGUITools.SetActive(washShowItem.gameObject, false);
			
			reforceShowItem.UpdateReforceChangeItems();
			//刷新强化面版
		}

		// When washing is refused, this falls back to the strengthen panel and also resets the tab
		// button to strengthen.
		if(index == ConstInt.Equip_Wash_Tag){
			if(canWash) {
				NGUITools.SetActive(reforceShowItem.gameObject, false);
				NGUITools.SetActive(washShowItem.gameObject, true);
				
				washShowItem.UpdateWashChangeItems(false);
				//刷新洗练面版
			}
			else {
				NGUITools.SetActive(reforceShowItem.gameObject, true);
				NGUITools.SetActive(washShowItem.gameObject, false);
				
				reforceShowItem.UpdateReforceChangeItems();
				//刷新强化面版

				selectBtMenus.selectIndex = ConstInt.Equip_Reforce_Tag;
			}
		}
	}

	public void OnReforceSucCallback(List<EquipStrengthResult> result,bool isAutoReforce)
	{
		reforceShowItem.UpdateReforceCallback(result, isAutoReforce);
	}

	public void UpdateConfirmWash(){
		// Rebuilds the card from mEquip so washed attributes show, then refreshes the wash panel
		// with true.
		equipCardInfoItem.SetData(EquipCardUtil.CreateEquipCard(mEquip), isShowUnloadOrReplace, isShowOpration, false, false);
		washShowItem.UpdateWashChangeItems(true);
	}

	void UpdateCardInfoItem()
	{
		equipCardInfoItem.SetData(EquipCardUtil.CreateEquipCard(mEquip), isShowUnloadOrReplace, isShowOpration, false, false);
	}

	void RefreshCardInfoItem(int addLevel, List<AttrShowAddValue> mAddAttr)
	{
		equipCardInfoItem.RefreshLevelUpInfo(addLevel, mAddAttr);
	}

	void PlayCardInfoItemEffect(bool isPlay)
	{
		equipCardInfoItem.PlayEffectOrNot(isPlay);
	}
}
