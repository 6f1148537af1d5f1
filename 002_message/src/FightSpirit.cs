/*
 * Runtime fight-spirit equipment card. It stores its level and exp, exposes template data through
 * the card interface, and adds or removes its attribute bonus on the general wearing it. The bonus
 * is mBaseValue plus mLevel times mAddValue, for the effect type the template maps to. OnBePutOn
 * adds it and OnBePutOff subtracts the same amount, so SetLevelInfo removes the bonus before a
 * level change and reapplies it afterwards. Level caps come from the user's level, and exp amounts
 * come from the parent module.
 */
using System.Collections.Generic;

public class FightSpirit : BaseEquip, ICard
{
    private MemeryConfusedMgr mMemeryConfusedMgr;
    /// <summary>
    /// Backing store for mLevel, converted on each read and write.
    /// </summary>
    private Spark.int32 level = (Spark.int32)0;
    private IUser mUserModule;
    private IFightSpirit mParent;
    public FightSpirit(FightSpiritTemplate t, int id, int exp, int lev, IUser user, IFightSpirit parent)
        : base(id)
    {
        mMemeryConfusedMgr = new MemeryConfusedMgr(1, "fightSpirit");
        mTemplate = t;
        mLevel = lev;
        mExp = exp;
        mUserModule = user;
        mParent = parent;
    }

    public string mPreHead
    {
        get
        {
            return "UI/FightSpiritIcon/";
        }
    }

    public bool IsHighQua
    {
        get
        {
            return ModuleUtility.IsHighQuality(mQua, QualityType.equip);
        }
    }

    public FightSpiritType mFightSpiritType
    {
        get
        {
            return mTemplate.mFightSpiritType;
        }
    }

    public int mExp
    {
        get;
        private set;
    }

    public CardType mCardType
    {
        get
        {
            return CardType.CT_FightSpirit;
        }
    }

    public int mLevel 
    {
        get
        {
            return (int)level;
        }
        private set
        {
            level = (Spark.int32)value;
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
            return mTemplate.mStar;
        }
    }

    public int mTemplateId
    {
        get
        {
            return mTemplate.mTemplateId;
        }
    }

    /// <summary>
    /// Uses integer division, so the cap rises by 5 for every 10 user levels: user levels 1–10 give
    /// 5, 11–20 give 10, and 25 gives 15.
    /// </summary>
    public int GetMaxLevel()
    {
        return 5 + 5 * (((int)mUserModule.mUserInfo.mLevel - 1) / 10);
    }

    /// <summary>
    /// Same formula as GetMaxLevel, but based on the user's maximum possible level.
    /// </summary>
    public int GetLimitLevel()
    {
        return 5 + 5 * ((mUserModule.GetUserMaxLevel() - 1) / 10);
    }

    public int GetLevelUpgradeExp()
    {
        return mParent.GetFightSpiritLevelExp(mQua, mLevel);
    }

    public int GetEatCanGiveExp()
    {
        // Exp granted when this card is consumed: the template's base exp plus the parent's amount
        // for this quality and level.
        return mTemplate.mBaseExp + mParent.GetFightSpiritEatCanGiveExp(mQua, mLevel);
    }

    public int mQua
    {
        get
        {
            return mTemplate.mQua;
        }
    }

    public bool mCanSell
    {
        get
        {
            return false;
        }
    }

    public int mSellingPrice
    {
        get
        {
            return 0;
        }
    }

    public string mHead 
    {
        get
        {
            return mTemplate.mHead;
        }
    }

    public bool mIsNew
    {
        get;
        set;
    }

    public int GetPower()
    {
        // Converts the current bonus into a shown value for its effect type and truncates it to
        // int.
        float value = AttrShowAddValue.GetAttrValue(mTemplate.ConvertFightSpritTypeToGeneralsEffectType(),
            mTemplate.mBaseValue + mLevel * mTemplate.mAddValue);
        return (int)value;
    }

    public List<AttrShowAddValue> GetFightSpiritCurShowAttrInfo()
    {
        List<AttrShowAddValue> ret = new List<AttrShowAddValue>();
        GeneralsEffectType gType = mTemplate.ConvertFightSpritTypeToGeneralsEffectType();
        // Returns an empty list when the template maps to no valid effect type.
        if (gType != GeneralsEffectType.GET_Invalid)
        {
            AttrShowAddValue item = new AttrShowAddValue();
            item.mAttrType = gType;
            item.mAddValue = (mTemplate.mBaseValue + mLevel * mTemplate.mAddValue);
            ret.Add(item);
        }
        return ret;
    }

    public override BaseEquipType GetEquipType()
    {
        return BaseEquipType.BET_FightSpirit;
    }

    public override void OnBePutOn(GeneralsCard owner)
    {
        GeneralsEffectType gType = mTemplate.ConvertFightSpritTypeToGeneralsEffectType();
        if (gType != GeneralsEffectType.GET_Invalid)
        {
            float addValue = (mTemplate.mBaseValue + mLevel * mTemplate.mAddValue);
            owner.mEffectAttrMgr.AddEffectValue(gType, addValue);
        }
    }

    public override void OnBePutOff(GeneralsCard owner)
    {
        GeneralsEffectType gType = mTemplate.ConvertFightSpritTypeToGeneralsEffectType();
        if (gType != GeneralsEffectType.GET_Invalid)
        {
            float addValue = (mTemplate.mBaseValue + mLevel * mTemplate.mAddValue);
            // Subtracts exactly what OnBePutOn added at the same level, so calls must pair at an
            // unchanged level.
            owner.mEffectAttrMgr.AddEffectValue(gType, -addValue);
        }
    }

    public void SetLevelInfo(int level, int exp)
    {
        bool resetAttr = false;
        // The bonus is redone only when the card is worn and its level changes; an exp-only update
        // leaves the owner alone. Example: base 10, add 5, level 2 to 3 removes 20 and then adds
        // 25.
        if (mOwner != null && mLevel != level)
        {
            OnBePutOff(mOwner);
            resetAttr = true;
        }
        mLevel = level;
        mExp = exp;
        if (resetAttr)
        {
            OnBePutOn(mOwner);
        }
    }

    public  FightSpiritTemplate mTemplate
    {
        get;
        private set;
    }

    /// <summary>
    /// Explicit interface implementation that returns the base equip id.
    /// </summary>
    int ICard.mId
    {
        get
        {
            return mId;
        }
    }
}
