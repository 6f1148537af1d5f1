/// <summary>
/// Wraps a GoldBoxTemplate for the shop: every property except mHasBuyCount reads straight through
/// to the template, so the template must not be null and config changes show up at once.
/// mHasBuyCount is the only state the box owns. ChargeModule sets it from the charge info and
/// charge result responses, and GetGoldBoxGiveGold uses it to choose the first-purchase cash bonus
/// (count 0) or the repeat bonus. mIsFirst marks boxes that qualify for the first-charge
/// multiplier.
/// </summary>
public class GoldBox
{
    private GoldBoxTemplate mTemplate;
    public GoldBox(GoldBoxTemplate t)
    {
        mTemplate = t;
    }

    public int mId
    {
        get
        {
            return mTemplate.mId;
        }
    }

    public string mName
    {
        get
        {
            return mTemplate.mName;
        }
    }

    public ChargePlatformType mPlatformType
    {
        get
        {
            return mTemplate.mPlatformType;
        }
    }

    public bool mRecommend
    {
        get
        {
            return mTemplate.mRecommend;
        }
    }

    public int mNeedRmb
    {
        get
        {
            return mTemplate.mNeedRmb;
        }
    }

    public float mShowNeedMoney
    {
        get
        {
            return mTemplate.mShowNeedMoney;
        }
    }

    public int mGold
    {
        get
        {
            return mTemplate.mGold;
        }
    }

    public int mFirstCash
    {
        get
        {
            return mTemplate.mFirstCash;
        }
    }

    public int mOtherCash
    {
        get
        {
            return mTemplate.mOtherCash;
        }
    }

    public string mIosCommodityId
    {
        get
        {
            return mTemplate.mIosCommodityId;
        }
    }

    public string mAndroidCommodityId
    {
        get
        {
            return mTemplate.mAndroidCommodityId;
        }
    }

    public int mHasBuyCount { get; set; }

    public bool mIsFirst
    {
        get
        {
            return mTemplate.mIsFirst;
        }
    }
}
