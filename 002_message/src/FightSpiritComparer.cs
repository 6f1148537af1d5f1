/*
 * Orders fight spirits for the bag list: nulls last, then spirits with an owner ahead of those
 * without, then by quality, level, experience, type, template id and id in turn.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FightSpiritComparer : IComparer<FightSpirit>
{
    /// <summary>
    /// true, the default, sorts each key descending and puts owned spirits first; false reverses
    /// both.
    /// </summary>
    private bool mOrder;
    public FightSpiritComparer(bool order = true)
    {
        this.mOrder = order;
    }
    public int Compare(FightSpirit x, FightSpirit y)
    {
        // A null compares greater, so nulls go to the end whatever mOrder is.
        if (x == null)
        {
            return 1;
        }
        if (y == null)
        {
            return -1;
        }

        // Owner precedence is flipped by mOrder, like the other keys.
        if (x.mOwner != null && y.mOwner == null)
        {
            return mOrder ? -1 : 1;
        }

        if (y.mOwner != null && x.mOwner == null)
        {
            return mOrder ? 1 : -1;
        }

        if (x.mQua == y.mQua)
        {
            if (x.mLevel == y.mLevel)
            {
                if (x.mExp == y.mExp)
                {
                    if (x.mFightSpiritType == y.mFightSpiritType)
                    {
                        if (x.mTemplate.mTemplateId == y.mTemplate.mTemplateId)
                        {
                            if (mOrder)
                            {
                                // Final tie-break on id; with mOrder true, the larger id comes
                                // first.
                                return -x.mId.CompareTo(y.mId);
                            }
                            else
                            {
                                return x.mId.CompareTo(y.mId);
                            }
                        }
                        else
                        {
                            return mOrder ? -x.mTemplate.mTemplateId.CompareTo(y.mTemplate.mTemplateId) : x.mTemplate.mTemplateId.CompareTo(y.mTemplate.mTemplateId);
                        }
                    }
                    else
                    {
                        if (mOrder)
                        {
                            return -((int)x.mFightSpiritType).CompareTo((int)y.mFightSpiritType);
                        }
                        else
                        {
                            return ((int)x.mFightSpiritType).CompareTo((int)y.mFightSpiritType);
                        }
                    }
                }
                else
                {
                    if (mOrder)
                    {
                        return -x.mExp.CompareTo(y.mExp);
                    }
                    else
                    {
                        return x.mExp.CompareTo(y.mExp);
                    }
                }

            }
            else
            {
                if (mOrder)
                {
                    return -x.mLevel.CompareTo(y.mLevel);
                }
                else
                {
                    return x.mLevel.CompareTo(y.mLevel);
                }
            }
        }
        else
        {
            if (mOrder)
            {
                // Example with mOrder true: qualities 5 and 3 give -(5.CompareTo(3)) = -1, so the
                // quality 5 spirit comes first.
                return -x.mQua.CompareTo(y.mQua);
            }
            else
            {
                return x.mQua.CompareTo(y.mQua);
            }
        }
    }
}
