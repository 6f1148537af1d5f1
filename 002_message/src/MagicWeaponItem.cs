/*
 * Presents a magic weapon chip as a card. Star, quality, head and compose count come from the
 * magic weapon template. Level, experience, power and level caps are fixed values. The explicit
 * ICard members forward to the Item members. The inherited mCardView is set only when the item
 * template's type is a general or equip chip.
 */
using UnityEngine;

public class MagicWeaponItem : ChipItem,ICard
{
    public MagicWeaponItem( ItemTemplate t, int count, MagicWeaponTemplate magicWeaponTemplate, IPve pveModule, ICardView cardViewModule ) : base( t, count, cardViewModule )
    {
        mMagicWeapon = magicWeaponTemplate;
    }

    public MagicWeaponTemplate mMagicWeapon { get; private set; }


    #region ICard
    public string mPreHead
    {
        get
        {
            // Uses the same head icon folder as general chips, not the equipment icon folder.
            return "UI/HeadIcon/";
        }
    }


    public bool IsHighQua
    {
        get
        {
            // Quality is judged on the equipment scale.
            return ModuleUtility.IsHighQuality( mMagicWeapon.mQua, QualityType.equip );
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
            return mMagicWeapon.mStar;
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
            return CardType.CT_MagicWeaponChip;
        }
    }

    public int GetMaxLevel()
    {
        return 0;
    }

    public int GetLimitLevel()
    {
        return 0;
    }

    public int GetLevelUpgradeExp()
    {
        return 0;
    }
    
    public int mQua
    {
        get
        {
            return mMagicWeapon.mQua;
        }
    }
    
    public string mHead 
    {
        get
        {
            // The head icon comes from the magic weapon template, not the item template.
            return mMagicWeapon.mHead;
        }
    }

    public int GetPower()
    {
        return 0;
    }

    /// <summary>
    /// The explicit ICard members below return the values Item already provides.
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

    /// <summary>
    /// Reads the compose count from the magic weapon template.
    /// </summary>
    public override int GetComposeCount()
    {
        return mMagicWeapon.mComposeCount;
    }
    
    #endregion Item
}
