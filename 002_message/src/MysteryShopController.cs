/*
 * Drives the mystery shop screen. On open it connects window events and shop-module server
 * callbacks to this controller, then fills the window. FreshView reads the mystic commodities,
 * sorts a copy, converts them to item view objects through ShopLogicController and passes them
 * with the refresh counters to the window. Buy and refresh results from the server call FreshView
 * again, while a finished countdown updates only the counters. OnCloseView detaches the same
 * handlers.
 */
using System;
using System.Collections.Generic;

public class MysteryShopController : GameUIController {
    /// <summary>
    /// Remembered at buy click so the later server result can choose between a purchase message and
    /// an exchange message.
    /// </summary>
    CurrencyType curPayType;
    List<PropShopItemVO> dataSource = new List<PropShopItemVO>();
    protected override void OnOpenView() {
        ShowMenu(true, OnCloseHandler);
        CoverMask(true);
        MysteryShopWindow mysteryShopWindow = GameView<MysteryShopWindow>();

        // Callbacks are attached before FreshView so the items it builds can already query balance
        // and level.
        IShop shopModule = GetGameModule<IShop>();
        mysteryShopWindow.onClickBuyItemHandler = OnClickBuyItemHandler;
        mysteryShopWindow.onClickItemHeadHandler = OnClickItemHeadHandler;
        mysteryShopWindow.onGetUserLevelHandler = OnGetUserLevelHandler;
        mysteryShopWindow.onGetRealResNumHandler = OnGetRealResNumHandler;
        mysteryShopWindow.onSendFreshMysteryShopHandler = OnSendFreshMysteryShopHandler;
        mysteryShopWindow.onFinishCountTimeHandler = OnFinishCountTimeHandler;

        EventDelegate.Set(mysteryShopWindow.transBt.onClick, OnTransToUI);
        EventDelegate.Set(mysteryShopWindow.ruleBtn.onClick, OnRoleUI);

        shopModule.mOnBuyCommodityCB = OnBuyItemCallbackHandler;
        shopModule.mOnMysticShopRefreshCB = OnMysteryFreshCallBackHandler;
        FreshView();
    }

    private void FreshView() {
        IShop shopModule = GetGameModule<IShop>();
        MysteryShopWindow mysteryShopWindow = GameView<MysteryShopWindow>();
        // Sorting a fresh copy leaves the module's own commodity order as returned.
        List<Commodity> tempList = new List<Commodity>();
        tempList.AddRange(shopModule.GetShopCommodityList(ShopType.ST_Mystic));
        tempList.Sort(new PropShopComparer());
        GetController<ShopLogicController>(GameViewTag.shopLogic).GetPropShopItemList(tempList, dataSource, ShopType.ST_Mystic);
        LogWrapper.LogInfo("shopModule.mCanRefreshCount" + shopModule.mCanRefreshCount);
        mysteryShopWindow.SetData(dataSource, shopModule.mCanRefreshCount, GetTokenItemCount(), shopModule.mHasBuyMysticCount,
            shopModule.GetMaxBuyMysticRefreshCount(), shopModule.GetGoldRefreshNeedMoney(), shopModule.mLastRefreshTime);
    }
    #region OnEvent
    private void OnRoleUI() {
        RuleController ruleController = GetController<RuleController>(GameViewTag.rule);
        ruleController.title = LanguageMgr.languageData.mysteryShop_rule;
        ruleController.content = LanguageMgr.languageData.mysteryShop_ruleContent;
        ruleController.SetViewActive(true);
    }
    private void OnTransToUI() {
        IRefineFurnace mRefineFurnaceModule = GetGameModule<IRefineFurnace>();
        int tempOpenLevel = mRefineFurnaceModule.GetOpenLevel();
        IUser userModule = GetGameModule<IUser>();
        // For example, at player level 20 with an open level of 25, only a message box is shown
        // and the furnace screen is not opened.
        if (userModule.mUserInfo.mLevel < tempOpenLevel) {
            MessageBox(string.Empty, LanguageMgr.languageData.mysteryShop_openLevel + tempOpenLevel, CloseMessageBox);
            return;
        }
        CloseAllView(GameViewTag.lobbyMenu);
        SmeltingFurnaceController smf = GetController<SmeltingFurnaceController>(GameViewTag.smeltingFurnace);
        smf.SetViewActive(true);
    }

    private int GetTokenItemCount() {
        return ItemLogicUtil.GetItemsCountByType(ItemType.IT_RefreshMysticShop);
    }



    /// <summary>
    /// Fired when the window's countdown ends. It adds a free refresh in the module and updates
    /// only the counters, not the item list.
    /// </summary>
    private void OnFinishCountTimeHandler() {
        IShop mShopModule = GetGameModule<IShop>();
        mShopModule.AddMysticFreeRefresh();
        MysteryShopWindow mStoneRefine = GameView<MysteryShopWindow>();
        mStoneRefine.FreshCountItems(mShopModule.mCanRefreshCount, GetTokenItemCount(), mShopModule.mHasBuyMysticCount,
            mShopModule.GetMaxBuyMysticRefreshCount(), mShopModule.GetGoldRefreshNeedMoney(), mShopModule.mLastRefreshTime);
    }

