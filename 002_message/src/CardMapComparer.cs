/*
 * Sorts CardMapVO entries by star descending, then quality descending, then templateId ascending,
 * so the highest-rated cards come first.
 */
using System;
using System.Collections;


class CardMapComparer : IComparer
{
    public CardMapComparer()
    {
    }

    public int Compare(object x, object y)
    {
        CardMapVO a = x as CardMapVO;
        CardMapVO b = y as CardMapVO;
        if (a.star == b.star)
        {
            if (a.qua == b.qua)
            {
                return a.templateId.CompareTo(b.templateId);
            }
            return -a.qua.CompareTo(b.qua);
        }
        return -a.star.CompareTo(b.star);
    }
}
