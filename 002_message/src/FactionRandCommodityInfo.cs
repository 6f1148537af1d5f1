/*
 * Holds one shop entry's resource, the contribution it needs, and its remaining and used purchase
 * counts. All of them can be set freely.
 */
using UnityEngine;

public class FactionRandCommodityInfo
{
    public int mCommodityId { get; set; }

    public ResourceType mResourceType { get; set; }

    public int mResourceId { get; set; }

    public int mResourceCount { get; set; }

    public int mNeedContribute { get; set; }

    public int mRemainBuyCount { get; set; }

    public int mHasBuyCount { get; set; }
}
