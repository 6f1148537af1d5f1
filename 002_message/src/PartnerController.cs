/*
 * Runs the partner screen. On open, it sorts the formation cards with the mid card first, reads
 * the partner slots from user data, wires the window handlers and lists the non-main generals.
 * Each placement or removal edits mPartnerCards, rebuilds the formation infos from it and sends
 * them. The reply handler applies them on success, then reloads the slots and redraws the window.
 * OnCloseView unhooks the handlers wired on open.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using Logic;

public class PartnerController : GameUIController {
	/// <summary>
	/// One entry per partner slot after GetCurrentPartnerCards, where the list index equals the
	/// slot position 0–7.
	/// </summary>
	private List<PartnerItemVO> mPartnerCards = new List<PartnerItemVO>();
	private List<GeneralsCard> mShowGeneralsList;
	/// <summary>
	/// Layout last sent; on a success reply it is applied locally as well.
	/// </summary>
	private List<GeneralFormationInfo> mCacheFormationInfos = new List<GeneralFormationInfo>();

	protected override void OnOpenView ()
	{
		ShowMenu(true,OnClickClose);
		var window = GameView<PartnerWindow>();

		var module = GetGameModule<IUser>();
		
		var c = GetGameModule<IGenerals>();
		var list = module.GeneralFormationList;
		var listCount = list.Count;

		mShowGeneralsList = new List<GeneralsCard>();
		GeneralFormationInfo info;
		for (int i = 0; i < listCount; i++)
		{
			info = list[i];
			mShowGeneralsList.Add(c.GetGeneralById(info.mId));
		}
		var f = GameView<PartnerWindow>();
		mShowGeneralsList.Sort(new GeneralsInPartnerComparer());
		GetCurrentPartnerCards();
		EventDelegate.Set(f.formationBt.onClick,OnClickClose);
		EventDelegate.Set(f.ruleBt.onClick,OnOpenRuleWindow);
		f.onShowGeneralCardInfoHandler = OnShowGeneralCardInfoHandler;
		f.onUnInBattleGeneralCardHandler = OnUnInBattleGeneralCardHandler;
		f.onClickItemHander = OnSelectItemHandler;
		f.onGetCardItemStateHandler = OnGetCardItemStateHandler;
		f.onClickBlockItemHandler = OnClickBlockItemHandler;
		f.onClickLockBlockHandler = OnClickLockBlockHandler;
		f.SetData(mShowGeneralsList,mPartnerCards);
		f.SetListData(GetShowInListArr(),true);
		module.mOnChangePartnerFormationUICb = OnChangePartnerFormationHandler;
	}

	/// <summary>
	/// Returns every general except the main card, in GeneralsComparer order.
	/// </summary>
	private ArrayList GetShowInListArr() {
		var arr = new ArrayList();
		var gs = GetGameModule<IGenerals>().GetGenerals();
		gs.Sort(new GeneralsComparer(true,null));

		{
			var len = gs.Count;
			GeneralsCard card;
			for (int i = 0; i < len; i++)
			{
				card = gs[i];
				if (!card.mMainCard) {
					arr.Add(gs[i]);
				}
			}
		}

		return arr;
	}

	private void OnClickBlockItemHandler(GeneralsCard c) {
		OnShowGeneralCardInfoHandler(c);
	}

	/// <summary>
	/// Rebuilds the eight slot entries by looking up each position in the user's partner list, so
	/// that list is expected to hold an entry for each position 0–7.
	/// </summary>
	private void GetCurrentPartnerCards() {
		var user = GetGameModule<IUser>();
		var g = GetGameModule<IGenerals>();
		var parterInfo = user.mUserInfo.mPartnerList;

		mPartnerCards.Clear();

		{
			for (int i = 0; i < 8; i++)
			{
				var info = parterInfo.Find(p=> (int)p.mPos == i);
				var item = new PartnerItemVO();
				item.mCard = g.GetGeneralById(info.mInGeneralId);
				item.mLocked = info.mLocked;
				item.mUnLockLevel = info.mUnLockLevel;
				item.mPos = info.mPos;

				mPartnerCards.Add(item);
			}
		}

	}

	private void OnShowGeneralCardInfoHandler(GeneralsCard card) {
		var controller = GetController<GeneralNormalInfoController>(GameViewTag.generalNormalInfo);
		// The info view pages through the cards now in partner slots, starting from the chosen
		// card.
		controller.SetShowList(GetCardArrayList(),card,GeneralNormalInfoState.general);
		controller.SetViewActive(true);
	}

	private void OnClickLockBlockHandler(PartnerItemVO vo) {
		ShowMessageTip(string.Format(LanguageMgr.languageData.pveLevelLimit, vo.mUnLockLevel));
	}

	private ArrayList GetCardArrayList() {
		ArrayList arr = new ArrayList();
		var len = mPartnerCards.Count;
		GeneralsCard c;
		PartnerItemVO vo;
		for (int i = 0; i < len; i++)
		{
			vo = mPartnerCards[i];
			c = vo.mCard;
			if (c != null) {
				arr.Add(c);
			}

		}
		return arr;
	}

	/// <summary>
	/// Only the local slot is cleared before sending; the real state is reloaded from user data
	/// when the reply arrives.
	/// </summary>
	private void OnUnInBattleGeneralCardHandler(PartnerPos pos) {
		mPartnerCards[(int)pos].mCard = null;
		GetCurrentFormationInfos();
		
		GetGameModule<IUser>().SendChangePartnerFormation(mCacheFormationInfos);
	}



	/// <summary>
	/// Code 0 applies the sent layout and plays the fetter animation, while other codes go to
	/// shared error handling. In both cases the slots are rebuilt from user data, which discards
	/// any unsent local edit, and the list keeps its scroll position.
	/// </summary>
	private void OnChangePartnerFormationHandler(int retCode) {
		LogWrapper.LogInfo("小伙伴返回"+retCode);
		var view = GameView<PartnerWindow>();

		switch (retCode)
		{
			case 0:
				LogWrapper.LogCritical("操作成功");
				var u = GetGameModule<IUser>();
				var fetterInfos = u.ChangePartnerFormation(mCacheFormationInfos);
				view.DoAni(fetterInfos);
				LogWrapper.LogCritical("fetterInfos.count"+fetterInfos.Count);
				break;
			default:
				ProcessErrorCode (retCode);
				break;
		}

		GetCurrentPartnerCards();
		LogWrapper.LogInfo("小伙伴数量"+mPartnerCards.FindAll(p=>p.mCard != null).Count);
		view.SetData(mShowGeneralsList,mPartnerCards);
		view.SetListData(GetShowInListArr(),false);
	}


	/// <summary>
	/// Turns filled slots into (card id, slot index) pairs and skips empty ones; for example, cards
	/// in slots 0 and 3 give two infos with indexes 0 and 3.
	/// </summary>
	private void GetCurrentFormationInfos() {
		mCacheFormationInfos.Clear();

		{
			GeneralsCard c;
			GeneralFormationInfo updateInfo;
			for (int i = 0; i < 8; i++)
			{
				c = mPartnerCards[i].mCard;
				if (c != null) {
					updateInfo = new GeneralFormationInfo(c.mId,i);
					mCacheFormationInfos.Add(updateInfo);
				}
			}
		}

	}
	protected override void OnCloseView ()
	{
		var window = GameView<PartnerWindow>();
		var user = GetGameModule<IUser>();
		EventDelegate.Remove(window.formationBt.onClick,OnClickClose);
		EventDelegate.Remove(window.ruleBt.onClick,OnOpenRuleWindow);
		window.onShowGeneralCardInfoHandler -= OnShowGeneralCardInfoHandler;
		window.onUnInBattleGeneralCardHandler -= OnUnInBattleGeneralCardHandler;
		window.onClickItemHander -= OnSelectItemHandler;
		window.onGetCardItemStateHandler -= OnGetCardItemStateHandler;
		window.onClickBlockItemHandler -= OnClickBlockItemHandler;
		window.onClickLockBlockHandler -= OnClickLockBlockHandler;
		user.mOnChangePartnerFormationUICb -= OnChangePartnerFormationHandler;
	}

	private void OnClickClose() {
		SetViewActive(false);
		var controller = GetController<FormationController>(GameViewTag.formation);
		controller.SetViewActive(true);
	}

	/// <summary>
	/// A card already in a partner slot is removed, and a normal card goes into the first unlocked
	/// empty slot.
	/// </summary>
	private void OnSelectItemHandler(System.Object o,SelectHandlerGeneralItem.State s,SelectHandlerGeneralItem.selectType t) {
		switch (t)
		{
			case SelectHandlerGeneralItem.selectType.generals:
				
				var card = o as GeneralsCard;
				switch (s)
				{
					case SelectHandlerGeneralItem.State.inPartner:

						mPartnerCards.Find(p=>p.mCard == card).mCard = null;
						GetCurrentFormationInfos();
						GetGameModule<IUser>().SendChangePartnerFormation(mCacheFormationInfos);
						break;
					case SelectHandlerGeneralItem.State.normal:
						SetViewActive(true);
						// GetEmptyPartnerBlockIndex may return -1, but a card is only reported
						// normal when a free slot exists, so this path has one.
						mPartnerCards[GetEmptyPartnerBlockIndex()].mCard = card;
						GetCurrentFormationInfos();
						if (mCacheFormationInfos.Count == 0) {
							return;
						}
						GetGameModule<IUser>().SendChangePartnerFormation(mCacheFormationInfos);
						break;
				}
				
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// Checks run in order: a partner index of 0 or more is inPartner, and a grid index above 0 is
	/// inBattle. Otherwise the card is canNotIn when its template is already in the match or
	/// partners, no slot is free, or the user rule refuses it, and normal if none of these hold.
	/// Non-general types are always canNotIn.
	/// </summary>
	private SelectHandlerGeneralItem.State OnGetCardItemStateHandler(System.Object o,SelectHandlerGeneralItem.selectType t) {
		switch (t)
		{
			case SelectHandlerGeneralItem.selectType.generals:
				var card = o as GeneralsCard;
				if (card.mPartnerIndex >= 0) {
					return SelectHandlerGeneralItem.State.inPartner;
				}else if (card.mGridIndex > 0) {
					return SelectHandlerGeneralItem.State.inBattle;
				}else {
					var user = GetGameModule<IUser>();
					if(user.IsGeneralInMatch(card.mTemplateId) || user.IsGeneralInPartner(card.mTemplateId) || GetEmptyPartnerBlockIndex() == -1 || !user.CanGeneralCanPutOn(card.mTemplateId)) {
						return SelectHandlerGeneralItem.State.canNotIn;
					}else {
						return SelectHandlerGeneralItem.State.normal;
					}
					
				}

			default:
				return SelectHandlerGeneralItem.State.canNotIn;
		}
	}

	/// <summary>
	/// Returns the first unlocked empty slot, or -1 when every slot is locked or filled; for
	/// example, with slot 0 locked, slot 1 filled and slot 2 empty, it returns 2.
	/// </summary>
	private int GetEmptyPartnerBlockIndex() {
		{
			var len = mPartnerCards.Count;
			PartnerItemVO v;
			for (int i = 0; i < len; i++)
			{
				v = mPartnerCards[i];
				if (!v.mLocked && v.mCard == null) {
					return i;
				}
			}
		}

		return -1;
	}

	private void OnOpenRuleWindow() {
		var ruleController = GetController<RuleController>(GameViewTag.rule);
		
		ruleController.title = LanguageMgr.languageData.partner_rule_Title;
		ruleController.content = LanguageMgr.languageData.partner_rule_Desc;
		ruleController.SetViewActive(true);
	}




}

/// <summary>
/// Orders GPT_Mid cards first, then by ascending grid index; two mid cards, or two non-mid cards,
/// compare by grid index alone.
/// </summary>
class GeneralsInPartnerComparer:IComparer<GeneralsCard> {

	public int Compare (GeneralsCard x, GeneralsCard y) {
		if (x.mPos == GeneralPositionType.GPT_Mid && y.mPos != GeneralPositionType.GPT_Mid) {
			return -1;
		}
		if (y.mPos == GeneralPositionType.GPT_Mid && x.mPos != GeneralPositionType.GPT_Mid) {
			return 1;
		}
		return x.mGridIndex.CompareTo(y.mGridIndex);
	}
}
