/*
 * SkillInfo holds serializable skill data. MatchSkill wraps one SkillInfo with a level, an
 * optional magic weapon and an extra parameter, and forwards most properties to that template on
 * every read. Only mSkillPara and mPause change the template's value, and both depend on whether
 * the skill type is ST_MonsterAssist or ST_NormalAssist. mHasTriggerCount is the only counter kept
 * per MatchSkill.
 */
using Match;
using UnityEngine;
using Spark;

[System.Serializable]
public class SkillInfo
{
    /// <summary>
    /// Sets the three enums to their invalid markers. Fields not listed here keep their defaults:
    /// 0, null, false, or the enum's zero value.
    /// </summary>
    public SkillInfo()
    {
        mTargetType = SkillTargetType.STT_Invalid;
        mEffectRange = SkillEffectRange.SER_Invalid;
        mEffectType = SkillEffectType.SET_Invalid;
        mBuffInfoID = 0;
        mCritical = 0;
        mSkillPara = 0f;
		mSkillParaAdd = 0f;
        mAnimalPlayTime = 0;
        mEffectRangeParam = 0f;
    }
    public int mId;
    public SkillType mType;
    public SkillTargetType mTargetType;
    public SkillEffectRange mEffectRange;
    public float mEffectRangeParam;
    public SkillEffectType mEffectType;
    public int mBuffInfoID;
	public int mSelfBuffInfoID;
    public int mCritical;
    public float mSkillPara;
	public float mSkillParaAdd;
    public int mAnimalPlayTime;
    public string mName;
    public string mDesc;
    public string mShowSkill;
    public int mUseAddFrenzy;
    public int mBeAttackedAddFrenzy;
    public PetPassiveSkillTriggerType mTriggerType;
    public int mTriggerParam;
    public int mTriggerParam1;
    public int mSummonId;
    public int mTransferMagicSkillId;
    public int mCd;
	public int mUseCanTransferCount;
    public int mNeedMagic;
    public bool mPause;
    public float mCatchBlameParam1;
    public float mCatchBlameParam2;
}
public class MatchSkill
{
    /// <summary>
    /// sk is not checked. Every forwarding getter dereferences mTemplate, so a null template makes
    /// them throw. lev defaults to 1, which makes the per-level term of mSkillPara zero.
    /// </summary>
    public MatchSkill(SkillInfo sk, int lev = 1,Match.MagicWeaponInfo magic = null,float skillAddParam = 0)
    {
        mTemplate = sk;
        mLevel = lev;
        mMagicSkillInfo = magic;
		mSkillAddParam = skillAddParam;
    }
    public int mId { get { return mTemplate.mId; } }
    public Match.MagicWeaponInfo mMagicSkillInfo { get; private set; }
    public int mLevel { get; private set; }
    public SkillType mType { get { return mTemplate.mType; } }
    public SkillTargetType mTargetType { get { return mTemplate.mTargetType; } }
    public SkillEffectRange mEffectRange { get { return mTemplate.mEffectRange; } }
    public float mEffectRangeParam { get { return mTemplate.mEffectRangeParam; } }
    public SkillEffectType mEffectType { get { return mTemplate.mEffectType; } }
    public int mBuffInfoID { get { return mTemplate.mBuffInfoID; } }
	public int mSelfBuffInfoID { get { return mTemplate.mSelfBuffInfoID; } }
    public int mCritical { get { return mTemplate.mCritical; } }
	private float mSkillAddParam;
    public float mSkillPara {
		get 
		{
			// For the two assist types, mLevel is ignored and mSkillAddParam is added to the base.
			// For any other type, a base of 1.5 with mSkillParaAdd 0.2 at level 3 gives 1.5 + 2 ×
			// 0.2 = 1.9, and level 1 gives 1.5. mSkillAddParam affects only the assist types.
			return (mType==SkillType.ST_MonsterAssist||mType ==SkillType.ST_NormalAssist)? mTemplate.mSkillPara + mSkillAddParam :mTemplate.mSkillPara + (mLevel - 1) * mTemplate.mSkillParaAdd; 
		}
	}
    public int mAnimalPlayTime { get { return mTemplate.mAnimalPlayTime; } }
    public string mName { get { return mTemplate.mName; } }
    public string mDesc { get { return mTemplate.mDesc; } }
    public string mShowSkill { get { return mTemplate.mShowSkill; } }
    public int mUseAddFrenzy { get { return mTemplate.mUseAddFrenzy; } }
    public int mBeAttackedAddFrenzy { get { return mTemplate.mBeAttackedAddFrenzy; } }
    public PetPassiveSkillTriggerType mTriggerType { get { return mTemplate.mTriggerType; } }
    public int mTriggerParam { get { return mTemplate.mTriggerParam; } }
    public int mTriggerParam1 { get { return mTemplate.mTriggerParam1; } }

    /// <summary>
    /// Kept on the MatchSkill, not on the template, so two MatchSkills sharing one SkillInfo count
    /// their triggers separately.
    /// </summary>
    public int mHasTriggerCount { get; set; }

    public int mSummonId { get { return mTemplate.mSummonId; } }
    public int mTransferMagicSkillId { get { return mTemplate.mTransferMagicSkillId; } }
    public int mCd { get { return mTemplate.mCd; } }
	public int mUseCanTransferCount { get { return mTemplate.mUseCanTransferCount; } }
    public int mNeedMagic { get { return mTemplate.mNeedMagic; } }

    /// <summary>
    /// The public setter lets a caller swap the template. Every forwarded value then changes at
    /// once, while mLevel and mSkillAddParam stay as they were.
    /// </summary>
    public SkillInfo mTemplate { get; set; }

    public bool mPause { get {
			// The assist types never pause, whatever the template's mPause says.
			return (mTemplate.mType == SkillType.ST_MonsterAssist || mTemplate.mType == SkillType.ST_NormalAssist ) ? false : mTemplate.mPause; } }

    public float mCatchBlameParam1
    {
        get { return mTemplate.mCatchBlameParam1; }
    }
    public float mCatchBlameParam2
    {
        get { return mTemplate.mCatchBlameParam2; }
    }
}
