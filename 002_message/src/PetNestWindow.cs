/*
 * Hosts the paged pet nest screen: SetData passes each item callback to the dynamic item
 * container, loads the nest list, scrolls to the selected nest and wires the page buttons to the
 * swipe component. On each page change it resets item handlers, reports the first PetNest of the
 * new page and refreshes which page buttons are enabled. A box-open sequence shows a blocking mask
 * and two effects, then after a delay calls showOpenBoxAwards; Dispose detaches callbacks with -=.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PetNestWindow : UIBasePane
{
	/// <summary>
	/// Dynamic container that receives the item callbacks and the nest list.
	/// </summary>
	public DynamicPetNestItemContainer dyscomp;

	public UISwipeComp swipComp;
	
	public UIButton mLeftPageBtn;
	public UIButton mRightPageBtn;
	
	public UIButton mGoPetBagBtn;
	public UIButton mGoPetPveBtn;
	public UIButton mHelpBtn;
	
	public UILabel  mNestUseLabel;
	
	public UIAtlas mRewardAtlas;
	
	public BoxCollider maskCollider;
	public GameObject boxEffect;
	public GameObject boxEffectBao;
	
	/// <summary>
	/// Receives the pet of the nest passed to SetData when the pet bag button is clicked.
	/// </summary>
	public delegate void OnGoPetBagBtn(Pet pet);
	
	public void SetData(ArrayList dataSource, PetNest mCurSelectPetNest, string nestUseInfoStr,
			PetNestItem.OnGetPetEquipSwitch onGetPetEquipSwitch,
			PetNestItem.GetPetCanAdvanced getPetCanAdvanced,
			PetNestItem.GetPetMaxAdvancedLevel getPetMaxAdvancedLevel,
			
			PetNestItem.OnClickNestUpdateBtn onClickNestUpdateBtnHandler,
			PetNestItem.OnClickChangePetBtn onClickChangePetBtnHandler,
			PetNestItem.OnClickStopTrainBtn onClickStopTrainBtnHandler,
			PetNestItem.OnClickChestBtn onClickChestBtnHandler,
			PetNestItem.OnClickEvolveMapBtn onClickEvolveMapBtnHander,
			PetNestItem.OnClickPetGiftBtn onClickPetGiftBtnHandler,
			PetNestItem.OnClickSetFightBtn onClickSetFightBtnHandler,
			PetNestItem.OnClickEvolveBtn onClickEvolveBtnHandler,
			
			PetNestItem.OnClickOpenLockBtn onClickOpenLockBtnHandler,
			PetNestItem.OnClickAddPetBtn onClickAddPetBtnHandler,
			
			PetNestItem.OnClickSkillItem onClickSkillItemHandler,
			
			PetNestItem.OnClickChangePetSkillBtnHandler onClickChangePetSkillBtnHandler,
			OnGoPetBagBtn onGoPetBagBtnHandler,
			OnChangePageDataHandler onChangePageDataHandler)
	{
		// The box-open mask and effects start hidden; ShowBoxOpenEffect turns them on.
		NGUITools.SetActive(maskCollider.gameObject,false);
		NGUITools.SetActive(boxEffect,false);
		NGUITools.SetActive(boxEffectBao,false);
		
		// Callbacks are assigned before SetGameItemData so they are in place when items are
		// filled.
		dyscomp.onShowDirectionHandler = swipComp.DragChangePage;
		dyscomp.onGetPetEquipSwitch = onGetPetEquipSwitch;
		dyscomp.getPetCanAdvanced = getPetCanAdvanced;
		dyscomp.getPetMaxAdvancedLevel = getPetMaxAdvancedLevel;
		dyscomp.onClickNestUpdateBtnHandler = onClickNestUpdateBtnHandler;
		dyscomp.onClickChangePetBtnHandler = onClickChangePetBtnHandler;
		dyscomp.onClickStopTrainBtnHandler = onClickStopTrainBtnHandler;
		dyscomp.onClickChestBtnHandler = onClickChestBtnHandler;
		dyscomp.onClickEvolveMapBtnHander = onClickEvolveMapBtnHander;
		dyscomp.onClickPetGiftBtnHandler = onClickPetGiftBtnHandler;
		dyscomp.onClickSetFightBtnHandler = onClickSetFightBtnHandler;
		dyscomp.onClickEvolveBtnHandler = onClickEvolveBtnHandler;
		dyscomp.onClickOpenLockBtnHandler = onClickOpenLockBtnHandler;
		dyscomp.onClickAddPetBtnHandler = onClickAddPetBtnHandler;
		
		dyscomp.onClickSkillItemHandler = onClickSkillItemHandler;
		
		dyscomp.onClickChangePetSkillBtnHandler = onClickChangePetSkillBtnHandler;
		dyscomp.SetGameItemData(dataSource);
		
		// The closure captures the mCurSelectPetNest argument, so it keeps reporting that nest's
		// pet after paging until SetData is called again.
		EventDelegate.Set(mGoPetBagBtn.onClick,delegate() {
			if(onGoPetBagBtnHandler != null) {
				onGoPetBagBtnHandler(mCurSelectPetNest.mPet);
			}
		});
		
		this.mNestUseLabel.text = string.Format("{0}",nestUseInfoStr);
		
		// IndexOf returns -1 when the selected nest is not in dataSource; that value is passed on
		// unchanged.
		int index = dataSource.IndexOf(mCurSelectPetNest);
		dyscomp.SetDragAmount(index,false);
		
		swipComp.Init(true,0);
		
		EventDelegate.Set(mLeftPageBtn.onClick, delegate() {
			swipComp.PageUp();
		});
		
		EventDelegate.Set(mRightPageBtn.onClick,delegate() {
			swipComp.PageDown();
		});
		
		// Initial button states come from the page control; the page change handler below keeps
		// them in sync.
		mRightPageBtn.isEnabled = swipComp.pcc.pageDownEnable;
		mLeftPageBtn.isEnabled = swipComp.pcc.pageUpEnable;
		
		swipComp.pcc.pageChangeHandler = delegate(int curPageIndex, UIPageControlComp.PageChangeTo state) {
			dyscomp.ResetItemHandler();
			if (onChangePageDataHandler != null ) {
				// Element 0 of each page's data list is taken as the nest of that page.
				onChangePageDataHandler(swipComp.pcc.GetPageData(curPageIndex)[0] as PetNest);
			}
			
			this.mRightPageBtn.isEnabled = this.swipComp.pcc.pageDownEnable;
			this.mLeftPageBtn.isEnabled = this.swipComp.pcc.pageUpEnable;
		};
	}
	
	/// <summary>
	/// Stopping coroutines cancels a pending StartClosedBox, so showOpenBoxAwards is not called for
	/// that opening.
	/// </summary>
	public void onClickMaskPanel()
	{
		StopAllCoroutines();
	}
	
	public bool IsPopUpTipItem()
	{
		// True while the box-open mask is active; ShowBoxOpenEffect turns it on and SetData turns
		// it off.
		return NGUITools.GetActive(maskCollider.gameObject);
	}
	
	public delegate void ShowOpenBoxAwards();
	public ShowOpenBoxAwards showOpenBoxAwards;
	
	public void ShowBoxOpenEffect(float closeTime)
	{
		NGUITools.SetActive(maskCollider.gameObject,true);
		
		// Toggling off then on restarts both effects even if an earlier opening left them active.
		NGUITools.SetActive(boxEffect,false);
		NGUITools.SetActive(boxEffect,true);
		
		NGUITools.SetActive(boxEffectBao,false);
		NGUITools.SetActive(boxEffectBao,true);
		
		StartCoroutine(StartClosedBox(closeTime));
	}
	
	/// <summary>
	/// Waits closeTime seconds of scaled time before asking for the awards; the mask and effects
	/// are left as they are.
	/// </summary>
	private IEnumerator StartClosedBox(float closeTime)
	{
		yield return new WaitForSeconds(closeTime);
		if (showOpenBoxAwards != null) {
			showOpenBoxAwards();
		}
	}
	
	public delegate void OnChangePageDataHandler(PetNest petNest);
	
	public void PlayNestRoomEffect(PetNest petNest)
	{
		dyscomp.PlayNestRoomEffect(petNest);
	}
	
	/// <summary>
	/// Removes each given delegate from the container's matching field with -=, dropping that
	/// invocation from the multicast delegate.
	/// </summary>
	public void Dispose(PetNestItem.OnGetPetEquipSwitch onGetPetEquipSwitch,
			PetNestItem.GetPetMaxAdvancedLevel getPetMaxAdvancedLevel,
			
			PetNestItem.OnClickNestUpdateBtn onClickNestUpdateBtnHandler,
			PetNestItem.OnClickChangePetBtn onClickChangePetBtnHandler,
			PetNestItem.OnClickStopTrainBtn onClickStopTrainBtnHandler,
			PetNestItem.OnClickChestBtn onClickChestBtnHandler,
			PetNestItem.OnClickEvolveMapBtn onClickEvolveMapBtnHander,
			PetNestItem.OnClickPetGiftBtn onClickPetGiftBtnHandler,
			PetNestItem.OnClickSetFightBtn onClickSetFightBtnHandler,
			PetNestItem.OnClickEvolveBtn onClickEvolveBtnHandler,
			
			PetNestItem.OnClickOpenLockBtn onClickOpenLockBtnHandler,
			PetNestItem.OnClickAddPetBtn onClickAddPetBtnHandler,
			
			PetNestItem.OnClickSkillItem onClickSkillItemHandler,
			
			PetNestItem.OnClickChangePetSkillBtnHandler onClickChangePetSkillBtnHandler)
	{
		dyscomp.onShowDirectionHandler -= swipComp.DragChangePage;
		dyscomp.onGetPetEquipSwitch -= onGetPetEquipSwitch;
		dyscomp.getPetMaxAdvancedLevel -= getPetMaxAdvancedLevel;
		dyscomp.onClickNestUpdateBtnHandler -= onClickNestUpdateBtnHandler;
		dyscomp.onClickChangePetBtnHandler -= onClickChangePetBtnHandler;
		dyscomp.onClickStopTrainBtnHandler -= onClickStopTrainBtnHandler;
		dyscomp.onClickChestBtnHandler -= onClickChestBtnHandler;
		dyscomp.onClickEvolveMapBtnHander -= onClickEvolveMapBtnHander;
		dyscomp.onClickPetGiftBtnHandler -= onClickPetGiftBtnHandler;
		dyscomp.onClickSetFightBtnHandler -= onClickSetFightBtnHandler;
		dyscomp.onClickEvolveBtnHandler -= onClickEvolveBtnHandler;
		dyscomp.onClickSkillItemHandler -= onClickSkillItemHandler;
		dyscomp.onClickChangePetSkillBtnHandler -= onClickChangePetSkillBtnHandler;
	}
}
