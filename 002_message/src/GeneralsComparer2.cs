/*
 * Orders generals by quality, then level, then template id, then id, moving to the next key only
 * on a tie. With the default order true every key sorts descending; passing false makes every key
 * ascending, as UpdateMeterialLists in the furnace screen does.
 */
using System;
using System.Collections.Generic;

internal class GeneralsComparer2 : IComparer<GeneralsCard>
{
    private bool mOrder;
    public GeneralsComparer2(bool order = true)
    {
        mOrder = order;
    }
    public int Compare(GeneralsCard x, GeneralsCard y)
    {
        if (x.mQua == y.mQua)
        {
            if (x.mLevel == y.mLevel)
            {
                if (x.mTemplateId == y.mTemplateId)
                    return mOrder ? -x.mId.CompareTo(y.mId) : x.mId.CompareTo(y.mId);
                else
                    return mOrder ? -x.mTemplateId.CompareTo(y.mTemplateId) : x.mTemplateId.CompareTo(y.mTemplateId);
            }
            else
                return mOrder ? -x.mLevel.CompareTo(y.mLevel) : x.mLevel.CompareTo(y.mLevel);
        }
        else
            return mOrder ? -x.mQua.CompareTo(y.mQua) : x.mQua.CompareTo(y.mQua);                                    
    }
}
