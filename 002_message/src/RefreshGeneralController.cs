/*
 * Runs the general-refresh (draw) screen: wires window callbacks, tab menu and rule/preview
 * buttons on open, removes them on close, and decides per draw type what a click costs before
 * sending the request. The module's result callback then opens a result view, first routing
 * high-quality draws through an effect view that holds a deferred handler for opening the result.
 * Tab 0 shows the draw list, tab 1 queries item-shop buy info, and tab 2 asks the server for VIP
 * box rewards before switching to that view. Closing runs a one-shot close callback or falls back
 * to the lobby main view.
 */
using System;
using System.Collections.Generic;

public class RefreshGeneralController : GameUIController
{
    public ControllerVoidDelegate onCloseHandler;
    /// <summary>
    /// Draws at or above this quality go through the result effect view before the result window.
    /// </summary>
    public static int GOODS_CARD_QUA = 12;
	
	int mSelectIndex;

    protected override void OnOpenView()
    {
        CoverMask(true);
        ShowMenu(true, CloseThisView);

        RefreshGeneralWindow win = GameView<RefreshGeneralWindow>();
        win.onClickRefreshItem = OnClickRefreshItem;
        win.getConsumeItemInfo = GetConsumeItemInfo;		
		win.tabMenus.onSeletItemTriggerHandler = SelectTabItemHandler;
		// Set replaces any earlier callbacks on the buttons rather than adding to them.
		EventDelegate.Set(win.ruleButton.onClick, OnRuleClickHandler);
		EventDelegate.Set(win.previewButton.onClick, OnPreviewClickHandler);
		
		IRefreshGeneral refresh = GetGameModule<IRefreshGeneral>();
		refresh.mOnRefreshGeneralCB += OnRefreshGeneralResult;
		
		// Opening always resets to the first tab.
		mSelectIndex = 0;
		SelectTabItemHandler(mSelectIndex);
    }
    
    /// <summary>
    /// Removes the handlers set in OnOpenView, so a reopened view receives each callback once.
    /// </summary>
    protected override void OnCloseView()
    {
        base.OnCloseView();
		
		CoverMask(false);

        RefreshGeneralWindow win = GameView<RefreshGeneralWindow>();
        win.onClickRefreshItem -= OnClickRefreshItem;
        win.getConsumeItemInfo -= GetConsumeItemInfo;
		win.tabMenus.onSeletItemTriggerHandler -= SelectTabItemHandler;
		EventDelegate.Remove(win.ruleButton.onClick, OnRuleClickHandler);
		EventDelegate.Remove(win.previewButton.onClick, OnPreviewClickHandler);
		
		IRefreshGeneral refresh = GetGameModule<IRefreshGeneral>();
		refresh.mOnRefreshGeneralCB -= OnRefreshGeneralResult;
    }
	
	void SelectTabItemHandler (int curItemIndex)
	{
		mSelectIndex = curItemIndex;
		RefreshGeneralWindow win = GameView<RefreshGeneralWindow>();
		win.tabMenus.selectIndex = mSelectIndex;
		if(mSelectIndex == 0)
		{
			// The window gets the draw list and the diamond balance as an int.
			win.SetData(GetGameModule<IRefreshGeneral>().mRefreshGeneralList, (int)GetGameModule<IUser>().mUserInfo.mDiamond);
			win.ShowRedPoint(GetGameModule<IRefreshGeneral>().mHasCanFreeRefresh, false, GetGameModule<IVip>().mHasCanBuyBox);
		}
		else if(mSelectIndex == 1)
		{
			// No view is switched here; only the shop buy-info request is sent and the lobby
			// menu's query state is reset to normal.
			GetGameModule<IShop>().SendQueryShopBuyInfoRequest(ShopType.ST_Item);

            LobbyMenuController lobbyMenuController = GetController<LobbyMenuController>(GameViewTag.lobbyMenu);
            lobbyMenuController.queryShopInfoState = LobbyMenuController.QueryShopInfoState.normal;
		}
		else
		{
			// Assigned rather than added, replacing any other handler; QueryVipboxRewardCb removes
			// it when the reply arrives.
			GetGameModule<IVip>().mOnQueryVipboxRewardCb = QueryVipboxRewardCb;
			GetGameModule<IVip>().SendQueryVipboxRewardRequest();
		}
	}
	
