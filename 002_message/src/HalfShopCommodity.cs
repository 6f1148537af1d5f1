/*
 * Holds one half-price shop offer: id, VIP requirement, purchase limit, price, reward list and a
 * settable count of purchases made so far.
 */
using UnityEngine;
using System.Collections.Generic;
public class HalfShopCommodity
{
    public HalfShopCommodity( int id, int maxCanBuyCount, int price, int needVipLevel, List<DailyQuestResourceReward> rd ) 
    {
        mId = id;
        mMaxCanBuyCount = maxCanBuyCount;
        mRewards = rd;
        mPrice = price; 
        mNeedVipLevel = needVipLevel;
    }
    public int mId { get; private set; }
    public int mNeedVipLevel { get; private set; }
    public int mMaxCanBuyCount { get; private set; }
    public int mHasBuyCount { get; set; }
    public int mPrice { get; private set; }
    public List< DailyQuestResourceReward > mRewards { get; private set; }
}
