/*
 * Drives the item tab of a three-tab shop screen, switching between a general-refresh view (tab
 * 0), this item list (tab 1) and a VIP box view (tab 2). Opening subscribes to window, tab and
 * module callbacks and selects tab 1; closing removes those subscriptions. The item list is built
 * by sorting the shop's item commodities, converting them through ShopLogicController into
 * dataSource, and passing that list with click and lookup callbacks to the window. A successful
 * purchase rebuilds the list so counts stay current.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class PropShopController : GameUIController
{
    public ControllerVoidDelegate onCloseHandler;	   
	
	/// <summary>
	/// Reused between refreshes; filled by ShopLogicController.GetPropShopItemList and passed to
	/// the window as the scroll list's data.
	/// </summary>
	ArrayList dataSource = new ArrayList();

    int selectIndex;

    /// <summary>
    /// Undoes the subscriptions made in OnOpenView and in tab selection, so a reopened view does
    /// not receive duplicate callbacks.
    /// </summary>
    protected override void OnCloseView()
    {
        base.OnCloseView();

        CoverMask(false);
		
		PropShopWindow win = GameView<PropShopWindow>();		
		EventDelegate.Remove(win.btnActivity.onClick, OnClickActivity);
		win.Dispose(OnClickPropShopItem, OnGetRealResNumHandler, OnGetUserLevelHander, OnClickShopItemHeadHander);
		win.tabMenu.onSeletItemTriggerHandler -= OnSeletItemTriggerHandler;
		IShop shopModule = GetGameModule<IShop>();
		shopModule.mOnBuyCommodityCB -= OnBuyItemCallbackHandler;		
		ILimitRefresh limitRefresh = GetGameModule<ILimitRefresh>();
		limitRefresh.mOnQueryTimeActivityCb -= OnQueryTimeActivityCb;
    }

    protected override void OnOpenView()
    {		
        CoverMask(true);

        ShowMenu(true, CloseThisView);

		PropShopWindow win = GameView<PropShopWindow>();		
		EventDelegate.Set(win.btnActivity.onClick, OnClickActivity);

		win.tabMenu.onSeletItemTriggerHandler = new UISelectItem.OnSelectItemTriggerHandler(OnSeletItemTriggerHandler);
		
		ILimitRefresh limitRefresh = GetGameModule<ILimitRefresh>();
		limitRefresh.mOnQueryTimeActivityCb += OnQueryTimeActivityCb;
		
		// Index 1 is this controller's own item list, so opening always lands on the item tab.
		OnSeletItemTriggerHandler (1);
    }
	
	void OnSeletItemTriggerHandler (int curIndex)
	{
		selectIndex = curIndex;
		PropShopWindow win = GameView<PropShopWindow>();
		win.tabMenu.selectIndex = selectIndex;
		
		// The tab menu index is set first so the highlighted tab matches; tab 0 then hides this
		// view and shows the refresh controller instead.
		if(selectIndex == 0)
		{
			SetViewActive(false);
			RefreshGeneralController controller = GetController<RefreshGeneralController>(GameViewTag.refreshGeneral);
			controller.SetViewActive(true);
		}
		else if(selectIndex == 1)
		{
			RefreshGeneralController controller = GetController<RefreshGeneralController>(GameViewTag.refreshGeneral);
			controller.SetViewActive(false);
			
			PropShopVipBoxController vipBoxController = GetController<PropShopVipBoxController>(GameViewTag.vipBox);
			vipBoxController.SetViewActive(false);	

			IShop shopModule = GetGameModule<IShop>();
			// Plain assignment replaces any other buy callback on the shop module while this tab
			// is shown.
			shopModule.mOnBuyCommodityCB = OnBuyItemCallbackHandler;
			
			FreshView();
		}
		else
		{
			// The VIP box view is shown only after the server answers, in QueryVipboxRewardCb.
			GetGameModule<IVip>().mOnQueryVipboxRewardCb = QueryVipboxRewardCb;
			GetGameModule<IVip>().SendQueryVipboxRewardRequest();
		}
	}
	
	void FreshView()
	{		
		PropShopWindow win = GameView<PropShopWindow>();
		
		IShop shopModule = GetGameModule<IShop>();
		List<Commodity> commodities = new List<Commodity>();
		commodities.AddRange(shopModule.GetShopCommodityList(ShopType.ST_Item));
		// Hot-sale commodities come first, the rest follow in ascending mNo order.
		commodities.Sort(new PropShopComparer());
		
		ShopLogicController shopLogicController = GetController<ShopLogicController>(GameViewTag.shopLogic);
		shopLogicController.GetPropShopItemList(commodities, dataSource, ShopType.ST_Item);
		
		ShopShowInfo shop = shopModule.GetShopShopInfo(ShopType.ST_Item);
		// Picks one shop chat line at random on each refresh; Next excludes its upper bound, so
		// the index stays within the list.
		string text = shop.mChats[new System.Random().Next(0, shop.mChats.Count)];

		win.ShowRedPoint(GetGameModule<IRefreshGeneral>().mHasCanFreeRefresh, false, GetGameModule<IVip>().mHasCanBuyBox);		
		win.SetData(dataSource, text, OnClickPropShopItem, OnGetRealResNumHandler, OnGetUserLevelHander, OnClickShopItemHeadHander);
	}
	
	void QueryVipboxRewardCb(int error_code)
	{
		IVip vip = GetGameModule<IVip>();
		// One-shot: the handler removes itself, so later queries started by other views don't
		// reach it.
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
	
    void OnClickShopItemHeadHander(PropShopItemVO vo)
    {
        OnClickPropShopItem(vo);
    }
	
	void OnClickActivity()
	{
		ILimitRefresh limitRefresh = GetGameModule<ILimitRefresh>();
		limitRefresh.SendQueryTimeActivityInfoRequest();
	}
	
	void OnQueryTimeActivityCb(int errorCode)
	{
		if(errorCode == 0)
		{
			// Leaves only the lobby menu open before showing the activity screen on its
			// limited-activity tab.
			CloseAllView(GameViewTag.lobbyMenu);
			ActivityMainMenuController activityController = GetController<ActivityMainMenuController>(GameViewTag.activityMainMenu);
			activityController.checkTabItemState = true;
			activityController.tabSelectIndexType = ActivityTabType.limitActivity;
			activityController.SetViewActive(true);
		}
		else
		{
			ProcessErrorCode(errorCode, ShowMessageType.messageTip);
		}
	}
	
	int OnGetUserLevelHander()
	{
		IUser gameData = GetGameModule<IUser>();
		return (int)gameData.mUserInfo.mLevel;
	}

    /// <summary>
    /// Only money and diamond are backed by user data; any other currency reports 0.
    /// </summary>
    int OnGetRealResNumHandler(CurrencyType type)
    {
        IUser gameData = GetGameModule<IUser>();
		
        switch (type)
        {
            case CurrencyType.CT_Money:
                return (int)gameData.mUserInfo.mMoney;
            case CurrencyType.CT_Diamond:
                return (int)gameData.mUserInfo.mDiamond;
            default:
                return 0;
        }
    }

    List<Item> DeleAllUnSaleCard(List<Item> items)
    {
        List<Item> list = new List<Item>();
        int count = items.Count;
        for (int i = 0; i < count; i++)
        {
            Item item = items[i];
            if (item.mType != ItemType.IT_GeneralsChip && item.mType != ItemType.IT_EquipChip)
            {
                list.Add(item);
            }
        }
        return list;
    }
	
	private void CloseThisView()
    {
        SetViewActive(false);
		// One-shot close callback: it is cleared after running, so a later close does not call it
		// again.
		if(onCloseHandler != null)
		{
			onCloseHandler();
			onCloseHandler = null;
		}
    }
	    
    void OnClickPropShopItem(PropShopItemVO item)
    {
        if (isSellOut(item))
        {
            ShowMessageTip(LanguageMgr.languageData.areaShop_sellOut);
            return;
        }

        PropBuyConfirmController buyConfirmController = GetController<PropBuyConfirmController>(GameViewTag.propBuyConfirm);
        buyConfirmController.propShopItemVO = item;
        buyConfirmController.SetViewActive(true);
    }

    bool isSellOut(PropShopItemVO item)
    {
        // Sold out when the per-user count is 0, or when it is -1 and the total remaining is 0
        // while mTotalCount is not -1. Example: mCanBuyCount -1, mTotalCanBuyCount 0, mTotalCount
        // 50 gives true; with mTotalCount -1 it gives false.
        return item.mCanBuyCount == 0 || (item.mCanBuyCount == -1 && item.mTotalCanBuyCount == 0 && item.mTotalCount != -1);
    }

    void OnBuyItemCallbackHandler(int error_code, ShopType type, int commodity_id)
    {
        if (error_code == 0)
        {
            ShowMessageTip(LanguageMgr.languageData.VipBoxBuy_BuySuccess);
            FreshView();
        }
        else
        {
            ProcessErrorCode(error_code, ShowMessageType.messageTip);
        }
    }
}

class PropShopComparer : IComparer<Commodity>
{
    public int Compare(Commodity x, Commodity y)
    {
		if(x.mIsHotSale != y.mIsHotSale)
		{
			// Negating the bool comparison puts hot-sale first: true.CompareTo(false) is 1,
			// negated to -1.
			return -x.mIsHotSale.CompareTo(y.mIsHotSale);
		}
		return x.mNo.CompareTo(y.mNo);
    }
}
