/*
 * Orders generals for display. Mid-position generals are separated from the rest first. Next an
 * index decides, taken from the optional GetGeneralIndex delegate or from each card's mGridIndex.
 * Cards with equal indexes are compared by quality, power, star, position, template id and id.
 * With mOrder true most keys sort descending; false reverses every step except the one where both
 * indexes are positive.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Logic;

namespace Logic
{
	/// <summary>
	/// 武将排序
	/// </summary>
	internal class GeneralsComparer : IComparer<GeneralsCard>
	{		
        /// <summary>
        /// When null, each card's mGridIndex is used instead.
        /// </summary>
        GetGeneralIndex mGetGeneralIndex;
        bool mOrder;
		public GeneralsComparer(bool order = true,GetGeneralIndex getIndex = null)
		{
            mOrder = order;
            mGetGeneralIndex = getIndex;
		}

		/// <summary>
		/// Compares the specified x,y.
		/// </summary>
		/// <param name='x'>
		/// Left card
		/// </param>
		/// <param name='y'>
		/// Right card
		/// </param>
		public int Compare(GeneralsCard x, GeneralsCard y)
		{
            // With mOrder true a GPT_Mid card comes before any other card; with false it comes
            // after. Two mid cards fall through to the index checks.
            if (x.mPos == GeneralPositionType.GPT_Mid && y.mPos != GeneralPositionType.GPT_Mid)
            {
                return mOrder ? -1 : 1;
            }
            else if (y.mPos == GeneralPositionType.GPT_Mid && x.mPos != GeneralPositionType.GPT_Mid)
            {
                return mOrder ? 1 : -1;
            }


            int xGeneralIndex;
            int yGeneralIndex;
            if (mGetGeneralIndex != null)
            {
                 xGeneralIndex = mGetGeneralIndex(x);
                 yGeneralIndex = mGetGeneralIndex(y);
            }
            else
            {
                 xGeneralIndex = x.mGridIndex;
                 yGeneralIndex = y.mGridIndex;
            }

            // With equal indexes and mOrder true, higher quality comes first, then higher power,
            // higher star, lower mPos, higher template id and finally higher id.
            if (xGeneralIndex == yGeneralIndex)
            {
                if (x.mQua == y.mQua)
                {
                    if (x.GetPower() == y.GetPower())
                    {
                        if (x.mStar == y.mStar)
                        {
                            if (x.mPos == y.mPos)
                            {
                                if (x.mTemplateId == y.mTemplateId)
                                {
                                    return mOrder ? -x.mId.CompareTo(y.mId) : x.mId.CompareTo(y.mId);
                                }
                                else
                                {
                                    return mOrder ? -x.mTemplateId.CompareTo(y.mTemplateId) : x.mTemplateId.CompareTo(y.mTemplateId);
                                }
                            }
                            else
                            {

                                return mOrder ? x.mPos.CompareTo(y.mPos) : -x.mPos.CompareTo(y.mPos);
                            }
                        }
                        else
                        {
                            return mOrder ? -x.mStar.CompareTo(y.mStar) : x.mStar.CompareTo(y.mStar);
                        }
                    }
                    else
                    {
                        return mOrder ? -x.GetPower().CompareTo(y.GetPower()) : x.GetPower().CompareTo(y.GetPower());
                    }
                }
                else
                {
                    return mOrder ? -x.mQua.CompareTo(y.mQua) : x.mQua.CompareTo(y.mQua);
                }
            }
            else
            {
                if (xGeneralIndex > 0 && yGeneralIndex > 0)
                {
                    // When both indexes are positive the smaller one comes first in either mode,
                    // for example 2 before 5.
                    return mOrder ? xGeneralIndex.CompareTo(yGeneralIndex) : xGeneralIndex.CompareTo(yGeneralIndex);
                }
                else
                {
                    // When at least one index is 0 or less and mOrder is true, the larger index
                    // comes first, for example 3 before 0 and 0 before -1. With mOrder false the
                    // order is reversed.
                    return mOrder ? -xGeneralIndex.CompareTo(yGeneralIndex) : xGeneralIndex.CompareTo(yGeneralIndex);
                }
            }
		}
	}
}
