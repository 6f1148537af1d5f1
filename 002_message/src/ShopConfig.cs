/*
 * Builds shop lookup tables from game config and serves commodity lists, single commodities and
 * display info by shop type. Init must run before any getter. Item commodities are stored as
 * given. Arena commodities are converted into Commodity objects priced in honor. Each index
 * dictionary maps a commodity id to its position in the matching list.
 */
using System.Collections.Generic;

public class BuyCommodityInfo
{
    public int mCommodityId { get; set; }
    public int mHasBuyCount { get; set; }
    public int mTotalBuyCount { get; set; }
}

public class ShopConfig
{
    //商品配置数据
    Dictionary<int, int> mItemShopCommoditysIndex;
    List<Commodity> mItemShopCommoditys;
    Dictionary<int, int> mArenaShopCommoditysIndex;
    List<Commodity> mArenaShopCommoditys;
    Dictionary<int, ShopShowInfo> mShopShowInfo;

    public void Init(GameConfigData config)
    {
        // Dictionary.Add throws on a duplicate key, so two commodities sharing an id, or two
        // display entries for one shop type, make Init fail.
        mItemShopCommoditysIndex = new Dictionary<int, int>();
        mItemShopCommoditys = new List<Commodity>();
        mShopShowInfo = new Dictionary<int, ShopShowInfo>();

        mArenaShopCommoditys = new List<Commodity>();
        mArenaShopCommoditysIndex = new Dictionary<int, int>();

        for (int i = 0; i < config.shop_template.mItemCommodity.Count; ++i)
        {
            mItemShopCommoditysIndex.Add(config.shop_template.mItemCommodity[i].mId, i);
            mItemShopCommoditys.Add(config.shop_template.mItemCommodity[i]);
        }

        foreach (ShopShowInfo info in config.shop_template.mShop)
        {
            mShopShowInfo.Add((int)info.mShopType, info);
        }

        for (int i = 0; i < config.arena_shop_template.mCommoditys.Count; ++i)
        {
            ArenaShopCommodity a_c = config.arena_shop_template.mCommoditys[i];
            mArenaShopCommoditysIndex.Add(a_c.mId, i);
            Commodity commodity = new Commodity();
            commodity.mId = a_c.mId;
            commodity.mNo = a_c.mNo;
            commodity.mMoneyType = CurrencyType.CT_Honor;
            // The arena price goes into mOtherPrice while mPrice stays empty, so mIncreasePrice is
            // always false for arena commodities.
            commodity.mOtherPrice = a_c.mPrice;
            commodity.mResourceType = a_c.mResourceType;
            commodity.mResourceId = a_c.mResourceId;
            // Only a positive daily limit turns on the count condition. For example, a limit of 3
            // gives mHasCountCond true and mOtherBuyCount 3. A limit of 0 keeps the defaults of
            // false and 1.
            if (a_c.mDayBuyLimit > 0)
            {
                commodity.mHasCountCond = true;
                commodity.mOtherBuyCount = a_c.mDayBuyLimit;
            }
            commodity.mNeedLevel = a_c.mNeedLevel;
            commodity.mTotalCount = a_c.mTotalBuyLimit;
            mArenaShopCommoditys.Add(commodity);
        }
    }

    /// <summary>
    /// Returns the stored list itself, so a caller that changes it also changes the config. Unknown
    /// types are logged and give null.
    /// </summary>
    public List<Commodity> GetShopCommodityList(ShopType type)
    {
        switch (type)
        {
            case ShopType.ST_Item:
                {
                    return mItemShopCommoditys;
                }
            case ShopType.ST_Arena:
                {
                    return mArenaShopCommoditys;
                }
            default:
                LogWrapper.LogError("unknow shop type : " + type);
                return null;
        }
    }

    public Commodity GetShopCommodity(ShopType type, int commodity_id)
    {
        switch (type)
        {
            case ShopType.ST_Item:
                {
                    // An id missing from the index makes the dictionary indexer throw
                    // KeyNotFoundException rather than return null.
                    return mItemShopCommoditys[mItemShopCommoditysIndex[commodity_id]];
                }
            case ShopType.ST_Arena:
                {
                    return mArenaShopCommoditys[mArenaShopCommoditysIndex[commodity_id]];
                }
        }

        LogWrapper.LogError("unknow shop type : " + type);
        return null;
    }

    public ShopShowInfo GetShopShopInfo(ShopType type)
    {
        // Throws KeyNotFoundException for a shop type with no display entry in the template.
        return mShopShowInfo[(int)type];
    }
}
