/*
 * Runs the client side of the item, mystic and arena shops. It answers price and purchase-limit
 * questions from static ShopConfig entries and from a mystic commodity list sent by the server.
 * Purchase records are kept per shop in dictionaries keyed by commodity id. Start registers a
 * response handler for each request this class sends. Query responses clear and rebuild a shop's
 * records, successful buy responses update currencies, rewards and bought counts, and a successful
 * mystic refresh also replaces the mystic list and its refresh counters. Results reach the UI
 * through three settable callbacks, which the handlers invoke only when they are set.
 */
using System.Collections.Generic;
using ProtoBuf;
using message;
using Spark;

/// <summary>
/// 商店模块
/// *为功能类*
/// </summary>
public class ShopModule : GameModule,IShop
{
    /// <summary>
    /// Becomes true once a non-empty mystic list has been received, and is sent to the server as
    /// has_info on later mystic queries.
    /// </summary>
    bool mHasInitMysticInfo;
    IUser mUserModule;
    IItem mItemModule;
    /// <summary>
    /// Purchase records per shop type, keyed by commodity id. GetCommodityBuyInfo picks the
    /// dictionary by shop type; ClearShopBuyInfo and CreateBuyCommodityInfo choose the same one by
    /// the same type.
    /// </summary>
    Dictionary<int, BuyCommodityInfo> mItemShopBuyInfo = new Dictionary<int, BuyCommodityInfo>();
    ShopConfig mConfig = new ShopConfig();
    /// <summary>
    /// Mystic commodities come from the server, not ShopConfig, and are replaced whenever a
    /// non-empty list arrives.
    /// </summary>
    List<Commodity> mMysticCommodityInfo = new List<Commodity>();
    Dictionary<int, BuyCommodityInfo> mMysticShopBuyInfo = new Dictionary<int, BuyCommodityInfo>();
    Dictionary<int, BuyCommodityInfo> mArenaShopBuyInfo = new Dictionary<int, BuyCommodityInfo>();

    public ShopModule(GameModuleManager modmgr, GameConfigData config)
        : base(modmgr)
    {
        mConfig.Init(config);
        mHasInitMysticInfo = false;
    }

	public override void UpdateModule()
	{
	}

    public override void Start()
    {
        // Each registration ties a request type to its response handler, so a SendRequest with
        // that request type is answered through the handler given here.
        RegisterMessage(typeof(Shop_GetCommoditiesListRequest), typeof(Shop_GetCommoditiesListResponse), "Shop.getCommoditiesList", ProcessQueryShopBuyInfoResponse);
        RegisterMessage(typeof(Shop_PurchseCommodityRequest), typeof(Shop_PurchseCommodityResponse), "Shop.purchaseCommodity", ProcessBuyCommodityResponse);
        RegisterMessage(typeof(MysticShop_GetInfoRequest), typeof(MysticShop_GetInfoResponse), "MysticShop.getCommodityInfo", ProcessQueryMysticShopInfoResponse);
        RegisterMessage(typeof(MysticShop_BuyCommodityRequest), typeof(MysticShop_BuyCommodityResponse), "MysticShop.buyCommodity", ProcessBuyMysticShopCommodityResponse);
        RegisterMessage(typeof(MysticShop_RefreshRequest), typeof(MysticShop_RefreshResponse), "MysticShop.refreshCommodityList", ProcessRefreshMysticResponse);

        RegisterMessage(typeof(Arenashop_GetCommodityListRequest), typeof(Arenashop_GetCommodityListResponse), "ArenaShop.GetCommodityList", ProcessQueryArenaShopInfoResponse);
        RegisterMessage(typeof(Arenashop_BuyCommodityRequest), typeof(Arenashop_BuyCommodityResponse), "ArenaShop.BuyCommodity", ProcessBuyArenaShopCommodityResponse);
        
        // The user and item modules are looked up only here, so helpers and handlers that use them
        // must not run before Start.
        mUserModule = GetModule<IUser>();
        mItemModule = GetModule<IItem>();
    }

