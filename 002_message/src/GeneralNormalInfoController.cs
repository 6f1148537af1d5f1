/*
 * Prepares the data for the general info window and connects its callbacks while the view is open.
 * One of the three SetShowList overloads must run before the view opens. Each one sets the item
 * list, the selected index and the display state, which OnOpenView then passes to
 * GeneralNormalInfoWindow.SetData. The chips overload turns each prop item into a GeneralsCardVO,
 * and the card overload keeps the caller's list. The template overload builds one VO and stores
 * the jump lists that the fall button forwards. Opening covers the screen with a mask and binds
 * the close, buff lookup and fall handlers; closing removes the mask and unbinds them.
 */
using System.Collections;
using System.Collections.Generic;
using Match;
using UnityEngine;

public class GeneralNormalInfoController : GameUIController
{
	/// <summary>
	/// Entries shown in the window. They are GeneralsCardVO objects for the chips and template
	/// overloads, and whatever the caller's list holds for the card overload.
	/// </summary>
	private ArrayList dataArr;
	
	private GeneralNormalInfoState mState;
	
	/// <summary>
	/// Index the scroll starts at. It is -1 when the selected object is not in the list, because
	/// ArrayList.IndexOf returns -1 on a miss.
	/// </summary>
	private int mSelectItemIndex = -1;
	
	/// <summary>
	/// Set only by the template overload and passed unchanged to GeneralFallInfoController. The
	/// other overloads leave the last stored value in place.
	/// </summary>
	private List<PveJumpInfo> mPveJumpInfoList;
	
	private List<int> mSysJumInfoList;
	
	protected override void OnOpenView ()
	{
		this.CoverMask(true, this.OnClickMaskHandler);
		GeneralNormalInfoWindow generalNormalInfoWin = this.GameView<GeneralNormalInfoWindow>();
		generalNormalInfoWin.onCloseHandler = this.OnCloseHandler;
		generalNormalInfoWin.onGetBuffInfoHandler = this.OnGetBuffInfoHandler;
		EventDelegate.Set(generalNormalInfoWin.fallBt.onClick, this.OnClickFallBtHandler);
		// A SetShowList overload must have run first, or dataArr and the state are not set for
		// this window.
		generalNormalInfoWin.SetData(this.dataArr, this.mSelectItemIndex, this.mState);
	}

	private void OnClickMaskHandler()
	{
		// A mask click closes the view only in the inceptGeneral state; in other states the mask
		// click does nothing here.
		if(this.mState == GeneralNormalInfoState.inceptGeneral)	
		{
			this.OnCloseHandler();
		}
	}
	
	private void OnCloseHandler()
	{
		this.SetViewActive(false);	
	}
	
	private BuffInfo OnGetBuffInfoHandler(int buffId)
	{
		return this.GetGameModule<IGenerals>().GetBuffInfo(buffId);
	}
	
	protected override void OnCloseView ()
	{
		this.CoverMask(false, null);
		GeneralNormalInfoWindow generalNormalInfoWin = this.GameView<GeneralNormalInfoWindow>();
		generalNormalInfoWin.onCloseHandler -= this.OnCloseHandler;
		generalNormalInfoWin.onGetBuffInfoHandler -= this.OnGetBuffInfoHandler;
		// Unbinds what OnOpenView bound, so the window holds none of this controller's handlers
		// while it is closed.
		EventDelegate.Remove(generalNormalInfoWin.fallBt.onClick, this.OnClickFallBtHandler);		
	}
	
	private void OnClickFallBtHandler()
	{
		// Hides this view before the fall-info view is shown. Only the first entry is passed on,
		// which is the single entry the template overload builds.
		this.SetViewActive(false);
		GeneralFallInfoController generalFallInfoController = this.GetController<GeneralFallInfoController>(GameViewTag.generalFallInfo);
		generalFallInfoController.SetShowList(this.dataArr[0] as GeneralsCardVO, this.mPveJumpInfoList,this.mSysJumInfoList);	
		generalFallInfoController.SetViewActive(true);
	}