	void QueryVipboxRewardCb(int error_code)
	{
		IVip vip = GetGameModule<IVip>();
		vip.mOnQueryVipboxRewardCb -= QueryVipboxRewardCb;
		
		if(error_code == 0)
		{
			SetViewActive(false);
			PropShopVipBoxController vipBoxController = GetController<PropShopVipBoxController>(GameViewTag.vipBox);
			vipBoxController.SetViewActive(true);
		}
		else
		{
			ProcessErrorCode(error_code, ShowMessageType.messageTip);
		}
	}

    public int GetConsumeItemId()
    {
        // Returns the id of the first refresh item held, or -1 when none are held; the caller
        // treats any id not above 0 as none.
        List<Item> list = GetGameModule<IItem>().GetItemListByType(ItemType.IT_RefreshGeneral);

        if (list.Count <= 0)
            return -1;

        return list[0].mId;
    }

    public int GetConsumeItemInfo(out string itemName)
    {
		// The name comes from the first template of the refresh item type; the returned count sums
		// mCount over all held stacks, e.g. stacks of 3 and 2 give 5.
		itemName = GetGameModule<IItem>().GetItemTemplateListByType(ItemType.IT_RefreshGeneral)[0].mName;
        List<Item> list = GetGameModule<IItem>().GetItemListByType(ItemType.IT_RefreshGeneral);

        int totalNum = 0;
        for (int i = 0; i < list.Count; i++)
        {
            totalNum += list[i].mCount;
        }

        return totalNum;
    }

    private void OnClickRefreshItem(RefreshGeneral info)
    {
        // High-level draws open a selection view and send no request here.
        if (info.mType == RefreshGeneralType.RGT_High_Level)
        {
            RefreshGeneralSelectController controller = GetController<RefreshGeneralSelectController>(GameViewTag.refreshGeneralSelect);
            controller.mRefreshGeneral = info;
            controller.SetViewActive(true);
        }
        else if (info.mType == RefreshGeneralType.RGT_Low_Level)
        {
            int item_id = GetConsumeItemId();
            if (item_id > 0)
            {
                GetGameModule<IRefreshGeneral>().SendRefreshGeneralRequest(info.mType, item_id, 0);
            }
            else
            {
                ShowMessageTip(LanguageMgr.languageData.refreshGeneral_noItem);
            }
        }
        else if (info.mType == RefreshGeneralType.RGT_Normal_Level)
        {
            // Free draw once mFreeTime is at or before now, sent with cost 0; otherwise the draw
            // costs mCostGold, checked against the balance from GetUserCoin.
            if (info.mFreeTime <= TimeUtil.GetNowUnixTicks())
            {
                // An item id of -1 means no item is consumed.
                GetGameModule<IRefreshGeneral>().SendRefreshGeneralRequest(info.mType, -1, 0);
            }
            else if (GetUserCoin() >= info.mCostGold)
            {
                GetGameModule<IRefreshGeneral>().SendRefreshGeneralRequest(info.mType, -1, info.mCostGold);
            }
            else
            {
                ShowMessageTip(LanguageMgr.languageData.text_lackGold);
            }
        }
    }

    int GetUserCoin()
    {
        IUser gameData = GetGameModule<IUser>();
        // Returns the diamond balance, which is what pays for normal-level draws.
        return (int)gameData.mUserInfo.mDiamond;
    }
	
