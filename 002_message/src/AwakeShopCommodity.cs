/// <summary>
/// Holds one shop entry: which resource is offered and how many, which currency and price it costs,
/// a number field mNo defaulting to 0, and a bought flag. Every member is freely settable.
/// </summary>
public class AwakeShopCommodity
{
    public int mCommodityId
    {
        get;
        set;
    }

    public ResourceType mResourceType
    {
        get;
        set;
    }

    public int mResourceId
    {
        get;
        set;
    }

    public int mResourceCount
    {
        get;
        set;
    }

    public CurrencyType mCurrencyType
    {
        get;
        set;
    }

    public int mPrice
    {
        get;
        set;
    }

    public int mNo = 0;

    public bool mHasBuy
    {
        get;
        set;
    }
}
