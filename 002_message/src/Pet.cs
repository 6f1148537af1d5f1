/*
 * Client-side model of one pet, covering level, advancement, mood, skills and wash attributes.
 * Names, avatar, quality and default skills come from the current template, and level-up
 * experience and the wash attribute list come from the pet config. Wash results live in two maps:
 * saved attributes, zeroed at construction, and an unsaved working set that can be filled and
 * cleared separately. Skill changes, wash attributes and the nurse link to a general card are
 * stored as ids or flags, and the generals module resolves them on each read.
 */
using UnityEngine;
using System.Collections.Generic;
using ArtSharedDll;
public class Pet  {
    public const int mMaxLevel = 20;
	/// <summary>
	/// mConfig is assigned before InitWashAttr runs, because that method reads the wash attribute
	/// list from it. Backup skills start at -1.
	/// </summary>
	public Pet (int id,PetTemplate t,IGenerals generalsModule,int advLev,AvatarAppearanceData appData,PetConfig config,int passive_skill_id,int manual_skill_id,bool isNew) {
        mPassiveSkillId = passive_skill_id;
        mManualSkillId = manual_skill_id;
        mLimitNum = 0;
        mTemplate = t;
        mId = id;
        mIsNew = isNew;
        mGeneralsModule = generalsModule;
        mAdvancedLevel = advLev; 
        mIsFight = false;
        mAppearanceData = appData;
        mConfig = config;
        mLevel = 1;
        mExp = 0;
        mGeneralCardId = 0;

        mIsWashSkills = false;
        mIsWashAttris = false;
        CleanWashNoSaveAttr();
        InitWashAttr();
        SetCanReplaceSkill(-1,-1);
	}
    private int mPassiveSkillId;
    private int mManualSkillId;
    private IGenerals mGeneralsModule;

    public PetTemplate mTemplate { get; private set;}

    /// <summary>
    /// Resolved on every read, so a stale or zero id yields whatever the generals module returns
    /// for it.
    /// </summary>
    public GeneralsCard mGeneralCard {
        get {
            return mGeneralsModule.GetGeneralById (mGeneralCardId);
        }
    }
    
    public int mGeneralCardId { get; set; }
    
    /// <summary>
    /// A pet is nursing whenever a positive general card id is set.
    /// </summary>
    public bool mIsNurse {
        get {
            return mGeneralCardId > 0;
        }
    }
    public bool mIsWashAttris{get;set;}
    public bool mIsWashSkills{get;set;}
    /// <summary>
    /// Swapping the template also resets level to 1 and experience to 0, and reloads appearance for
    /// the new template's avatar.
    /// </summary>
    public void ChangeAvancedLevel(int lev,PetTemplate newTemplate)
    {
        mAdvancedLevel = lev;
        mTemplate = newTemplate;
        mLevel = 1;
        mExp = 0;
        mAppearanceData = mGeneralsModule.GetAppearanceData (mTemplate.mAvatar);
    }

    public void ChangeMoodLevel(int value,PetMoodTemplate info)
    {
        mMoodLevelInfo = info;
        mMoodValue = value;
    }
	#region 基本属性
	public int mId { get; private set;}              // 宠物id

    public bool mIsNew { get; set;} 
    

    public bool mIsFight {  // 是否已出战
        get; set;
    }

    public PetNest mNest { get; set; }

    
    #endregion

    #region 宠物心情
    public Spark.int32 mMoodValue{get;private set;}
    public int mMoodLevel
    {
        get{
            return mMoodLevelInfo.mMoodLevel;
        }
    }
    public PetMoodTemplate mMoodLevelInfo{get;private set;}
    #endregion

    #region 宠物进阶
    public Spark.int32 mAdvancedLevel{get;private set;}
    public int mPassiveSkillLevel
    {
        get{
            // The passive skill level is one above the advancement level. Example: advancement 2
            // gives level 3.
            return mAdvancedLevel+1;
        }
    }
    public int mManualSkillLevel
    {
        get{
            return mLevel;
        }
    }
    #endregion
    #region 等级相关
    /// <summary>
    /// 宠物等级
    /// </summary>
    public Spark.int32 mLevel { get; set;}

    /// <summary>
    /// 宠物经验
    /// </summary>
    public Spark.int32 mExp { get; set; }

    #endregion
    #region 外观属性

	public int mQua{   // 资质
        get{
            return mTemplate.mQua;
        }
	}

    public AvatarAppearanceData mAppearanceData{get;private set;}
    public string mAvatar{

        get{
            return mTemplate.mAvatar;
        }
    }
    public string mName{
       get{
           return mTemplate.mName;
       }
    }

    public string mHead{
        get{
            return mTemplate.mHead;
        }
    }

    public int mSellValue{
        get{
            return mTemplate.mSellValue;
        }
    }
    
    #endregion

    #region 技能相关
    /// <summary>
    /// A skill id set through ChangePetSkill takes priority when the generals module resolves it.
    /// Otherwise the template's default passive skill is returned.
    /// </summary>
    public SkillInfo mPassiveSkill { get{
            if(mGeneralsModule.GetSkillInfo(mPassiveSkillId) != null)
               return mGeneralsModule.GetSkillInfo(mPassiveSkillId);
            return mGeneralsModule.GetSkillInfo (mTemplate.mPassiveSkillId);
        }
    }
    public SkillInfo mManualSkill { get{ 
            if(mGeneralsModule.GetSkillInfo(mManualSkillId) != null)
                return mGeneralsModule.GetSkillInfo(mManualSkillId);           
            return mGeneralsModule.GetSkillInfo (mTemplate.mManualSkillId);}
    }
    #endregion

