/*
 * Presents a general chip as a card. Star, quality, position, head icon, power and compose count
 * come from the general template. The name comes from the item template. Level is fixed at 1, and
 * experience, level caps and upgrade experience are zero. The explicit ICard members forward to
 * the Item members of the same name.
 */
using UnityEngine;

public class GeneralsItem : ChipItem,ICard
{
    public GeneralsItem( ItemTemplate t, int count, GeneralsTemplate generals, IPve pveModule, ICardView cardViewModule ) : base( t, count, cardViewModule )
    {
        mGenerals = generals;
    }

    public GeneralsTemplate mGenerals { get; private set; }


    #region ICard
    public string mPreHead
    {
        get
        {
            // Path prefix joined with mHead to locate the general's head icon.
            return "UI/HeadIcon/";
        }
    }

    public bool IsHighQua
    {
        get
        {
            // Quality is judged on the general scale.
            return ModuleUtility.IsHighQuality( mGenerals.mQua, QualityType.general );
        }
    }
    public CardType mCardType
    {
        get
        {
            return CardType.CT_GeneralChip;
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
            return mGenerals.mStar;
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

    /// <summary>
    /// Only this chip type exposes a position, taken from the general template.
    /// </summary>
    public GeneralPositionType mPos
    {
        get
        {
            return mGenerals.mPos;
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
            return mGenerals.mQua;
        }
    }
    
    public string mHead 
    {
        get
        {
            return mGenerals.mHead;
        }
    }

    /// <summary>
    /// Unlike the other chip cards, the power value here is the general template's computed power.
    /// </summary>
    public int GetPower()
    {
        return mGenerals.GetPower();
    }

    /// <summary>
    /// These explicit ICard members return the values Item already provides, so both views of the
    /// object agree.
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
    /// Reads the compose count from the general template.
    /// </summary>
    public override int GetComposeCount()
    {
        return mGenerals.mComposeCount;
    }

    #endregion Item
}
