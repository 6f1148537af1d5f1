/*
 * Models one general card. Its identity and base numbers come from a GeneralsTemplate, and every
 * bonus that changes them is summed in mEffectAttrMgr, with awakening added through mAwakeInfo.
 * The constructor builds the awake talents, fetters and talents from the template, then
 * SetAdvancedLevel opens the talents already reached. Equipment, pet and famous-general changes
 * add values when applied and subtract the same values when removed. Equip changes rerun
 * CheckFatter so that fetters follow the worn items and the formation. The attribute getters
 * combine base formulas with those effects, GetPower weighs them into one number, and
 * GenerateMatchInfo copies the result into a Match.PlayerInfo.
 */
using System.Collections.Generic;
using ArtSharedDll;
using message;

/// <summary>
/// A general the player (or an opponent) holds: template stats grown by level and advancement,
/// plus what its equipment, pet, fetters, talents, awakening and other sources put into
/// mEffectAttrMgr.
/// </summary>
public class GeneralsCard : ICard
{
    /// <summary>
    /// Supplies templates, skills, fetters, talents and config, and the list of cards that
    /// IsGeneralInMatch scans.
    /// </summary>
    private IGenerals mGenerals;
    private IEquip mEquipModule;
    private IUser mUserModule;
    private IPet mPetModule;
    /// <summary>
    /// One slot per GeneralsEquipPosType value below GEPT_Count, indexed by the enum's int value;
    /// null means the slot is empty.
    /// </summary>
    private BaseEquip[] mEquips = new BaseEquip[(int)GeneralsEquipPosType.GEPT_Count];

    /// <summary>
    /// Order matters: fetters are created before talents, and SetAdvancedLevel runs last so that
    /// CheckTalent sees the filled mTalentList. No CheckFatter runs here, so fetter effects reach
    /// mEffectAttrMgr only once something calls it.
    /// </summary>
    public GeneralsCard(GeneralsTemplate t, int id, AvatarAppearanceData appearance, IGenerals generals, IEquip equip,
        IUser user, int level, int exp, int advancedLevel, IPet pet, List<User_GeneralEquips> equip_pos)
    {
        mTemplate = t;
        mId = id;
        mAppearanceData = appearance;
        mGenerals = generals;
        mEquipModule = equip;
        mUserModule = user;
        mPetModule = pet;
        mLevel = level;
        mExp = exp;
        mName = t.mName;
        mMainCard = t.mType == GeneralsType.GT_Main;
        // -1 in both fields means the card is neither in the formation nor in a partner slot;
        // IsGeneralInMatch tests for >= 0.
        mGridIndex = -1;
        mPartnerIndex = -1;
        mEffectAttrMgr = new GeneralsEffectMgr();
        mFatterList = new List<GeneralsFetter>();
        mTalentList = new List<GeneralsTalent>();
        // Awake talent ids whose template lookup returns null are skipped without any error.
        mAwakeInfo = new GeneralAwakeInfo(this, generals.mGeneralsAwakeModule);
        foreach (int talent_id in t.mAwakeTalent)
        {
            AwakeTalentTemplate at = generals.GetAwakeTalentTemplate(talent_id);
            if (at != null)
            {
                mAwakeInfo.mAwakeTalents.Add(new GeneralAwakeTalent(at));
            }
        }
        foreach (int fetter_id in t.mFetterIndex)
        {
            AddFetterInfo(fetter_id);
        }
        BuildTalents();
        SetAdvancedLevel(advancedLevel);
    }

    #region Identity

    public int mId { get; private set; }
    public GeneralsTemplate mTemplate { get; private set; }
    public AvatarAppearanceData mAppearanceData { get; private set; }
    public string mName { get; set; }
    public int mLevel { get; set; }
    public int mExp { get; set; }
    public int mAdvancedLevel { get; private set; }
    public bool mMainCard { get; set; }
    public bool mIsNew { get; set; }
    public int mGridIndex { get; set; }
    public int mPartnerIndex { get; set; }
    public int mPetId { get; private set; }
    public bool mHasPutSuit { get; private set; }
    public CheckInMatchFatterDelegate mInMatchDelegate { get; set; }

