/*
 * Recycles EquipReforceInfoItem pages in a dynamic scroll. Every handler and display flag held
 * here is copied onto a page each time the base class binds it to an index, so the window only
 * configures this container. It also owns the tab index shared by all pages. Pages read it through
 * OnGetMenuSelectIndexHandler and report changes through OnChangeSelectHandler, which re-syncs the
 * rest. The loops over dynamicItems touch indices 0 and 1, so at least two pages must exist and
 * each must be an EquipReforceInfoItem.
 */
using UnityEngine;

public class EquipReforceInfoItemContainer : UIDynamicScorllComp
{
	public EquipReforceShowItem.OnClickBtnHandler onReforceHandler;
	public EquipReforceShowItem.OnClickBtnHandler onAutoReforceHandler;
	public EquipReforceShowItem.OnClickBtnHandler onLockUI;
	public EquipReforceShowItem.OnClickBtnHandler onUnLockUI;
	public EquipCardInfoItem.OnClickBtn onReplaceHandler;
	public EquipCardInfoItem.OnClickBtn onUnloadHandler;
	public EquipReforceInfoItem.OnSelectHandler onSelectItemHandler;
	public EquipReforceShowItem.OnGetReforeceShowAttributesHandler onGetReforceAtrHandler;
	public WashTypeItem.OnGetResResHandler onGetResHandler;
	public EquipWashShowItem.OnGetWashStoneHandler onGetWashStoneHandler;
	public EquipWashShowItem.OnGetEquipWashConditionHandler onGetEquipWashCondiHandler;
	public EquipWashShowItem.OnSendWashEquipHandler onSendWashEquipHandler;
	public EquipWashShowItem.OnSendWashEquipConfirmHandler onSendWashEquipConfirmHandler;
	public EquipWashShowItem.OnGetMaxEquipWashAttr onGetMaxEquipWashAttrHandler;

	public bool IsShowHandlerBt = false;
	public bool IsShowReplaceOrUnload = false;

	/// <summary>
	/// Starts on the strengthen tab; the window overwrites it through the write-only selectIndex
	/// before loading data.
	/// </summary>
	int mSelectIndex = ConstInt.Equip_Reforce_Tag;

	public int selectIndex{
		set{ mSelectIndex = value; }
	}

	public override void SetDynamicScrollItemIndex (UIDynamicScrollItem item, int pageIndex, bool force = false)
	{
		// The item must be an EquipReforceInfoItem, or the cast gives null and the first
		// assignment throws.
		EquipReforceInfoItem equipRefrceInfoItem = item as EquipReforceInfoItem;
		equipRefrceInfoItem.reforceShowItem.onReforceBtnHandler = onReforceHandler;
		equipRefrceInfoItem.reforceShowItem.onAutoReforceBtnHandler = onAutoReforceHandler;
		equipRefrceInfoItem.reforceShowItem.onGetShowAttriHandler = onGetReforceAtrHandler;
		equipRefrceInfoItem.reforceShowItem.lockUI = onLockUI;
		equipRefrceInfoItem.reforceShowItem.unLockUI = onUnLockUI;
		equipRefrceInfoItem.onReplaceHandler = onReplaceHandler;
		equipRefrceInfoItem.onUnloadHandler = onUnloadHandler;
		equipRefrceInfoItem.isShowOpration  = IsShowHandlerBt;
		equipRefrceInfoItem.isShowUnloadOrReplace = IsShowReplaceOrUnload;
		equipRefrceInfoItem.onSelectItemHandler = onSelectItemHandler;
		equipRefrceInfoItem.onChangeSelectHandler = OnChangeSelectHandler;
		equipRefrceInfoItem.onGetCurrentMenuSelectHandler = OnGetMenuSelectIndexHandler;
		equipRefrceInfoItem.washShowItem.onGetRelResHandler = onGetResHandler;
		equipRefrceInfoItem.washShowItem.onGetWashStoneHandler = onGetWashStoneHandler;
		equipRefrceInfoItem.washShowItem.onGetEquipWashCondHandler = onGetEquipWashCondiHandler;
		equipRefrceInfoItem.washShowItem.onSendWashEquipConfirmHandler = onSendWashEquipConfirmHandler;
		equipRefrceInfoItem.washShowItem.onSendWashEquipHandler = onSendWashEquipHandler;
		equipRefrceInfoItem.washShowItem.onGetMaxEquipWashAttr = onGetMaxEquipWashAttrHandler;
		// Handlers are copied before the base call so they are in place when the page is bound.
		base.SetDynamicScrollItemIndex (item, pageIndex, force);

	}
	

	/// <summary>
	/// 通过EquipReforceInfoItem的SelectMenu来改变selectIndex
	/// 当滑动切换页面时，同步两页面的状态
	/// </summary>
	/// <param name="index">Index.</param>
	void OnChangeSelectHandler(int index){
		// The shared index is stored first because SelectMenuHandler reads it back through
		// OnGetMenuSelectIndexHandler. Example: the user picks wash on page 0, and page 1 still on
		// strengthen is re-run and shows wash only if its item can be washed.
		mSelectIndex = index;
		for(int i = 0; i < 2; i++){
			EquipReforceInfoItem equipRefrceInfoItem = dynamicItems[i] as EquipReforceInfoItem;
			//防止进入死循环
			if(equipRefrceInfoItem.selectBtMenus.selectIndex != mSelectIndex)
				equipRefrceInfoItem.SelectMenuHandler(mSelectIndex);
		}
	}

	public void ResetItemHandler() {
		for(int i = 0; i < 2; i++) {
			EquipReforceInfoItem equipItem = dynamicItems[i] as EquipReforceInfoItem;
			// Needs each page's card, which exists only after that page received data.
			equipItem.equipInfoItem.ResetLeftScorll();
		}
	}

	int OnGetMenuSelectIndexHandler(){
		return mSelectIndex;
	}

	public void RefreshSilverHandler() {
		for(int i = 0; i < 2; i++) {
			EquipReforceInfoItem equipItem = dynamicItems[i] as EquipReforceInfoItem;
			// Pages without equipment are skipped because both refreshes read the page's item.
			if(equipItem.equip != null) {
				equipItem.reforceShowItem.UpdateReforceChangeItems();
				equipItem.washShowItem.UpdateSilverChange();
			}
		}
	}
}
