/*
 * Treasure box key, the counterpart of TreasureBoxItem. The box template id is the template's
 * mParam1. The usable count is the smaller of the capped key count and the number of matching
 * boxes held.
 */
using UnityEngine;
using System.Collections.Generic;

public class TreasureBoxKeyItem : NormalItem
{
    IItem mItemModule;
    public TreasureBoxKeyItem( ItemTemplate t, int count, IItem itemModule) : base( t,count )
    {
        mItemModule = itemModule;
    }

    /// <summary>
    /// Returns -1 when no box is held. Otherwise it returns the box's id, which equals its template
    /// id.
    /// </summary>
    public int mTreasureBoxId
    {
        get
        {
            Item item = mItemModule.GetItemByTemplateId( mTemplate.mParam1 );
            if ( item == null )
            {
                return -1;
            }
            return item.mId;
        }
    }

    public int mTreasureBoxTemplateId
    {
        get
        {
            return mTemplate.mParam1;
        }
    }

    /// <summary>
    /// For example, 20 keys and 8 matching boxes give 8. Without a matching box the count is 0.
    /// </summary>
    public override int GetCanUseCount()
    {
        int raw = base.GetCanUseCount();
        List< Item > list = mItemModule.GetItemListByType( ItemType.IT_TreasureBox );
        int count = 0;
        foreach( Item item in list )
        {
            if ( item.mTemplateId == mTreasureBoxId )
            {
                count = item.mCount;
                break;
            }
        }
        return raw <= count ? raw : count;
    }
}