    public GeneralsEffectMgr mEffectAttrMgr { get; private set; }
    public GeneralAwakeInfo mAwakeInfo { get; private set; }
    public List<GeneralsFetter> mFatterList { get; private set; }
    public List<GeneralsTalent> mTalentList { get; private set; }

    public int mTemplateId { get { return mTemplate.mTemplateId; } }
    public GeneralsType mType { get { return mTemplate.mType; } }
    public int mQua { get { return mTemplate.mQua; } }
    public int mStar { get { return mTemplate.mStar; } }
    public string mHead { get { return mTemplate.mHead; } }
    public string mDesc { get { return mTemplate.mDesc; } }
    public GeneralsSex mSex { get { return mTemplate.mSex; } }
    public GeneralsRace mRace { get { return mTemplate.mRace; } }
    public GeneralPositionType mPos { get { return mTemplate.mPos; } }
    public float mAttackSpeed { get { return mTemplate.mAttackSpeed; } }
    public bool mIsLimit { get { return mTemplate.mIsLimit; } }
    public bool mCanAdvanced { get { return mTemplate.mCanAdvanced; } }
    public bool mCanSell { get { return mTemplate.mCanSell; } }
    public int mSellingPrice { get { return mTemplate.mSellValue; } }
    public string mPreHead { get { return "UI/HeadIcon/"; } }
    public bool IsHighQua { get { return ModuleUtility.IsHighQuality(mQua, QualityType.general); } }
    public CardType mCardType { get { return CardType.CT_General; } }

    public SkillInfo mAssistSkill
    {
        // An mAssistSkill id of 0 or less means the card has no assist skill.
        get { return mTemplate.mAssistSkill > 0 ? mGenerals.GetSkillInfo(mTemplate.mAssistSkill) : null; }
    }

    /// <summary>
    /// The i-th of the template's skills, or null past the end.
    /// </summary>
    public SkillInfo GetSkill(int i)
    {
        // Guards both ends, so a negative index also returns null instead of throwing.
        if (i < 0 || i >= mTemplate.mSkills.Count)
        {
            return null;
        }
        return mGenerals.GetSkillInfo(mTemplate.mSkills[i]);
    }

    public Match.BuffInfo GetBuffInfo(int buff_id)
    {
        return mGenerals.GetBuffInfo(buff_id);
    }

    /// <summary>
    /// The main card turns into another template (a new look); fetters it already has stay, the
    /// new template's own fetters and talents are taken on.
    /// </summary>
    public void ChangeTemplate(int template_id)
    {
        GeneralsTemplate t = mGenerals.GetGeneralsTemplate(template_id);
        if (t == null)
        {
            return;
        }
        // Open talents of the old template must give back their effects first, because
        // BuildTalents discards those talent objects. Without this step their bonuses would stay
        // on the card with nothing left to remove them.
        foreach (GeneralsTalent talent in mTalentList)
        {
            if (talent.mOpen)
            {
                mEffectAttrMgr.RemoveTalentEffect(talent);
            }
        }
        // mFatterList is not cleared, so the old fetters stay, and AddFetterInfo skips any
        // new-template id the card already has.
        mTemplate = t;
        mAppearanceData = mGenerals.GetAppearanceData(t.mAvatar);
        foreach (int fetter_id in t.mFetterIndex)
        {
            AddFetterInfo(fetter_id);
        }
        // CheckTalent opens the new talents the current advancement level reaches. CheckFatter
        // then re-evaluates every fetter, since mTemplateId, which FFC_InWithGenerals compares
        // against, has changed.
        BuildTalents();
        CheckTalent();
        CheckFatter();
    }

    #endregion

    #region Level and exp

    public int GetMaxLevel()
    {
        return mGenerals.GetGeneralsTemplateMaxLevel(mTemplate);
    }

    public int GetLimitLevel()
    {
        return mUserModule.GetUserMaxLevel();
    }

    public int GetLevelUpgradeExp()
    {
        return mGenerals.mConfig.GetUpgradeNeedExp(mQua, mLevel);
    }