    /// <summary>
    /// Each refresh type is checked on the client before a request is sent. The result arrives
    /// through OnMysteryFreshCallBackHandler.
    /// </summary>
    private void OnSendFreshMysteryShopHandler(MysticRefreshType type) {
        IShop shopModule = GetGameModule<IShop>();
        IUser userModule = GetGameModule<IUser>();

        switch (type) {
            case MysticRefreshType.MRT_Item:
                List<Item> tempList = GetGameModule<IItem>().GetItemListByType(ItemType.IT_RefreshMysticShop);
                if (tempList.Count == 0) {
                    ShowMessageTip(LanguageMgr.languageData.mysteryShop_itemDeficiency);
                    break;
                }
                // Spends the first refresh item found and sends its id.
                shopModule.SendRefreshMysticRequest(type, tempList[0].mId);
                break;
            case MysticRefreshType.MRT_Free:
                if (shopModule.mCanRefreshCount == 0) {
                    ShowMessageTip(LanguageMgr.languageData.mysteryShop_freeRefresh);
                    return;
                }
                shopModule.SendRefreshMysticRequest(type, 0);

                break;
            case MysticRefreshType.MRT_Diamond:
                // Paid refreshes need purchases left today, so a maximum of 5 with 5 already
                // bought shows the limit tip. They also need enough diamonds for the current
                // refresh price.
                if (shopModule.GetMaxBuyMysticRefreshCount() - shopModule.mHasBuyMysticCount > 0) {
                    if (shopModule.GetGoldRefreshNeedMoney() > userModule.mUserInfo.mDiamond) {
                        ShowMessageTip(LanguageMgr.languageData.text_lackGold);
                    }
                    else {
                        shopModule.SendRefreshMysticRequest(type, 0);
                    }
                }
                else {
                    ShowMessageTip(LanguageMgr.languageData.mysteryShop_vipRefresh);
                }
                break;
        }
    }

    private void OnBuyItemCallbackHandler(int error_code, ShopType type, int commodity_id) {
        if (error_code == 0) {
            // Money and diamond purchases show a buy-success message, and other currencies show an
            // exchange-success message. Both then reload the list.
            if (curPayType == CurrencyType.CT_Money || curPayType == CurrencyType.CT_Diamond) {
                ShowMessageTip(LanguageMgr.languageData.VipBoxBuy_BuySuccess);
            }
            else {
                ShowMessageTip(LanguageMgr.languageData.text_changeSuccess);
            }
            FreshView();
        }
        else {
            ProcessErrorCode(error_code);
        }
    }

    private void OnMysteryFreshCallBackHandler(int error_code) {
        if (error_code == 0) {
            FreshView();
        }
        else {
            ProcessErrorCode(error_code);
        }
    }

    /// <summary>
    /// Currencies not listed here report a balance of 0.
    /// </summary>
    private int OnGetRealResNumHandler(CurrencyType resType) {
        IUser userModel = GetGameModule<IUser>();
        switch (resType) {
            case CurrencyType.CT_Diamond:
                return userModel.mUserInfo.mDiamond;
            case CurrencyType.CT_Money:
                return userModel.mUserInfo.mMoney;
            case CurrencyType.CT_SoulRade:
                return userModel.mUserInfo.mSoulJade;
            default:
                return 0;
        }
    }
    private int OnGetUserLevelHandler() {
        IUser userModel = GetGameModule<IUser>();

        return userModel.mUserInfo.mLevel;
    }

    private void OnClickBuyItemHandler(PropShopItemVO vo) {
        // Only an mCanBuyCount of exactly 0 blocks the purchase here.
        if (vo.mCanBuyCount == 0) {
            ShowMessageTip(LanguageMgr.languageData.areaShop_sellOut);
            return;
        }
        curPayType = vo.payType;
        IUser userModel = GetGameModule<IUser>();
        // Money, diamond and soul-jade items all open the same confirmation view. Other pay types
        // open nothing.
        switch (vo.payType) {
            case CurrencyType.CT_Money:
            case CurrencyType.CT_Diamond:
                PropBuyConfirmController c = GetController<PropBuyConfirmController>(GameViewTag.propBuyConfirm);
                c.propShopItemVO = vo;
                c.SetViewActive(true);
                break;
            case CurrencyType.CT_SoulRade:
                PropBuyConfirmController propBuyController2 = GetController<PropBuyConfirmController>(GameViewTag.propBuyConfirm);
                propBuyController2.propShopItemVO = vo;
                propBuyController2.SetViewActive(true);
                break;
        }

    }

    /// <summary>
    /// Tapping an item's head acts the same as tapping the item.
    /// </summary>
    private void OnClickItemHeadHandler(PropShopItemVO vo) {
        OnClickBuyItemHandler(vo);
    }

    protected override void OnCloseView() {
        CoverMask(false);
        MysteryShopWindow mysteryShopWindow = GameView<MysteryShopWindow>();

        IShop shopModule = GetGameModule<IShop>();

        mysteryShopWindow.onClickBuyItemHandler -= OnClickBuyItemHandler;
        mysteryShopWindow.onClickItemHeadHandler -= OnClickItemHeadHandler;
        mysteryShopWindow.onGetRealResNumHandler -= OnGetRealResNumHandler;
        mysteryShopWindow.onGetUserLevelHandler -= OnGetUserLevelHandler;
        mysteryShopWindow.onSendFreshMysteryShopHandler -= OnSendFreshMysteryShopHandler;
        mysteryShopWindow.onFinishCountTimeHandler -= OnFinishCountTimeHandler;

        shopModule.mOnBuyCommodityCB -= OnBuyItemCallbackHandler;
        shopModule.mOnMysticShopRefreshCB -= OnMysteryFreshCallBackHandler;
        EventDelegate.Remove(mysteryShopWindow.transBt.onClick, OnTransToUI);
        EventDelegate.Remove(mysteryShopWindow.ruleBtn.onClick,OnRoleUI);

    }
    /// <summary>
    /// Passed to ShowMenu at open. Closing the shop brings back the lobby main view.
    /// </summary>
    private void OnCloseHandler() {
        SetViewActive(false);
        GetController<LobbyMainController>(GameViewTag.lobbyMain).SetViewActive(true);
    }
    #endregion
}
