/*
 * Models one piece of equipment owned by the player, built from a static template, a strength
 * level, the user module and the parent module that supplies wash settings. Each template effect
 * is worth base + (level - 1) * add. Wash (refine) values are stored as integers and divided by
 * 10000 wherever they are used. There are two wash maps: saved values, which count toward the
 * wearer's stats, and pending values from the latest wash, which do not. OnBePutOn and OnBePutOff
 * add and subtract the same totals on the wearer, so SetLevel and any change to saved wash values
 * must take the equipment off first and put it back on afterwards.
 */
using System.Collections.Generic;
using Spark;

public class Equip : BaseEquip, ICard
{
    private int32 level = 0;
    private MemeryConfusedMgr mMemeryConfusedMgr;
 
    private EquipTemplate mTemplate;
    private IUser mUserModule;
    private IEquip mParent;
    //洗练属性
    private Dictionary<GeneralsEffectType, int32> mWashAttr = new Dictionary<GeneralsEffectType, int32>();
    /// <summary>
    /// Pending wash results from the latest wash; they are never applied to the wearer and are
    /// emptied by CleanWashNoSaveAttr.
    /// </summary>
    private Dictionary<GeneralsEffectType, int> mNoSaveWashAttr = new Dictionary<GeneralsEffectType, int>();
    
