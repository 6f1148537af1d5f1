/// <summary>
/// Plain data object for one item-shop entry: display fields, price and currency, the purchase
/// limits read by the controller's sold-out check, shop type and hot-sale flag.
/// </summary>
public class PropShopItemVO
{
    public string mName;

    public int mId;

    public int mResourceId;

    public string mDesc;

    public int mStar;

    public int mQua;

    public int mOnePrice;

    public string mHeadUrl;

    public int mCanBuyCount;

    public int mTotalCount;

    public int mTotalCanBuyCount;

    public int mHaveCount;

    public int mCount;

    public CurrencyType payType;

    public int mOverCount;

    public ResourceType resourceType;
	
	public ShopType mShopType;

    public int maxOpenLevel;

    public bool mIncreasePrice;
	
    public bool mIsHotSale;
}
