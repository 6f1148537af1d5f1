/*
 * Drives the famous-general operation screen. It feeds the window the general list, the selected
 * general and the button callbacks, turns button presses into reward-give requests to the
 * IFamousGeneral module, and reacts to the module's reply. SetFamousData must run before the view
 * opens, because OnOpenView builds the window from mFamousGeneralList and mFamousGeneral. Gifts go
 * out either one at a time from a gift click or in bulk through the confirmed one-give button.
 * isOneGiveOper records which path sent the last request, so the reply handler picks the matching
 * result text. The reply handler is subscribed on open and removed on close.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FamousGeneralOperateController : GameUIController
{
	public ControllerVoidDelegate onCloseHandler;

	private List<FamousGeneral> mFamousGeneralList;
	private FamousGeneral mFamousGeneral;
    /// <summary>
    /// Whether the achievement red dot should show. It is cleared when the achievement view opens,
    /// set from each successful reply, and passed to the window on every UpdataWindowData.
    /// </summary>
    private bool newPointAchive;

	/// <summary>
	/// True when the last request came from OneGiveFunc and false after a single gift click;
	/// OnSendFamousGeneralRewardCb reads it to choose between the summary text and the typed
	/// animation.
	/// </summary>
	private bool isOneGiveOper;

	protected override void OnOpenView ()
	{
		// Shows the shared menu with CloseThis as its close action.
		ShowMenu(true,CloseThis);

		UpdataWindowData();
		
		// Subscribes to the module's reward reply; OnCloseView removes the same handler, so each
		// open is paired with one close.
		RegistCallback();
		
		base.OnOpenView ();

		FamousGeneralOperateWindow win = GameView<FamousGeneralOperateWindow>();
         
        EventDelegate.Set(win.ruleBtn.onClick, OnRuleBtn);
	}
	
	protected override void OnCloseView()
	{
        FamousGeneralOperateWindow win = GameView<FamousGeneralOperateWindow>();
        // Detaches the rule button and the module callback added in OnOpenView, so reopening the
        // view does not leave a second subscription behind.
        EventDelegate.Remove(win.ruleBtn.onClick, OnRuleBtn);
		win.Dispose();
		UnRegistCallback();
		base.OnCloseView ();
	}

	public void SetFamousData(FamousGeneral general,List<FamousGeneral> generalList)
	{
		mFamousGeneral = general;
		mFamousGeneralList = generalList;
	}

	public void UpdataWindowData()
	{
		FamousGeneralOperateWindow win = GameView<FamousGeneralOperateWindow>();

		// Copies the list into an ArrayList, which the window's containers take; a null list would
		// throw here, so SetFamousData has to be called first.
		ArrayList arrayList = new ArrayList(mFamousGeneralList);
		// The window keeps these delegates and calls them from its buttons, gift items and page
		// swipes; it calls OnGetGiftList again every time it rebuilds the gift area.
		win.SetData(arrayList,mFamousGeneral,newPointAchive,OnClickAchieveBtn,OnDictionaryBtn,OnOneBtn,OnGoStoreBtn,OnGoBattleBtn,OnGetGiftList,OnClickGiftItemHandler,OnChangePageHandler);
	}
	
	private void RegistCallback()
	{
		IFamousGeneral module = GetGameModule<IFamousGeneral>();
		module.mOnSendFamousGeneralRewardUICb += OnSendFamousGeneralRewardCb;
	}
	
	private void UnRegistCallback()
	{
		IFamousGeneral module = GetGameModule<IFamousGeneral>();
		module.mOnSendFamousGeneralRewardUICb -= OnSendFamousGeneralRewardCb;
	}
	
	private void CloseThis()
	{
		SetViewActive(false);
		// The handler is cleared after one call, so each handler set by the opener fires only
		// once.
		if(onCloseHandler != null)
		{
			onCloseHandler();
			onCloseHandler = null;
		}
	}

	// achieve btn callback
	private void OnClickAchieveBtn()
	{
		FamousGeneralAchieveController controller = GetController<FamousGeneralAchieveController>(GameViewTag.famousGeneralAchieve);
		// Closing the achievement view reactivates this one.
		controller.onCloseHandler = delegate() {
			SetViewActive(true);
		};
		controller.SetViewActive(true);
        // Opening the achievement view counts as seeing the new achievements, so the red dot is
        // cleared.
        newPointAchive = false;
        GameView<FamousGeneralOperateWindow>().ShowNewPointAchive(newPointAchive);
	}

	// dictionary btn callback
	private void OnDictionaryBtn()
	{
		FamousGeneralDictionaryController controller = GetController<FamousGeneralDictionaryController>(GameViewTag.famousGeneralDictionary);
		controller.onCloseHandler = delegate() {
			SetViewActive(true);
		};
		controller.SetViewActive(true);
        GameView<FamousGeneralOperateWindow>().ShowNewPointDict(false);
	}

	// one btn callback
	private void OnOneBtn()
	{
		string context = string.Format(ConfirmStrFormatUtil.GetBaseFormatStr(LanguageMgr.languageData.famousGeneral_GiveQuestion_1),ConfirmStrFormatUtil.GetImportantText(LanguageMgr.languageData.famousGeneral_GiveQuestion_2));
		// The bulk give only runs after the player confirms; the box is closed before the request
		// is built.
		MessageBox(context,LanguageMgr.languageData.famousGeneral_GiveDesc,delegate() {
			CloseMessageBox();
			OneGiveFunc();
		});
	}

	private void OneGiveFunc()
	{
		IFamousGeneral module = GetGameModule<IFamousGeneral>();

		// get rank all gift
		List<Item> giftList = OnGetGiftList();
		ArrayList giftArray = new ArrayList(giftList);
		// GiftComparer puts lower mParam1 gifts first, then larger stacks, then lower ids, which
		// is the same order the window shows, so those gifts are spent first.
		giftArray.Sort(new GiftComparer());

		List<SendRewardInfo> rewardList = new List<SendRewardInfo>();
		// send request 
		int allCount = 0;
		// Takes whole stacks until the running total would reach 50, then takes only the remainder
		// and stops. Example: stacks of 30 and 25 send 30 plus 20, a total of 50. With no gifts,
		// an empty list is sent.
		foreach(NormalItem item in giftArray)
		{
			SendRewardInfo info;
			if(allCount + item.mCount >= 50)
			{
				info = new SendRewardInfo();
				info.mItenId = item.mId;
				info.mItemCount = 50 - allCount;
				rewardList.Add(info);
				break;
			}
			else
			{
				info = new SendRewardInfo();
				info.mItenId = item.mId;
				info.mItemCount = item.mCount;
				allCount += item.mCount;
				rewardList.Add(info);
			}
		}
		// Set before sending so the reply is handled as a bulk give.
		isOneGiveOper = true;
		module.SendGiveFamousGeneralRewardRequest(mFamousGeneral,rewardList);
	}

	// goStore btn callback
	private void OnGoStoreBtn()
	{
		// Requests item-shop buy info and sets the lobby menu's shop query state to normal; this
		// screen itself stays open.
		GetGameModule<IShop>().SendQueryShopBuyInfoRequest(ShopType.ST_Item);
		GetController<LobbyMenuController>(GameViewTag.lobbyMenu).queryShopInfoState = LobbyMenuController.QueryShopInfoState.normal;
	}

    //show rule
    private void OnRuleBtn()
    {
        RuleController controller = GetController<RuleController>(GameViewTag.rule);

        controller.title = LanguageMgr.languageData.famoueGeneral_ruleTitleDesc;
        controller.content = LanguageMgr.languageData.famoueGeneral_ruleContentDesc;
        controller.SetViewActive(true);

    }

	// goBattle btn callback
	private void OnGoBattleBtn()
	{
		LobbyMainController lmController = GetController<LobbyMainController>(GameViewTag.lobbyMain);
		lmController.OnClickArenaHandler();
	}

	// get giftList callback
	private List<Item> OnGetGiftList()
	{
		IItem module = GetGameModule<IItem>();
		// Gifts are the items of type IT_FamousGeneralReward; the window calls this both to test
		// for an empty list and to fill the gift container.
		return module.GetItemListByType(ItemType.IT_FamousGeneralReward);
	}

	// gift item click callback
	private void OnClickGiftItemHandler(int itemId)
	{
		IFamousGeneral module = GetGameModule<IFamousGeneral>();
		List<SendRewardInfo> rewardList = new List<SendRewardInfo>();
		
		SendRewardInfo info = new SendRewardInfo();
		info.mItenId = itemId;
		// A gift-item click always gives exactly one unit of that item.
		info.mItemCount = 1;
		rewardList.Add(info);
		
		module.SendGiveFamousGeneralRewardRequest(mFamousGeneral,rewardList);
		isOneGiveOper = false;
	}

	private void OnSendFamousGeneralRewardCb(int retCode,SendFamousGeneralRewardResultInfo info)
	{
		// Only return code 0 counts as success; any other code goes to ProcessErrorCode and is
		// shown as a message tip.
		bool isSuccess = retCode == 0? true : false;

		if(isSuccess)
		{
			FamousGeneralOperateWindow win = GameView<FamousGeneralOperateWindow>();

			// Refreshes the gift stock and the general cards, then plays the heart and avatar
			// effects for the current general.
			win.UpdateGiftContainer(mFamousGeneral);
			win.UpdateDynamicItems();
			win.ShowHeartEffect();
			win.ShowAnimationAvatar(mFamousGeneral);
            // achievement
            newPointAchive = info.mNewAchievement.Count > 0;
            // The dot is only set while it is hidden, so a reply with no new achievement does not
            // clear a dot that is already showing.
            if (!win.isShowNewPointAchive())
            {
                win.ShowNewPointAchive(newPointAchive);
            }
            if (info.mNewAchievement.Count > 0)
            {
                // Only the first new achievement's name is shown, even when several arrive.
                win.ShowAchievePanel(info.mNewAchievement[0].mTemplate.mName);
            }
			// animation of attribute
			string levelUpgradeStr = string.Empty;
			// A bulk give builds one formatted summary string here; a single give passes a result
			// type to the window, which picks its own text.
			if(isOneGiveOper == true)
			{
				// level up
				
				if(info.mAddLevel > 0 )
				{
					// Attribute gain text is added only when the general gained at least one
					// level.
					levelUpgradeStr = string.Format("<gradient topColor='#eafe51' bottomColor='#7fc629'>{0}</gradient>",GetLevelUpgrade());
				}
				
				string driveUpdateDesc;
				// At level 80 or above the max-level template is used and only the added levels
				// are shown; below 80 the text shows added experience, multiplier count and added
				// levels.
				if(mFamousGeneral.mLevel >= 80)
				{
					driveUpdateDesc = string.Format(LanguageMgr.languageData.famoueGeneral_upMaxDesc,string.Format("<font name='Arial'><gradient topColor='#eafe51' bottomColor='#7fc629'>{0}</gradient></font>","+" + info.mAddLevel.ToString()),levelUpgradeStr);
				}
				else
				{
					driveUpdateDesc = string.Format(LanguageMgr.languageData.famoueGeneral_upResultDesc,string.Format("<font name='Arial'><gradient topColor='#eafe51' bottomColor='#7fc629'>{0}</gradient></font>","+" + info.mAddExp.ToString()),string.Format("<font name='Arial'><gradient topColor='#eafe51' bottomColor='#7fc629'>{0}</gradient></font>","+" + info.mMultiCount.ToString()),string.Format("<font name='Arial'><gradient topColor='#eafe51' bottomColor='#7fc629'>{0}</gradient></font>","+" + info.mAddLevel.ToString()),levelUpgradeStr);
				}
				win.ShowAnimationAtt(driveUpdateDesc);
			}
			else
			{
				int resType = 0;
				// 0 means no level up, 1 means level up with multiple, 2 means level 80 reached
				// 3 means level up without multiple
				int upLevel = info.mAddLevel;
				int upExp = info.mAddExp;

				// Result types: 2 when the general now sits at level 80. Below 80, 3 is a level-up
				// with mMultiCount zero or less, and 1 is a level-up with a positive multiplier. 0
				// covers an mAddLevel of 0 and leaves levelUpgradeStr empty.
				if(mFamousGeneral.mLevel == 80)
				{
					resType = 2;
					levelUpgradeStr = GetLevelUpgrade();
				}
				else
				{
					if(info.mMultiCount <= 0 && info.mAddLevel > 0)
					{
						resType = 3;
						levelUpgradeStr = GetLevelUpgrade();
					}
					else if(info.mMultiCount >0 && info.mAddLevel > 0)
					{
						resType = 1;
						levelUpgradeStr = GetLevelUpgrade();
					}
				}
				win.ShowAnimationAtt(resType,upLevel,levelUpgradeStr,upExp);
			}
		}
		else
		{
			ProcessErrorCode(retCode, GameUIController.ShowMessageType.messageTip);
		}
	}

	// get upgrade attr effect
	private string GetLevelUpgrade()
	{
		string levelUpgradeStr = string.Empty;
		// Scans every level entry. If several match the current level the last one wins, and with
		// no match the result is empty. Only the entry's first effect is shown, as its effect name
		// plus "+" and its parameter.
		foreach(FamousGeneralLevelInfo info in mFamousGeneral.mLevelInfo)
		{
			// upgrade info equals current info
			if(info.mLevel == mFamousGeneral.mLevel)
			{
				levelUpgradeStr = ModuleUtility.GetGeneralEffectNameShowStr(info.mEffect[0].mType) + "+" + info.mEffect[0].mParam;
			}
		}
		return levelUpgradeStr;
	}
	
	private void OnChangePageHandler(FamousGeneral card)
	{
		// Called by the window when a swipe lands on another card; later gift clicks and replies
		// then act on this general.
		mFamousGeneral = card;
		FamousGeneralOperateWindow win = GameView<FamousGeneralOperateWindow>();
		win.UpdateGiftContainer(mFamousGeneral);
	}
}
