/*
 * Represents a chip item and, at construction, links it to the card view whose template id equals
 * the item template's mParam1. It searches the general views for general chips and the equip views
 * for equip chips. For other types, or when nothing matches, mCardView stays null. The jump lists
 * are read through that view and are null when there is no view. Use and compose counts are zero
 * here, and subclasses override the compose count.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChipItem : Item
{
    public ChipItem( ItemTemplate t, int count, ICardView cardViewModule ) : base( t, count )
    {
        if ( t.mType == ItemType.IT_GeneralsChip )
        {
            foreach( CardViewGeneral generalView in cardViewModule.mGeneralsViewList )
            {
                // The first view whose template id matches wins, and the loop stops there.
                if ( generalView.mTemplate.mTemplateId == t.mParam1 )
                {
                    mCardView = generalView;
                    break;
                }
            }
        }
        else if ( t.mType == ItemType.IT_EquipChip ) 
        {
            foreach( CardViewEquip equipView in cardViewModule.mEquipViewList )
            {
                if ( equipView.mTemplate.mTemplateId == t.mParam1 )
                {
                    mCardView = equipView;
                    break;
                }
            }
        }
    }
    public override int GetCanUseCount()
    {
        return 0;
    }
    public List< PveJumpInfo > mJumpList
    {
        get
        {
            if ( mCardView != null )
            {
                return mCardView.mPveJumpInfo;
            }
            return null;
        }
    }

     public List< int > mSystemJumpInfo
    {
        get
        {
            if ( mCardView != null )
            {
                return mCardView.mTemplate.mSystemJumpInfo;
            }
            return null;
        }
    }

    /// <summary>
    /// Virtual so each chip subclass can report its own template's compose count.
    /// </summary>
    public virtual int GetComposeCount()
    {
        return 0;
    }
    public CardViewBase mCardView { get; private set; }
}
