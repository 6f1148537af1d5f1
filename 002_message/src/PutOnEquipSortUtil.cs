/*
 * Comparers for sorting equipment, magic weapons, treasures and fight spirits in the order used
 * when putting them on. Each one sorts by quality descending, then by its own strength fields
 * descending, and falls back to ascending template id or type, then ascending mId, so items that
 * match on every field still get a fixed order. They are used through IComparer<T>, for example by
 * List<T>.Sort.
 */
using System;
using System.Collections.Generic;

internal class PutOnEquipItemComparer : IComparer<Equip>
{
    public PutOnEquipItemComparer()
    {
    }

    /// <summary>
    /// Order: quality, level and GetPower descending, then template id and mId ascending.
    /// </summary>
    public int Compare(Equip x, Equip y)
    {
        if (x.mQua == y.mQua)
        {
            if (x.mLevel == y.mLevel)
            {
                if (x.GetPower() == y.GetPower())
                {
                    if (x.mTemplateId == y.mTemplateId)
                    {
                        return x.mId.CompareTo(y.mId);
                    }
                    return x.mTemplateId.CompareTo(y.mTemplateId);
                }
                // Negating the comparison puts the higher value first; with powers 500 and 300,
                // -(500.CompareTo(300)) is -1, so the 500 item sorts ahead.
                return -x.GetPower().CompareTo(y.GetPower());
            }
            return -x.mLevel.CompareTo(y.mLevel);
        }
        return -x.mQua.CompareTo(y.mQua);
    }
}

internal class PutOnMagicWeaponItemComparer : IComparer<MagicWeapon>
{
    public PutOnMagicWeaponItemComparer()
    {
    }

    /// <summary>
    /// Same as the equipment order without the level step: quality and GetPower descending, then
    /// template id and mId ascending.
    /// </summary>
    public int Compare(MagicWeapon x, MagicWeapon y)
    {
        if (x.mQua == y.mQua)
        {
            if (x.GetPower() == y.GetPower())
            {
                if (x.mTemplate.mTemplateId == y.mTemplate.mTemplateId)
                {
                    return x.mId.CompareTo(y.mId);
                }
                return x.mTemplate.mTemplateId.CompareTo(y.mTemplate.mTemplateId);
            }
            return -x.GetPower().CompareTo(y.GetPower());
        }
        return -x.mQua.CompareTo(y.mQua);
    }
}

internal class PutOnTreasureComparer : IComparer<Treasure>
{
    public PutOnTreasureComparer()
    {
    }

    /// <summary>
    /// Treasures compare refine level where the others compare power: quality, level and
    /// mRefineLevel descending, then template id and mId ascending.
    /// </summary>
    public int Compare(Treasure x, Treasure y)
    {
        if (x.mQua == y.mQua)
        {
            if (x.mLevel == y.mLevel)
            {
                if (x.mRefineLevel == y.mRefineLevel)
                {
                    if (x.mTemplate.mTemplateId == y.mTemplate.mTemplateId)
                    {
                        return x.mId.CompareTo(y.mId);
                    }
                    return x.mTemplate.mTemplateId.CompareTo(y.mTemplate.mTemplateId);
                }
                return -x.mRefineLevel.CompareTo(y.mRefineLevel);
            }
            return -x.mLevel.CompareTo(y.mLevel);
        }
        return -x.mQua.CompareTo(y.mQua);
    }
}

internal class PutOnFightSpiritComparer : IComparer<FightSpirit>
{
    public PutOnFightSpiritComparer()
    {
    }

    /// <summary>
    /// After quality and power descending, fight spirits group by type, then put more experience
    /// first, and end with mId ascending.
    /// </summary>
    public int Compare(FightSpirit x, FightSpirit y)
    {
        if (x.mQua == y.mQua)
        {
            if (x.GetPower() == y.GetPower())
            {
                if (x.mFightSpiritType == y.mFightSpiritType)
                {
                    if (x.mExp == y.mExp)
                    {
                        return x.mId.CompareTo(y.mId);
                    }
                    return -x.mExp.CompareTo(y.mExp);
                }
                // Types are compared by their underlying int values in ascending order, with no
                // negation.
                return ((int)x.mFightSpiritType).CompareTo((int)y.mFightSpiritType);
            }
            return -x.GetPower().CompareTo(y.GetPower());
        }
        return -x.mQua.CompareTo(y.mQua);
    }
}
