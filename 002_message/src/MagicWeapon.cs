/*
 * Each effect's value at the current level comes from GetEffectValue, and that one figure feeds
 * the power score, the display list and the stats added to or removed from the carrying card.
 * OnBePutOn and OnBePutOff apply equal and opposite amounts computed from mLevel, so the card's
 * totals only balance if the level is unchanged between the two calls. SetLevel keeps that pairing
 * by removing the old values before the change and adding the new ones after it. Both level caps
 * are read live from the user module.
 */
using System.Collections.Generic;

/// <summary>
/// A held magic weapon: template stats scaled by level, pushed onto the card that carries it.
/// </summary>
public class MagicWeapon : BaseEquip, ICard
{
    /// <summary>
    /// Held only so the level caps can follow the player's current state.
    /// </summary>
    private IUser mUserModule;

    public MagicWeapon(int id, MagicWeaponTemplate t, int lev, SkillInfo skill, IUser user, IGenerals generals)
        : base(id)
    {
        mTemplate = t;
        mLevel = lev;
        mSkill = skill;
        mUserModule = user;
    }

    public MagicWeaponTemplate mTemplate { get; private set; }

    public SkillInfo mSkill { get; private set; }

    public int mLevel { get; private set; }

    public bool mIsNew { get; set; }

    public int mTemplateId
    {
        get { return mTemplate.mTemplateId; }
    }

    public string mName
    {
        get { return mTemplate.mName; }
    }

    public string mDesc
    {
        get { return mTemplate.mDesc; }
    }

    public string mHead
    {
        get { return mTemplate.mHead; }
    }

    public int mStar
    {
        get { return mTemplate.mStar; }
    }

    public int mQua
    {
        get { return mTemplate.mQua; }
    }

    public int mExp
    {
        get { return 0; }
    }

    public MagicWeaponType mMagicWeaponType
    {
        get { return mTemplate.mMagicWeaponType; }
    }

    public MagicWeaponShowEffectType mEffectShowType
    {
        get { return mTemplate.mEffectShowType; }
    }

    public string mPreHead
    {
        get { return "UI/HeadIcon/"; }
    }

    public bool IsHighQua
    {
        get { return ModuleUtility.IsHighQuality(mQua, QualityType.equip); }
    }

    public CardType mCardType
    {
        get { return CardType.CT_MagicWeapon; }
    }

    public bool mCanSell
    {
        get { return false; }
    }

    public int mSellingPrice
    {
        get { return 0; }
    }

    /// <summary>
    /// Returns the player's current level; the strengthen controller refuses once the weapon
    /// reaches it.
    /// </summary>
    public int GetMaxLevel()
    {
        return mUserModule.mUserInfo.mLevel;
    }

    /// <summary>
    /// Returns the game-wide top level for users; the strengthen controller checks this cap before
    /// the player-level one.
    /// </summary>
    public int GetLimitLevel()
    {
        return mUserModule.GetUserMaxLevel();
    }

    public int GetLevelUpgradeExp()
    {
        return 0;
    }

    /// <summary>
    /// Linear in level, with base 100 and add 20: level 1 gives 100 and level 3 gives 100 + 2 * 20
    /// = 140.
    /// </summary>
    private float GetEffectValue(EquipEffect e)
    {
        return e.mBaseValue + (mLevel - 1) * e.mAddValue;
    }

    /// <summary>
    /// Per-effect values are summed as floats and truncated to int only once, after the loop.
    /// </summary>
    public int GetPower()
    {
        float power = 0;
        foreach (EquipEffect e in mTemplate.mEffects)
        {
            power += AttrShowAddValue.GetAttrValue(e.mEffectType, GetEffectValue(e));
        }
        return (int)power;
    }

    /// <summary>
    /// One entry per template effect, in template order, holding the same values OnBePutOn applies.
    /// </summary>
    public List<AttrShowAddValue> GetMagiceWeaponCurShowAttrInfo()
    {
        List<AttrShowAddValue> list = new List<AttrShowAddValue>();
        foreach (EquipEffect e in mTemplate.mEffects)
        {
            AttrShowAddValue v = new AttrShowAddValue();
            v.mAttrType = e.mEffectType;
            v.mAddValue = GetEffectValue(e);
            list.Add(v);
        }
        return list;
    }

    public override BaseEquipType GetEquipType()
    {
        return BaseEquipType.BET_MagiceWeapon;
    }

    public override void OnBePutOn(GeneralsCard owner)
    {
        foreach (EquipEffect e in mTemplate.mEffects)
        {
            owner.mEffectAttrMgr.AddEffectValue(e.mEffectType, GetEffectValue(e));
        }
    }

    /// <summary>
    /// Subtracts the values for the current mLevel, so it undoes OnBePutOn exactly only at the
    /// level the weapon had when it was put on.
    /// </summary>
    public override void OnBePutOff(GeneralsCard owner)
    {
        foreach (EquipEffect e in mTemplate.mEffects)
        {
            owner.mEffectAttrMgr.AddEffectValue(e.mEffectType, -GetEffectValue(e));
        }
    }

    /// <summary>
    /// While carried, the old level's stats come off the card before the change and the new ones go
    /// on after.
    /// </summary>
    public void SetLevel(int level)
    {
        // Read once from the base class; when it is null the weapon is not carried and only the
        // level changes.
        GeneralsCard owner = mOwner;
        if (owner != null)
        {
            OnBePutOff(owner);
        }
        mLevel = level;
        if (owner != null)
        {
            OnBePutOn(owner);
        }
    }

    /// <summary>
    /// Explicit interface member that exposes the base equip id to code holding an ICard.
    /// </summary>
    int ICard.mId
    {
        get { return mId; }
    }
}
