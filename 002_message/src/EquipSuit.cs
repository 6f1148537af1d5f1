/*
 * Pairs a suit's base info with a worn-piece count that starts at zero and that any caller can
 * set.
 */
using UnityEngine;

//──────────────────────────────────────────────────
// 
// 功能描述：装备套装
//
//────────────────────────────────────────
public class EquipSuit
{
    public EquipSuit(EquipSuitInfo b)
    {
        mBase = b;
        mHasPutOnCount = 0;
    }

    public EquipSuitInfo mBase { get; private set; }

    public int mHasPutOnCount { get; set; }
}