    /// <summary>
    /// The exp this card gives when eaten by another.
    /// </summary>
    public int GetEatCanGiveExp()
    {
        // The template's base exp plus a bonus looked up by quality and current level.
        return mTemplate.mBaseExp + mGenerals.GetExpCardAddExp(mQua, mLevel);
    }

    /// <summary>
    /// Talents open once the advancement level reaches their need level.
    /// </summary>
    public void SetAdvancedLevel(int level)
    {
        // mAdvancedLevel is set before CheckTalent because CheckTalent compares against it.
        // Lowering the level closes talents and removes their effects.
        mAdvancedLevel = level;
        CheckTalent();
    }

    private void BuildTalents()
    {
        // Replaces the list outright; the effects of open talents must already be removed, as
        // ChangeTemplate does before calling this.
        mTalentList = new List<GeneralsTalent>();
        foreach (int talent_id in mTemplate.mTalentIndex)
        {
            TalentInfo info = mGenerals.GetTalentInfo(talent_id);
            if (info != null)
            {
                mTalentList.Add(new GeneralsTalent(info));
            }
        }
    }

    private void CheckTalent()
    {
        foreach (GeneralsTalent talent in mTalentList)
        {
            // For a talent with need level 3: advancement 2 keeps it closed, advancement 3 opens
            // it.
            bool open = mAdvancedLevel >= talent.mTalentTemplate.mNeedLevel;
            // Skipping talents whose state is unchanged keeps each effect added at most once, so
            // repeated calls change nothing.
            if (open == talent.mOpen)
            {
                continue;
            }
            talent.mOpen = open;
            if (open)
            {
                mEffectAttrMgr.AddTalentEffect(talent);
            }
            else
            {
                mEffectAttrMgr.RemoveTalentEffect(talent);
            }
        }
    }

    #endregion

    #region Fetters

    private GeneralsFetter AddFetterInfo(int fetter_id)
    {
        // A duplicate template id returns null, which AddFatter reports as nothing added.
        if (mFatterList.Exists(f => f.mFetterTemplate.mTemplateId == fetter_id))
        {
            return null;
        }
        FetterInfo info = mGenerals.GetFetterInfo(fetter_id);
        if (info == null)
        {
            return null;
        }
        GeneralsFetter fetter = new GeneralsFetter(info);
        mFatterList.Add(fetter);
        return fetter;
    }

    /// <summary>
    /// Gives the card one more fetter (a reward); null when it has it already or it is unknown.
    /// </summary>
    public GeneralsFetter AddFatter(int fetter_id)
    {
        GeneralsFetter fetter = AddFetterInfo(fetter_id);
        if (fetter != null)
        {
            // Only a newly added fetter triggers a recheck.
            CheckFatter();
        }
        return fetter;
    }

    /// <summary>
    /// Opens the fetters whose condition holds and closes the rest, moving their effects on or off
    /// the card.
    /// </summary>
    public void CheckFatter()
    {
        foreach (GeneralsFetter fetter in mFatterList)
        {
            bool open = IsFetterFinished(fetter.mFetterTemplate);
            // An unchanged fetter is skipped, so its effects are never applied twice.
            if (open == fetter.mOpen)
            {
                continue;
            }
            fetter.mOpen = open;
            foreach (GeneralsEffect e in fetter.mFetterTemplate.mEffects)
            {
                // Opening adds +param and closing adds -param. A param of 20 adds 20 on open and
                // later subtracts the same 20 on close.
                mEffectAttrMgr.AddEffectValue(e.mType, open ? (float)e.mParam : -(float)e.mParam);
            }
        }
    }

