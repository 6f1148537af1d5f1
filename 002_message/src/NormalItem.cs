/*
 * Ordinary item that exposes more template fields (star, description, link text and target,
 * mParam1) and allows at most mMaxUseCount to be used at once.
 */
using UnityEngine;

public class NormalItem : Item
{
    public NormalItem( ItemTemplate t, int count ): base( t, count )
    {

    }

    public string mName
    {
        get{ return mTemplate.mName; }
    }

    public int mStar
    {
        get{ return mTemplate.mStar; }
    }

    public string mHead
    {
        get{ return  mTemplate.mHead; }
    }

    public string mDesc
    {
        get{ return mTemplate.mDesc; }
    }

    public string mLinkDesc
    {
        get{ return mTemplate.mLinkDesc; }
    }

    public int mLinkUI
    {
        get{ return mTemplate.mLinkUI; }
    }

    public override int GetCanUseCount()
    {
        // Capped at 50, so a count of 70 allows 50 and a count of 12 allows 12.
        return mCount <= mMaxUseCount ? mCount : mMaxUseCount;
    }

    public int mParam1
    {
        get{ return mTemplate.mParam1; }
    }
}
