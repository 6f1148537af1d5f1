/*
 * Orders equipment by quality, then GetPower, then equipment type, then template id, then id,
 * checking each key only when all earlier ones tie. With the default order true, quality, power,
 * template id and id sort descending while equipment type sorts ascending; passing false reverses
 * every key.
 */
using System;
using System.Collections.Generic;

class EquipComparer2 : IComparer<Equip>
{
    private bool mOrder;
    public EquipComparer2(bool order = true)
    {
        mOrder = order;
    }

    public int Compare(Equip x, Equip y)
    {
        if (x.mQua == y.mQua)
        {
            if (x.GetPower() == y.GetPower())
            {
                if (x.mEquipType == y.mEquipType)
                {
                    if (x.mTemplateId == y.mTemplateId)
                        return mOrder ? -x.mId.CompareTo(y.mId) : x.mId.CompareTo(y.mId);
                    else
                        return mOrder ? -x.mTemplateId.CompareTo(y.mTemplateId) : x.mTemplateId.CompareTo(y.mTemplateId);
                }
                else
                    return mOrder ? x.mEquipType.CompareTo(y.mEquipType) : -x.mEquipType.CompareTo(y.mEquipType);
            }
            else
                return mOrder ? -x.GetPower().CompareTo(y.GetPower()) : x.GetPower().CompareTo(y.GetPower());
        }
        else
            return mOrder ? -x.mQua.CompareTo(y.mQua) : x.mQua.CompareTo(y.mQua);       
    }
}
