/*
 * Runs the honor shop screen: opening covers the screen, hooks the shop purchase and arena query
 * callbacks and loads the view, and closing unhooks them. FreshView rebuilds the list from the
 * arena shop's commodities. It passes the window the player's honor plus callbacks for item
 * clicks, currency balances and the player's level. A purchase reply refreshes the list. The
 * menu's close action checks the arena open level and then requests arena match info; a successful
 * reply hides this view and shows the arena.
 */
using System.Collections;
using System.Collections.Generic;


public class HonorShopController : GameUIController
{
    /// <summary>
    /// Filled by ShopLogicController in FreshView and handed to the window.
    /// </summary>
    private ArrayList dataSource = new ArrayList();

    protected override void OnCloseView()
    {
        base.OnCloseView();

        CoverMask(false);

        HonorShopWindow w = GameView <HonorShopWindow>();

        w.Dispose(OnClickPropShopItem, OnGetRealResNumHandler, OnGetUserLevelHandler);

        IShop shopModule = GetGameModule<IShop>();
        IArena arenaModule = this.GetGameModule<IArena>();
        // Opening assigned these with =, so removing the same handlers here clears them.
        shopModule.mOnBuyCommodityCB -= OnBuyItemCallbackHandler;
        arenaModule.mOnQueryArenaMatchInfoCb -= OnSuccessQueryArenaInfoHandler;
    }

    protected override void OnOpenView()
    {
        CoverMask(true);

        ShowMenu(true, CloseThisView);

        IShop shopModule = GetGameModule<IShop>();
        IArena arenaModule = this.GetGameModule<IArena>();
        // Plain assignment replaces any handler that another screen set on these module callbacks.
        shopModule.mOnBuyCommodityCB = OnBuyItemCallbackHandler;
        arenaModule.mOnQueryArenaMatchInfoCb = OnSuccessQueryArenaInfoHandler;

        FreshView();
    }

    public void FreshView()
    {
        HonorShopWindow w = GameView<HonorShopWindow>();

        IShop shopModule = GetGameModule<IShop>();

        var commodities = new List<Commodity>();
        commodities.AddRange(shopModule.GetShopCommodityList(ShopType.ST_Arena));
        // The commodities are copied into a new list before sorting, so the module's own list
        // keeps its order.
        commodities.Sort(new PropShopComparer());
        GetController<ShopLogicController>(GameViewTag.shopLogic).GetPropShopItemList(commodities, dataSource, ShopType.ST_Arena);
        var shopInfo= shopModule.GetShopShopInfo(ShopType.ST_Arena);
        w.SetData(dataSource, (int)GetGameModule<IUser>().mUserInfo.mHonor, OnClickPropShopItem, OnGetRealResNumHandler, OnGetUserLevelHandler);
    }

    private int OnGetRealResNumHandler(CurrencyType type)
    {
        IUser userModule = GetGameModule<IUser>();
        // Any currency type not listed yields 0.
        switch (type)
        {
            case CurrencyType.CT_Money:
                return (int)userModule.mUserInfo.mMoney;
            case CurrencyType.CT_Diamond:
                return (int)userModule.mUserInfo.mDiamond;
            case CurrencyType.CT_Honor:
                return (int)userModule.mUserInfo.mHonor;
        }
        return 0;
    }

    private int OnGetUserLevelHandler()
    {
        return (int)GetGameModule<IUser>().mUserInfo.mLevel;
    }

    /// <summary>
    /// Returns a new list without generals chips and equip chips; the input list is not changed.
    /// </summary>
    private List<Item> DeleAllUnSaleCard(List<Item> items)
    {
        var newItems = new List<Item>();
        int count = items.Count;
        for (int i = 0; i < count; i++)
        {
            var el = items[i];
            if (el.mType!= ItemType.IT_GeneralsChip && el.mType != ItemType.IT_EquipChip)
            {
                newItems.Add(el);
            }
        }

        return newItems;
    }

    private void CloseThisView()
    {
        int openLevel=     GetGameModule<IArena>().GetArenaOpenLevel();
      
        // Below the arena open level, a message box shows and the shop stays open.
        if ((int)GetGameModule<IUser>().mUserInfo.mLevel < openLevel)
        {
            MessageBox(string.Empty, LanguageMgr.languageData.area_openLevelDesc + openLevel, CloseMessageBox, false);
            return;
        }

        // Leaving goes through this request; OnSuccessQueryArenaInfoHandler does the switch when
        // the reply arrives.
        GetGameModule<IArena>().SendQueryArenaMatchInfoRequest();
    }

    /// <summary>
    /// 查询成功进入竞技场
    /// </summary>
    /// <param name="retCode"></param>
    /// <param name="opps"></param>
    private void OnSuccessQueryArenaInfoHandler(int retCode, List<ArenaUserPreShowInfo> opps)
    {
        if (retCode == 0)
        {
            SetViewActive(false);

            var arenaCtr = this.GetController<ArenaController>(GameViewTag.arena);
            arenaCtr.SetViewActive(true);

        }
        else
        {
            ProcessErrorCode(retCode, ShowMessageType.messageTip);
        }
    }

    /// <summary>
    /// 点击道具弹出购买界面
    /// </summary>
    /// <param name="item"></param>
    private void OnClickPropShopItem(PropShopItemVO item)
    {
        if (isSellOut(item))
        {
            ShowMessageTip(LanguageMgr.languageData.areaShop_sellOut);
            return;
        }

        var buyConfirmCtr = GetController<PropBuyConfirmController>(GameViewTag.propBuyConfirm);
        buyConfirmCtr.propShopItemVO = item;
        buyConfirmCtr.SetViewActive(true);
    }

    private bool isSellOut(PropShopItemVO item)
    {
        // An item is sold out when mCanBuyCount is 0, or when it is -1 while mTotalCanBuyCount is
        // 0 and mTotalCount is not -1. Example: values -1, 0, 5 count as sold out; values -1, 0,
        // -1 do not.
        return item.mCanBuyCount == 0 || (item.mCanBuyCount == -1 && item.mTotalCanBuyCount == 0 && item.mTotalCount != -1);
    }

    private void OnBuyItemCallbackHandler(int error_code, ShopType type, int commodity_id)
    {
        // On success the list is rebuilt so that counts and balances reflect the purchase.
        if (error_code == 0)
        {
            ShowMessageTip(LanguageMgr.languageData.text_changeSuccess);
            FreshView();
       
        }
        else
        {
            ProcessErrorCode(error_code, ShowMessageType.messageTip);
        }
    }

 
}
