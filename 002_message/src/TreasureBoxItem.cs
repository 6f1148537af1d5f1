/*
 * Treasure box whose key template id is the template's mParam1. Its usable count is the smaller of
 * the capped box count and the number of keys of that template held. A box with no matching key in
 * the inventory can use none.
 */
using UnityEngine;
using System.Collections.Generic;

public class TreasureBoxItem : NormalItem
{
    IItem mItemModule;
    public TreasureBoxItem( ItemTemplate t, int count, IItem itemModule ) : base( t, count )
    {
        mItemModule = itemModule;
    }

    /// <summary>
    /// Returns -1 when no key is held. Otherwise it returns the key's id, which equals its template
    /// id.
    /// </summary>
    public int mTreasureBoxKeyId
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

    public int mTreasureBoxKeyTemplateId
    {
        get
        {
            return mTemplate.mParam1;
        }
    }

    public int mBoxCheckType
    {
        get
        {
            return mTemplate.mParam2;
        }
    }

    /// <summary>
    /// For example, 70 boxes cap at 50, and 30 matching keys give 30. With -1 no key matches, so
    /// the count stays 0.
    /// </summary>
    public override int GetCanUseCount()
    {
        int raw = base.GetCanUseCount();
        List< Item > list = mItemModule.GetItemListByType( ItemType.IT_TreasureBoxKey );
        int count = 0;
        foreach( Item item in list )
        {
            if ( item.mTemplateId == mTreasureBoxKeyId )
            {
                count = item.mCount;
                break;
            }
        }
        return raw <= count ? raw : count;
    }
}