    #region 进阶宠物相关

    public int mAdvancedPetId {
        get {
            return mTemplate.mAdvancedPetId;
        }
    }

    #endregion

    #region API 
    /// <summary>
    /// Looks up the experience needed for the current advancement level and pet level. A missing
    /// entry is logged and returns 0.
    /// </summary>
    public int GetLevelUpgradeExp()
    {
        PetExpTemplate temp = mConfig.GetPetExp(mAdvancedLevel,mLevel);
        if(temp== null)
        {
            LogWrapper.LogError("mAdvancedLevel:"+mAdvancedLevel + " 宠物等级没有等级 :"+mLevel + " 资质 : "+mQua + " 等级信息");
            return 0;
        }
        return temp.mNeedExp;

    }
    
    public  void CleanWashNoSaveAttr()
    {
        mNoSaveWashAttrs.Clear();
        // -1 marks that no unsaved wash is recorded.
        mLastWashCount =-1;
    }
    public void CleanWashAttr ()
    {      
        // Resets every configured wash attribute to 0. The mIsWashAttris flag is not cleared.
        InitWashAttr ();
    }


    // 过程缓存
    public void SetWashNoSaveAttr (GeneralsEffectType t, int value)
    {
        mNoSaveWashAttrs [t] = value;
    }
    
    /// <summary>
    /// Only a positive value sets mIsWashAttris. Writing 0 or a negative value never clears the
    /// flag.
    /// </summary>
    public void SetWashAttr (GeneralsEffectType t, int value)
    {
        if (value > 0)
        {
            mIsWashAttris = true;
        }
        mWashAttr [t] = value;
    }

    private Dictionary<GeneralsEffectType, Spark.int32> mWashAttr = new Dictionary<GeneralsEffectType, Spark.int32>();
    /// <summary>
    /// Creates one zero entry per attribute listed in the pet wash config, so the saved map always
    /// holds the configured keys.
    /// </summary>
    private void InitWashAttr ()
    {
        PetWashInfo awashinfo = mConfig.GetPetWashInfo ();
        foreach (PetWashAttrInfo info in awashinfo.mAttrs)
        {
            SetWashAttr (info.mEffectType, 0);
        }
    }
    // 返回洗炼属性
    
    public Dictionary<GeneralsEffectType,Spark.int32> mWashAttrs{
        get{
            return mWashAttr;
        }
    }
    
    private Dictionary<GeneralsEffectType, int> mNoSaveWashAttr = new Dictionary<GeneralsEffectType, int>();
    public Dictionary<GeneralsEffectType,int> mNoSaveWashAttrs{
        get{
            return mNoSaveWashAttr;
        }
    }
    public int mLastWashCount{get;set;}
    public int mPassiveBackupSkillId{get;private set;}
    public int mManualBackupSkillId{get;private set;}
    public int mLimitNum{get;set;}
    /// <summary>
    /// -1 for either id is the value the constructor uses when no backup skill is set.
    /// </summary>
    public void SetCanReplaceSkill(int pBackupSkillId ,int mBackupSkillId)
    {
        mPassiveBackupSkillId = pBackupSkillId;
        mManualBackupSkillId = mBackupSkillId;

    }
    /// <summary>
    /// Only a positive id sets mIsWashSkills. Skill types other than pet manual and pet passive are
    /// logged, and nothing changes.
    /// </summary>
    public void ChangePetSkill(SkillType skillType,int skillId)
    {
        if (skillId > 0)
        {
            mIsWashSkills = true;
        }

        if (skillType == SkillType.ST_PetManual)
        {
            mManualSkillId=skillId;
        }
        else if (skillType == SkillType.ST_PetPassive)
        {
            mPassiveSkillId = skillId;
        }
        else 
        {
            LogWrapper.LogError("will change pet skill type error...");
        }
    }
    /// <summary>
    /// Equipping and unequipping are delegated to the owning general card by pet id.
    /// </summary>
    public void OnBePutOn(GeneralsCard owner)
    {
        owner.EquipPet(mId);
    }
    public void OnBePutOff(GeneralsCard owner)
    {
        owner.UnEquipPet(mId);
    }
    public List<AttrShowAddValue> GetAttrChangeValues(int direction = 1)
    {
        List<AttrShowAddValue> temps = new List<AttrShowAddValue> ();
        foreach (var kv in mWashAttrs) {
            int value = kv.Value;
            if (value > 0) {
                AttrShowAddValue v = new AttrShowAddValue ();
                v.mAttrType = kv.Key;
                // Integer division runs before the sign is applied. Example: 25000 with direction
                // -1 gives 2 * -1 = -2. Positive values under 10000 yield an entry with 0.
                v.mAddValue = (value /10000)*direction;
                temps.Add (v);
            }
        }
        return temps;
    }
    #endregion
    private PetConfig mConfig;
}
