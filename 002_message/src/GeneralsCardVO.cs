/*
 * Flat data holder for a general card, filled from a template plus per-card levels and counts. The
 * constructor copies the template's fields, takes power from GetPower once, and stores the skill,
 * fetter and talent lists passed in.
 */
using ArtSharedDll;
using System.Collections.Generic;
public class GeneralsCardVO
{

    /// <summary>
    /// Defaults to -1 when the constructor gets no heap id.
    /// </summary>
    public int mHeapId;

    /// <summary>
    /// Holds the template id, not a per-instance id.
    /// </summary>
    public int mId;

    public int mComposeCount;

    public int mHaveCount;

    public int mTotalCount;

    public string mName;

    public int mStar;

    public int mAdvanceLevel;

    public int mLevel;

    public int mMaxLevel;

    public int mQua;

    public bool mIsLimit;

    public int mForceValue;

    public int mMagicValue;

    public int mHpValue;

    public int mAttackValue;

    public float mAttackSpeedValue;

    public int mPhyDefValue;

    public int mMagicDefValue;

    /// <summary>
    /// A snapshot of the template's GetPower at construction; later level changes do not update it.
    /// </summary>
    public int mPowerValue;

    public int mCaptainValue;

    public string mDesc;

    public string headImgUrl;

    public GeneralPositionType mPos;

    public GeneralsRace mRace;

    public AvatarAppearanceData mAvatarData;

    public int mAssistSkill;

    public GeneralsType mType;

    public List<SkillInfo> skillInfoList = new List<SkillInfo>();

    public List<GeneralsFetter> fetterList = new List<GeneralsFetter>();

    public List<GeneralsTalent> talentList = new List<GeneralsTalent>();

    /// <summary>
    /// Optional defaults: heap id -1, level 1, advance level 0 and all counts 0. mMaxLevel comes
    /// from the caller, not the template.
    /// </summary>
    public GeneralsCardVO(GeneralsTemplate generalsTemplate, List<SkillInfo> skillInfoList, List<GeneralsFetter> fetterList, List<GeneralsTalent> talentList, int maxLevel, int heapId = -1, int composeCount = 0, int totalCount = 0, int haveCount = 0, int level = 1, int advanceLevel = 0)
    {
        mHeapId = heapId;
        mId = generalsTemplate.mTemplateId;
        mName = generalsTemplate.mName;
        mStar = generalsTemplate.mStar;
        mIsLimit = generalsTemplate.mIsLimit;
        mAdvanceLevel = advanceLevel;
        mLevel = level;
        mMaxLevel = maxLevel;
        mQua = generalsTemplate.mQua;
        mForceValue = generalsTemplate.mForceValue;
        mMagicValue = generalsTemplate.mMagicValue;
        mCaptainValue = generalsTemplate.mCaptainValue;
        mHpValue = generalsTemplate.mHpValue;
        mAttackValue = generalsTemplate.mAttackValue;
        mAttackSpeedValue = generalsTemplate.mAttackSpeed;
        mPhyDefValue = generalsTemplate.mPhyDefValue;
        mMagicDefValue = generalsTemplate.mMagicDefValue;
        mPowerValue = generalsTemplate.GetPower();
        mRace = generalsTemplate.mRace;
        mAvatarData = generalsTemplate.mAppearanceData;
        mDesc = generalsTemplate.mDesc;
        mPos = generalsTemplate.mPos;
        headImgUrl = generalsTemplate.mHead;

        // These assignments replace the empty lists from the field initializers with the passed
        // references, so a null argument leaves the field null.
        this.skillInfoList = skillInfoList;
        this.fetterList = fetterList;
        this.talentList = talentList;

        mHaveCount = haveCount;
        mComposeCount = composeCount;
        mTotalCount = totalCount;
        mAssistSkill = generalsTemplate.mAssistSkill;
        mType = generalsTemplate.mType;
    }
}
