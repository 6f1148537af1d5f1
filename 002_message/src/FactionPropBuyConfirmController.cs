/// <summary>
/// Drives the purchase confirmation dialog for one faction shop item. The caller must set
/// propShopItemVO before opening the view, because OnOpenView reads it to fill the window and to
/// look up the player's balance in the item's pay currency. OnOpenView also wires the cancel, close
/// and buy buttons, and OnCloseView unbinds them in the same way. Buying first checks the price
/// against remaining faction contribution, then asks the bag controller before sending the request
/// through the faction module. The dialog closes itself on every path.
/// </summary>
public class FactionPropBuyConfirmController : GameUIController
{
    /// <summary>
    /// Item being confirmed; it is only written through the setter below and is read on open and on
    /// buy.
    /// </summary>
    private PropShopItemVO mPropShopItemVO;

    #region Set
    public PropShopItemVO propShopItemVO
    {
        set { mPropShopItemVO = value; }
    }
    #endregion

    protected override void OnOpenView()
    {
        CoverMask(true);
        FactionPropBuyConfirmWindow mWin = GameView<FactionPropBuyConfirmWindow>();
        mWin.onGetUserLevelHandler += OnGetUserLevelHander;
        // The balance passed here comes from the item's payType, so the window can colour the
        // price and disable buying when the balance is too low.
        mWin.SetData(mPropShopItemVO,OnGetRealResNumHandler(mPropShopItemVO.payType));
        EventDelegate.Set(mWin.cancleBt.onClick, OnCloseThis);
        EventDelegate.Set(mWin.closedBt.onClick, OnCloseThis);   
        EventDelegate.Set(mWin.buyBt.onClick, OnBuyHandler);
    }
    protected override void OnCloseView()
    {
        CoverMask(false);
        FactionPropBuyConfirmWindow mWin = GameView<FactionPropBuyConfirmWindow>();
        mWin.onGetUserLevelHandler -= OnGetUserLevelHander;
        EventDelegate.Remove(mWin.cancleBt.onClick, OnCloseThis);
        EventDelegate.Remove(mWin.closedBt.onClick, OnCloseThis);
        EventDelegate.Remove(mWin.buyBt.onClick, OnBuyHandler);
    }
    void OnCloseThis()
    {
        SetViewActive(false);
    }
    int OnGetUserLevelHander()
    {
        return GetGameModule<IFaction>().mFactionInfo.mShopLevel;
    }
    /// <summary>
    /// Maps a currency to the player's current amount. Any currency not listed returns 0, so the
    /// window treats every positive price as unaffordable.
    /// </summary>
    int OnGetRealResNumHandler(CurrencyType type)
    {
        IUser mUserModule = GetGameModule<IUser>();
        switch (type)
        {
            case CurrencyType.CT_Money:
                return mUserModule.mUserInfo.mMoney;      
            case CurrencyType.CT_Diamond:
                return mUserModule.mUserInfo.mDiamond;
            case CurrencyType.CT_Honor:
                return mUserModule.mUserInfo.mHonor;
            case CurrencyType.CT_SoulRade:
                return mUserModule.mUserInfo.mSoulJade;
            case CurrencyType.CT_FactionContribute:
                return GetGameModule<IFaction>().mFactionInfo.mRemainContribute;
        }
        return 0;
    }
    void OnBuyHandler()
    {
        FactionPropBuyConfirmWindow mWin = GameView<FactionPropBuyConfirmWindow>();
        IFaction mFactionModule = GetGameModule<IFaction>();
        // Compares against remaining faction contribution. When it falls short, a centred message
        // box is shown and the dialog closes without sending anything.
        if (mPropShopItemVO.mOnePrice > mFactionModule.mFactionInfo.mRemainContribute)
        {
            MessageBox(string.Empty, LanguageMgr.languageData.faction_contributeDeficiency, CloseMessageBox, false, null, string.Empty, string.Empty, null, true, UIRichText.Direction.Center);
            SetViewActive(false);
            return;
        }
        // The buy request is sent only when the bag capacity check returns true; otherwise the
        // dialog just closes.
        if (GetController<BagLogicController>(GameViewTag.bagLogic).CheckHandleBagMaxCapactity(mPropShopItemVO.resourceType, true))
        {
            mFactionModule.SendBuyShopInfoRequest(mPropShopItemVO.mIsHotSale, mPropShopItemVO.mId);
        }

        SetViewActive(false);
    

    }
}