    /// <summary>
    /// Returns -1 when the commodity is unknown or has no purchase limit, and otherwise the number
    /// of purchases left.
    /// </summary>
    public int GetComodityBuyCount(ShopType shop_type, int commodity_id)
    {
        Commodity com = GetShopCommodity(shop_type, commodity_id);
        if (com == null)
        {
            return -1;
        }
        if (com.mHasCountCond == false)
        {
            return -1;
        }

        int has_buy_count = GetComodityHasBuyCount(shop_type, commodity_id);
        // With no VIP table, the flat mOtherBuyCount limit applies to everyone.
        if (com.mCanBuyCount.Count <= 0)
        {
            return com.mOtherBuyCount - has_buy_count;
        }

        //先不判断国服海外服，假设限购是根据全局来的
        if (mUserModule.mUserInfo.mVipLevel < com.mCanBuyCount.Count)
        {
            return com.mCanBuyCount[mUserModule.mUserInfo.mVipLevel].mCanBuyCount - has_buy_count;
        }

        return com.mOtherBuyCount - has_buy_count;
    }

    /// <summary>
    /// Item and arena commodities are static config, while mystic ones are looked up in the
    /// server-supplied list; unknown types log and return null.
    /// </summary>
    Commodity GetShopCommodity(ShopType type, int commodity_id)
    {
        switch (type)
        {
            case ShopType.ST_Item:
            case ShopType.ST_Arena:
                {
                    return mConfig.GetShopCommodity(type, commodity_id);
                }
            case ShopType.ST_Mystic:
                {
                    foreach (var commodity in mMysticCommodityInfo)
                    {
                        if (commodity.mId == commodity_id)
                        {
                            return commodity;
                        }
                    }
                    return null;
                }
            default:
                {
                    LogWrapper.LogError("unknow shop type : " + type);
                    return null;
                }
        }
    }

    public int GetComodityHasBuyCount(ShopType shop_type, int commodity_id)
    {
        BuyCommodityInfo info = GetCommodityBuyInfo(shop_type, commodity_id);
        if(info == null)
        {
            return 0;
        }
        return info.mHasBuyCount;
    }

    public int GetCommodityHasTotalBuyCount(ShopType shop_type, int commodity_id)
    {
        BuyCommodityInfo info = GetCommodityBuyInfo(shop_type, commodity_id);
        if (info == null)
        {
            return 0;
        }
        return info.mTotalBuyCount;
    }

    /// <summary>
    /// Mystic returns the live list, which ProcessMysticCommodityInfo clears and refills in place.
    /// </summary>
    public List<Commodity> GetShopCommodityList(ShopType shop_type)
    {
        switch(shop_type)
        {
            case ShopType.ST_Mystic:
                return mMysticCommodityInfo;
        }
        return mConfig.GetShopCommodityList(shop_type);
    }

    /// <summary>
    /// Returns the first item-shop commodity, in config order, whose item template is an energy
    /// item, or null if there is none; the two methods below do the same for endurance and money
    /// items.
    /// </summary>
    public Commodity GetEnergyItemCommodity()
    {
        List<Commodity> all = mConfig.GetShopCommodityList(ShopType.ST_Item);
        foreach(var item in all)
        {
            if(item.mResourceType == ResourceType.RT_Item)
            {
                ItemTemplate temp = mItemModule.GetItemTemplate(item.mResourceId);
                if(temp != null && temp.mType == ItemType.IT_AddEnergy)
                {
                    return item;
                }
            }
        }
        return null;
    }

    public Commodity GetEnduranceItemCommodity()
    {
        List<Commodity> all = mConfig.GetShopCommodityList(ShopType.ST_Item);
        foreach (var item in all)
        {
            if (item.mResourceType == ResourceType.RT_Item)
            {
                ItemTemplate temp = mItemModule.GetItemTemplate(item.mResourceId);
                if (temp != null && temp.mType == ItemType.IT_AddEndurance)
                {
                    return item;
                }
            }
        }
        return null;
    }