    public Equip(
        EquipTemplate t,
        int lev,
        int id,
        IUser user,
        IEquip parent)
        : base(id)
    {
        mMemeryConfusedMgr = new MemeryConfusedMgr(1, "Equip");
        mTemplate = t;
        mLevel = lev;
        mUserModule = user;
        mParent = parent;
        // Both calls run after mTemplate and mParent are assigned, because InitWashAttr reads
        // mCanWash, mQua and mEquipType and asks mParent for the wash settings.
        CleanWashNoSaveAttr();
        InitWashAttr();
    }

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
            return ModuleUtility.IsHighQuality(mQua, QualityType.equip);
        }

    }
    public int mLevel
    {
        get
        {
            return level;
        }
        private set
        {
            level = value;
        }
    }
    public string mDesc
    {
        get { return mTemplate.mDesc; }
    }
    public string mName
    {
        get { return mTemplate.mName; }
    }
    public int mStar
    {
        get { return mTemplate.mStar; }
    }
    public int mExp
    {
        get { return 0; }
    }
    public CardType mCardType
    {
        get { return CardType.CT_Equip; }
    }
    public int mTemplateId
    {
        get { return mTemplate.mTemplateId; }
    }
    /// <summary>
    /// For example, player level 30 gives a cap of 60.
    /// </summary>
    public int GetMaxLevel()
    {
        //装备等级上限：玩家等级*2
        return mUserModule.mUserInfo.mLevel * 2;
    }

    public int GetLimitLevel()
    {
        return mUserModule.GetUserMaxLevel() * 2;
    }
    public int GetLevelUpgradeExp()
    {
        return 0;
    }
    public int mQua
    {
        get { return mTemplate.mQua; }
    }
    public bool mCanSell
    {
        get { return mTemplate.mCanSell; }
    }
    /// <summary>
    /// The template base price plus the silver already spent on strengthening; for example, 100 +
    /// 4000 gives 4100.
    /// </summary>
    public int mSellingPrice
    {
        get { return mTemplate.mSellBase + mStrengthCostMoney; }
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

    public bool mCanWash
    {
        get { return mTemplate.mCanXiLian; }
    }
    
    public int mStrengthCostMoney
    {
        get;
        set;
    }

    /// <summary>
    /// Sums the rated value of each template effect at the current level (base 10, add 2, level 5
    /// gives 10 + 4 * 2 = 18), then adds every saved wash value scaled by 1/10000. The float total
    /// is truncated to int.
    /// </summary>
    public int GetPower()
    {
        float power = 0;
        foreach (var e in mTemplate.mEffects)
        {
            float value = e.mBaseValue + (mLevel - 1) * e.mAddValue;
            power += AttrShowAddValue.GetAttrValue(e.mEffectType, value);
        }

        foreach (var attrType in mWashAttrs.Keys)
        {
            power += AttrShowAddValue.GetAttrValue(attrType, (mWashAttrs[attrType] / 10000f));
        }
        return (int)power;
    }

    /// <summary>
    /// Builds display rows from the level-scaled effects, then merges each positive saved wash
    /// value into the row of the same type, or appends a new row when no row matches. Zero and
    /// negative wash values are left out.
    /// </summary>
    public List<AttrShowAddValue> GetEquipCurShowAttrInfo()
    {
        var newList = new List<AttrShowAddValue>();
        foreach(var eff in mEffects)
        {
            var newAddValue = new AttrShowAddValue();
            newAddValue.mAttrType = eff.mEffectType;
            newAddValue.mAddValue = eff.mBaseValue + eff.mAddValue * (mLevel - 1);
            
            newList.Add(newAddValue);
        }

        foreach(var attr in mWashAttrs)
        {
            bool addVal = false;
            if(attr.Value <= 0)
            {
                continue;
            }
            foreach(var caculatedAttr in newList)
            {
                if(caculatedAttr.mAttrType == attr.Key)
                {
                    addVal = true;
                    caculatedAttr.mAddValue += attr.Value / 10000f;
                }
            }
            if(!addVal)
            {
                AttrShowAddValue newAddValueSecond = new AttrShowAddValue();
                newAddValueSecond.mAttrType = attr.Key;
                newAddValueSecond.mAddValue = attr.Value / 10000f;
                newList.Add(newAddValueSecond);
            }
        }

        return newList;
    }
    public override BaseEquipType GetEquipType()
    {
        return BaseEquipType.BET_Equip;
    }
    /// <summary>
    /// Adds to the wearer exactly the values that OnBePutOff later subtracts, so the level and the
    /// saved wash values must not change between the two calls.
    /// </summary>
    public override void OnBePutOn(GeneralsCard owner)
    {
        foreach (var e in mTemplate.mEffects)
        {
            float value = e.mBaseValue + (mLevel - 1) * e.mAddValue;
            owner.mEffectAttrMgr.AddEffectValue(e.mEffectType, value);
        }

        foreach (var attrType in mWashAttrs.Keys)
        {
            owner.mEffectAttrMgr.AddEffectValue(attrType, (mWashAttrs[attrType] / 10000f));
        }
    }

    public override void OnBePutOff(GeneralsCard owner)
    {
        foreach (var e in mTemplate.mEffects)
        {
            float value = e.mBaseValue + (mLevel - 1) * e.mAddValue;
            owner.mEffectAttrMgr.AddEffectValue(e.mEffectType, -value);
        }

        foreach (var attrType in mWashAttrs.Keys)
        {
            owner.mEffectAttrMgr.AddEffectValue(attrType, -mWashAttrs[attrType] / 10000f);
        }
    }

    public EquipType mEquipType
    {
        get
        {
            return mTemplate.mEquipType;
        }
    }

    /// <summary>
    /// Removes the old-level values from the wearer before the level changes and reapplies them
    /// afterwards. It does nothing extra when there is no owner or the level is unchanged.
    /// </summary>
    public void SetLevel(int level)
    {
        bool bBack = false;
        if (mOwner != null && mLevel != level)
        {
            OnBePutOff(mOwner);
            bBack = true;
        }
        mLevel = level;
        if (bBack)
        {
            OnBePutOn(mOwner);
        }
    }

    /// <summary>
    /// Subtracts only the saved wash values from the owner and leaves the wash map itself
    /// untouched.
    /// </summary>
    public void RemoveWashAttrEffect()
    {
        if(mOwner != null)
        {
            foreach (var attrType in mWashAttrs.Keys)
            {
                mOwner.mEffectAttrMgr.AddEffectValue(attrType, -mWashAttrs[attrType] / 10000f);
            }
        }
    }
    
    public EquipSuitInfo mSuitInfo
    {
        get;
        set;
    }

    public List<EquipEffect> mEffects
    {
        get { return mTemplate.mEffects; }
    }

    /// <summary>
    /// Returns null when the equipment has no suit. Otherwise it returns a fresh copy, which the
    /// wearer (if any) fills through GetSuitInfo, so the shared suit config is not edited.
    /// </summary>
    public EquipSuit GetShowSuitInfo()
    {
        if (mSuitInfo == null)
        {
            return null;
        }
        if (mOwner != null)
        {
            EquipSuit copy = new EquipSuit(mSuitInfo);
            mOwner.GetSuitInfo(copy);
            return copy;
        }
        return new EquipSuit(mSuitInfo);
    }

    /// <summary>
    /// Also resets mLastWashCount to -1, the value it holds before any wash count arrives.
    /// </summary>
    public void CleanWashNoSaveAttr()
    {
        mNoSaveWashAttr.Clear();
        mLastWashCount = -1;
    }

    /// <summary>
    /// Zeroes only the effect types listed in the wash settings; any other keys keep their values.
    /// </summary>
    public void CleanWashAttr()
    {
        InitWashAttr();
    }

    public void SetWashNoSaveAttr(GeneralsEffectType t, int value)
    {
        mNoSaveWashAttr[t] = value;      
    }

    public void SetWashAttr(GeneralsEffectType t, int value)
    {
        mWashAttr[t] = value;      
    }

    /// <summary>
    /// Leaves the map as it is when the template cannot be washed or no wash settings exist for
    /// this quality and type. Otherwise each configured effect type is set to 0.
    /// </summary>
    private void InitWashAttr()
    {
        if(!mCanWash)
        {
            return;
        }
        EquipWashInfo info = mParent.GetWashAttrInfo(mQua, mEquipType);
        if(info == null)
        {
            return;
        }
        foreach(var attr in info.mAttrs)
        {
            SetWashAttr(attr.mEffectType, 0);
        }
    }

    public Dictionary<GeneralsEffectType, int32> mWashAttrs
    {
        get 
        {
            return mWashAttr; 
        }
    }
    
    public Dictionary<GeneralsEffectType, int> mNoSaveWashAttrs
    {
        get
        {
            return mNoSaveWashAttr;
        }
    }

    public int mLastWashCount
    {
        get;
        set;
    }

    /// <summary>
    /// Explicit interface implementation that forwards the ICard id to the base id.
    /// </summary>
    int ICard.mId
    {
        get
        {
            return base.mId;
        }
    }
}
