/*
 * Random reward box whose whole stack can be used, without the cap of 50.
 */
using UnityEngine;
public class RandRewardBoxItem : NormalItem
{
    public RandRewardBoxItem( ItemTemplate t, int count ) : base( t, count )
    {
        
    }

    public override int GetCanUseCount()
    {
        return mCount;
    }
}
