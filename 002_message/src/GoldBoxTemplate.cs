/*
 * Plain serializable data for one gold box, which GoldBox wraps.
 */
using UnityEngine;

[System.Serializable]
public class GoldBoxTemplate
{
    public int mId;
    public string mName;
    public ChargePlatformType mPlatformType;
    public bool mRecommend;
    public float mShowNeedMoney;
    public int mNeedRmb;
    public int mGold;
    public int mFirstCash;
    public int mOtherCash;
    public string mIosCommodityId;
    public string mAndroidCommodityId;
    public bool mIsFirst;
}
