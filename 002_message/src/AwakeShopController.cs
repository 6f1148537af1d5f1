/*
 * Controls the awake shop view: on open it subscribes to the awake module's buy and refresh
 * callbacks and to the window's refresh and countdown events, and OnCloseView removes the same
 * handlers before disposing the window. FreshView turns the module's commodities into generic
 * Commodity entries, hands them with the shared dataSource list to the shop logic controller and
 * pushes that list with the refresh counts to the window. Item clicks open a purchase confirm view
 * and remember the currency, which the buy callback later uses to pick its success message.
 * Refresh requests are checked locally before any request is sent.
 */
using System.Collections;
using System.Collections.Generic;
using LitJson;
using Spark;
using UnityEngine;

public class AwakeShopController : GameUIController
{
    /// <summary>
    /// One-shot handler run instead of reopening the lobby when this view closes; cleared after
    /// use.
    /// </summary>
    public ControllerVoidDelegate onCloseHandler;

    /// <summary>
    /// Item list filled during FreshView and reused unchanged when the countdown ends.
    /// </summary>
    private ArrayList dataSource = new ArrayList();
    /// <summary>
    /// Currency of the last clicked item, read when the buy result arrives.
    /// </summary>
    private CurrencyType curPayType;

    protected override void OnOpenView()
    {
        // The menu's close action is routed to CloseThisView.
        this.ShowMenu(true, new UIVoidDelegate(this.CloseThisView));
        AwakeShopWindow awakeShopWindow = this.GameView<AwakeShopWindow>();
        IGeneralsAwake module = this.GetGameModule<IGeneralsAwake>();
        // These subscriptions must match the removals in OnCloseView, or a view opened again would
        // receive each callback more than once.
        module.mOnBuyAwakeShopCommodityCb += OnBuyItemCallbackHandler;
        module.mOnRefreshAwakeShopCommodityCb += OnReFreshCallBackHandler;
        awakeShopWindow.onSendFreshMysteryShopHandler += this.OnSendFreshMysteryShopHandler;
        awakeShopWindow.onFinishCountTimeHandler += this.OnFinishCountTimeHandler;
        EventDelegate.Set(awakeShopWindow.btAwake.onClick, OnClickAwake);
        EventDelegate.Set(awakeShopWindow.ruleBtn.onClick, OpenRuleWindow);
        this.FreshView();
    }

    protected override void OnCloseView()
    {
        base.OnCloseView();
        AwakeShopWindow awakeShopWindow = this.GameView<AwakeShopWindow>();
        IGeneralsAwake module = this.GetGameModule<IGeneralsAwake>();
        module.mOnBuyAwakeShopCommodityCb -= OnBuyItemCallbackHandler;
        module.mOnRefreshAwakeShopCommodityCb -= OnReFreshCallBackHandler;
        awakeShopWindow.onSendFreshMysteryShopHandler -= this.OnSendFreshMysteryShopHandler;
        awakeShopWindow.onFinishCountTimeHandler -= this.OnFinishCountTimeHandler;
        EventDelegate.Remove(awakeShopWindow.ruleBtn.onClick, OpenRuleWindow);
        EventDelegate.Remove(awakeShopWindow.btAwake.onClick, OnClickAwake);
        // Hands back the same callbacks given to SetData so the window can detach them.
        awakeShopWindow.Dispose(
            this.OnClickPropShopItem,
            this.OnGetRealResNumHandler,
            this.OnGetUserLevelHander,
            this.OnClickShopItemHeadHander);
    }

