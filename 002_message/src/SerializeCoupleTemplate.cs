/*
 * Unity ScriptableObject holding the serialized couple rows. CoupleConfig indexes the experience
 * rows by mLevel, the training rows by mTrainCount and the attribute rows by mAdvancedLevel, mQua
 * and mAssistType, so each key or key combination must be unique.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class SerializeCoupleTemplate : ScriptableObject
{
    public List<CoupleTrainTemplate> mTrains = new List<CoupleTrainTemplate>();
    public List<CoupleExpTemplate> mExps = new List<CoupleExpTemplate>();
    public List<CoupleNormalGeneralAttr> mAttrs = new List<CoupleNormalGeneralAttr>();
}

[Serializable]
public class CoupleExpTemplate
{
    public int mLevel;
    public int mNeedExp;
    public string mTitle;
    public int mTriggerPort;
    public float mAddHpPercent;
}

[Serializable]
public class CoupleTrainTemplate
{
    public int mTrainCount;
    public int mNeedItemCount;
    public int mNeedGold;
    public int mAddExp;
    public float mAddAttackSkillParam;
    public float mIdolAddAttackSkillParam;  // 英雄能力奖励
}

[Serializable]
public class CoupleNormalGeneralAttr
{
    public int mAdvancedLevel;
    public int mQua;
    public GeneralAssistType mAssistType;
    public float mSkillAddParam;
    public int mAttackValue;
    public int mFinalDamage;
    public int mCrit;
    public int mHitAdd;
}
