/*
 * Declares the shop. Per-shop commodity lists and buy counts are kept, and prices come in a shown
 * amount and a needed amount for a given count. The mystic shop has settable refresh counters.
 * Query, buy and mystic refresh requests each have a settable callback.
 */
using System.Collections.Generic;
using message;

public interface IShop
{
    /// <summary>
    /// This and the next two methods all take a shop type and a commodity id, and each returns its
    /// own kind of count.
    /// </summary>
    int GetComodityBuyCount(ShopType shop_type, int commodity_id);

    int GetComodityHasBuyCount(ShopType shop_type, int commodity_id);

    int GetCommodityHasTotalBuyCount(ShopType shop_type, int commodity_id);

    List<Commodity> GetShopCommodityList(ShopType shop_type);

    Commodity GetEnergyItemCommodity();

    Commodity GetMoneyItemCommodity();

    Commodity GetEnduranceItemCommodity();

    /// <summary>
    /// Takes no count, unlike GetCommodityBuyNeedMoney, which prices a given buy_count.
    /// </summary>
    int GetCommodityBuyShowMoney(ShopType shop_type, int commodity_id);

    int GetCommodityBuyNeedMoney(ShopType shop_type, int commodity_id, int buy_count);

    ShopShowInfo GetShopShopInfo(ShopType type);

    void SendQueryShopBuyInfoRequest(ShopType shop_type);

    void SendBuyCommodityRequest(ShopType shop_type, int comodity_id, int count);

    /// <summary>
    /// MysticRefreshType picks the refresh kind, and item_id names an item to use for it.
    /// </summary>
    void SendRefreshMysticRequest(MysticRefreshType t, int item_id);
    OnQueryShopInfoCB mOnQueryShopInfoCB { get; set; }

    OnBuyCommodityCB mOnBuyCommodityCB { get; set; }

    OnMysticShopRefreshCB mOnMysticShopRefreshCB { get; set; }

    int mHasBuyMysticCount { get; set; }

    int mLastRefreshTime { get; set; }

    int  mCanRefreshCount { get; set; }

    void AddMysticFreeRefresh();

    int GetMaxBuyMysticRefreshCount();

    int GetGoldRefreshNeedMoney();

    int GetMysticOpenLevel();
}