    private void CloseThisView()
    {
        this.SetViewActive(false);
        if (this.onCloseHandler != null)
        {
            this.onCloseHandler();
            this.onCloseHandler = null;
        }
        else
        {
            LobbyMainController controller = this.GetController<LobbyMainController>(GameViewTag.lobbyMain);
            controller.SetViewActive(true);
        }
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    private void FreshView()
    {
        AwakeShopWindow awakeShopWindow = this.GameView<AwakeShopWindow>();
        IGeneralsAwake module = this.GetGameModule<IGeneralsAwake>();
        List<Commodity> commodityList = new List<Commodity>();
        foreach (AwakeShopCommodity mAwakeShopCommodity in module.mAwakeShopCommoditys)
        {
            commodityList.Add(ConvertAwakeCommodity(mAwakeShopCommodity));
        }
        ShopLogicController controller = this.GetController<ShopLogicController>(GameViewTag.shopLogic);
        controller.GetPropShopItemList(commodityList, dataSource, ShopType.ST_Awake);
        awakeShopWindow.SetData(
            dataSource,
            this.OnClickPropShopItem,
            this.OnGetRealResNumHandler,
            this.OnGetUserLevelHander,
            this.OnClickShopItemHeadHander,
            module.mRemainFreeRefreshCount, ItemLogicUtil.GetItemsCountByType(ItemType.IT_AwakeRefreshStone),
            module.mHasGoldRefreshCount,
            module.GetAwakeShopMaxRefreshCount(),
            module.GetAwakeShopRefreshNeedGold(),
            module.mLastRefreshTime
            );
    }

    /// <summary>
    /// Maps an awake shop entry to a Commodity with a count condition: a bought entry gets 0
    /// remaining purchases and an unbought one gets 1.
    /// </summary>
    private Commodity ConvertAwakeCommodity(AwakeShopCommodity src)
    {
        Commodity commodity = new Commodity();
        commodity.mId = src.mCommodityId;
        commodity.mHasCountCond = true;
        commodity.mResourceType = src.mResourceType;
        commodity.mResourceId = src.mResourceId;
        commodity.mResourceCount = src.mResourceCount;
        commodity.mMoneyType = src.mCurrencyType;
        commodity.mOtherPrice = src.mPrice;
        commodity.mNo = src.mNo;
        // commodity0 refers to the same object, so the count set below lands on the returned
        // commodity.
        Commodity commodity0 = commodity;
        int mOtherBuyCount;
        if (src.mHasBuy)
        {
            mOtherBuyCount = 0;
        }
        else
        {
            mOtherBuyCount = 1;
        }
        commodity0.mOtherBuyCount = mOtherBuyCount;
        return commodity;
    }

    private void OpenRuleWindow()
    {
        RuleController controller = this.GetController<RuleController>(GameViewTag.rule);
        controller.title = LanguageMgr.languageData.awakeShopRule_Title;
        controller.content = LanguageMgr.languageData.awakeShopRule_Desc;
        controller.SetViewActive(true);
    }

    /// <summary>
    /// Clicking an item's head opens the same purchase flow as clicking the item.
    /// </summary>
    private void OnClickShopItemHeadHander(PropShopItemVO vo)
    {
        this.OnClickPropShopItem(vo);
    }

    /// <summary>
    /// Calls CloseAllView with the lobby menu and guide tags, then opens the bag on its first tab;
    /// closing the bag reopens this shop.
    /// </summary>
    private void OnClickAwake()
    {
        CloseAllView(GameViewTag.lobbyMenu, GameViewTag.gameGuide);
        BagController bagController = GetController<BagController>(GameViewTag.bag);
        bagController.selectIndex = 0;
        bagController.onCloseHandler = () =>
        {
            SetViewActive(true);
        };
        bagController.SetViewActive(true);
    }

    private int OnGetUserLevelHander()
    {
        return (int)this.GetGameModule<IUser>().mUserInfo.mLevel;
    }

    /// <summary>
    /// Gives the player's balance for money, diamond or god soul, cast to int; soul rade, faction
    /// contribute and any other type give 0.
    /// </summary>
    private int OnGetRealResNumHandler(CurrencyType type)
    {
        Debug.Log("OnGetRealResNumHandler:" + this.GetGameModule<IUser>().mUserInfo.mGodSoul);
        IUser module = this.GetGameModule<IUser>();
        switch (type)
        {
            case CurrencyType.CT_Money:
                return (int)module.mUserInfo.mMoney;
            case CurrencyType.CT_Diamond:
                return (int)module.mUserInfo.mDiamond;
            case CurrencyType.CT_GodSoul:
                return (int)module.mUserInfo.mGodSoul;
            case CurrencyType.CT_SoulRade:
            case CurrencyType.CT_FactionContribute:
            default:
                break;
        }
        return 0;
    }

    private void OnClickPropShopItem(PropShopItemVO item)
    {
        if (isSellOut(item))
        {
            ShowMessageTip(LanguageMgr.languageData.areaShop_sellOut);
            return;
        }
        curPayType = item.payType;
        PropBuyConfirmController controller = this.GetController<PropBuyConfirmController>(GameViewTag.propBuyConfirm);
        controller.propShopItemVO = item;
        controller.SetViewActive(true);
    }

    /// <summary>
    /// Sold out when no purchases remain, or when mCanBuyCount is -1, mTotalCanBuyCount is 0 and
    /// mTotalCount is not -1; counts of -1, 0 and 10 are sold out, while -1, 0 and -1 are not.
    /// </summary>
    private bool isSellOut(PropShopItemVO item)
    {
        return (item.mCanBuyCount == 0 || (item.mCanBuyCount == -1 && item.mTotalCanBuyCount == 0 && item.mTotalCount != -1));
    }

    private void OnBuyItemCallbackHandler(int error_code)
    {
        if (error_code == 0)
        {
            // God soul and diamond purchases show the buy message; other currencies show the
            // exchange message.
            if (curPayType == CurrencyType.CT_GodSoul || curPayType == CurrencyType.CT_Diamond)
            {
                ShowMessageTip(LanguageMgr.languageData.VipBoxBuy_BuySuccess);
            }
            else // 其他
            {
                ShowMessageTip(LanguageMgr.languageData.text_changeSuccess);
            }
            // Re-renders from the module's current commodities after a purchase.
            this.FreshView();
        }
        else
        {
            ProcessErrorCode(error_code, GameUIController.ShowMessageType.messageTip);
        }
    }

    /// <summary>
    /// When the refresh countdown ends the module grants a free refresh and the window is redrawn
    /// with the existing dataSource, without rebuilding the item list.
    /// </summary>
    private void OnFinishCountTimeHandler()
    {
        Debug.Log("OnFinishCountTimeHandler");
        AwakeShopWindow awakeShopWindow = this.GameView<AwakeShopWindow>();
        IGeneralsAwake module = this.GetGameModule<IGeneralsAwake>();
        module.AddAwakeShopFreeRefresh();
        awakeShopWindow.SetData(
            this.dataSource,
            this.OnClickPropShopItem,
            this.OnGetRealResNumHandler,
            this.OnGetUserLevelHander,
            this.OnClickShopItemHeadHander,
            module.mRemainFreeRefreshCount, ItemLogicUtil.GetItemsCountByType(ItemType.IT_AwakeRefreshStone),
            module.mHasGoldRefreshCount,
            module.GetAwakeShopMaxRefreshCount(),
            module.GetAwakeShopRefreshNeedGold(),
            module.mLastRefreshTime);
    }

    /// <summary>
    /// Item refresh needs at least one refresh stone and sends the first stone's id; free refresh
    /// needs a nonzero free count; diamond refresh needs paid refreshes left and enough diamonds.
    /// Free and diamond requests send -1 in place of an item id.
    /// </summary>
    private void OnSendFreshMysteryShopHandler(AwakeShopRefreshType type)
    {
        IGeneralsAwake module = this.GetGameModule<IGeneralsAwake>();
        IUser user = this.GetGameModule<IUser>();
        List<Item> listByType;
        switch (type)
        {
            case AwakeShopRefreshType.ASRT_Item:
                listByType = this.GetGameModule<IItem>().GetItemListByType(ItemType.IT_AwakeRefreshStone);
                if (listByType.Count == 0)
                {
                    ShowMessageTip(LanguageMgr.languageData.mysteryShop_itemDeficiency);
                    break;
                }
                module.SendRefreshAwakeShopCommodityRequest(type, listByType[0].mId);
                break;
            case AwakeShopRefreshType.ASRT_Free:
                if (module.mRemainFreeRefreshCount == 0)
                {
                    ShowMessageTip(LanguageMgr.languageData.mysteryShop_freeRefresh);
                    break;
                }
                module.SendRefreshAwakeShopCommodityRequest(type, -1);
                break;
            case AwakeShopRefreshType.ASRT_Diamond:
                // Paid refreshes left are the maximum minus those used; with a maximum of 5 and 5
                // used, the VIP limit tip shows instead.
                if (module.GetAwakeShopMaxRefreshCount() - module.mHasGoldRefreshCount > 0)
                {
                    // The gold price is compared with the diamond balance.
                    if (module.GetAwakeShopRefreshNeedGold() > user.mUserInfo.mDiamond)
                    {
                        ShowMessageTip(LanguageMgr.languageData.text_lackGold);
                    }
                    else
                    {
                        module.SendRefreshAwakeShopCommodityRequest(type, -1);
                    }
                }
                else
                {
                    ShowMessageTip(LanguageMgr.languageData.mysteryShop_vipRefresh);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// A successful refresh reloads the item list from the module; errors go through the shared
    /// error display.
    /// </summary>
    private void OnReFreshCallBackHandler(int error_code)
    {
        if (error_code == 0)
        {
            this.FreshView();
        }
        else
        {
            this.ProcessErrorCode(error_code, GameUIController.ShowMessageType.messageTip);
        }
    }
}