	/// <summary>
	/// Signature matches the module's mOnRefreshGeneralCB; any nonzero error_code is shown as a
	/// message tip.
	/// </summary>
	public void OnRefreshGeneralResult(int error_code, RefreshGeneralType draw_type, List<ResourceRewardInfo> draws, int rewar_silver)
    {
        if (error_code == 0)
        {
            // First successful draw only: notifies PluginMgr once and saves a local flag so later
            // draws skip this.
            if (!GameLocalSetting.hasGottenGeneral)
            {
                PluginMgr.FirstGetGeneral();
                GameLocalSetting.hasGottenGeneral = true;
                GameLocalSetting.SaveSetting();
            }

            // Leaves only the guide view open before a result view opens.
            CloseAllView(GameViewTag.gameGuide);

            switch (draw_type)
            {
                case RefreshGeneralType.RGT_Low_Level:
                case RefreshGeneralType.RGT_Normal_Level:
                case RefreshGeneralType.RGT_High_Level:
                    
                    // Only the first reward decides whether the effect view is used.
                    GeneralsTemplate generalsTemplate = GetDrawGeneralsTemplate(draws);

                    if (generalsTemplate.mQua >= GOODS_CARD_QUA)
                    {
                        RefreshGeneralResultEffectController resultEffectCtrl = GetController<RefreshGeneralResultEffectController>(GameViewTag.refreshGeneralResultEffect);

                        resultEffectCtrl.generalsTemplate = generalsTemplate;
                        // Not run here: stored on the effect view, which decides when to call it;
                        // it opens the single result view and tells the guide the get animation is
                        // complete.
                        resultEffectCtrl.mOnOpenWindowHandler = delegate
                        {
                            RefreshGeneralResultController resultController = GetController<RefreshGeneralResultController>(GameViewTag.refreshGeneralResult);
                            resultController.draw_type = draw_type;
                            resultController.draws = draws;
                            resultController.rewar_silver = rewar_silver;
                            resultController.SetViewActive(true);
                            GameGuideController gameGuideController = GetController<GameGuideController>(GameViewTag.gameGuide);
                            gameGuideController.CheckForContinueGuide(GuideNotifyEventType.generalGetAniComplete);
                        };

                        resultEffectCtrl.SetViewActive(true);

                    }else
                    {
                        // Below the threshold the result view opens directly, with no guide
                        // notification.
                        RefreshGeneralResultController resultController = GetController<RefreshGeneralResultController>(GameViewTag.refreshGeneralResult);
                        resultController.draw_type = draw_type;
                        resultController.draws = draws;
                        resultController.rewar_silver = rewar_silver;
                        resultController.SetViewActive(true);
                    }
                    break;
                case RefreshGeneralType.RGT_High_Level_Multi:
                    {
                        generalsTemplate = GetDrawGeneralsTemplate(draws);
                        if (generalsTemplate.mQua >= GOODS_CARD_QUA)
                        {
                            RefreshGeneralResultEffectController resultEffectCtrl = GetController<RefreshGeneralResultEffectController>(GameViewTag.refreshGeneralResultEffect);

                            resultEffectCtrl.generalsTemplate = generalsTemplate;
                            resultEffectCtrl.mOnOpenWindowHandler = delegate
                            {
                                // The handler clears itself before opening the multi result view,
                                // so it runs at most once per assignment.
                                resultEffectCtrl.mOnOpenWindowHandler = null;
                                RefreshGeneralMultResultController resultController = GetController<RefreshGeneralMultResultController>(GameViewTag.refreshGeneralMultResult);
                                resultController.draw_type = draw_type;
                                resultController.draws = draws;
                                resultController.rewar_silver = rewar_silver;
                                // The multi result view starts at its first entry.
                                resultController.mSelectIndex = 0;
                                resultController.SetViewActive(true);
                                GameGuideController gameGuideController = GetController<GameGuideController>(GameViewTag.gameGuide);
                                gameGuideController.CheckForContinueGuide(GuideNotifyEventType.generalGetAniComplete);
                            };

                            resultEffectCtrl.SetViewActive(true);
                        }
                        else
                        {
                            RefreshGeneralMultResultController resultController = GetController<RefreshGeneralMultResultController>(GameViewTag.refreshGeneralMultResult);
                            resultController.draw_type = draw_type;
                            resultController.draws = draws;
                            resultController.rewar_silver = rewar_silver;
                            resultController.mSelectIndex = 0;
                            resultController.SetViewActive(true);
                        }
                        break;
                    }
            }
        }
        else
        {
            ProcessErrorCode(error_code, ShowMessageType.messageTip);
        }
    }

    /// <summary>
    /// Looks up the template of the first draw only; draws must not be empty.
    /// </summary>
    private GeneralsTemplate GetDrawGeneralsTemplate(List<ResourceRewardInfo> draws)
    {
        IGenerals generalsModule = GetGameModule<IGenerals>();
        return generalsModule.GetGeneralsTemplate(draws[0].mTemplateId);
    }
	
	private void OnPreviewClickHandler()
	{
		RefreshGeneralPreviewController controller = GetController<RefreshGeneralPreviewController>(GameViewTag.refreshGeneralPreview);
        controller.SetViewActive(true);
	}

    private void OnRuleClickHandler()
    {
        RuleController ctrl = GetController<RuleController>(GameViewTag.rule);
        ctrl.title = LanguageMgr.languageData.refreshGeneral_ruleTitle;
        ctrl.content =LanguageMgr.languageData.refreshGeneral_ruleContent;
        ctrl.SetViewActive(true);
    }
    	
    private void CloseThisView()
    {
		SetViewActive(false);
		// One-shot: a set close callback runs once and is cleared; without one, closing returns to
		// the lobby main view.
		if(onCloseHandler != null)
		{
			onCloseHandler();
			onCloseHandler = null;
		}
		else
		{
			GetController<LobbyMainController>(GameViewTag.lobbyMain).SetViewActive(true);
		}
    }
}
