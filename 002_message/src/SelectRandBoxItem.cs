/*
 * Select reward box that can use its whole stack and exposes the template's list of selectable
 * rewards.
 */
using UnityEngine;
using System.Collections.Generic;

public class SelectRandBoxItem : NormalItem
{
    public SelectRandBoxItem( ItemTemplate t, int count )
        : base( t, count )
    {
        
    }
    
    public override int GetCanUseCount()
    {
        return mCount;
    }

    public List< SelectRewardBoxRewardInfo > mSelectRewards
    {
        get
        {
            return mTemplate.mSelectRewards;
        }
    }
}
