/*
 * Config row for one arena shop item: what resource it grants and how many, its price, the level
 * needed, and its daily and total buy limits.
 */
using UnityEngine;

[System.Serializable]
public class ArenaShopCommodity
{
	public int          mId;
	public int          mNo;
	public ResourceType mResourceType;
	public int          mResourceId;
	public int          mResourceCount = 1;
	public int          mPrice;
	public int          mNeedLevel;
	public int          mDayBuyLimit;
	public int          mTotalBuyLimit;
}
