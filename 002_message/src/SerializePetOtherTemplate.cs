//脚本化对象持久化宠物的资料数据
using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Asset holding the pet tables that PetConfig.Init reads through pet_other_template. Row order
/// matters in three lists. Moods must ascend by mMaxMoodValue, GetPetWashInfo takes only the first
/// wash info, and GetUpWashLimitNum counts the wash limit rows.
/// </summary>
public class SerializePetOtherTemplate : ScriptableObject
{
	public List<PetNestTemplate>	     mNests = new List<PetNestTemplate>();
	public List<PetMoodTemplate>		 mMoods = new List<PetMoodTemplate>();
	public List<PetExpTemplate>			 mExps = new List<PetExpTemplate>();
	public List<PetAdvancedTemplate> 	 mAdvanceds = new List<PetAdvancedTemplate>();
    public List<PetNestUpgradeTemplate>  mPetNestUpgrade = new List<PetNestUpgradeTemplate>();

    public List<PetWashInfo>             mPetWashInfos = new List<PetWashInfo>();
    public List<PetWashUpLimitTemplate>  mPetWashUpLimits = new List<PetWashUpLimitTemplate>();

}



[System.Serializable]
public class PetNestTemplate
{
	public int mTemplateId;
	public string mName;
	public int mLockLevel;
}

[System.Serializable]
public class PetWashInfo
{
    public List<PetWashAttrInfo> mAttrs = new List<PetWashAttrInfo>();
}

[System.Serializable]
public class PetWashUpLimitTemplate
{
    /// <summary>
    /// Key matched by GetPetWashUpLimitByNum.
    /// </summary>
    public int mNum;
    public int mAttact;
    public int mPhyDef;
    public int mMagicDef;
    public int mHp;
    public int mCost;
}

[System.Serializable]
public class PetWashAttrInfo
{
    public GeneralsEffectType mEffectType;
    public int mValue;// 数值
}

[System.Serializable]
public class PetNestUpgradeTemplate
{
    public int mLevel;
    public int mNeedGold;
    public string mName;
    public string mSceneName;
    /// <summary>
    /// Multiplied by the resident pet's mood mAddExp in PetNest.mAddExpSpeed.
    /// </summary>
    public int mBaseExp;
    
}
