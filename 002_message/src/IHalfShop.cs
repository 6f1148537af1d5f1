/*
 * Holds a commodity list and settable begin and end times plus a can-buy flag. It sends query-all
 * and buy-by-id requests, each paired with a settable callback.
 */
using System.Collections.Generic;

public interface IHalfShop
{
    List<HalfShopCommodity> mHalfShopCommoditys { get;}

    int mBeginTime { get;  set; }

    int mEndTime { get;  set; }

    bool mHasCanBuyCommodity { get; set; }

    void SendQueryAllCommodityRequest();

    OnQueryAllCommodityCb mOnQueryAllCommodity { get; set; }

    void SendBuyCommodityRequest(int id);

    OnBuyCommodityCb mOnBuyCommodityCb { get; set; }
}
