/*
 * Supplies two sort orders for list views, one for Treasure items and one for MagicWeapon items.
 * Each comparer walks a chain of keys and moves to the next key only when the current one is
 * equal. The chain ends at mId, so two items with different ids never compare equal. The order
 * flag given at construction flips the sign of every step together.
 */
using ArtSharedDll;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

class TreasureComparer2 : IComparer<Treasure>
{
    bool mOrder;
    public TreasureComparer2(bool order = true)
    {
        mOrder = order;
    }
    public int Compare(Treasure x, Treasure y)
    {
        //true 阶级由大到小
        if(x.mQua== y.mQua)
        {
            if (x.mTreasureType == y.mTreasureType)
            {
                if (x.mLevel == y.mLevel)
                {
                    if (x.mRefineLevel == y.mRefineLevel)
                    {
                        if (x.mTemplateId == y.mTemplateId)
                        {
                            return mOrder ? -x.mId.CompareTo(y.mId) : x.mId.CompareTo(y.mId);
                        }
                        return mOrder ? -x.mTemplateId.CompareTo(y.mTemplateId) : x.mTemplateId.CompareTo(y.mTemplateId);
                    }
                    return mOrder ? -x.mRefineLevel.CompareTo(y.mRefineLevel) : x.mRefineLevel.CompareTo(y.mRefineLevel);
                }
                return mOrder ? -x.mLevel.CompareTo(y.mLevel) : x.mLevel.CompareTo(y.mLevel);
            }
            // Unlike the other keys, the type key runs ascending when mOrder is true. With true,
            // type 1 sorts before type 3, while quality, level, refine level, template id and id
            // all sort from high to low.
            return  mOrder? ((int)x.mTreasureType).CompareTo((int)y.mTreasureType) : -((int)x.mTreasureType).CompareTo((int)y.mTreasureType);

        }
        // Quality is the outermost key. With mOrder true, a quality 5 treasure precedes a quality
        // 3 one whatever its other fields hold.
        return mOrder ? -x.mQua.CompareTo(y.mQua) : x.mQua.CompareTo(y.mQua);
    }

}


class MagiceWeaponComparer2 : IComparer<MagicWeapon>
{
    bool mOrder;

    public MagiceWeaponComparer2(bool order = true)
    {
        mOrder = order;
    }

    /// <summary>
    /// 基本排序法
    /// 装备优先    品质-》综合战力-》等级-》模板id-》id
    /// </summary>
    public int Compare(MagicWeapon x, MagicWeapon y)
    {
        // An owned weapon always sorts before an unowned one when mOrder is true, because
        // returning -1 places x first. The rest of the chain is only reached when both have an
        // owner or neither does.
        if (x.mOwner != null && y.mOwner == null)
        {
            return mOrder ? -1 : 1;
        }
        if (y.mOwner != null && x.mOwner == null)
        {
            return mOrder ? 1 : -1;
        }

        if (x.mOwner != null && y.mOwner != null)
        {
            // Among owned weapons, an owner with a grid index of 0 or above sorts ahead of one
            // with a negative index. If both indexes fall on the same side, the general chain
            // decides.
            if (x.mOwner.mGridIndex >= 0 && y.mOwner.mGridIndex < 0)
            {
                return mOrder ? -1 : 1;
            }
            if (y.mOwner.mGridIndex >= 0 && x.mOwner.mGridIndex < 0)
            {
                return mOrder ? 1 : -1;
            }
            return OtherComparer(x, y);
        }

        return OtherComparer(x, y);
    }


    /// <summary>
    /// Orders by quality, then GetPower, then level, then template id, then id, with each key high
    /// to low when mOrder is true.
    /// </summary>
    private int OtherComparer(MagicWeapon x, MagicWeapon y)
    {
        if (x.mQua == y.mQua)
        {
            if (x.GetPower() == y.GetPower())
            {
                if (x.mLevel == y.mLevel)
                {
                    if (x.mTemplate.mTemplateId == y.mTemplate.mTemplateId)
                    {
                        return mOrder ? -x.mId.CompareTo(y.mId) : x.mId.CompareTo(y.mId);
                    }
                    return mOrder ? -x.mTemplate.mTemplateId.CompareTo(y.mTemplate.mTemplateId) : x.mTemplate.mTemplateId.CompareTo(y.mTemplate.mTemplateId);
                }
                return mOrder ? -x.mLevel.CompareTo(y.mLevel) : x.mLevel.CompareTo(y.mLevel);
            }
            return mOrder ? -x.GetPower().CompareTo(y.GetPower()) : x.GetPower().CompareTo(y.GetPower());
        }
        return mOrder ? -x.mQua.CompareTo(y.mQua) : x.mQua.CompareTo(y.mQua);
    }
}