    private bool IsFetterFinished(FetterInfo info)
    {
        // Every id in mParams must be satisfied; with params {101, 205}, both must hold. An empty
        // mParams counts as finished. A condition type outside the switch leaves done false, so
        // with any params the fetter stays closed.
        foreach (int id in info.mParams)
        {
            bool done = false;
            switch (info.mType)
            {
                case FetterFinishCond.FFC_InWithGenerals:
                    // The card's own template satisfies its own requirement.
                    done = id == mTemplateId || IsGeneralInMatch(id);
                    break;
                case FetterFinishCond.FFC_WearEquip:
                case FetterFinishCond.FFC_WearTreasure:
                    // The same check serves equipment and treasures; the flag tells IsWearing
                    // which type to match.
                    done = IsWearing(id, info.mType == FetterFinishCond.FFC_WearEquip);
                    break;
            }
            if (!done)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// An opponent's team answers through mInMatchDelegate; for the player's own cards a general
    /// of that template must sit in the formation or a partner slot.
    /// </summary>
    private bool IsGeneralInMatch(int template_id)
    {
        // When the delegate is set, it alone decides; the player's own card list is not looked at.
        if (mInMatchDelegate != null)
        {
            return mInMatchDelegate(template_id);
        }
        foreach (GeneralsCard card in mGenerals.GetGenerals())
        {
            // Any card of that template counts, including this card, as long as it sits in the
            // formation or a partner slot.
            if (card.mTemplateId == template_id && (card.mGridIndex >= 0 || card.mPartnerIndex >= 0))
            {
                return true;
            }
        }
        return false;
    }

    private bool IsWearing(int template_id, bool equip)
    {
        foreach (BaseEquip be in mEquips)
        {
            if (equip && be is Equip && ((Equip)be).mTemplateId == template_id)
            {
                return true;
            }
            if (!equip && be is Treasure && ((Treasure)be).mTemplateId == template_id)
            {
                return true;
            }
        }
        return false;
    }

    #endregion

    #region Equipment and pet

    public BaseEquip GetEquip(GeneralsEquipPosType pos)
    {
        // Positions outside the array return null rather than throwing.
        if (pos < 0 || pos >= GeneralsEquipPosType.GEPT_Count)
        {
            return null;
        }
        return mEquips[(int)pos];
    }

    /// <summary>
    /// One entry per slot, indexed by GeneralsEquipPosType; empty slots are null.
    /// </summary>
    public List<BaseEquip> GetEquipList()
    {
        // Returns a copy, so changing the list does not change the slots.
        return new List<BaseEquip>(mEquips);
    }

    public void PutOnEquip(GeneralsEquipPosType pos, BaseEquip e)
    {
        // The current item comes off first, so its OnBePutOff runs and its owner is cleared;
        // CheckFatter therefore runs twice. pos must be a valid slot index. Suit bonuses are not
        // rebuilt here; CalcEquipSuitEffect does that.
        BaseEquip old = mEquips[(int)pos];
        if (old != null)
        {
            PutOffEquip(pos, old);
        }
        mEquips[(int)pos] = e;
        e.mOwner = this;
        e.mPos = pos;
        e.OnBePutOn(this);
        CheckFatter();
    }

    public void PutOffEquip(GeneralsEquipPosType pos, BaseEquip e)
    {
        // Nothing happens unless e is the item actually in that slot.
        if (mEquips[(int)pos] != e)
        {
            return;
        }
        mEquips[(int)pos] = null;
        // OnBePutOff runs while e.mOwner still points to this card; the owner is cleared
        // afterwards.
        e.OnBePutOff(this);
        e.mOwner = null;
        e.mPos = GeneralsEquipPosType.GEPT_None;
        CheckFatter();
    }

    public void PutOffAllEquip()
    {
        for (int i = 0; i < mEquips.Length; ++i)
        {
            if (mEquips[i] != null)
            {
                PutOffEquip((GeneralsEquipPosType)i, mEquips[i]);
            }
        }
        // Suit bonuses are rebuilt once, after every slot is empty, which leaves none.
        CalcEquipSuitEffect();
    }

    private int GetSuitPutOnCount(int suit_id)
    {
        int count = 0;
        foreach (BaseEquip be in mEquips)
        {
            Equip eq = be as Equip;
            // Counts Equip pieces of the same suit id in any slot; treasures and other BaseEquip
            // types are not counted.
            if (eq != null && eq.mSuitInfo != null && eq.mSuitInfo.mSuitId == suit_id)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Fills in how many pieces of the suit this card wears.
    /// </summary>
    public void GetSuitInfo(EquipSuit suit)
    {
        suit.mHasPutOnCount = GetSuitPutOnCount(suit.mBase.mSuitId);
    }

    /// <summary>
    /// Rebuilds the suit bonuses from the worn equipment: each effect group of a suit counts once
    /// enough of its pieces are worn.
    /// </summary>
    public void CalcEquipSuitEffect()
    {
        // Clearing and rebuilding from scratch means repeated calls never stack suit bonuses.
        mEffectAttrMgr.ResetSuitEffect();
        mHasPutSuit = false;
        List<int> done = new List<int>();
        foreach (BaseEquip be in mEquips)
        {
            Equip eq = be as Equip;
            // done stops a suit from being processed once per worn piece. Three pieces of suit 7
            // apply its groups once, with count 3.
            if (eq == null || eq.mSuitInfo == null || done.Contains(eq.mSuitInfo.mSuitId))
            {
                continue;
            }
            done.Add(eq.mSuitInfo.mSuitId);
            int count = GetSuitPutOnCount(eq.mSuitInfo.mSuitId);
            foreach (int group_id in eq.mSuitInfo.mEffectGroups)
            {
                EquipSuitEffectGroupInfo group = mEquipModule.GetEquipSuitEffectGroupInfo(group_id);
                // Each group checks its own need count. With 3 pieces worn, a 2-piece group
                // applies and a 4-piece group does not.
                if (group == null || count < group.mNeedCount)
                {
                    continue;
                }
                mHasPutSuit = true;
                foreach (EquipSuitEffectInfo e in group.mEffects)
                {
                    mEffectAttrMgr.AddSuitEffectValue(e.mEffectType, e.mParam);
                }
            }
        }
    }

    public void EquipPet(int pet_id)
    {
        // The previous pet's attributes come off first, so only one pet's bonus sits on the card.
        if (mPetId > 0)
        {
            UnEquipPet(mPetId);
        }
        mPetId = pet_id;
        AddPetAttr(pet_id, 1);
    }

    public void UnEquipPet(int pet_id)
    {
        // A different pet id is ignored, so the equipped pet's bonus stays.
        if (mPetId != pet_id)
        {
            return;
        }
        AddPetAttr(pet_id, -1);
        mPetId = 0;
    }

    private void AddPetAttr(int pet_id, int direction)
    {
        Pet pet = mPetModule.GetPetById(pet_id);
        if (pet == null)
        {
            return;
        }
        // The direction, 1 or -1, is passed to the pet, and the values it returns are added as
        // they are; an unknown pet id adds nothing.
        foreach (AttrShowAddValue v in pet.GetAttrChangeValues(direction))
        {
            mEffectAttrMgr.AddEffectValue(v.mAttrType, v.mAddValue);
        }
    }

    /// <summary>
    /// Adds the famous-general effects of every level up to the general's current one.
    /// </summary>
    public void AddFamousGeneralEffect(FamousGeneral f)
    {
        // Starting from 0 covers every level entry with mLevel from 1 to f.mLevel; entries at
        // level 0 or below never match.
        AddFamousGeneralEffect(f, 0, f.mLevel);
    }

    /// <summary>
    /// Adds the effects of the levels above pre_lev up to cur_lev (or takes them off when the level
    /// went down).
    /// </summary>
    public void AddFamousGeneralEffect(FamousGeneral f, int pre_lev, int cur_lev)
    {
        int low = System.Math.Min(pre_lev, cur_lev);
        int high = System.Math.Max(pre_lev, cur_lev);
        // With pre 2 and cur 5, levels 3, 4 and 5 are added with sign +1. With pre 5 and cur 2,
        // the same levels are subtracted. Equal levels change nothing.
        float sign = cur_lev >= pre_lev ? 1f : -1f;
        foreach (FamousGeneralLevelInfo info in f.mLevelInfo)
        {
            if (info.mLevel > low && info.mLevel <= high)
            {
                foreach (GeneralsEffect e in info.mEffect)
                {
                    mEffectAttrMgr.AddEffectValue(e.mType, sign * e.mParam);
                }
            }
        }
    }

    #endregion

    #region Attributes

    private float Effect(GeneralsEffectType type)
    {
        // Every attribute bonus is the effect manager's value plus the awakening value for the
        // same type.
        return mEffectAttrMgr.GetEffectValue(type) + mAwakeInfo.GetAwakeEffectAttr(type);
    }

    public int GetCaptainValue()
    {
        // The int cast truncates toward zero, dropping fractional bonuses.
        return (int)(mTemplate.mCaptainValue + Effect(GeneralsEffectType.GET_AddCaptain));
    }

    public int GetForceValue()
    {
        return (int)(mTemplate.mForceValue + Effect(GeneralsEffectType.GET_AddForce));
    }

    public int GetMagicValue()
    {
        return (int)(mTemplate.mMagicValue + Effect(GeneralsEffectType.GET_AddMagic));
    }

    public int GetHpValue()
    {
        float hp = GeneralsAttrToMatchPlayerAttrFunc.CalcPlayerMaxHp(mLevel, mTemplate, GetCaptainValue())
            + mGenerals.mConfig.GetTotalAdvancedHpAdd(mQua, mAdvancedLevel)
            + Effect(GeneralsEffectType.GET_AddHp);
        // Flat additions are summed first and the percent is applied once: a flat 1000 with 0.1
        // gives 1100. Percent values are fractions, since they are added to 1f.
        return (int)(hp * (1f + Effect(GeneralsEffectType.GET_AddHpPercent)));
    }

    public int GetAttackValue()
    {
        float attack = GeneralsAttrToMatchPlayerAttrFunc.CalcPlayerAttackAttr(mLevel, mTemplate, GetForceValue(), GetMagicValue())
            + mGenerals.mConfig.GetTotalAdvancedAttackAdd(mQua, mAdvancedLevel)
            + Effect(GeneralsEffectType.GET_AddAttack);
        return (int)(attack * (1f + Effect(GeneralsEffectType.GET_AddAttackPercent)));
    }

    public int GetPhyDefValue()
    {
        float def = GeneralsAttrToMatchPlayerAttrFunc.CalcPlayerPhySicalDefenceAttr(mLevel, mTemplate, GetForceValue())
            + mGenerals.mConfig.GetTotalAdvancedPhyDefAdd(mQua, mAdvancedLevel)
            + Effect(GeneralsEffectType.GET_AddPhyDef);
        // The shared GET_AddDefPercent is added to the physical percent before multiplying: 0.1
        // plus 0.05 multiplies by 1.15.
        return (int)(def * (1f + Effect(GeneralsEffectType.GET_AddPhyDefPercent) + Effect(GeneralsEffectType.GET_AddDefPercent)));
    }

    public int GetMagicDefValue()
    {
        float def = GeneralsAttrToMatchPlayerAttrFunc.CalcPlayerMagicDefenceAttr(mLevel, mTemplate, GetMagicValue())
            + mGenerals.mConfig.GetTotalAdvancedMagicDefAdd(mQua, mAdvancedLevel)
            + Effect(GeneralsEffectType.GET_AddMagicDef);
        return (int)(def * (1f + Effect(GeneralsEffectType.GET_AddMagicDefPercent) + Effect(GeneralsEffectType.GET_AddDefPercent)));
    }

    public int GetFinalDamage()
    {
        return (int)(GeneralsAttrToMatchPlayerAttrFunc.CalcPlayerFinalDamageAttr(mLevel, mTemplate) + Effect(GeneralsEffectType.GET_AddFinalDamage));
    }

    public int GetFinalAvoidDamage()
    {
        return (int)(GeneralsAttrToMatchPlayerAttrFunc.CalcPlayerFinalMissDamageAttr(mLevel, mTemplate) + Effect(GeneralsEffectType.GET_AddAvoidFinalDamage));
    }

    /// <summary>
    /// The template's power formula over the card's current stats.
    /// </summary>
    public int GetPower()
    {
        // Each getter is already an int; the float weights keep fractions until the final cast. Hp
        // 1000, attack 200, phy def 100, magic def 80, final damage 10 and avoid 5 give
        // 150+200+50+40+10+6 = 456.
        return (int)(GetHpValue() * 0.15f + GetAttackValue() + GetPhyDefValue() / 2f + GetMagicDefValue() / 2f + GetFinalDamage() + 1.2f * GetFinalAvoidDamage());
    }

    #endregion

    #region Match

    public Match.PlayerInfo GenerateMatchInfo()
    {
        Match.PlayerInfo info = new Match.PlayerInfo();
        Match.PlayerBaseAttrInfo a = info.mBaseAttr;
        a.mTemplateId = mTemplateId;
        a.mId = mId;
        a.mName = mName;
        a.mAvatarName = mTemplate.mAvatar;
        a.mGridIndex = mGridIndex;
        a.mPosType = mPos;
        a.mRace = mRace;
        a.mSex = mSex;
        a.mAttackDist = mTemplate.mAttackDis;
        a.mAttackCD = mTemplate.mAttackCd;
        a.mRangeFlag = mTemplate.mRangeFlag;
        a.mControlFalg = mTemplate.mControlFalg;
        a.mAwakeAdvancedLevel = mAwakeInfo.mAwakeAdvancedLevel;

        a.mMaxHP = GetHpValue();
        // Set the same as mMaxHP, so the card enters the match at full health.
        a.mInitHp = GetHpValue();
        a.mAttackValue = GetAttackValue();
        a.mPhysicalDefenceValue = GetPhyDefValue();
        a.mMagicDefenceValue = GetMagicDefValue();
        a.mFinalDamage = GetFinalDamage();
        a.mFinalMissDamage = GetFinalAvoidDamage();
        a.mCrit = (int)(GeneralsAttrToMatchPlayerAttrFunc.CalcPlayerCritAttr(mLevel, mTemplate) + Effect(GeneralsEffectType.GET_AddCrit));
        a.mAntiCrit = (int)(GeneralsAttrToMatchPlayerAttrFunc.CalcPlayerAntiCritAttr(mLevel, mTemplate) + Effect(GeneralsEffectType.GET_AddAvoidCrit));
        a.mParry = (int)(GeneralsAttrToMatchPlayerAttrFunc.CalcPlayerParryAttr(mLevel, mTemplate) + Effect(GeneralsEffectType.GET_AddParry));
        a.mMiss = (int)(GeneralsAttrToMatchPlayerAttrFunc.CalcPlayerMissAttr(mLevel, mTemplate) + Effect(GeneralsEffectType.GET_AddMiss));
        a.mHitAdd = (int)(GeneralsAttrToMatchPlayerAttrFunc.CalcPlayerHitAddAttr(mLevel, mTemplate) + Effect(GeneralsEffectType.GET_AddHit));
        a.mRoundAddHp = mTemplate.mRoundAddHp + Effect(GeneralsEffectType.GET_AddRoundHp);

        a.mMonsterAddDamage = Effect(GeneralsEffectType.GET_AddMonsterAddDamage);
        a.mGodAddDamage = Effect(GeneralsEffectType.GET_AddGodAddDamage);
        a.mBuddhaAddDamage = Effect(GeneralsEffectType.GET_AddBuddhaAddDamage);
        a.mNeutralAddDamage = Effect(GeneralsEffectType.GET_AddNeutralAddDamage);
        a.mMonsterReduceDamage = Effect(GeneralsEffectType.GET_AddMonsterReduceDamage);
        a.mGodReduceDamage = Effect(GeneralsEffectType.GET_AddGodReduceDamage);
        a.mBuddhaReduceDamage = Effect(GeneralsEffectType.GET_AddBuddhaReduceDamage);
        a.mNeutralReduceDamage = Effect(GeneralsEffectType.GET_AddNeutralReduceDamage);
        a.mPhyAddDamage = Effect(GeneralsEffectType.GET_AddPhyAddDamage);
        a.mMagicAddDamage = Effect(GeneralsEffectType.GET_AddMagicAddDamage);
        a.mPhyReduceDamage = Effect(GeneralsEffectType.GET_AddPhyReduceDamage);
        a.mMagicReduceDamage = Effect(GeneralsEffectType.GET_AddMagicReduceDamage);
        a.mAddDamage = Effect(GeneralsEffectType.GET_AddAddDamage);
        a.mReduceDamage = Effect(GeneralsEffectType.GET_AddReduceDamage);
        a.mKillRecoverHp = Effect(GeneralsEffectType.GET_KillAddHp);
        a.mLowHpAddDamage = Effect(GeneralsEffectType.GET_LowHpAddDamage);
        a.mHighHpAddDamage = Effect(GeneralsEffectType.GET_HighHpAddDamage);
        a.mLowHpReduceDamage = Effect(GeneralsEffectType.GET_LowHpReduceDamage);
        a.mHighHpReduceDamage = Effect(GeneralsEffectType.GET_HighHpReduceDamage);
        a.mDamageToHp = Effect(GeneralsEffectType.GET_DamageToHp);
        a.mOnDeadDamage = Effect(GeneralsEffectType.GET_OnDeadDamage);
        a.mOnDeadAddHp = Effect(GeneralsEffectType.GET_OnDeadAddHp);
        // The normal and the suit lists are concatenated, normal entries first.
        a.mHpAddDamage.AddRange(mEffectAttrMgr.mHpAddDamage);
        a.mHpAddDamage.AddRange(mEffectAttrMgr.mSuitHpAddDamage);
        a.mHpReduceDamage.AddRange(mEffectAttrMgr.mHpReduceDamage);
        a.mHpReduceDamage.AddRange(mEffectAttrMgr.mSuitHpReduceDamage);
        a.mBeAttackLowHpAddDamage.AddRange(mEffectAttrMgr.mBeAttackLowHpAddDamage);
        a.mBeAttackLowHpAddDamage.AddRange(mEffectAttrMgr.mSuitBeAttackLowHpAddDamage);
        a.mUseSkillAddBuff.AddRange(mEffectAttrMgr.mUseSkillAddBuff);
        a.mUseSkillAddBuff.AddRange(mEffectAttrMgr.mSuitUseSkillAddBuff);
        a.mFightAddBuff.AddRange(mEffectAttrMgr.mFightAddBuff);
        a.mFightAddBuff.AddRange(mEffectAttrMgr.mSuitFightAddBuff);

        // Template skills are added in order, all at level 1; ids with no SkillInfo are skipped.
        foreach (int skill in mTemplate.mSkills)
        {
            SkillInfo s = mGenerals.GetSkillInfo(skill);
            if (s != null)
            {
                info.mSkillInfo.mSkills.Add(new MatchSkill(s, 1, null, 0));
            }
        }
        // Every loop id goes into the cycle; a skill only used by the loop is added once.
        foreach (int skill in mTemplate.mSkillLoop)
        {
            // The cycle keeps a loop id even when no SkillInfo for it is found.
            info.mSkillInfo.mSkillCycle.Add(skill);
            if (info.mSkillInfo.mSkills.Find(p => p.mId == skill) == null)
            {
                SkillInfo s = mGenerals.GetSkillInfo(skill);
                if (s != null)
                {
                    info.mSkillInfo.mSkills.Add(new MatchSkill(s, 1, null, 0));
                }
            }
        }
        return info;
    }

    /// <summary>
    /// The main player with the magic weapons the card carries; the caller adds the fighting pet.
    /// </summary>
    public Match.MainPlayerInfo GenerateMainMatchInfo()
    {
        Match.MainPlayerInfo info = new Match.MainPlayerInfo();
        info.mBaseInfo = GenerateMatchInfo();
        // The magic base value starts at 0.
        info.mMagicBase = 0;
        // Walks the slots by int value from GEPT_MagicWeapon_God to GEPT_MagicWeapon_Monster, both
        // included.
        for (int p = (int)GeneralsEquipPosType.GEPT_MagicWeapon_God; p <= (int)GeneralsEquipPosType.GEPT_MagicWeapon_Monster; ++p)
        {
            MagicWeapon mw = mEquips[p] as MagicWeapon;
            // Empty slots, non-MagicWeapon items and weapons without a skill are left out.
            if (mw == null || mw.mSkill == null)
            {
                continue;
            }
            Match.MagicWeaponInfo mwInfo = new Match.MagicWeaponInfo(mw.mHead, mw.mTemplate.mAvatar, mw.mTemplateId, mw.mQua);
            // The weapon skill takes the weapon's level and points back to its MagicWeaponInfo.
            mwInfo.mSkill = new MatchSkill(mw.mSkill, mw.mLevel, mwInfo, 0);
            info.mMagicSkill.Add(mwInfo);
        }
        return info;
    }

    #endregion
}
