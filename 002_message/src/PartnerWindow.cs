/*
 * Partner screen. SetData fills one fetter list per formation card, totals their power and open
 * fetters, and fills eight partner slots. SetListData fills the selectable list at the bottom. A
 * click in that list saves the scroll positions of both the bottom list and the fetter view before
 * it is forwarded. SetListData with updateScroll false then restores the bottom list, and the
 * fetter view is put back after its table repositions. DoAni hands fetter changes to the animation
 * container.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ArtSharedDll;

public class PartnerWindow : UIBasePane {

	public UIPrefabPool partnerItemPool;
	public UIGridPlusComp partnergrid;
	public UIPrefabPool fetterContainerPool;
	public UITable fetterTable;
	public UIScrollView fetterScrollView;

	public UILabel totalPower;
	public UIRichText fetterNumLabel;

	public UIButton formationBt;
	public GameObject emptyTipGo;
	public UIButton ruleBt;
	public FormationDynamicComp dynamicComp;
	public GeneralFetterAniContainer fAniContainer;

	public delegate void OnShowGeneralCardInfoHandler(GeneralsCard card);
	public delegate void OnUnInBattleGeneralCardHandler(PartnerPos pos);

	public OnShowGeneralCardInfoHandler onShowGeneralCardInfoHandler;
	public OnUnInBattleGeneralCardHandler onUnInBattleGeneralCardHandler;
	public PartnerGeneralBlockItem.OnClickBlockHandler onClickBlockItemHandler;
	public SelectHandlerGeneralItem.OnClickItemHandler onClickItemHander;
	public SelectHandlerGeneralItem.OnGetCardItemStateHandler onGetCardItemStateHandler;

	public PartnerGeneralBlockItem.OnClickLockBlockHandler onClickLockBlockHandler;

	private List<PartnerItemVO> mPartnerCards;
	private Vector3 mBottomListScrollValue;

	private bool init = false;
	private float mScrollValue;
	
	private List<PartnerGeneralBlockItem> blockItems = new List<PartnerGeneralBlockItem>();
	private List<PartnerGeneralFetterItem> fetterItems = new List<PartnerGeneralFetterItem>();
	
	/// <summary>
	/// partnerCards must hold at least eight entries, because slots 0 to 7 are read by index.
	/// </summary>
	public void SetData(List<GeneralsCard> formationCards, List<PartnerItemVO> partnerCards)
	{
		mPartnerCards = partnerCards;

		int formationCount = formationCards.Count;
		fetterContainerPool.SetSpawnCount(formationCards.Count, ref fetterItems);

		PartnerGeneralFetterItem fItem;
		GeneralsCard card;

		int totalP = 0;
		int activeNumber = 0;
		int allFetterCount = 0;
		
		for (int i = 0; i < formationCount; i++) {
			card = formationCards[i];
			fItem = fetterItems[i];
			fItem.SetData(formationCards[i]);
			// Each inner table's reposition is chained into the outer table through
			// OnTableRepositionHandler.
			fItem.table.onReposition = new UITable.OnReposition(OnTableRepositionHandler);

			// Example: two cards with 1 and 2 open fetters give activeNumber 3, and that is the
			// count shown in the label.
			totalP += card.GetPower();
			activeNumber += this.GetActiveFetterCount(card);
			allFetterCount += card.mFatterList.Count;
		}
		totalPower.text = UIUtil.GetBitmapNumberWithPrefix(totalP, "y");
		fetterNumLabel.text = string.Format(LanguageMgr.languageData.partner_numDesc, activeNumber);

		partnerItemPool.SetSpawnCount(8, ref blockItems);
		partnergrid.repositionNow = true;
		PartnerGeneralBlockItem bItem;
		for( int i = 0; i< 8;i++)
		{
			bItem = blockItems[i];
			// The slot index also serves as its PartnerPos value.
			bItem.pos = (PartnerPos)i;
			bItem.onClickBlockHandler = this.onClickBlockItemHandler;
			bItem.onClickLockBlockHandler = this.onClickLockBlockHandler;
			bItem.SetData(partnerCards[i], i);
		}

	}
	
	public void SetListData(ArrayList data, bool updateScroll = true)
	{
		// The click is wrapped so that both scroll positions are captured before the outer handler
		// runs.
		dynamicComp.onClickItemHandler = (o,s,t) =>
		{
			mBottomListScrollValue = this.dynamicComp.GetScrollValue();
			mScrollValue = fetterScrollView.verticalScrollBar.value;
			this.onClickItemHander(o,s,t);
		};
		dynamicComp.onGetCardItemStateHandler = this.onGetCardItemStateHandler;
		dynamicComp.selectType = SelectHandlerGeneralItem.selectType.generals;
		dynamicComp.SetGameItemData(data);
		// With updateScroll false, the bottom list goes back to the position saved at the last
		// click.
		if(!updateScroll)
		{
			dynamicComp.SetDragAmount(mBottomListScrollValue.x, mBottomListScrollValue.y, false);
		}
		NGUITools.SetActive(emptyTipGo, data.Count == 0);
	}
	
	private int GetRealSelectIndex()
	{
		PartnerGeneralBlockItem blockItem;
		for (int i = 0; i < 8; i++) {
			blockItem = blockItems[i];
			if(blockItem.partnerItemState == PartnerGeneralBlockItem.PartnerItemState.full)
			{
				return i;
			}
		}
		
		return -1;
	}


	/// <summary>
	/// Counts the fetters whose mOpen is set. A card with no fetters gives 0.
	/// </summary>
	private int GetActiveFetterCount(GeneralsCard card)
	{
		int fetterCount = card.mFatterList.Count;
		int count = 0;
		for (int i = 0; i < fetterCount; i++) {
			if(card.mFatterList[i].mOpen)
			{
				count ++;
			}
		}

		return count;
	}
	
	/// <summary>
	/// Runs when any inner fetter table finishes its layout. The outer table then lays out again,
	/// and once it is done the scroll view is reset and its bar is moved back to the value saved at
	/// the last bottom-list click.
	/// </summary>
	private void OnTableRepositionHandler()
	{
		fetterTable.repositionNow = true;
		fetterTable.onReposition = () =>
		{
			fetterScrollView.ResetPosition();
			fetterScrollView.verticalScrollBar.value = mScrollValue;
		};
	}

	private void SetFetterItemState(GeneralsCard card)
	{
		PartnerGeneralFetterItem fItem;
		int fCount = fetterItems.Count;
		for (int i = 0; i < fCount; i++) {
			fItem = fetterItems[i];
			fItem.SetSelectGeneralsCard(card);
		}
	}

	public void DoAni(List<GeneralFetterChangeInfo> fetterInfos)
	{
		fAniContainer.SetData (fetterInfos, true);
	}
}