    public Commodity GetMoneyItemCommodity()
    {
        List<Commodity> all = mConfig.GetShopCommodityList(ShopType.ST_Item);
        foreach (var item in all)
        {
            if (item.mResourceType == ResourceType.RT_Item)
            {
                ItemTemplate temp = mItemModule.GetItemTemplate(item.mResourceId);
                if (temp != null && temp.mType == ItemType.IT_AddMoney)
                {
                    return item;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 得到商品购买花费多少钱或多少货币
    /// </summary>
    /// <param name="commodity_id"></param>
    /// <param name="buy_count"></param>
    /// <returns></returns>
    public int GetCommodityBuyNeedMoney(ShopType shop_type, int commodity_id, int buy_count)
    {
        Commodity com = GetShopCommodity(shop_type, commodity_id);
        int has_buy = GetComodityHasBuyCount(shop_type, commodity_id);
        int total_need = 0;
        int continue_buy_count = has_buy + 1;
        int cur_buy_count = buy_count;
        while (cur_buy_count > 0)
        {
            bool has_price = false;
            foreach (var term in com.mPrice)
            {
                if (term.mCount == continue_buy_count)
                {
                    if (term.mPrice > 0)
                    {
                        has_price = true;
                        total_need = total_need + term.mPrice;
                    }
                    // Stops at the first tier matching the ordinal even when its price is 0, and
                    // such a unit then costs mOtherPrice.
                    break;
                }
            }
            if (has_price == false)
            {
                total_need = total_need + com.mOtherPrice;
            }
            cur_buy_count--;
            continue_buy_count++;
        }

        return total_need;
    }

    /// <summary>
    /// 界面显示的时候，用来计算 价格用这个函数
    /// </summary>
    /// <param name="shop_type"></param>
    /// <param name="commodity_id"></param>
    /// <returns></returns>
    public int GetCommodityBuyShowMoney(ShopType shop_type, int commodity_id)
    {
        Commodity com = GetShopCommodity(shop_type, commodity_id);
        if (com.mId != commodity_id)
        {
            LogWrapper.LogError("bug");
        }
        int has_buy = GetComodityHasBuyCount(shop_type, commodity_id);
        foreach (var term in com.mPrice)
        {
            if (term.mCount == has_buy + 1)
            {
                if (term.mPrice > 0)
                {
                    return term.mPrice;
                }
                return com.mOtherPrice;
            }
        }
        return com.mOtherPrice;
    }

    /// <summary>
    /// Returns null when nothing has been bought or recorded for the commodity, which callers read
    /// as a count of 0.
    /// </summary>
    BuyCommodityInfo GetCommodityBuyInfo(ShopType shop_type, int commodity_id)
    {
        switch(shop_type)
        {
            case ShopType.ST_Item:
                {
                    if (mItemShopBuyInfo.ContainsKey(commodity_id))
                    {
                        return mItemShopBuyInfo[commodity_id];
                    }
                    return null;
                }
            case ShopType.ST_Mystic:
                {
                    if (mMysticShopBuyInfo.ContainsKey(commodity_id))
                    {
                        return mMysticShopBuyInfo[commodity_id];
                    }
                    return null;
                }
            case ShopType.ST_Arena:
                {
                    if(mArenaShopBuyInfo.ContainsKey(commodity_id))
                    {
                        return mArenaShopBuyInfo[commodity_id];
                    }
                    return null;
                }
            default:
                {
                    LogWrapper.LogError("unknow shop type : " + shop_type);
                    return null;
                }
        }
    }

    /// <summary>
    /// 得到商店展示的东西
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public ShopShowInfo GetShopShopInfo(ShopType type)
    {
        return mConfig.GetShopShopInfo(type);
    }
    #region 查询商店购买情况
    /// <summary>
    /// Mystic and arena have their own request messages; every other shop type goes through the
    /// generic list request, which carries the shop type.
    /// </summary>
    public void SendQueryShopBuyInfoRequest(ShopType shop_type)
    {
        if(shop_type == ShopType.ST_Mystic)
        {
            SendQueryMysticShopInfoRequest();
        }
        else if(shop_type == ShopType.ST_Arena)
        {
            SendQueryArenaShopInfoRequest();
        }
        else
        {
            SendQueryOtherShopInfoRequest(shop_type);
        }        
    }

    void SendQueryOtherShopInfoRequest(ShopType shop_type)
    {
        Shop_GetCommoditiesListRequest req = new Shop_GetCommoditiesListRequest();
        req.shop_type = (int)shop_type;
        SendRequest(req);
    }

    void ProcessQueryShopBuyInfoResponse(int retCode, IExtensible retMsg)
    {
        Shop_GetCommoditiesListResponse res = retMsg as Shop_GetCommoditiesListResponse;
        // Records are rebuilt only on success, but the callback below runs on failure too and
        // receives the server's code.
        if (res.ret == (int)ErrorCode.OperateSucess)
        {
            // Clearing first is required because CreateBuyCommodityInfo uses Dictionary.Add, which
            // would throw on an id left from an earlier query.
            ClearShopBuyInfo((ShopType)res.shop_type);
            foreach (var info in res.comm_infos)
            {
                CreateBuyCommodityInfo((ShopType)res.shop_type, info.comm_id, info.purchse_count);               
            }
        }

        if (mOnQueryShopInfoCB != null)
        {
            mOnQueryShopInfoCB(res.ret, (ShopType)res.shop_type);
        }
    }

    void SendQueryMysticShopInfoRequest()
    {
        MysticShop_GetInfoRequest req = new MysticShop_GetInfoRequest();
        // Tells the server whether a mystic list is already held; an empty comms list in the reply
        // leaves the held list as it is.
        req.has_info = mHasInitMysticInfo ? 1 : 0;
        SendRequest(req);
    }

    void ProcessQueryMysticShopInfoResponse(int retCode, IExtensible retMsg)
    {
        MysticShop_GetInfoResponse res = retMsg as MysticShop_GetInfoResponse;
        // Purchase records are rebuilt from the server's list before the commodity list and
        // counters are updated.
        ClearShopBuyInfo(ShopType.ST_Mystic);
        foreach(var info in res.pur_comm_recs)
        {
            CreateBuyCommodityInfo(ShopType.ST_Mystic, info.comm_id, info.purchse_count);
        }
        ProcessMysticCommodityInfo(res.comms);
        // Today's purchase count, refresh time and refresh count are overwritten from the response
        // on every mystic query.
        mHasBuyMysticCount = res.today_buy_count;
        mLastRefreshTime = TimeUtil.ConvertServerTime((int)res.last_update_time);
        mCanRefreshCount = (int)res.refresh_count;
        if (mOnQueryShopInfoCB != null)
        {
            // The mystic and arena query handlers pass OperateSucess to the callback rather than a
            // code read from the response.
            mOnQueryShopInfoCB(ErrorCode.OperateSucess, ShopType.ST_Mystic);
        }
    }

    void ProcessMysticCommodityInfo(List<MysticShop_CommodityInfo> infos)
    {
        // An empty list keeps the current commodities and leaves mHasInitMysticInfo unchanged.
        if (infos.Count > 0)
        {
            mHasInitMysticInfo = true;
            mMysticCommodityInfo.Clear();
            int mystic_no = 0;
            foreach (var comm_info in infos)
            {
                Commodity commod = new Commodity();
                commod.mId = comm_info.commodity_id;
                // Every mystic commodity is limit-checked, and its whole price sits in
                // mOtherPrice, so each unit costs that flat price.
                commod.mHasCountCond = true;
                commod.mResourceType = (ResourceType)comm_info.resource_type;
                commod.mResourceId = (int)comm_info.resource_id;
                commod.mResourceCount = (int)comm_info.resource_count;
                commod.mMoneyType = (CurrencyType)comm_info.currency_type;
                commod.mOtherPrice =(int)comm_info.price;
                // mNo numbers the commodities 0, 1, 2 and so on in the order the server sent them.
                commod.mNo = mystic_no++;
                mMysticCommodityInfo.Add(commod);
            }
        }
    }

    #region 聚义堂商店
    void SendQueryArenaShopInfoRequest()
    {
        Arenashop_GetCommodityListRequest req = new Arenashop_GetCommodityListRequest();
        SendRequest(req);
    }

    void ProcessQueryArenaShopInfoResponse(int retCode, IExtensible retMsg)
    {
        Arenashop_GetCommodityListResponse res = retMsg as Arenashop_GetCommodityListResponse;
        ClearShopBuyInfo(ShopType.ST_Arena);
        foreach(var info in res.commodity_info)
        {
            // Arena records keep both the daily and the all-time purchase counts.
            CreateBuyCommodityInfo(ShopType.ST_Arena, (int)info.commodity_id, (int)info.day_buy_times, (int)info.total_buy_times);
        }
        if (mOnQueryShopInfoCB != null)
        {
            mOnQueryShopInfoCB(ErrorCode.OperateSucess, ShopType.ST_Arena);
        }
    }
    #endregion

    /// <summary>
    /// Shop types other than item, mystic and arena are ignored.
    /// </summary>
    void ClearShopBuyInfo(ShopType type)
    {
        switch(type)
        {
            case ShopType.ST_Item:
                {
                    mItemShopBuyInfo.Clear();
                    break;
                }
            case ShopType.ST_Mystic:
                {
                    mMysticShopBuyInfo.Clear();
                    break;
                }
            case ShopType.ST_Arena:
                {
                    mArenaShopBuyInfo.Clear();
                    break;
                }
        }
    }

    /// <summary>
    /// A negative bought count is stored as 0, and a total of -1 means no all-time count was given.
    /// Dictionary.Add throws if the id is already present, so callers clear or check first; for
    /// other shop types the record is returned but not stored.
    /// </summary>
    BuyCommodityInfo CreateBuyCommodityInfo(ShopType type, int commodity_id, int has_buy, int total_buy = -1)
    {
        BuyCommodityInfo info = new BuyCommodityInfo();
        info.mCommodityId = commodity_id;
        info.mHasBuyCount = has_buy >= 0 ? has_buy : 0;
        info.mTotalBuyCount = total_buy;
        switch(type)
        {
            case ShopType.ST_Item:
                {
                    mItemShopBuyInfo.Add(commodity_id, info);
                    break;
                }
            case ShopType.ST_Mystic:
                {
                    mMysticShopBuyInfo.Add(commodity_id, info);
                    break;
                }
            case ShopType.ST_Arena:
                {
                    mArenaShopBuyInfo.Add(commodity_id, info);
                    break;
                }
        }

        return info;
    }
    #endregion

    #region 购买商店商品
    /// <summary>
    /// Mystic purchases take no count, so one unit is bought per request.
    /// </summary>
    public void SendBuyCommodityRequest(ShopType shop_type, int comodity_id, int count)
    {
        if (shop_type == ShopType.ST_Mystic)
        {
            SendMysticShopCommodityRequest(comodity_id);
        }
        else if (shop_type == ShopType.ST_Arena)
        {
            SendBuyArenaShopCommodityRequest(comodity_id, count);
        }
        else
        {
            SendOtherShopBuyCommodityRequest(shop_type, comodity_id, count);
        }
    }

    void SendOtherShopBuyCommodityRequest(ShopType shop_type, int comodity_id, int count)
    {
        Shop_PurchseCommodityRequest req = new Shop_PurchseCommodityRequest();
        req.comm_id = comodity_id;
        req.pur_count = count;
        SendRequest(req);
    }

    void ProcessBuyCommodityResponse(int retCode, IExtensible retMsg)
    {
        Shop_PurchseCommodityResponse res = retMsg as Shop_PurchseCommodityResponse;
        if (res.ret == (int)ErrorCode.OperateSucess)
        {
            // The server's remaining balance replaces the local one instead of subtracting the
            // price on the client.
            mUserModule.SetCurrency((CurrencyType)res.currency_type, res.currency_left);
            mUserModule.ProceeRewardInfo(res.ins_item);
            BuyCommodityInfo info = GetCommodityBuyInfo((ShopType)res.shop_type, res.comm_id);
            if (info != null)
            {
                // Adds the quantity just bought to the existing record, or creates a record
                // holding that quantity.
                info.mHasBuyCount += (int)res.pur_count;
            }
            else
            {
                CreateBuyCommodityInfo((ShopType)res.shop_type, res.comm_id, (int)res.pur_count);
            }            
        }

        if (mOnBuyCommodityCB != null)
        {
            mOnBuyCommodityCB(res.ret, (ShopType)res.shop_type, res.comm_id);
        }
    }

    void SendMysticShopCommodityRequest(int comodity_id)
    {
        MysticShop_BuyCommodityRequest req = new MysticShop_BuyCommodityRequest();
        req.commodity_id = comodity_id;
        SendRequest(req);
    }

    void ProcessBuyMysticShopCommodityResponse(int retCode, IExtensible retMsg)
    {
        MysticShop_BuyCommodityResponse res = retMsg as MysticShop_BuyCommodityResponse;
        if(res.ret == (int)ErrorCode.OperateSucess)
        {
            // A mystic purchase can cost any of these three currencies, so all three balances are
            // set from the response.
            mUserModule.SetCurrency(CurrencyType.CT_Diamond, res.left_gold);
            mUserModule.SetCurrency(CurrencyType.CT_SoulRade, res.left_decomposed_soul);
            mUserModule.SetCurrency(CurrencyType.CT_Money, res.left_silver);
            mUserModule.ProceeRewardInfo(res.rewards);
            BuyCommodityInfo info = GetCommodityBuyInfo(ShopType.ST_Mystic, res.commodity_id);
            if (info != null)
            {
                // Each mystic request buys one unit, so the count goes up by exactly 1.
                info.mHasBuyCount += 1;
            }
            else
            {
                CreateBuyCommodityInfo(ShopType.ST_Mystic, res.commodity_id, 1);
            }
        }
        else if (res.ret == (int)ErrorCode.MS_CommodityNotExist)
        {
            // When the commodity no longer exists, the list the server sends back replaces the
            // held one, provided it is not empty.
            ProcessMysticCommodityInfo(res.comms);
        }

        if (mOnBuyCommodityCB != null)
        {
            mOnBuyCommodityCB(res.ret, ShopType.ST_Mystic, (int)res.commodity_id);
        }
    }

    #region 买聚义堂
    void SendBuyArenaShopCommodityRequest(int comodity_id, int count)
    {
        Arenashop_BuyCommodityRequest req = new Arenashop_BuyCommodityRequest();
        req.commodity_id = comodity_id;
        req.commodity_count = count;
        SendRequest(req);
    }

    void ProcessBuyArenaShopCommodityResponse(int retCode, IExtensible retMsg)
    {
        Arenashop_BuyCommodityResponse res = retMsg as Arenashop_BuyCommodityResponse;
        // Stays -1 when the purchase fails, and that is the id the callback then receives.
        int shop_id = -1;
        if(res.ret == (int)ErrorCode.OperateSucess)
        {
            mUserModule.SetCurrency((CurrencyType)res.currency_type, res.currency_left);
            mUserModule.ProceeRewardInfo(res.rewards);
            BuyCommodityInfo info = GetCommodityBuyInfo(ShopType.ST_Arena, (int)res.commodity_info.commodity_id);
            if(info != null)
            {
                // The server's day and total counts overwrite the record instead of adding to it.
                info.mHasBuyCount = (int)res.commodity_info.day_buy_times;
                info.mTotalBuyCount = (int)res.commodity_info.total_buy_times;
            }
            else
            {
                CreateBuyCommodityInfo(ShopType.ST_Arena,(int)res.commodity_info.commodity_id, (int)res.commodity_info.day_buy_times, (int)res.commodity_info.total_buy_times);
            }
            shop_id = (int)res.commodity_info.commodity_id;
        }

        if (mOnBuyCommodityCB != null)
        {
            mOnBuyCommodityCB(res.ret, ShopType.ST_Mystic, shop_id);
        }
    }  
    #endregion
    #endregion

    #region 神秘商店刷新
    /// <summary>
    /// The refresh type decides whether the server charges gold or the item given by item_id.
    /// </summary>
    public void SendRefreshMysticRequest(MysticRefreshType t, int item_id)
    {
        MysticShop_RefreshRequest req = new MysticShop_RefreshRequest();
        req.refresh_type = (int)t;
        req.item_id = item_id;
        SendRequest(req);
    }

    void ProcessRefreshMysticResponse(int retCode, IExtensible retMsg)
    {
        MysticShop_RefreshResponse res = retMsg as MysticShop_RefreshResponse;
        if(res.ret == (int)ErrorCode.OperateSucess)
        {
            // A refresh starts a new mystic list, so the old purchase records are dropped before
            // the new list is loaded.
            ClearShopBuyInfo(ShopType.ST_Mystic);
            ProcessMysticCommodityInfo(res.comms);
            mHasBuyMysticCount = res.today_buy_count;
            mLastRefreshTime = TimeUtil.ConvertServerTime((int)res.last_update_time);
            mCanRefreshCount = res.refresh_count;
            if(res.refresh_type == (int)ECommodityRefreshType.CRT_GOLD)
            {
                mUserModule.SetCurrency(CurrencyType.CT_Diamond, res.left_gold);
            }
            else if (res.refresh_type == (int)ECommodityRefreshType.CRT_ITEM)
            {
                // A remaining count of 0 or less removes the refresh item from the bag; otherwise
                // its count is set to the server's value.
                if (res.refresh_item_count <= 0)
                {
                    mItemModule.RemoveItemById(res.item_id);
                }
                else
                {
                    Item item = mItemModule.GetItemById(res.item_id);
                    if (item != null)
                    {
                        item.mCount = res.refresh_item_count;
                    }
                }
            }
        }

        if (mOnMysticShopRefreshCB != null)
        {
            mOnMysticShopRefreshCB(res.ret);
        }
    }
    #endregion

    public OnQueryShopInfoCB mOnQueryShopInfoCB { get; set; }
    public OnBuyCommodityCB mOnBuyCommodityCB { get; set; }
    public OnMysticShopRefreshCB mOnMysticShopRefreshCB { get; set; }

    #region 神秘商店
    public int mHasBuyMysticCount { get; set; }

    /// <summary>
    /// 上一次刷新时间
    /// </summary>
    public int mLastRefreshTime { get; set; }
    /// <summary>
    /// 可刷新次数
    /// </summary>
    public int mCanRefreshCount { get; set; }

    /// <summary>
    /// Adds one refresh up to a cap of 3 and always resets the last refresh time to now; at 3 the
    /// count stays 3 but the time still moves.
    /// </summary>
    public void AddMysticFreeRefresh()
    {
        if (mCanRefreshCount < 3)
        {
            mCanRefreshCount += 1;
        }
        mLastRefreshTime = TimeUtil.GetNowUnixTicks();
    }

    /// <summary>
    /// The ceiling on paid mystic refreshes comes from the player's current VIP level info.
    /// </summary>
    public int GetMaxBuyMysticRefreshCount()
    {
        VipInfo vipInfo = mUserModule.GetVipLevelInfo();
        return vipInfo.mMysticMaxCount;
    }

    public int GetGoldRefreshNeedMoney()
    {
        int v = 25;     //default
        return v;
    }

    /// <summary>
    /// Uses the configured level when the constant exists, and 16 when it does not.
    /// </summary>
    public int GetMysticOpenLevel()
    {
        ConstConfig constCfg = mUserModule.GetConstConfig(ConstType.CT_MysticShopLevel);
        if (constCfg != null)
        {
            return constCfg.mValue;
        }
        return 16;//default
    }
    #endregion

}
