/*
 * Base for all inventory items. Id, type, name, head, sale data and stack size are read from the
 * shared ItemTemplate. Only the count and the new flag are stored per instance. It maps item types
 * to use types, computes how many stacks the count fills, and leaves the usable count to
 * subclasses.
 */
using UnityEngine;

public abstract class Item
{
    /// <summary>
    /// Upper limit on how many can be used at once, applied by NormalItem.GetCanUseCount.
    /// </summary>
    public const int mMaxUseCount = 50;
    public Item( ItemTemplate t, int count )
    {
        mTemplate = t;
        mCount = count;
    }

    /// <summary>
    /// The id is the template id, so two items with the same template report the same id.
    /// </summary>
    public int mId
    {
        get
        {
            return mTemplate.mTemplateId;
        }
    }

    public ItemType mType
    {
        get
        {
            return mTemplate.mType;
        }
    }

    public int mTemplateId
    {
        get
        {
            return mTemplate.mTemplateId;
        }
    }

    public string mHead
    {
        get
        {
            return mTemplate.mHead;
        }
    }

    public string mName
    {
        get
        {
            return mTemplate.mName;
        }
    }

    /// <summary>
    /// The count is stored as a Spark.int32 and converted to and from int on access.
    /// </summary>
    Spark.int32 count = 0;
    public int mCount 
    { 
        get
        {
            return count;
        }
        set
        {
            count = value;
        }
    }
    public bool mCanSell
    {
        get
        {
            return mTemplate.mCanSell;
        }
    }

    public int mSellingPrice
    {
        get
        {
            return mTemplate.mSellMoney;
        }
    }

    public int mOverCount
    {
        get
        {
            return mTemplate.mOverCount;
        }
    }

    public bool mIsNew { get; set; }
    
    /// <summary>
    /// Types not listed, chips included, map to IUT_NoUse.
    /// </summary>
    public ItemUseType GetItemUseType()
    {
        switch( mType )
        {
            case ItemType.IT_TreasureBox:
                return ItemUseType.IUT_TreasureBox;
            case ItemType.IT_TreasureBoxKey:
                return ItemUseType.IUT_TreasureBoxKey;
            case ItemType.IT_AddMoney:
            case ItemType.IT_AddEnergy:
            case ItemType.IT_AddEndurance:
            case ItemType.IT_RandRewardBox:
                return ItemUseType.IUT_AddResource;
            case ItemType.IT_SelectRewardBox:
                return ItemUseType.IUT_SelectRewardBox;
            default:
                return ItemUseType.IUT_NoUse;
        }
    }

    /// <summary>
    /// Ceiling division by stack size. For example, count 25 with mOverCount 10 gives 2 full stacks
    /// plus 1 partial, so 3. A count of 0 gives 0, and an mOverCount of 0 throws
    /// DivideByZeroException.
    /// </summary>
    public int GetPackageCount()
    {
        int remainder = mCount % mTemplate.mOverCount;
        int add = 0;
        if ( remainder > 0 )
        {
            add = 1;
        }
        return mCount / mTemplate.mOverCount + add;
    }

    public abstract int GetCanUseCount();
    public ItemTemplate mTemplate { get; private set; }
}
