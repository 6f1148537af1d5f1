/*
 * Controls the purchase confirmation dialog for one shop item. The item is set through
 * propShopItemVO, and OnOpenView then fills the window with it and the player's balance in the
 * item's currency, wiring the buttons that OnCloseView unhooks. Quantity changes make the shop
 * module recompute the total price. On buy, the displayed cost is checked against the balance, and
 * a shortfall leads to a money window or message instead of a purchase. Otherwise, if the bag has
 * room, a request goes to the awake or regular shop module, and the dialog closes in every case.
 */
using System.Collections.Generic;

public class PropBuyConfirmController : GameUIController
{

    private PropShopItemVO mPropShopItemVO; 
    /// <summary>
    /// This is write-only and must be set before the view opens, because OnOpenView dereferences it
    /// at once.
    /// </summary>
    public PropShopItemVO propShopItemVO
    {
        set { mPropShopItemVO = value; }
    }

    protected override void OnOpenView()
    {
        CoverMask(true);
        PropBuyConfirmWindow mWindow = GameView<PropBuyConfirmWindow>();

        mWindow.SetData(mPropShopItemVO, OnGetRealResNumHandler(mPropShopItemVO.payType));
        // Only item and arena shops react to quantity changes; other shop types keep the one-unit
        // price set in the window's SetData.
        if (mPropShopItemVO.mShopType == ShopType.ST_Item || mPropShopItemVO.mShopType == ShopType.ST_Arena)
        {
            mWindow.addAndSubItem.onChangeHandler = OnChangeHandler;
        }

        // EventDelegate.Set replaces the button's click list, so reopening the dialog does not
        // stack handlers.
        EventDelegate.Set(mWindow.cancleBt.onClick, new EventDelegate.Callback(OnCloseThis));
        EventDelegate.Set(mWindow.closedBt.onClick, new EventDelegate.Callback(OnCloseThis));
        EventDelegate.Set(mWindow.buyBt.onClick, new EventDelegate.Callback(OnBuyHandler));
    }

    protected override void OnCloseView()
    {
        CoverMask(false);
        PropBuyConfirmWindow mWindow = GameView<PropBuyConfirmWindow>();
        EventDelegate.Remove(mWindow.cancleBt.onClick , new EventDelegate.Callback(OnCloseThis));
        EventDelegate.Remove(mWindow.closedBt.onClick, new EventDelegate.Callback(OnCloseThis));
        EventDelegate.Remove(mWindow.buyBt.onClick, new EventDelegate.Callback(OnBuyHandler));
        // This removal runs for every shop type even though only item and arena shops added the
        // handler; removing a handler that is absent from a delegate does nothing.
        mWindow.addAndSubItem.onChangeHandler -= OnChangeHandler;
        IShop mIShop = GetGameModule<IShop>();
    }

    void OnCloseThis()
    {
        SetViewActive(false);
    }

    void OnChangeHandler(int value)
    {
        IShop mIShop = GetGameModule<IShop>();
        // value is the quantity from the add/subtract control, and the shop module prices that
        // many units. The balance is read again so that FreshPirce rechecks whether buy stays
        // enabled.
        int needMoney = mIShop.GetCommodityBuyNeedMoney(mPropShopItemVO.mShopType, mPropShopItemVO.mId, value);
        PropBuyConfirmWindow mWindow = GameView<PropBuyConfirmWindow>();
        mWindow.FreshPirce(needMoney, OnGetRealResNumHandler(mPropShopItemVO.payType));
    }

    /// <summary>
    /// Maps a currency to the matching balance on the user, and any other currency yields 0. With a
    /// positive unit price, a balance of 0 gives the window a maximum quantity of 0 and a disabled
    /// buy button.
    /// </summary>
    int OnGetRealResNumHandler(CurrencyType type)
    {
        IUser mUser = GetGameModule<IUser>();
        switch (type)
        {
            case CurrencyType.CT_Money:
                return mUser.mUserInfo.mMoney;
            case CurrencyType.CT_Diamond:
                return mUser.mUserInfo.mDiamond;
            case CurrencyType.CT_Honor:
                return mUser.mUserInfo.mHonor;
            case CurrencyType.CT_SoulRade:
                return mUser.mUserInfo.mSoulJade;
            case CurrencyType.CT_GodSoul:
                return mUser.mUserInfo.mGodSoul;
        }
        return 0;
    }

    void OnBuyHandler()
    {
        PropBuyConfirmWindow mWindow = GameView<PropBuyConfirmWindow>();
        IUser mUser = GetGameModule<IUser>();
        // Each branch compares the cost shown in the window with the balance in the item's
        // currency. A shortfall closes the dialog without sending any request.
        switch (mPropShopItemVO.payType)
        {
            case CurrencyType.CT_Money:
                if (mWindow.GetCostPirce() > mUser.mUserInfo.mMoney)
                {
                    // A lack of money opens the lobby menu's money confirmation with the needed
                    // cost; the other currencies show a plain message instead.
                    GetController<LobbyMenuController>(GameViewTag.lobbyMenu).OpenMoneyConfirmWindow(true, mWindow.GetCostPirce());
                    SetViewActive(false);
                    return;
                }
                break;
            case CurrencyType.CT_Diamond:
                if (mWindow.GetCostPirce() > mUser.mUserInfo.mDiamond)
                {
                    MessageBox(string.Empty, LanguageMgr.languageData.text_lackGold, CloseMessageBox, false);
                    SetViewActive(false);
                    return;
                }
                break;
            case CurrencyType.CT_Honor:
                if (mWindow.GetCostPirce() > mUser.mUserInfo.mHonor)
                {
                    MessageBox(string.Empty, LanguageMgr.languageData.text_lackHonor, CloseMessageBox, false);
                    SetViewActive(false);
                    return;
                }
                break;
            case CurrencyType.CT_SoulRade:
                if (mWindow.GetCostPirce() > mUser.mUserInfo.mSoulJade)
                {
                    MessageBox(string.Empty, LanguageMgr.languageData.text_lackSoulJade, CloseMessageBox, false);
                    SetViewActive(false);
                    return;
                }
                break;
            case CurrencyType.CT_GodSoul:
                if (mWindow.GetCostPirce() > mUser.mUserInfo.mGodSoul)
                {
                    MessageBox(string.Empty, LanguageMgr.languageData.text_lackGodSoul, CloseMessageBox, false);
                    SetViewActive(false);
                    return;
                }
                break;
        }
        // The bag capacity check gates the request. When it fails, nothing is sent, but the dialog
        // still closes below.
        if (GetController<BagLogicController>(GameViewTag.bagLogic).CheckHandleBagMaxCapactity(mPropShopItemVO.resourceType, true))
        {
            IShop mIShop = GetGameModule<IShop>();
            // Mystic shop items are bought one at a time and ignore the quantity control, which
            // the window hides for that shop type.
            int buyNumber = mPropShopItemVO.mShopType == ShopType.ST_Mystic ? 1 : mWindow.addAndSubItem.value;
            if (mPropShopItemVO.mShopType == ShopType.ST_Awake)
            {
                // Awake shop purchases go through the awake module and send only the commodity id,
                // with no quantity.
                GetGameModule<IGeneralsAwake>().SendBuyAwakeShopCommodityRequest(mPropShopItemVO.mId);
            }
            else
            {
                mIShop.SendBuyCommodityRequest(mPropShopItemVO.mShopType, mPropShopItemVO.mId, buyNumber);
            }
          
        }
        SetViewActive(false);
    }

}
