/*
 * Drives the card awakening screen. It filters the cards that can awaken, wires window callbacks
 * and module events on open and unwires them on close, and turns window actions into awake or
 * equip-activation requests. Server replies come back through OnGeneralAwakeCb and
 * OnGeneralAwakeEquipActivityCb, which play effects, show tips or open follow-up views.
 * mCurSelectCard tracks the card on the current page, and mUseAwakeEquip tracks the equip last
 * chosen for an empty slot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ArtSharedDll;

public class CardAwakeController : GameUIController
{
	/// <summary>
	/// One-shot return action. CloseThis runs it and clears it; without it, CloseThis falls back to
	/// the bag card info view.
	/// </summary>
	public ControllerVoidDelegate onCloseHandler;

	/// <summary>
	/// The unfiltered list as given by the caller, handed back when returning to bag card info.
	/// </summary>
	private ArrayList mCardArrList;

	private GeneralsCard mCurSelectCard;

	private ArrayList mDisplayCardArrList;

	/// <summary>
	/// The equip picked for an empty slot in OnPrepareForPutOnEquipHandler. Its effect type and
	/// param feed the attribute change shown after activation succeeds.
	/// </summary>
	private AwakeEquip mUseAwakeEquip;

	public void SetShowCardList(GeneralsCard selectGeneralCard, ArrayList generalsCardList)
	{
		int openLevel = this.GetGameModule<IGeneralsAwake>().GetOpenLevel();
		this.mCardArrList = generalsCardList;
		this.mCurSelectCard = selectGeneralCard;
		this.mDisplayCardArrList = new ArrayList();
		// Keeps only non-main cards whose level has reached the module's open level. With open
		// level 30, for example, a level-29 card is left out.
		for (int i = 0; i < this.mCardArrList.Count; i++)
		{
			if (!((GeneralsCard)this.mCardArrList[i]).mMainCard)
			{
				if (((GeneralsCard)this.mCardArrList[i]).mLevel >= openLevel)
				{
					this.mDisplayCardArrList.Add(this.mCardArrList[i]);
				}
			}
		}
	}

	protected override void OnOpenView()
	{
		this.ShowMenu(true, new UIVoidDelegate(this.CloseThis));
		CardAwakeWindow cardAwakeWindow = this.GameView<CardAwakeWindow>();
		EventDelegate.Set(cardAwakeWindow.awakeBagBt.onClick, new EventDelegate.Callback(this.OnAwakeBagHandler));
		EventDelegate.Set(cardAwakeWindow.helpBt.onClick, new EventDelegate.Callback(this.OnHelpHandler));
		IGeneralsAwake module = this.GetGameModule<IGeneralsAwake>();
		// Each subscription here has a matching removal in OnCloseView. Adding one without the
		// other leaves the handler attached after the view closes.
		module.mOnGeneralAwakeCb = (OnGeneralAwakeCb)Delegate.Combine(module.mOnGeneralAwakeCb, new OnGeneralAwakeCb(this.OnGeneralAwakeCb));
		module.mOnGeneralAwakeEquipActivityCb = (OnGeneralAwakeEquipActivityCb)Delegate.Combine(module.mOnGeneralAwakeEquipActivityCb, new OnGeneralAwakeEquipActivityCb(this.OnGeneralAwakeEquipActivityCb));
		this.RefreshData();
		IUser module2 = this.GetGameModule<IUser>();
		module2.mOnMoneyChangeUICb = (OnMoneyChange)Delegate.Combine(module2.mOnMoneyChangeUICb, new OnMoneyChange(this.OnMoneyChangeUICb));
	}

	private void RefreshData()
	{
		CardAwakeWindow cardAwakeWindow = this.GameView<CardAwakeWindow>();
		// Passes the window every callback it needs; OnCloseView hands the same set to Dispose.
		cardAwakeWindow.SetData(this.mDisplayCardArrList, this.mCurSelectCard, new CardAwakeInfoItem.OnCardAwakeHandler(this.OnCardAwakeHandler), new CardAwakeWindow.OnChangePageDataHandler(this.OnChangePageHandler), new CardAwakeInfoItem.OnPrepareForPutOnEquipHandler(this.OnPrepareForPutOnEquipHandler), new CardAwakeInfoItem.GetUserInfo(this.GetUserInfo), new AwakeStuffItem.OnClickItem(this.OnClickAwakeStuffItemHandler));
	}

	private void OnClickAwakeStuffItemHandler(GameSmallHeadItemVO gameSmallHeadItemVo)
	{
		this.GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem(gameSmallHeadItemVo);
	}

	private void CloseThis()
	{
		this.SetViewActive(false);
		if (this.onCloseHandler != null)
		{
			this.onCloseHandler();
			this.onCloseHandler = null;
		}
		else
		{
			BagCardInfoController controller = this.GetController<BagCardInfoController>(GameViewTag.bagCardInfo);
			// Goes back with the full list and the card last paged to, not with the filtered
			// display list.
			controller.SetShowCardList(this.mCurSelectCard, this.mCardArrList);
			controller.SetViewActive(true);
		}
	}

	protected override void OnCloseView()
	{
		IGeneralsAwake module = this.GetGameModule<IGeneralsAwake>();
		// Removing with a fresh delegate works because delegate equality compares target and
		// method.
		module.mOnGeneralAwakeCb = (OnGeneralAwakeCb)Delegate.Remove(module.mOnGeneralAwakeCb, new OnGeneralAwakeCb(this.OnGeneralAwakeCb));
		module.mOnGeneralAwakeEquipActivityCb = (OnGeneralAwakeEquipActivityCb)Delegate.Remove(module.mOnGeneralAwakeEquipActivityCb, new OnGeneralAwakeEquipActivityCb(this.OnGeneralAwakeEquipActivityCb));
		CardAwakeWindow cardAwakeWindow = this.GameView<CardAwakeWindow>();
		EventDelegate.Remove(cardAwakeWindow.awakeBagBt.onClick, new EventDelegate.Callback(this.OnAwakeBagHandler));
		EventDelegate.Remove(cardAwakeWindow.helpBt.onClick, new EventDelegate.Callback(this.OnHelpHandler));
		cardAwakeWindow.Dispose(new CardAwakeInfoItem.OnCardAwakeHandler(this.OnCardAwakeHandler), new CardAwakeWindow.OnChangePageDataHandler(this.OnChangePageHandler), new CardAwakeInfoItem.OnPrepareForPutOnEquipHandler(this.OnPrepareForPutOnEquipHandler), new CardAwakeInfoItem.GetUserInfo(this.GetUserInfo), new AwakeStuffItem.OnClickItem(this.OnClickAwakeStuffItemHandler));
		IUser module2 = this.GetGameModule<IUser>();
		module2.mOnMoneyChangeUICb = (OnMoneyChange)Delegate.Remove(module2.mOnMoneyChangeUICb, new OnMoneyChange(this.OnMoneyChangeUICb));
	}

	private void OnChangePageHandler(GeneralsCard card)
	{
		this.mCurSelectCard = card;
	}

	private void OnAwakeBagHandler()
	{
		this.SetViewActive(false);
		AwakeBagController controller = this.GetController<AwakeBagController>(GameViewTag.cardAwakeBag);
		// Reopens this view when the awake bag closes.
		controller.onCloseHandler = delegate
		{
			this.SetViewActive(true);
		};
		controller.SetViewActive(true);
	}

	private void OnHelpHandler()
	{
		RuleController controller = this.GetController<RuleController>(GameViewTag.rule);
		controller.title = LanguageMgr.languageData.cardAwake_roleTitle;
		controller.content = LanguageMgr.languageData.cardAwake_roleContent;
		controller.SetViewActive(true);
	}

	private void OnCardAwakeHandler(GeneralsCard card, int item_Id, List<int> sameGenerals_Id)
	{
		this.GetGameModule<IGeneralsAwake>().SendGeneralAwakeRequest(card.mId, item_Id, sameGenerals_Id);
	}

	private void OnMoneyChangeUICb(int value)
	{
		CardAwakeWindow cardAwakeWindow = this.GameView<CardAwakeWindow>();
		// A money change refreshes only the awake coin display; the rest of the window is left as
		// it is.
		cardAwakeWindow.ResetAwakeCoin();
	}

	private void OnGeneralAwakeCb(int error_code, bool hasAdvanced)
	{
		if (error_code == 0)
		{
			ArtSharedDll.SoundManager.PlayUISound(UISound.Trigger_JinHua);
			if (hasAdvanced)
			{
				this.SetViewActive(false);
				AwakeAdvenceController controller = this.GetController<AwakeAdvenceController>(GameViewTag.cardAwakeAdvence);
				controller.generalId = this.mCurSelectCard.mId;
				controller.onCloseHandler = delegate
				{
					this.SetViewActive(true);
				};
				controller.SetViewActive(true);
			}
			else
			{
				// The levels are read when the reply arrives, before the effect plays, and are
				// used in the success tip once the effect ends.
				int advanceLevel = this.mCurSelectCard.mAwakeInfo.mAwakeAdvancedLevel;
				int awakeLevel = this.mCurSelectCard.mAwakeInfo.mAwakeLevel;
				// Input stays locked while the effect plays; the completion callback unlocks it
				// before refreshing.
				this.LockUI();
				CardAwakeWindow cardAwakeWindow = this.GameView<CardAwakeWindow>();
				cardAwakeWindow.PlayAwakeEffect(delegate
				{
					this.UnLockUI();
					this.ShowMessageTip(this.FormatMessage(advanceLevel, awakeLevel));
					this.RefreshData();
				});
			}
		}
		else if (error_code == 6516 && this.mCurSelectCard.mAwakeInfo.mAwakeConf != null)
		{
			// For this error code, when the card still has an awake config, the tip shows the
			// config's required level instead of the generic error text.
			this.ShowMessageTip(string.Format(LanguageMgr.languageData.cardAwake_levelLimit2, this.mCurSelectCard.mAwakeInfo.mAwakeConf.mNeedLevel));
		}
		else
		{
			this.ProcessErrorCode(error_code, GameUIController.ShowMessageType.messageTip);
		}
	}

	private string FormatMessage(int advanceLevel, int awakeLevel)
	{
		// Builds rich text in which the advance level and the awake level each appear as a
		// gradient number followed by its localized unit. The result is inserted into the success
		// text and then wrapped in font, outline and gradient markup.
		string arg = string.Format("<gradient topColor='#eafe51' bottomColor='#7fc629'><font name='Arial'>{0}</font>" + LanguageMgr.languageData.cardAwake_charAdvance + "</gradient><gradient topColor='#eafe51' bottomColor='#7fc629'><font name='Arial'>{1}</font>" + LanguageMgr.languageData.cardAwake_charLevel + "</gradient>", advanceLevel, awakeLevel);
		string arg2 = string.Format(LanguageMgr.languageData.cardAwake_levelUpgradeSucc, arg);
		return string.Format("<font name='UI/Font/FZDHTJW' size='30' color='#ffffff'><effect style='outline' color='#000000' x='1' y='1'><gradient topColor='#FDF955' bottomColor='#FF7834'>{0}</gradient></effect></font>", arg2);
	}

	private void OnPrepareForPutOnEquipHandler(GeneralsCard card, AwakeEquip equip, AwakeEquipType posType, bool isLock)
	{
		// A locked slot only shows a tip; no detail view opens.
		if (isLock)
		{
			this.ShowMessageTip(LanguageMgr.languageData.cardAwake_unlock);
		}
		else
		{
			AwakeEquipDetailController controller = this.GetController<AwakeEquipDetailController>(GameViewTag.cardAwakeEquipDetail);
			// A null equip means the slot is empty. The slot's equip is looked up and the detail
			// view opens in equip mode, whose confirm sends the activation request for this card
			// and slot.
			if (equip == null)
			{
				this.mUseAwakeEquip = card.mAwakeInfo.GetPosEquip(posType);
				controller.awakeEquipTemplateId = this.mUseAwakeEquip.mTemplateId;
				controller.SetViewActive(true);
				controller.openState = AwakeEquipDetailController.OpenState.equip;
				controller.SetEquipPos(card.mId, posType);
				controller.onEquipAwakeItem = delegate(int general_id, AwakeEquipType pos)
				{
					this.GetGameModule<IGeneralsAwake>().SendGeneralAwakeEquipActivityRequest(general_id, pos);
				};
			}
			else
			{
				// A filled slot opens the detail view in normalDetail mode.
				controller.awakeEquipTemplateId = equip.mTemplateId;
				controller.SetViewActive(true);
				controller.openState = AwakeEquipDetailController.OpenState.normalDetail;
			}
		}
	}

	private List<AttrShowAddValue> GetAttrChangeHandler()
	{
		List<AttrShowAddValue> list = new List<AttrShowAddValue>();
		// Returns one entry for the remembered equip, or an empty list when none was picked.
		if (this.mUseAwakeEquip != null)
		{
			AttrShowAddValue attrShowAddValue = new AttrShowAddValue();
			attrShowAddValue.mAttrType = this.mUseAwakeEquip.mEffectType;
			attrShowAddValue.mAddValue = this.mUseAwakeEquip.mParam;
			list.Add(attrShowAddValue);
		}
		return list;
	}

	private void OnGeneralAwakeEquipActivityCb(int error_code)
	{
		AwakeEquipDetailController controller = this.GetController<AwakeEquipDetailController>(GameViewTag.cardAwakeEquipDetail);
		// The detail view closes whatever the outcome; only success refreshes the window.
		controller.SetViewActive(false);
		if (error_code == 0)
		{
			CardAwakeWindow cardAwakeWindow = this.GameView<CardAwakeWindow>();
			cardAwakeWindow.OnFreshEquipChange(this.GetAttrChangeHandler());
		}
		else
		{
			this.ProcessErrorCode(error_code, GameUIController.ShowMessageType.messageTip);
		}
	}

	private UserInfo GetUserInfo()
	{
		return this.GetGameModule<IUser>().mUserInfo;
	}
}
