/*
 * Pairs one configured activity template with the values that change for a player: remaining
 * attempts, purchases made and an open flag. The configured properties read straight through to
 * the stored template. The next purchase price is derived from the purchase count.
 */
using System;

#region 活动本

public class ActivityDuplicate
{
    public ActivityDuplicate(ActivityDuplicateTemplate t)
    {
        mTemplate = t;
        // Starts with the full daily free count and open. mHasBuyCount keeps the int default of
        // zero until it is set.
        mRemainCount = t.mDayFreeCount;
        mIsOpen = true;
    }

    #region 配制表数据
    public ActivityDupliacteType mDuplicateId
    {
        get { return mTemplate.mDuplicateId; }
    }
    public string mName
    {
        get { return mTemplate.mName; }
    }
    public string mAvatar
    {
        get { return mTemplate.mAvatar; }
    }
    public string mDesc
    {
        get { return mTemplate.mDesc; }
    }
    public string mNoOpenDesc
    {
        get { return mTemplate.mNoOpenDesc; }
    }
    public int mDayFreeCount
    {
        get { return mTemplate.mDayFreeCount; }
    }
    public int mNeedLevel
    {
        get { return mTemplate.mNeedLevel; }
    }
    public string mFightScene
    {
        get { return mTemplate.mFightScene;}
    }
    #endregion
    #region 数据下发
    public int mRemainCount
    {
        get;
        set;
    }
    public int mHasBuyCount
    {
        get;
        set;
    }
    public int mBuyNeedMoney
    {
        get 
        {
            // The price is indexed by purchases already made, and mOtherPrice is used past the end
            // of the list. With prices [10, 20, 50] and other price 100: 0 bought gives 10, 2
            // gives 50, and 3 or more gives 100. A negative count would throw.
            if (mTemplate.mBuyPrices.Count <= mHasBuyCount)
                return mTemplate.mOtherPrice;

            return mTemplate.mBuyPrices[mHasBuyCount];
        }
    }
    public bool mIsOpen
    {
        get;
        set;
    }
    #endregion

    private ActivityDuplicateTemplate mTemplate;
}

#endregion
