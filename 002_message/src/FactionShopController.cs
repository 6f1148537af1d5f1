/*
 * Runs the faction shop screen with two tabs. Tab 0 lists rotating hot-sale goods from the
 * faction's random commodity list, and tab 1 lists normal goods that must first be fetched from
 * the server. Each tab change rebuilds Commodity records from faction data, converts them into
 * dataSource through the shop logic controller, and hands them to the window with callbacks for
 * clicks, balance and shop level. cacheData records whether normal-shop data has been fetched, and
 * a purchase clears it so tab 1 queries again. Upgrade and purchase callbacks are subscribed on
 * open and removed on close; each query callback subscribes just before its request and
 * unsubscribes on reply.
 */
using System.Collections.Generic;
using System.Collections;

public class FactionShopController : GameUIController
{
    /// <summary>
    /// Invoked once when this view closes through the menu, then cleared.
    /// </summary>
    public ControllerVoidDelegate onCloseHandler;
   

    /// <summary>
    /// Currently selected tab: 0 for rotating goods, 1 for normal goods.
    /// </summary>
    private int mTabIndex = 0;
    /// <summary>
    /// True once normal-shop data has been received since the last open or purchase.
    /// </summary>
    private bool cacheData = false;

    /// <summary>
    /// Shared list that GetPropShopItemList fills and the window then displays.
    /// </summary>
    private ArrayList dataSource = new ArrayList();
    protected override void OnCloseView()
    {
        base.OnCloseView();
        FactionShopWindow mWin = GameView<FactionShopWindow>();
        EventDelegate.Remove(mWin.btnUpgrade.onClick, OnClickUpgradeHandler);
        // Dispose receives the same callbacks that ShowTabPanel was given.
        mWin.Dispose(OnClickPropShopItem, OnGetRealResNumHandler, OnGetUserLevelHander, OnClickShopItemHeadHander);
        mWin.tabMenu.onSeletItemTriggerHandler -= OnTabSelectHandler;

        IFaction mDuelModule = GetGameModule<IFaction>();
        mDuelModule.mOnUpgradeFactionBuildCb -= OnUpgradeFactionBuildCb;
        mDuelModule.mOnBuyShopInfoCb -= OnBuyShopInfoCb;

    }