	public void SetShowList(ArrayList arr, PropItemVO selectPropItemVO)
	{
		this.dataArr = new ArrayList();	
		this.mState = GeneralNormalInfoState.chips;
		// Example: if selectPropItemVO is the third element of arr, the index is 2. The loop below
		// converts the elements one for one, so index 2 also selects that element's VO.
		this.mSelectItemIndex = arr.IndexOf(selectPropItemVO);		
		LogWrapper.LogInfo("mselect"+this.mSelectItemIndex);			
		for(int i = 0,count = arr.Count;i < count; ++i)
		{
			this.dataArr.Add((this.CreatGeneralsVO(arr[i] as PropItemVO)));
		}		
	}
	
	public void SetShowList(ArrayList arr, GeneralsCard card, GeneralNormalInfoState state = GeneralNormalInfoState.general)
	{
		this.mState = state;
		this.mSelectItemIndex = arr.IndexOf(card);
		// Stores the caller's list by reference, so its elements stay as given, for example
		// GeneralsCard objects for the general state.
		this.dataArr = arr;
	}

	public void SetShowList(GeneralsTemplate template, GeneralNormalInfoState state, int totalCount = 0, List<PveJumpInfo> pveJumpInfoList = null,List<int> sysJumInfoList = null)
	{
		this.dataArr = new ArrayList();
		this.mState = state;
		// The template overload builds a single entry, so the selection is fixed at 0.
		this.mSelectItemIndex = 0;
		this.mPveJumpInfoList = pveJumpInfoList;
		LogWrapper.LogCritical("pveJum" + pveJumpInfoList);
		this.mSysJumInfoList = sysJumInfoList;
		IGenerals generalsModule = GetGameModule<IGenerals>();
		// Outside unHaveChips, the count of an owned GeneralsItem for this template replaces
		// totalCount. If no such item exists, the passed-in value is kept.
		if (state != GeneralNormalInfoState.unHaveChips)
		{
			IItem itemModule = this.GetGameModule<IItem>();
			GeneralsItem item = itemModule.GetItemByTemplateId(template.mTemplateId) as GeneralsItem;
			if (item != null)
			{
				totalCount = item.mCount;
			}
		}
		// The single entry gets the template's max level from the generals module and the
		// template's compose count together with the count resolved above.
		this.dataArr.Add(this.GetController<CardLogicController>(GameViewTag.cardLogic).CreatGeneralsCardVO(template, generalsModule.GetGeneralsTemplateMaxLevel(template), -1, template.mComposeCount, totalCount));
	}
	
	private GeneralsCardVO CreatGeneralsVO(PropItemVO propItemVO)
	{
		IGenerals generalsModule = GetGameModule<IGenerals>();
		IItem itemModule = this.GetGameModule<IItem>();
		// The item template's mParam1 is used as the id passed to GetGeneralsTemplate.
		int cardId = itemModule.GetItemTemplate(propItemVO.mTemplateId).mParam1;
		GeneralsTemplate generalsTemplate =  generalsModule.GetGeneralsTemplate(cardId);
		// The prop item's heap id, compose count, total count and count are copied into the VO
		// alongside the template's max level.
		return this.GetController<CardLogicController>(GameViewTag.cardLogic).CreatGeneralsCardVO(generalsTemplate, generalsModule.GetGeneralsTemplateMaxLevel(generalsTemplate), propItemVO.mHeapId, propItemVO.mComposeCount, propItemVO.mTotalCount,propItemVO.mCount);			
	}
	
	/// <summary>
	/// Matches by mHeapId instead of by reference. Returns the first matching index, or -1 when no
	/// element matches or arr is empty.
	/// </summary>
	private int GetIndexOfArr(ArrayList arr, PropItemVO selectPropItemVO)
	{
		for(int i = 0, count = arr.Count; i < count; ++i)
		{
			if((arr[i] as PropItemVO).mHeapId == selectPropItemVO.mHeapId)
			{
				return i;
			}
		}
		return -1;
	}
	
}
