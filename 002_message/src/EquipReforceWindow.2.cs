/*
 * Window that hosts swipeable strengthen and wash pages for a list of equipment. SetData hands
 * every handler and flag to the container and loads the list. It scrolls to the entry whose mId
 * matches id, then wires the arrow buttons and a page-change callback to the swipe component.
 * Dispose removes the same handlers from the container fields. UpdateReforceCallback and
 * UpdateWashItemCallback route server replies to the live pages.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EquipReforceWindow : UIBasePane
{
	public EquipReforceInfoItemContainer container;
	
	public UISwipeComp swipCom;
	public UIButton leftButton;
	public UIButton rightButton;

	public delegate void OnChangePageDataHandler(Equip card);


	public void SetData (ArrayList dataSource, int id, 
	                     EquipReforceShowItem.OnClickBtnHandler onReforceHandler, 
		EquipReforceShowItem.OnClickBtnHandler onAutoReforceHandler,
		EquipReforceShowItem.OnClickBtnHandler onLockUI,
		EquipReforceShowItem.OnClickBtnHandler onUnlockUI,
		EquipCardInfoItem.OnClickBtn onReplaceHandler,
		EquipCardInfoItem.OnClickBtn onUnloadHandler,
		EquipReforceInfoItem.OnSelectHandler onSelectHandler,
		OnChangePageDataHandler onChangePageDataHandler,
		EquipReforceShowItem.OnGetReforeceShowAttributesHandler onGetReforceAtrrHandler, 
		WashTypeItem.OnGetResResHandler onGetResHandler,
		EquipWashShowItem.OnGetWashStoneHandler onGetWashStoneHandler,
		EquipWashShowItem.OnGetEquipWashConditionHandler onGetEquipWashCondiHandler,
		EquipWashShowItem.OnSendWashEquipHandler onSendWashEquipHandler,
		EquipWashShowItem.OnSendWashEquipConfirmHandler onSendWashEquipConfirmHandler,
		EquipWashShowItem.OnGetMaxEquipWashAttr onGetMaxEquipWashAttrHandler,
		bool IsShowHandlerBt, 
		bool IsShowReplaceOrUnload, 
		int menuSelectIndex)
	{
		//获取当前选中物品的下标
		int dragOffset = IndexOfCurrentSelectItem(dataSource, id);


		// Everything must be on the container before SetGameItemData, because pages receive
		// handlers and the tab index when they are bound.
		container.onReforceHandler = onReforceHandler;
		container.onAutoReforceHandler = onAutoReforceHandler;
		container.onLockUI = onLockUI;
		container.onUnLockUI = onUnlockUI;
		container.onReplaceHandler = onReplaceHandler;
		container.onUnloadHandler = onUnloadHandler;
		container.onSelectItemHandler = onSelectHandler;
		container.onGetReforceAtrHandler = onGetReforceAtrrHandler;
		container.onGetResHandler = onGetResHandler;
		container.onGetWashStoneHandler = onGetWashStoneHandler;
		container.onGetEquipWashCondiHandler = onGetEquipWashCondiHandler;
		container.onSendWashEquipHandler = onSendWashEquipHandler;
		container.onSendWashEquipConfirmHandler = onSendWashEquipConfirmHandler;
		container.onGetMaxEquipWashAttrHandler = onGetMaxEquipWashAttrHandler;
		container.IsShowHandlerBt = IsShowHandlerBt;
		container.IsShowReplaceOrUnload = IsShowReplaceOrUnload;
		container.selectIndex = menuSelectIndex;
		
		container.SetGameItemData(dataSource);
		// IndexOfCurrentSelectItem gives -1 when no entry matches id, and that value is passed as
		// is.
		container.SetDragAmount(dragOffset, false);


		swipCom.Init (true, 0);
		
		// EventDelegate.Set replaces the previous click handler, so calling SetData again does not
		// stack page moves.
		EventDelegate.Set(leftButton.onClick, delegate(){swipCom.PageUp();});
		EventDelegate.Set(rightButton.onClick, delegate(){swipCom.PageDown();});
		
		// Arrow buttons mirror whether the page control can move, here and again after every page
		// change.
		rightButton.isEnabled = swipCom.pcc.pageDownEnable;
		leftButton.isEnabled = swipCom.pcc.pageUpEnable;
		
		// Assigning replaces any earlier callback. It reports the first data entry of the new page
		// as an Equip, updates the arrows and resets each page's card scroll.
		swipCom.pcc.pageChangeHandler = delegate(int curPageIndex, UIPageControlComp.PageChangeTo state)
		{
			if(onChangePageDataHandler != null)
				onChangePageDataHandler(swipCom.pcc.GetPageData(curPageIndex)[0] as Equip);
			rightButton.isEnabled = swipCom.pcc.pageDownEnable;
			leftButton.isEnabled = swipCom.pcc.pageUpEnable;

			container.ResetItemHandler();
		};
	}
	
	int IndexOfCurrentSelectItem(ArrayList dataSource, int mId)
	{
		// A linear scan that returns the first match. Example: ids 5, 9, 12 and mId 9 give 1.
		// Every entry must be an Equip, or the cast gives null and reading mId throws.
		for(int i=0, imax = dataSource.Count;i<imax;i++)
		{
			if((dataSource[i] as Equip).mId == mId)
				return i;
		}
		return -1;
	}
	
	public void Dispose(EquipReforceShowItem.OnClickBtnHandler onReforceHandler, 

		EquipReforceShowItem.OnClickBtnHandler onAutoReforceHandler,
		EquipReforceShowItem.OnClickBtnHandler onLockUI,
		EquipReforceShowItem.OnClickBtnHandler onUnlockUI,
		EquipCardInfoItem.OnClickBtn onReplaceHandler,
		EquipCardInfoItem.OnClickBtn onUnloadHandler,
		EquipReforceShowItem.OnGetReforeceShowAttributesHandler onGetReforceAtrrHandler,
		WashTypeItem.OnGetResResHandler onGetResHandler,
		EquipWashShowItem.OnGetWashStoneHandler onGetWashStoneHandler,
		EquipWashShowItem.OnGetEquipWashConditionHandler onGetEquipWashCondiHandler,
		EquipWashShowItem.OnSendWashEquipHandler onSendWashEquipHandler,
		EquipWashShowItem.OnSendWashEquipConfirmHandler onSendWashEquipConfirmHandler,
		EquipWashShowItem.OnGetMaxEquipWashAttr onGetMaxEquipWashAttrHandler)
	{
		// Each field loses only the given delegate and becomes null if that was its only target.
		// Pages that already copied a handler keep their own reference.
		container.onReforceHandler -= onReforceHandler;
		container.onAutoReforceHandler -= onAutoReforceHandler;
		container.onLockUI -= onLockUI;
		container.onUnLockUI -= onUnlockUI;
		container.onReplaceHandler -= onReplaceHandler;
		container.onUnloadHandler -= onUnloadHandler;
		container.onGetReforceAtrHandler -= onGetReforceAtrrHandler;
		container.onGetResHandler -= onGetResHandler;
		container.onGetWashStoneHandler -= onGetWashStoneHandler;
		container.onGetEquipWashCondiHandler -= onGetEquipWashCondiHandler;
		container.onSendWashEquipHandler -= onSendWashEquipHandler;
		container.onSendWashEquipConfirmHandler -= onSendWashEquipConfirmHandler;
		container.onGetMaxEquipWashAttrHandler -= onGetMaxEquipWashAttrHandler;
	}

	public void UpdateReforceCallback(int weaponId ,List<EquipStrengthResult> result, bool isAutoReforce)
	{
		// Only pages holding the item whose mId equals weaponId play the result; empty pages are
		// skipped.
		for(int i = 0, count = container.dynamicItems.Length; i < count; i++)
		{
			EquipReforceInfoItem equipReforceInfoItem = container.dynamicItems[i] as EquipReforceInfoItem;
			if(equipReforceInfoItem.equip != null) {
				if(equipReforceInfoItem.equip.mId == weaponId)
				{
					equipReforceInfoItem.OnReforceSucCallback(result, isAutoReforce);
				}
			}
		}
	}

	public void UpdateWashItemCallback(int weaponId)
	{
		for(int i = 0, count = container.dynamicItems.Length; i < count; i++)
		{
			// Every page that has equipment rebuilds its card and refreshes its wash panel.
			EquipReforceInfoItem equipReforceInfoItem = container.dynamicItems[i] as EquipReforceInfoItem;
			if(equipReforceInfoItem.equip != null)
			{
				equipReforceInfoItem.UpdateConfirmWash();
			}
		}
	}

}
