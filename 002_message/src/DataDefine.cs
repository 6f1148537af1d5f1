/*
 * Serializable data records for shop commodities and their tiered prices, per-VIP purchase caps,
 * reward entries and shop display info. A Commodity holds lists of CommodityPrice and
 * CommodityBuyCount, and mIncreasePrice compares those prices against mOtherPrice.
 */
using System.Collections.Generic;

#region 服务器数据段
[System.Serializable]
public class ResourceRewardInfo
{
    public ResourceType mResourceType;
    public int mId;
    public int mTemplateId;
    public int mCount;

    /// <summary>
    /// A new reward defaults to a count of 1, with mId and mTemplateId set to -1.
    /// </summary>
    public ResourceRewardInfo()
    {
        mCount = 1;
        mId = -1;
        mTemplateId = -1;
    }
}

[System.Serializable]
public class CommodityPrice
{
    public int mCount;
    public int mPrice;
}

[System.Serializable]
public class CommodityBuyCount
{
    public int mVipLevel;
    public int mCanBuyCount;
}

[System.Serializable]
public class Commodity
{
    //商品id
    public int mId;
    //商品序号
    public int mNo;
    //物品类型以及id
    public ResourceType mResourceType;
    public int mResourceId;
    public int mResourceCount = 1;
    //物品的价格(货币类型以及价格)
    public CurrencyType mMoneyType;
    public List<CommodityPrice> mPrice = new List<CommodityPrice>();
    //价格是否会递增
    public bool mIncreasePrice
    {
        get
        {
            // True as soon as any entry in mPrice differs from mOtherPrice, and false for an empty
            // list. For example, mOtherPrice 10 with prices 10 and 20 gives true.
            int first_price = mOtherPrice;
            foreach (CommodityPrice price in mPrice)
            {
                if (price.mPrice != first_price)
                {
                    return true;
                }
            }
            return false;
        }
    }
    //价格不递增时用到
    public int mOtherPrice;
    public int mNeedLevel = -1;
    public int mTotalCount = -1;
    //有购买次数限制
    public bool mHasCountCond = false;
    public List<CommodityBuyCount> mCanBuyCount = new List<CommodityBuyCount>();
    //没有vip等级之分的限制
    public int mOtherBuyCount = 1;

    public bool mIsHotSale = false;
}
#endregion

[System.Serializable]
public class ShopShowInfo
{
    public ShopType mShopType;
    public string mName;
    public string mPic;
    public List<string> mChats = new List<string>();
}
