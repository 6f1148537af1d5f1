/*
 * Defines per-type package capacity settings and a runtime wrapper that tracks how many capacity
 * purchases were made. Capacity grows by a fixed five slots per purchase, and the price of the
 * next purchase is read from the template's price list by purchase count. The ScriptableObject at
 * the end stores the templates as a serialized asset.
 */
using UnityEngine;
using System.Collections.Generic;


[System.Serializable]
public class PackageTemplate
{
    public PackageType mType;
    public int mInitValue;
    public int mMaxAddCount;
    public List<int> mBuyMoney = new List<int>();


}

public class PackageInfo
{
    private const int OnceAddCapacity = 5;

    private PackageTemplate mTemplate;

    public PackageInfo(PackageTemplate t)
    {
        mHasBuyCount = 0;
        mTemplate = t;
    }

    public PackageType mPackageType
    {
        get { return mTemplate.mType; }
    }

    public int mMaxAddCount
    {
        get { return mTemplate.mMaxAddCount; }
    }

    public int mHasBuyCount { get; set; }

    public int GetBuyNeedMoney()
    {
        // Purchases beyond the end of the price list reuse the last price: with prices [10, 20,
        // 50] and 5 purchases made, the next one costs 50.
        if (mHasBuyCount >= mTemplate.mBuyMoney.Count)
        {
            return mTemplate.mBuyMoney[(mTemplate.mBuyMoney.Count - 1)];
        }

        return mTemplate.mBuyMoney[mHasBuyCount];
    }

    public int GetCapacity()
    {
        // Example: initial value 50 and 3 purchases give 50 + 5 * 3 = 65.
        return mTemplate.mInitValue + OnceAddCapacity * mHasBuyCount;
    }

    public int GetMaxCapacity()
    {
        // Same formula with the purchase cap: cap 10 gives 50 + 5 * 10 = 100.
        return mTemplate.mInitValue + OnceAddCapacity * mMaxAddCount;

    }
}

public class SerializePackageInfo : ScriptableObject
{
    public List<PackageTemplate> mInfos = new List<PackageTemplate>();
}
