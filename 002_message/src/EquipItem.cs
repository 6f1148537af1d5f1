/*
 * Presents an equipment chip as a card. It keeps the equipment template for quality, star, head
 * and compose data, and keeps the user module for the level cap. Level, experience, power, limit
 * level and upgrade experience are fixed values. The explicit ICard members forward to the
 * matching Item members. Name comes from the item template, while the head icon comes from the
 * equipment template.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipItem : ChipItem,ICard
{
    public EquipItem( ItemTemplate t, int count, EquipTemplate equip, IPve pveModule, IUser userModule, ICardView cardViewModule ) : base( t, count, cardViewModule )
    {
        mEquip = equip;
        mUserModule = userModule;
    }

    public EquipTemplate mEquip { get; private set; }


    #region ICard
    /// <summary>
    /// Path prefix joined with mHead to locate the equipment icon.
    /// </summary>
    public string mPreHead
    {
        get
        {
            return "UI/EquipmentIcon/";
        }
    }


    public bool IsHighQua
    {
        get
        {
            // Quality is judged on the equipment scale, not the general scale.
            return ModuleUtility.IsHighQuality( mEquip.mQua, QualityType.equip );
        }
    }

    

    public string mName
    {
        get
        {
            return mTemplate.mName;
        }
        
    }
    
    public int mStar 
    { 
        get 
        {
            return mEquip.mStar;
        }
    }

    public int mLevel
    {
        get
        {
            return 1;
        }
    }

    public int mExp
    {
        get
        {
            return 0;
        }
    }

    public CardType mCardType
    {
        get
        {
            return CardType.CT_EquipChip;
        }
    }

    /// <summary>
    /// The cap tracks the player's level, for example user level 15 gives 30.
    /// </summary>
    public int GetMaxLevel()
    {
        return mUserModule.mUserInfo.mLevel * 2;
    }

    public int GetLevelUpgradeExp()
    {
        return 0;
    }

    public int GetLimitLevel()
    {
        return 0;
    }
    
    public int mQua
    {
        get
        {
            return mEquip.mQua;
        }
    }
    
    public string mHead 
    {
        get
        {
            return mEquip.mHead;
        }
    }

    public int GetPower()
    {
        return 0;
    }

    /// <summary>
    /// The explicit ICard members below return the values Item already exposes, so the interface
    /// and the class report the same id, sale data and new flag.
    /// </summary>
    int ICard.mId
    {
        get
        {
            return mId;
        }
    }

    bool ICard.mCanSell
    {
        get
        {
            return mCanSell;
        }
    }

    int ICard.mSellingPrice
    {
        get
        {
            return mSellingPrice;
        }
    }
    
    bool ICard.mIsNew
    {
        get
        {
            return mIsNew;
        }
        set
        {
            mIsNew = value;
        }
    }

    #endregion ICard

    #region Item


    public override int GetCanUseCount()
    {
        return 0;
    }

    IUser mUserModule;
    #endregion Item

    #region ChipItem

    /// <summary>
    /// Returns null when no equipment template was given. Otherwise it returns the template's
    /// current attribute list.
    /// </summary>
    public List< AttrShowAddValue > GetEquipCurShowAttrInfo()
    {
        if ( mEquip == null )
        {
            return null;
        }
        return mEquip.GetEquipCurShowAttrInfo();
    }

    #endregion ChipItem

    /// <summary>
    /// Reads the compose count from the equipment template.
    /// </summary>
    public override int GetComposeCount()
    {
        return mEquip.mComposeCount;
    }


}