    protected override void OnOpenView()
    {
        ShowMenu(true, CloseThisView);
        FactionShopWindow mWin = GameView<FactionShopWindow>();
        EventDelegate.Set(mWin.btnUpgrade.onClick, OnClickUpgradeHandler);
        // Assigned with = rather than +=, so reopening replaces the handler instead of stacking
        // it.
        mWin.tabMenu.onSeletItemTriggerHandler = OnTabSelectHandler;
        IFaction mDuelModule = GetGameModule<IFaction>();
        mDuelModule.mOnUpgradeFactionBuildCb += OnUpgradeFactionBuildCb;
        mDuelModule.mOnBuyShopInfoCb += OnBuyShopInfoCb;  
        // Each open starts on tab 0 and forces a fresh normal-shop query.
        cacheData = false;
        mTabIndex = 0;
        RefreshData();
    }
    private void RefreshData()
    {
        OnTabSelectHandler(mTabIndex);
    }
    private void OnTabSelectHandler(int curIndex)
    {
        FactionShopWindow mWin = GameView<FactionShopWindow>();
        mWin.tabMenu.selectIndex = curIndex;
        mTabIndex = curIndex;
        IFaction mFaction = GetGameModule<IFaction>();
        // The countdown callback given here queries the special shop again when the timer ends.
        mWin.SetData(mFaction.mFactionInfo, OnTimeCountFinishHandler);
        switch (mTabIndex)
        {
            case 0:
                List<Commodity> list = GetShopCommodityList();
                GetController<ShopLogicController>(GameViewTag.shopLogic).GetPropShopItemList(list, dataSource, ShopType.ST_Faction);
                mWin.ShowTabPanel(0, dataSource, OnClickPropShopItem, OnGetRealResNumHandler, OnGetUserLevelHander, OnClickShopItemHeadHander);
                break;
            case 1:
                if (!cacheData)
                {
                    mFaction.mOnQueryFactionNormalShopInfoCb += OnQueryFactionNormalShopInfoCb;
                    mFaction.SendQueryFactionNormalShopInfoRequest();
                }
                else
                {
                    // Cached data is reused by calling the reply handler directly with success
                    // code 0.
                    OnQueryFactionNormalShopInfoCb(0);
                }
                break;
        }
    }
    /// <summary>
    /// Also used after a failed purchase on tab 0 to refetch the rotating goods.
    /// </summary>
    private void OnTimeCountFinishHandler()
    {
        IFaction mFaction = GetGameModule<IFaction>();
        mFaction.mOnQueryFactionSpecialShopInfoCb += OnQueryFactionSpecialShopInfoCb;
        mFaction.SendQueryFactionSpecialShopInfoRequest();
    }
    private void OnQueryFactionSpecialShopInfoCb(int errorCode)
    {
        IFaction mFaction = GetGameModule<IFaction>();
        // Unsubscribing first means the handler runs once per request.
        mFaction.mOnQueryFactionSpecialShopInfoCb -= OnQueryFactionSpecialShopInfoCb;
        if (errorCode == 0)
        {
            // Redraws only if the player is still on tab 0.
            if (mTabIndex == 0)
            {
                RefreshData();
            }
        }
        else
        {
            ProcessErrorCode(errorCode);
        }
    }
    private void OnQueryFactionNormalShopInfoCb(int retCode)
    {
        cacheData = true;
        IFaction mFaction = GetGameModule<IFaction>();
        mFaction.mOnQueryFactionNormalShopInfoCb -= OnQueryFactionNormalShopInfoCb;
        // On success after the player has left tab 1, there is nothing to draw. On error the list
        // is still rebuilt and the code is reported.
        if (retCode == 0 && mTabIndex != 1)
            return;
        List<Commodity> list = GetShopCommodityList();
        GetController<ShopLogicController>(GameViewTag.shopLogic).GetPropShopItemList(list, dataSource, ShopType.ST_Faction);
        FactionShopWindow mWin = GameView<FactionShopWindow>();
        if (retCode == 0)
        {
            mWin.ShowTabPanel(1, dataSource, OnClickPropShopItem, OnGetRealResNumHandler, OnGetUserLevelHander,OnClickShopItemHeadHander);
        }
        else
        {
            ProcessErrorCode(retCode);
        }
    }
    /// <summary>
    /// Builds the commodity list for the current tab, numbering entries 0, 1, 2… in mNo. All prices
    /// are in faction contribution.
    /// </summary>
    private List<Commodity> GetShopCommodityList()
    {
        List<Commodity> mShopCommodityList = new List<Commodity>();
        IFaction mFaction = GetGameModule<IFaction>();
        int pos = 0;
        if (mTabIndex == 0)
        {
            List<FactionRandCommodityInfo> randShopInfoList = mFaction.mFactionInfo.mShop.mRandCommodity;
            foreach (FactionRandCommodityInfo item in randShopInfoList)
            {
                Commodity mCom = new Commodity();
                mCom.mId = item.mCommodityId;
                mCom.mHasCountCond = true;
                mCom.mResourceType = item.mResourceType;
                mCom.mResourceId = item.mResourceId;
                mCom.mResourceCount = item.mResourceCount;
                mCom.mMoneyType = CurrencyType.CT_FactionContribute;
                mCom.mOtherPrice = item.mNeedContribute;
                // For rotating goods, the total count is the number already bought and the
                // remaining count comes straight from the server.
                mCom.mTotalCount = item.mHasBuyCount;
                mCom.mOtherBuyCount = item.mRemainBuyCount;
                mCom.mIsHotSale = true;
                mCom.mNo = pos++;
                mShopCommodityList.Add(mCom);
            }
        }
        else
        {
            FactionShopInfo shopInfo = mFaction.mFactionInfo.mShop;
            List<FactionNormalCommodityTemplate> normalShopInfoList = shopInfo.mNormalCommodity;
            foreach (FactionNormalCommodityTemplate item in normalShopInfoList)
            {
                Commodity mCom = new Commodity();
                BuyCommodityInfo buyCommodityInfo = shopInfo.GetNormalCommodityInfo(item.mCommodityId);
                mCom.mId = item.mCommodityId;
                mCom.mHasCountCond = true;
                mCom.mResourceType = item.mResourceType;
                mCom.mResourceId = item.mResourceId;
                mCom.mResourceCount = item.mResourceCount;
                mCom.mMoneyType = CurrencyType.CT_FactionContribute;
                mCom.mNeedLevel = item.mNeedShopLev;
                mCom.mOtherPrice = item.mNeedContribute;
                mCom.mTotalCount = item.mBuyCount;
                // Remaining equals the template limit minus purchases, and a missing purchase
                // record counts as 0; e.g. limit 5 with 2 bought leaves 3.
                mCom.mOtherBuyCount = item.mBuyCount - (buyCommodityInfo == null ? 0 : buyCommodityInfo.mHasBuyCount);
                mCom.mIsHotSale = false;
                mCom.mNo = pos++;
                mShopCommodityList.Add(mCom);
            }
        }
        return mShopCommodityList;
    }
    /// <summary>
    /// Shows the upgrade cost in building points and the next level, e.g. shop level 2 shows
    /// "Lv.3". OK closes the box and sends the shop upgrade request.
    /// </summary>
    void OnClickUpgradeHandler()
    {
        MyFactionInfo info = GetGameModule<IFaction>().mFactionInfo;
        string title = string.Format(LanguageMgr.languageData.factionShop_upgradeTip, ConfirmStrFormatUtil.GetNormalCount(info.mShop.mUpgradeNeedBuild.ToString(), 22, "#ffea00"), ConfirmStrFormatUtil.GetImportantText(LanguageMgr.languageData.faction_building),
            ConfirmStrFormatUtil.GetNormalCount("Lv." + (info.mShopLevel+1),22,"#ffea00"));
        string name = string.Format("{0}Lv.{1}",LanguageMgr.languageData.faction_shop,info.mShopLevel + 1);
        string content = string.Format("{0}                         \n{1}\n\n", ConfirmStrFormatUtil.GetImportantText(name),info.mShop.mLevelDesc);

        MessageBox(title, content, () =>
        {
            CloseMessageBox();
            GetGameModule<IFaction>().SendUpgradeFactionBuildRequest(FactionBuildType.FBT_Shop);
        }, true, null, LanguageMgr.languageData.global_prompt_OK, LanguageMgr.languageData.global_prompt_NO, null, true, UIRichText.Direction.Left);
    }
    /// <summary>
    /// Clicking an item's head opens the same confirmation as clicking the item.
    /// </summary>
    void OnClickShopItemHeadHander(PropShopItemVO vo)
    {
        OnClickPropShopItem(vo);
    }
    void OnClickPropShopItem(PropShopItemVO item)
    {
        FactionPropBuyConfirmController controller = GetController<FactionPropBuyConfirmController>(GameViewTag.factionPropBuyConfirm);
        // Must be set before SetViewActive(true), because the dialog's OnOpenView reads it.
        controller.propShopItemVO = item;
        controller.SetViewActive(true);
    }
    void OnUpgradeFactionBuildCb(int retCode)
    {
        if (retCode == 0)
        {
            FactionShopWindow mWin = GameView<FactionShopWindow>();
            // Reads the window's scroll bar value before RefreshData redraws the list.
            mWin.GetScrollBarValue();
            ShowMessageTip(LanguageMgr.languageData.factionShop_buildingUpgarde);
            RefreshData();
        }
        else
        {
            ProcessErrorCode(retCode);
        }
    }
    void OnBuyShopInfoCb(int error_code)
    {
        // Any purchase reply invalidates the cached normal-shop data.
        cacheData = false;
        if (error_code == 0)
        {
            FactionShopWindow mWin = GameView<FactionShopWindow>();
            mWin.GetScrollBarValue();
            ShowMessageTip(LanguageMgr.languageData.text_changeSuccess);
            RefreshData();
        }
        else
        {
            // After a failed purchase on the rotating tab, the special shop is queried again
            // before the error is shown.
            if (mTabIndex == 0)
                OnTimeCountFinishHandler();
            ProcessErrorCode(error_code);
        }
    }
    int OnGetUserLevelHander()
    {
        return GetGameModule<IFaction>().mFactionInfo.mShopLevel;
    }
    void CloseThisView()
    {
        SetViewActive(false);
        if (onCloseHandler != null)
        {
            onCloseHandler();
            onCloseHandler = null;
        }
    }
    /// <summary>
    /// Returns true when nothing remains. When the remaining count is -1, it returns true if the
    /// total allowance is 0 and mTotalCount is not -1; e.g. (-1, 0, 3) is true and (-1, 0, -1) is
    /// false.
    /// </summary>
    bool isSellOut(PropShopItemVO item)
    {
        return item.mCanBuyCount == 0 || (item.mCanBuyCount == -1 && item.mTotalCanBuyCount == 0 && item.mTotalCount != -1);
    }
    /// <summary>
    /// Covers money, diamonds and contribution only; other currencies return 0.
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
            case CurrencyType.CT_FactionContribute:
                return GetGameModule<IFaction>().mFactionInfo.mRemainContribute;
        }
        return 0;
    }
}
