using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Shop logic shared by every scene, without a view of its own: the single-item purchase of
/// energy, endurance or silver, the diamond check, and the shop rows the shop screens show.
/// </summary>
public class ShopLogicController : GameUIController
{
    private LobbyMenuController.QueryShopInfoState mQueryShopInfoState = LobbyMenuController.QueryShopInfoState.normal;
    private bool mIsShort;
    private int mNeedCount;

    /// <summary>
    /// Asks for the item shop's purchase counts; the reply opens the single-item purchase.
    /// isForcedOpen says the player is short of the resource, needCount by how much.
    /// </summary>
    public void OpenBuySingleItemConfirmWindow(LobbyMenuController.QueryShopInfoState state, bool isForcedOpen = false, int needCount = 0)
    {
        mQueryShopInfoState = state;
        mIsShort = isForcedOpen;
        mNeedCount = needCount;

        IShop shopModule = GetGameModule<IShop>();
        LobbyMenuController lobbyMenu = GetController<LobbyMenuController>(GameViewTag.lobbyMenu);
        if (lobbyMenu != null && lobbyMenu.IsActive())
        {
            // The lobby menu listens for the reply and hands a buy state back to OpenBuySingleItemView.
            lobbyMenu.queryShopInfoState = state;
        }
        else
        {
            shopModule.mOnQueryShopInfoCB += OnQueryShopInfoCB;
        }
        shopModule.SendQueryShopBuyInfoRequest(ShopType.ST_Item);
    }

    private void OnQueryShopInfoCB(int error_code, ShopType type)
    {
        GetGameModule<IShop>().mOnQueryShopInfoCB -= OnQueryShopInfoCB;
        if (error_code == 0)
        {
            OpenBuySingleItemView();
        }
        else
        {
            ProcessErrorCode(error_code);
        }
    }

    public void OpenBuySingleItemView()
    {
        ItemType itemType;
        switch (mQueryShopInfoState)
        {
            case LobbyMenuController.QueryShopInfoState.buy_AddEnergy:
                itemType = ItemType.IT_AddEnergy;
                break;
            case LobbyMenuController.QueryShopInfoState.buy_AddEndurance:
                itemType = ItemType.IT_AddEndurance;
                break;
            case LobbyMenuController.QueryShopInfoState.buy_AddMoney:
                itemType = ItemType.IT_AddMoney;
                break;
            default:
                return;
        }
        BuySingleItemController controller = GetController<BuySingleItemController>(GameViewTag.buySingleItem);
        controller.mItemType = itemType;
        controller.isShort = mIsShort;
        controller.mNeedCount = mNeedCount;
        controller.SetViewActive(true);
    }

    /// <summary>
    /// True when the player holds the diamonds; otherwise offers the charge screen and gives false.
    /// </summary>
    public bool GoldEnoughOrNot(int needGold)
    {
        if (GetGameModule<IUser>().mUserInfo.mDiamond >= needGold)
        {
            return true;
        }
        MessageBox(string.Empty, LanguageMgr.languageData.text_lackGold, () =>
        {
            CloseMessageBox();
            CloseAllView(GameViewTag.lobbyMenu);
            GetController<ChargeController>(GameViewTag.charge).SetViewActive(true);
        }, true, confirmString: LanguageMgr.languageData.FansActi_FirstChargeBtnLabel);
        return false;
    }

    /// <summary>
    /// Refills dataSource with one shop row per commodity, in the commodities' order.
    /// </summary>
    public void GetPropShopItemList(List<Commodity> commodities, IList dataSource, ShopType shopType)
    {
        dataSource.Clear();
        IShop shopModule = GetGameModule<IShop>();
        IItem itemModule = GetGameModule<IItem>();
        for (int i = 0; i < commodities.Count; i++)
        {
            Commodity commodity = commodities[i];
            ResourceRewardInfo info = new ResourceRewardInfo();
            info.mResourceType = commodity.mResourceType;
            info.mTemplateId = commodity.mResourceId;
            GameSmallHeadItemVO head = GameSmallHeadItemVOUtil.CreatSmallHeadItemVO(info, commodity.mResourceCount);

            PropShopItemVO vo = new PropShopItemVO();
            vo.mId = commodity.mId;
            vo.mResourceId = commodity.mResourceId;
            vo.resourceType = commodity.mResourceType;
            vo.mShopType = shopType;
            vo.mName = head.name;
            vo.mStar = head.star;
            vo.mQua = head.qua;
            vo.mHeadUrl = head.headIconStr;
            vo.mCount = commodity.mResourceCount;
            vo.payType = commodity.mMoneyType;
            // The shop module holds the item, arena and mystic shops; a guild or awake offer
            // carries its own price and count left.
            bool ownOffer = shopType == ShopType.ST_Faction || shopType == ShopType.ST_Awake;
            vo.mOnePrice = ownOffer ? commodity.mOtherPrice : shopModule.GetCommodityBuyShowMoney(shopType, commodity.mId);
            vo.mCanBuyCount = ownOffer ? commodity.mOtherBuyCount : shopModule.GetComodityBuyCount(shopType, commodity.mId);
            vo.mTotalCount = commodity.mTotalCount;
            vo.mTotalCanBuyCount = commodity.mTotalCount == -1 ? -1 : commodity.mTotalCount - shopModule.GetCommodityHasTotalBuyCount(shopType, commodity.mId);
            vo.maxOpenLevel = commodity.mNeedLevel;
            vo.mIncreasePrice = commodity.mIncreasePrice;
            vo.mIsHotSale = commodity.mIsHotSale;
            if (commodity.mResourceType == ResourceType.RT_Item)
            {
                ItemTemplate template = itemModule.GetItemTemplate(commodity.mResourceId);
                if (template != null)
                {
                    vo.mDesc = template.mDesc;
                    vo.mOverCount = template.mOverCount;
                }
                Item item = itemModule.GetItemByTemplateId(commodity.mResourceId);
                vo.mHaveCount = item != null ? item.mCount : 0;
            }
            dataSource.Add(vo);
        }
    }
}
