/*
 * Loads the generals section of the game configuration into lookup tables. It answers queries
 * about templates, fetters, talents, skills, buffs, levelling experience, advancement conditions
 * and per-level attribute bonuses, and builds display text for skills and buffs.
 * GeneralsConfig.Init must run with a GameConfigData before any getter, because every table is
 * created there. GeneralsEffectMgr accumulates effect values from two sources, a main set fed by
 * talents and a suit set fed separately, and GetEffectValue sums both. AttrShowAddValue scales
 * values for the attribute panel, and GeneralsEquipPosInfo classifies equipment slot types.
 */
using UnityEngine;
using System;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using Spark;

/// <summary>
/// Pairs one fetter record with the user general templates whose fetter index lists it. In this
/// code it is built only by GeneralsConfig.GetTypeFetterInfo.
/// </summary>
public class FatterShowInfo
{
    public List<GeneralsTemplate> mHostGenerals = new List<GeneralsTemplate>();
    public FetterInfo mFatterInfo { get; set; }
}
/// <summary>
/// 武将配置数据管理类
/// </summary>
public class GeneralsConfig
{
    /// <summary>
    /// Every table is created here, so the getters throw NullReferenceException before this runs,
    /// and a second call rebuilds them from scratch. Dictionary.Add throws ArgumentException on a
    /// repeated key, so ids must be unique within each list. An NPC template id also may not reuse
    /// a user template id, because both go into mTemplates.
    /// </summary>
    public void Init(GameConfigData config)
    {
        // 模板数据
		// 用来查找数据
        mTemplates = new Dictionary<int, GeneralsTemplate>();
		//用户武将
		mUserTemplates = new Dictionary<int, GeneralsTemplate> ();
        // User templates go into both mTemplates, which is used for general lookup, and
        // mUserTemplates. GetTypeFetterInfo scans only mUserTemplates, so NPC templates never
        // appear as fetter hosts.
        foreach (GeneralsTemplate template in config.generals_template.mTemplates)
        {
            mTemplates.Add(template.mTemplateId, template);
			mUserTemplates.Add (template.mTemplateId, template);
        }

        foreach (GeneralsTemplate template in config.generals_template.mNpcTemplates)
        {
            mTemplates.Add(template.mTemplateId, template);
        }

        // 缘分数据
        mFetterInfos = new Dictionary<int, FetterInfo>();
        foreach (FetterInfo fetter in config.generals_template.mFetters)
        {
            mFetterInfos.Add(fetter.mTemplateId, fetter);
        }

        // 天赋数据
        mTalentInfos = new Dictionary<int, TalentInfo>();
        foreach (TalentInfo talent in config.generals_template.mTalents)
        {
            mTalentInfos.Add(talent.mTemplateId, talent);
        }

        // 技能数据
        mSkikllInfos = new Dictionary<int, SkillInfo>();
        foreach (SkillInfo skill in config.generals_template.mSkills)
        {
            mSkikllInfos.Add(skill.mId, skill);
        }

        // buff数据
        mBuffInfos = new Dictionary<int, Match.BuffInfo>();
        foreach (Match.BuffInfo buff in config.generals_template.mBuffs)
        {
            mBuffInfos.Add(buff.mID, buff);
        }

        // 进阶参数
        mAdvancedCond = new Dictionary<int, GeneralsAdvancedCond>();
        foreach (GeneralsAdvancedCond cond in config.generals_upgrade.mAdvancedCond)
        {
            mAdvancedCond.Add(cond.mAdvancedLevel, cond);
        }
		//主角进阶参数
		mMainAdvancedCond = new Dictionary<int, GeneralsAdvancedCond> ();
		foreach (GeneralsAdvancedCond cond in config.generals_upgrade.mMainAdvancedCond) {
			mMainAdvancedCond.Add (cond.mAdvancedLevel, cond);
		}
		//御灵进阶卡牌参数 
		mAdvancedCard = new Dictionary<int, GeneralsAdvancedCard> ();
		foreach (GeneralsAdvancedCard card in config.generals_upgrade.mAdvancedCard) {
			mAdvancedCard.Add (card.mTargetCardTemplateId, card);
		}
        // 升级参数
        mLevels = new Dictionary<int, Dictionary<int, GeneralsExpInfo>>();
        // Builds a two-level table keyed by quality and then level. The first row of a quality
        // creates the inner dictionary and later rows add to it. Example: rows (qua 3, lev 1) and
        // (qua 3, lev 2) give mLevels[3] with keys 1 and 2. A repeated quality/level pair throws.
        foreach (GeneralsLevelExpInfo info in config.generals_upgrade.mLevels)
        {
            //  第一级是品质
            if (mLevels.ContainsKey(info.mQua))
            {
                // 第二级是等级
                mLevels[info.mQua].Add(info.mLevel, info.mInfo);
            }
            else
            {
                Dictionary<int, GeneralsExpInfo> new_lev_info
                        = new Dictionary<int, GeneralsExpInfo>();
                new_lev_info.Add(info.mLevel, info.mInfo);
                mLevels.Add(info.mQua, new_lev_info);
            }
        }

        // 解锁属性
        mAdvancedAttr = new Dictionary<int, Dictionary<int, GeneralsAdvancedAttrEffect>>();
        // Uses the same two-level layout, keyed by quality and then advancement level. It stores
        // the whole effect row, so the HP, attack and defence getters can each pick their own
        // field.
        foreach (GeneralsAdvancedAttrEffect info in config.generals_upgrade.mAdvancedAttrEffect)
        {
            //  第一级是品质
            if (mAdvancedAttr.ContainsKey(info.mQua))
            {
                // 第二级是等级
                mAdvancedAttr[info.mQua].Add(info.mAdvancedLevel, info);
            }
            else
            {
                Dictionary<int, GeneralsAdvancedAttrEffect> new_attr_info = new Dictionary<int, GeneralsAdvancedAttrEffect>();
                new_attr_info.Add(info.mAdvancedLevel, info);
                mAdvancedAttr.Add(info.mQua, new_attr_info);
            }
        }
        mApprearanceLib = config.appearanceLib;
        mMagicWeaponLib = config.mwAppLib;
        mVisualSkillLib = config.visualSkillLib;
        mVisualBuffLib = config.visualBuffLib;

        // Fixed table mapping each of the eight fight-spirit slots to the level that
        // GetFightSpiritUnlockLevel returns. No other slot type has an entry.
        mFightSpiritPosOpen = new Dictionary<int, int>();
        mFightSpiritPosOpen.Add((int)GeneralsEquipPosType.GEPT_FightSpirit1, 35);
        mFightSpiritPosOpen.Add((int)GeneralsEquipPosType.GEPT_FightSpirit2, 38);
        mFightSpiritPosOpen.Add((int)GeneralsEquipPosType.GEPT_FightSpirit3, 42);
        mFightSpiritPosOpen.Add((int)GeneralsEquipPosType.GEPT_FightSpirit4, 45);
        mFightSpiritPosOpen.Add((int)GeneralsEquipPosType.GEPT_FightSpirit5, 48);
        mFightSpiritPosOpen.Add((int)GeneralsEquipPosType.GEPT_FightSpirit6, 52);
        mFightSpiritPosOpen.Add((int)GeneralsEquipPosType.GEPT_FightSpirit7, 110);
        mFightSpiritPosOpen.Add((int)GeneralsEquipPosType.GEPT_FightSpirit8, 120);
    }

    /// <summary>
    /// 取得武将模板数据
    /// </summary>
    /// <param name="template_id"></param>
    /// <returns></returns>
    public GeneralsTemplate GetGenerals(int template_id)
    {
        // Searches NPC templates as well as user ones, and returns null for an unknown id.
        GeneralsTemplate info = null;
        if (mTemplates.TryGetValue(template_id, out info))
        {
            return info;
        }
        return null;
    }

    public Dictionary<int, GeneralsTemplate>.ValueCollection GetAllGenerals()
    {
        // Returns a live view of the dictionary's values rather than a list, and it includes NPC
        // templates.
        return mTemplates.Values;
    }
    /// <summary>
    /// 取得缘分数据
    /// </summary>
    /// <param name="fetter_id"></param>
    /// <returns></returns>
    public FetterInfo GetFetterInfo(int fetter_id)
    {
        // This getter and the talent, skill and buff getters below return null for unknown ids
        // instead of throwing, so callers must check for null.
        FetterInfo info = null;
        if (mFetterInfos.TryGetValue(fetter_id, out info))
        {
            return info;
        }
        return null;
    }

    /// <summary>
    /// 取得天赋数据
    /// </summary>
    /// <param name="talent_id"></param>
    /// <returns></returns>
    public TalentInfo GetTalentInfo(int talent_id)
    {
        TalentInfo info = null;
        if (mTalentInfos.TryGetValue(talent_id, out info))
        {
            return info;
        }
        return null;
    }

    /// <summary>
    /// 取得技能数据
    /// </summary>
    /// <param name="skill_id"></param>
    /// <returns></returns>
    public SkillInfo GetSkillInfo(int skill_id)
    {
        SkillInfo info = null;
        if (mSkikllInfos.TryGetValue(skill_id, out info))
        {
            return info;
        }
        return null;
    }

    /// <summary>
    /// 取得buff数据
    /// </summary>
    /// <param name="buff_id"></param>
    /// <returns></returns>
    public Match.BuffInfo GetBuffInfo(int buff_id)
    {
        Match.BuffInfo info = null;
        if (mBuffInfos.TryGetValue(buff_id, out info))
        {
            return info;
        }
        return null;
    }
	/// <summary>
	/// 获得进阶属性加值
	/// </summary>
	/// <returns> HP 加成</returns>
	/// <param name="qua">Qua.</param>
	/// <param name="advanced_lev">Advanced lev.</param>
	public float GetAdvancedHpAdd(int qua, int advanced_lev)
	{
		// Gives the bonus of a single advancement level only. It returns 0 when the quality or the
		// level has no row.
		GeneralsAdvancedAttrEffect tmp = getGeneralsAdvancedAttrEffect (qua, advanced_lev);
		if (tmp == null) {
			return 0f;
		} else {
			return tmp.mHpAdd;
		}
	}

	/// <summary>
	/// 获得进阶属性加值
	/// </summary>
	/// <returns>总 HP 加成</returns>
	/// <param name="qua">Qua.</param>
	/// <param name="advanced_lev">Advanced lev.</param>
	public float GetTotalAdvancedHpAdd(int qua, int advanced_lev)
	{
		// Sums the bonus of every level from 0 through advanced_lev inclusive, and missing rows
		// add nothing. Example: rows for levels 0, 1 and 2 with mHpAdd 10, 20 and 30 give 60 for
		// advanced_lev 2. A negative advanced_lev gives 0.
		float add = 0;
		for (int i = 0; i <= advanced_lev; i++) {
			GeneralsAdvancedAttrEffect tmp = getGeneralsAdvancedAttrEffect(qua, i);
			if(tmp != null)
			{
				add += tmp.mHpAdd;
			}
		}
		return add;
	}
	/// <summary>
	/// 获取基础攻击力加成
	/// </summary>
	/// <returns>The advanced attack add.</returns>
	/// <param name="qua">Qua.</param>
	/// <param name="advanced_lev">Advanced lev.</param>
	public float GetAdvancedAttackAdd(int qua, int advanced_lev)
	{
		GeneralsAdvancedAttrEffect tmp = getGeneralsAdvancedAttrEffect (qua, advanced_lev);
		if (tmp == null) {
			return 0f;
		} else {
			return tmp.mAttackAdd;
		}
	}
	/// <summary>
	/// Uses the same cumulative sum from level 0 through advanced_lev as GetTotalAdvancedHpAdd,
	/// over mAttackAdd.
	/// </summary>
	public float GetTotalAdvancedAttackAdd(int qua, int advanced_lev)
	{
		float add = 0;
		for (int i = 0; i <= advanced_lev; i++) {
			GeneralsAdvancedAttrEffect tmp = getGeneralsAdvancedAttrEffect(qua, i);
			if(tmp != null)
			{
				add += tmp.mAttackAdd;
			}
		}
		return add;
	}
	/// <summary>
	/// 获取基础物防加成
	/// </summary>
	/// <returns>The advanced phy def add.</returns>
	/// <param name="qua">Qua.</param>
	/// <param name="advanced_lev">Advanced lev.</param>
	public float GetAdvancedPhyDefAdd(int qua, int advanced_lev)
	{
		GeneralsAdvancedAttrEffect tmp = getGeneralsAdvancedAttrEffect (qua, advanced_lev);
		if (tmp == null) {
			return 0f;
		} else {
			return tmp.mPhyDefAdd;
		}
	}
	/// <summary>
	/// Uses the same cumulative sum from level 0 through advanced_lev, over mPhyDefAdd.
	/// </summary>
	public float GetTotalAdvancedPhyDefAdd(int qua, int advanced_lev)
	{
		float add = 0;
		for (int i = 0; i <= advanced_lev; i++) {
			GeneralsAdvancedAttrEffect tmp = getGeneralsAdvancedAttrEffect(qua, i);
			if(tmp != null)
			{
				add += tmp.mPhyDefAdd;
			}
		}
		return add;
	}
	/// <summary>
	/// 获取基础法防加成
	/// </summary>
	/// <returns>The advanced magic def add.</returns>
	/// <param name="qua">Qua.</param>
	/// <param name="advanced_lev">Advanced lev.</param>
	public float GetAdvancedMagicDefAdd(int qua, int advanced_lev)
	{
		GeneralsAdvancedAttrEffect tmp = getGeneralsAdvancedAttrEffect (qua, advanced_lev);
		if (tmp == null) {
			return 0f;
		} else {
			return tmp.mMagicDefAdd;
		}
	}
	/// <summary>
	/// Uses the same cumulative sum from level 0 through advanced_lev, over mMagicDefAdd.
	/// </summary>
	public float GetTotalAdvancedMagicDefAdd(int qua, int advanced_lev)
	{
		float add = 0;
		for (int i = 0; i <= advanced_lev; i++) {
			GeneralsAdvancedAttrEffect tmp = getGeneralsAdvancedAttrEffect(qua, i);
			if(tmp != null)
			{
				add += tmp.mMagicDefAdd;
			}
		}
		return add;
	}

    /// <summary>
    /// 获取武将的进阶属性集合
    /// </summary>
    /// <returns>属性集合</returns>
    /// <param name="qua">Qua.</param>
    /// <param name="advanced_lev">Advanced lev.</param>
    private GeneralsAdvancedAttrEffect getGeneralsAdvancedAttrEffect(int qua, int advanced_lev)
	{
		// Checks both keys before indexing, so a missing quality or level yields null instead of
		// KeyNotFoundException.
		if (mAdvancedAttr.ContainsKey (qua) && mAdvancedAttr [qua].ContainsKey (advanced_lev)) {
			return mAdvancedAttr [qua] [advanced_lev];
		} else {
			return null;
		}
	}
	/// <summary>
	/// 获得升级所需经验
	/// </summary>
	/// <param name="qua">Qua.</param>
	/// <param name="lev">Lev.</param>
	public int GetUpgradeNeedExp(int qua, int lev)
	{
		// A missing quality/level pair is logged as an error and yields 0.
		GeneralsExpInfo info = GetGeneralsExpInfo (qua, lev);
		if (info != null) {
			return mLevels [qua] [lev].mExp;
		} else {
			LogWrapper.LogError("qua :"+qua+" lev : "+lev + "没有等级信息！");
			return 0;
		}

	}
	/// <summary>
	/// 卡牌转换经验
	/// </summary>
	/// <returns>The card add exp.</returns>
	/// <param name="qua">Qua.</param>
	/// <param name="lev">Lev.</param>
	public int GetExpCardAddExp(int qua, int lev)
	{
		// Unlike GetUpgradeNeedExp, a missing row returns 0 without logging.
		GeneralsExpInfo info = GetGeneralsExpInfo (qua, lev);
		if (info != null) {
			return mLevels [qua] [lev].mCardAddExp;
		} else {
			return 0;
		}
	}
	/// <returns>The generals exp info.</returns>
	/// <param name="qua">Qua.</param>
	/// <param name="lev">Lev.</param>
	private GeneralsExpInfo GetGeneralsExpInfo(int qua, int lev)
	{
		if (mLevels.ContainsKey (qua) && mLevels [qua].ContainsKey (lev)) {
			return mLevels [qua] [lev];
		} else {
			return null;
		}
	}
    /// <summary>
    /// 获取进阶参数
    /// </summary>
    /// <param name="advanced_level"></param>
    /// <param name="cardTemplateId"></param>
    /// <returns></returns>
    public GeneralsAdvancedCond GetGeneralsAdvancedCond(int advanced_level, int cardTemplateId)
	{
		// Returns a newly assembled condition from SetGeneralsAdvancedCard, or null when the level
		// has no row. cardTemplateId selects which card the general-card costs refer to.
		if (mAdvancedCond.ContainsKey (advanced_level)) {
			return SetGeneralsAdvancedCard (advanced_level,cardTemplateId,mAdvancedCond[advanced_level]);

		} else {
			return null;
		}
	}
	//获取御灵进阶参数
	public GeneralsAdvancedCond GetMainGeneralsAdvancedCond(int advanced_level,int cardTemplateId)
	{
		// Works like GetGeneralsAdvancedCond but reads the main-character advancement table.
		if (mMainAdvancedCond.ContainsKey (advanced_level)) {
			return SetGeneralsAdvancedCard (advanced_level,cardTemplateId,mMainAdvancedCond [advanced_level]);
		} else {
			return null;
		}
	}
	/// <summary>
	/// Copies the scalar fields of cond into a new object and rebuilds its resource list. Each
	/// general-card cost gets, as its resource id, the card configured for cardTemplateId at index
	/// advanced_level. Example: if mAdvancedCard[cardTemplateId].mCostCardTemplateIds[2] holds X, a
	/// level-2 general-card cost keeps its count and type but gets id X. Other cost entries are
	/// added as the same objects cond holds, so they are shared, not copied.
	/// </summary>
	private GeneralsAdvancedCond SetGeneralsAdvancedCard(int advanced_level,int cardTemplateId,GeneralsAdvancedCond cond)
	{
		GeneralsAdvancedCond result = new GeneralsAdvancedCond ();
		result.mAdvancedLevel = cond.mAdvancedLevel;
		result.mCostMoney = cond.mCostMoney;
		result.mNeedLevel = cond.mNeedLevel;
		result.mRebirthMoney = cond.mRebirthMoney;
		// Stays -1 when cardTemplateId has no advancement-card row. That case is logged, and
		// general-card costs then carry id -1.
		int resourceId = -1;
		if (mAdvancedCard.ContainsKey (cardTemplateId))
		{
			// mCostCardTemplateIds must have an element at advanced_level, otherwise this indexer
			// throws.
			resourceId = mAdvancedCard [cardTemplateId].mCostCardTemplateIds[advanced_level];
		} else {
			LogWrapper.LogError ("cardTemplateId:" + cardTemplateId + "  not AdvancedCard data ");
		}
		List<AdvancedCostResourceInfo> infos = cond.mCostResources;
		for(int i=0;i<infos.Count;i++)
		{
			AdvancedCostResourceInfo newInfo = infos [i];
			//判断御灵进阶，如果是卡牌，使用配置网站的卡牌ID，方便以后配置卡牌
			if(newInfo.mResourceType == AdvancedCostResourceType.ACRT_General)
			{
				// A fresh entry is built here so that the resource id stored in the configured
				// condition is left unchanged.
				AdvancedCostResourceInfo NewAdvanced = new AdvancedCostResourceInfo();
				NewAdvanced.mResourceCount = newInfo.mResourceCount;
				NewAdvanced.mResourceType = newInfo.mResourceType;
				NewAdvanced.mResourceId = resourceId;
				result.mCostResources.Add (NewAdvanced);
			}
			else
			{
				result.mCostResources.Add (newInfo);
			}

		}
		return result;
	}
    /// <summary>
    /// 获取武将的缘分信息
    /// </summary>
    /// <param name="type"></param>
    /// <param name="id"></param>
    /// <returns></returns>
    public List<FatterShowInfo> GetTypeFetterInfo(FetterFinishCond type, int id)
    {
        // Collects the fetters of the given type whose params contain id. For each one, it lists
        // the user templates whose mFetterIndex contains that fetter's id. It returns an empty
        // list when nothing matches, and the work grows with the number of fetters times the
        // number of user templates.
        List<FatterShowInfo> all_infos = new List<FatterShowInfo>();
        foreach (FetterInfo info in mFetterInfos.Values)
        {
            if (info.mType == type && info.mParams.Contains(id))
            {
                FatterShowInfo new_info = new FatterShowInfo();
                new_info.mFatterInfo = info;
				foreach (GeneralsTemplate g in mUserTemplates.Values)
                {
                    if (g.mFetterIndex.Contains(info.mTemplateId))
                    {
                        new_info.mHostGenerals.Add(g);
                    }
                }
                all_infos.Add(new_info);
            }
        }

        return all_infos;
    }
    /// <summary>
    /// The skill parameter is scaled to sk_lev, formatted as a percentage and placed into mDesc at
    /// {0}. The self and enemy buff texts are then appended when their ids resolve. Example:
    /// mSkillPara 0.5, mSkillParaAdd 0.25 and sk_lev 3 give (0.5 + 2 * 0.25) * 100 = 100, so
    /// "100%". An unknown skill id yields an empty string. So does any exception, such as a bad
    /// format string, which is also logged.
    /// </summary>
    public string GetSkillDesc(int sk_id, int sk_lev = 1)
    {
        try
        {
            SkillInfo skillInfo = GetSkillInfo(sk_id);
            if (skillInfo == null)
            {
                return string.Empty;
            }

            string temp = string.Format("{0}%", (skillInfo.mSkillPara + (sk_lev - 1) * skillInfo.mSkillParaAdd) * 100);
            object[] objs = { temp };
            string result = string.Format(skillInfo.mDesc, objs);

            // The self buff is appended before the enemy buff, and this order fixes the order of
            // the text.
            Match.BuffInfo selfBuff = GetBuffInfo(skillInfo.mSelfBuffInfoID);
            if (selfBuff != null)
            {
                result += GetBuffDesc(selfBuff, sk_lev);
            }
            Match.BuffInfo enemyBuff = GetBuffInfo(skillInfo.mBuffInfoID);
            if (enemyBuff != null)
            {
                result += GetBuffDesc(enemyBuff, sk_lev);
            }
            return result;
        }
        catch (Exception ex)
        {
            LogWrapper.LogError("get skill id :" + sk_id + " desc exxception : " + ex.Message);
            return string.Empty;
        }
    }
    //buff百分比颜色
    private string GetBuffDesc(Match.BuffInfo b, int lev)
    {
        // Only HP-add, magic-damage and physical-damage effects fill placeholders, in effect-list
        // order, starting at {0]; other effects take no slot. Slots never filled stay null, and
        // string.Format renders them as empty text. More than ten matching effects overflow the
        // array and throw, which GetSkillDesc catches.
        object[] objs = new object[10];
        int i = 0;
        foreach (Match.Effect effect in b.mEffects)
        {
            if (effect.mType == Match.EffectType.ET_AddHP ||
                effect.mType == Match.EffectType.ET_MagicDamage ||
                effect.mType == Match.EffectType.ET_PhysicalDamage)
            {
                // Uses the same level scaling as the skill parameter, wrapped in a font tag.
                // Example: mParam 0.25, mParamAdd 0.25 and lev 2 give 50, shown as "50%".
                string temp = string.Format("<font name='Arial'>{0}%</font>", (effect.mParam + (lev - 1) * effect.mParamAdd) * 100);
                objs.SetValue(temp, i);
                i++;
            }
        }

        string result = string.Format(b.mDesc, objs);
        return result;
    }
    /// <summary>
    /// 根据阵灵位置获取开启等级
    /// </summary>
    /// <param name="t"></param>
    /// <returns></returns>
    public int GetFightSpiritUnlockLevel(GeneralsEquipPosType t)
    {
        // Only the eight fight-spirit slots are keyed, so any other slot type throws
        // KeyNotFoundException. Checking with GeneralsEquipPosInfo.IsFightSpiritPos first avoids
        // that.
        return mFightSpiritPosOpen[(int)t];
    }

    /// <summary>
    /// Holds both NPC and user templates, while mUserTemplates holds only the user ones.
    /// </summary>
    private Dictionary<int, GeneralsTemplate> mTemplates;
	private Dictionary<int, GeneralsTemplate> mUserTemplates;
    private Dictionary<int, FetterInfo> mFetterInfos;
    private Dictionary<int, TalentInfo> mTalentInfos;
    private Dictionary<int, SkillInfo> mSkikllInfos;
    private Dictionary<int, Match.BuffInfo> mBuffInfos;
    // 升级经验配置
    private Dictionary<int, Dictionary<int, GeneralsExpInfo>> mLevels;
	// 进阶条件
	private Dictionary<int, GeneralsAdvancedCond> mAdvancedCond;
    //御灵进阶条件
    private Dictionary<int, GeneralsAdvancedCond> mMainAdvancedCond;
    //御灵进阶卡牌
    private Dictionary<int, GeneralsAdvancedCard> mAdvancedCard;
	// 进阶属性集合
	private Dictionary<int, Dictionary<int, GeneralsAdvancedAttrEffect>>	mAdvancedAttr;

    /// <summary>
    /// These four libraries are assigned straight from GameConfigData in Init.
    /// </summary>
    public RuntimeAppearanceLib mApprearanceLib;
    public RuntimeAppearanceLib mMagicWeaponLib;
    public RuntimeVisualSkillLib mVisualSkillLib;
    public RuntimeVisualBuffLib mVisualBuffLib;

    // 阵法开孔等级
    private Dictionary<int, int> mFightSpiritPosOpen;

    /// <summary>
    /// The result is capped by whichever table has fewer rows. Example: 10 normal rows and 8
    /// main-character rows give 8. It counts rows, not the highest level key.
    /// </summary>
    public int GetMaxAdvancedLevel()
    {
        //武将进阶等级上限随最大御灵进阶等级增加
        int level = System.Math.Min(mAdvancedCond.Count, mMainAdvancedCond.Count);
        return level;
    }
}

public class AttrShowAddValue
{
    //计算进阶属性值，用以显示在武将属性面板上。
    public GeneralsEffectType mAttrType;
    public float mAddValue;

    /// <summary>
    /// Multiplies by a per-type factor: HP 0.21, attack 1, both defences 0.5, and final damage and
    /// avoid-final-damage 1. Any other type gives 0. Example: GET_AddPhyDef with value 40 gives 20.
    /// </summary>
    public static float GetAttrValue(GeneralsEffectType type, float value)
    {
        float addValue = 0f;

        switch (type)
        {
            case GeneralsEffectType.GET_AddHp://这个值出来之后需要除以100
                addValue = value * 0.21f;
                break;
            case GeneralsEffectType.GET_AddAttack:
                addValue = value * 1f;
                break;
            case GeneralsEffectType.GET_AddMagicDef:
                addValue = (float)0.5 * value;
                break;
            case GeneralsEffectType.GET_AddPhyDef:
                addValue = (float)0.5 * value;
                break;
            case GeneralsEffectType.GET_AddFinalDamage:
                addValue = value * 1f;
                break;
            case GeneralsEffectType.GET_AddAvoidFinalDamage:
                addValue = value * 1f;
                break;
            default:
                break;
        }

        return addValue;
    }
}

/// <summary>
/// general mgr.
/// </summary>
public class GeneralsEffectMgr
{
	/// <summary>
	/// Allocates both attribute arrays and all ten effect lists. ResetAttrEffects then writes 0
	/// into every slot of the main array.
	/// </summary>
	public GeneralsEffectMgr()
	{
        mAttrEffects = new fixed32[maxSize];
        mSuitEffects = new fixed32[maxSize];
        mHpAddDamage = new List<fixed32>();
        mHpReduceDamage = new List<fixed32>();
        mBeAttackLowHpAddDamage = new List<fixed32>();
        mUseSkillAddBuff = new List<int32>();
        mFightAddBuff = new List<int32>();
        mSuitHpAddDamage = new List<fixed32>();
        mSuitHpReduceDamage = new List<fixed32>();
        mSuitBeAttackLowHpAddDamage = new List<fixed32>();
        mSuitUseSkillAddBuff = new List<int32>();
        mSuitFightAddBuff = new List<int32>();
        ResetAttrEffects();
    }

    /// <summary>
    /// Clears only the main scalar array and keeps the main lists. ResetSuitEffect, by contrast,
    /// clears the suit array and every suit list.
    /// </summary>
    public void ResetAttrEffects()
    {
        for (int i = 0; i < maxSize; ++i)
        {
            mAttrEffects[i] = 0f;
        }
    }

    public void ResetSuitEffect()
    {
        for (int i = 0; i < maxSize; ++i)
        {
            mSuitEffects[i] = 0f;
        }
        mSuitHpAddDamage.Clear();
        mSuitHpReduceDamage.Clear();
        mSuitBeAttackLowHpAddDamage.Clear();
        mSuitUseSkillAddBuff.Clear();
        mSuitFightAddBuff.Clear();
    }

    /// <summary>
    /// Scalar types accumulate into mAttrEffects at index (int)type, so a negative value subtracts.
    /// For the five list-based types, a positive value appends an entry. Zero or a negative value
    /// instead removes the first entry that equals its magnitude after conversion to fixed32, and
    /// removes nothing if none matches. Example: adding 0.3 twice and then -0.3 leaves one 0.3.
    /// GET_Invalid is ignored, and a scalar type whose int value is 48 or more throws
    /// IndexOutOfRangeException.
    /// </summary>
    public void AddEffectValue(GeneralsEffectType type, float value)
    {
        if (type != GeneralsEffectType.GET_Invalid)
        {
            if (type == GeneralsEffectType.GET_HpAddDamage)
            {
                if (value > 0)
                {
                    mHpAddDamage.Add((fixed32)value);
                }
                else
                {
                    for (int i = 0; i < mHpAddDamage.Count; ++i)
                    {
                        float temp = (fixed32)(mHpAddDamage[i]);
                        if (System.Math.Abs(temp - (float)(fixed32)(-value)) < float.Epsilon)
                        {
                            mHpAddDamage.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
            else if (type == GeneralsEffectType.GET_HpReduceDamage)
            {
                if (value > 0)
                {
                    mHpReduceDamage.Add((fixed32)value);
                }
                else
                {
                    for (int i = 0; i < mHpReduceDamage.Count; ++i)
                    {
                        float temp = (fixed32)(mHpReduceDamage[i]);
                        if (System.Math.Abs(temp - (float)(fixed32)(-value)) < float.Epsilon)
                        {
                            mHpReduceDamage.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
            else if (type == GeneralsEffectType.GET_BeAttackLowHpAddDamage)
            {
                if (value > 0)
                {
                    mBeAttackLowHpAddDamage.Add((fixed32)value);
                }
                else
                {
                    for (int i = 0; i < mBeAttackLowHpAddDamage.Count; ++i)
                    {
                        float temp = (fixed32)(mBeAttackLowHpAddDamage[i]);
                        if (System.Math.Abs(temp - (float)(fixed32)(-value)) < float.Epsilon)
                        {
                            mBeAttackLowHpAddDamage.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
            else if (type == GeneralsEffectType.GET_UseSkillAddBuff)
            {
                // The value is truncated toward zero, so 12.9 becomes id 12. A value between -1
                // and 1 becomes 0, which matches no stored id because only positive ids are ever
                // added.
                int buffId = (int)value;
                if (buffId > 0)
                {
                    mUseSkillAddBuff.Add((int32)buffId);
                }
                else
                {
                    for (int i = 0; i < mUseSkillAddBuff.Count; ++i)
                    {
                        if (-buffId == (int32)mUseSkillAddBuff[i])
                        {
                            mUseSkillAddBuff.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
            else if (type == GeneralsEffectType.GET_FightAddBuff)
            {
                int buffId = (int)value;
                if (buffId > 0)
                {
                    mFightAddBuff.Add((int32)buffId);
                }
                else
                {
                    for (int i = 0; i < mFightAddBuff.Count; ++i)
                    {
                        if (-buffId == (int32)mFightAddBuff[i])
                        {
                            mFightAddBuff.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
            else
            {
                mAttrEffects[(int)type] += value;
            }
        }
    }

    //阵灵属性计算
    public void AddSuitEffectValue(GeneralsEffectType type, float value)
    {
        // Suit effects only accumulate. List types always append, even for zero or negative
        // values, so the only way to drop them is ResetSuitEffect, and scalar types add into
        // mSuitEffects.
        if (type != GeneralsEffectType.GET_Invalid)
        {
            if (type == GeneralsEffectType.GET_HpAddDamage)
            {
                mSuitHpAddDamage.Add(value);
            }
            else if (type == GeneralsEffectType.GET_HpReduceDamage)
            {
                mSuitHpReduceDamage.Add(value);
            }
            else if (type == GeneralsEffectType.GET_BeAttackLowHpAddDamage)
            {
                mSuitBeAttackLowHpAddDamage.Add(value);
            }
            else if (type == GeneralsEffectType.GET_UseSkillAddBuff)
            {
                int buffId = (int)value;
                mSuitUseSkillAddBuff.Add((int32)buffId);
            }
            else if (type == GeneralsEffectType.GET_FightAddBuff)
            {
                int buffId = (int)value;
                mSuitFightAddBuff.Add((int32)buffId);
            }
            else
            {
                mSuitEffects[(int)type] += value;
            }
        }
    }

    public float GetEffectValue(GeneralsEffectType type)
    {
        // Returns the sum of the main and suit contributions for one scalar type. The list-based
        // effects are read through their own properties instead.
        return mAttrEffects[(int)type] + mSuitEffects[(int)type];
    }

    /// <summary>
    /// 天赋属性效果
    /// </summary>
    public void AddTalentEffect(GeneralsTalent t)
    {
        // Applies every effect of the talent template. RemoveTalentEffect passes the negated
        // params, so an add followed by a remove cancels, including taking out the list entries
        // the add appended.
        foreach (GeneralsEffect e in t.mTalentTemplate.mEffects)
        {
            AddEffectValue(e.mType, e.mParam);
        }
    }
    public void RemoveTalentEffect(GeneralsTalent t)
    {
        foreach (GeneralsEffect e in t.mTalentTemplate.mEffects)
        {
            AddEffectValue(e.mType, -e.mParam);
        }
    }

    public void AddAwakeTalentEffect(GeneralAwakeTalent t)
    {
        // Uses the same add/remove pairing for awake talents, again by negating each param on
        // removal.
        foreach (GeneralsEffect e in t.mTalentTemplate.mEffects)
        {
            AddEffectValue(e.mType, e.mParam);
        }
    }
    public void RemoveAwakeTalentEffect(GeneralAwakeTalent t)
    {
        foreach (GeneralsEffect e in t.mTalentTemplate.mEffects)
        {
            AddEffectValue(e.mType, -e.mParam);
        }
    }

    /// <summary>
    /// 属性万分比
    /// </summary>
    public const float FloatBase = 10000f;

    /// <summary>
    /// Both arrays hold maxSize slots indexed by (int)GeneralsEffectType: main contributions go
    /// here and suit contributions go in mSuitEffects.
    /// </summary>
    private fixed32[] mAttrEffects = null;
    private fixed32[] mSuitEffects = null;

    //生命加伤
    public List<fixed32> mHpAddDamage
    {
        get;
        private set;
    }
    //生命减伤
    public List<fixed32> mHpReduceDamage
    {
        get;
        private set;
    }
    //被攻击生命值低于 %t 时，额外增加%d的伤害
    public List<fixed32> mBeAttackLowHpAddDamage
    {
        get;
        private set;
    }
    //使用技能 附加1个buff
    public List<int32> mUseSkillAddBuff
    {
        get;
        private set;
    }
    //战斗中 附加1个buff
    public List<int32> mFightAddBuff
    {
        get;
        private set;
    }

    //生命加伤
    public List<fixed32> mSuitHpAddDamage
    {
        // These suit counterparts of the main lists are filled by AddSuitEffectValue and emptied
        // only by ResetSuitEffect.
        get;
        private set;
    }
    //生命减伤
    public List<fixed32> mSuitHpReduceDamage
    {
        get;
        private set;
    }
    //被攻击生命值低于 %t 时，额外增加%d的伤害
    public List<fixed32> mSuitBeAttackLowHpAddDamage
    {
        get;
        private set;
    }
    //使用技能 附加1个buff
    public List<int32> mSuitUseSkillAddBuff
    {
        get;
        private set;
    }
    //战斗中 附加1个buff
    public List<int32> mSuitFightAddBuff
    {
        get;
        private set;
    }

    /// <summary>
    /// Sets the size of both scalar arrays, so every scalar GeneralsEffectType used here must have
    /// an int value below 48.
    /// </summary>
    private const int maxSize = 48;
}

public class GeneralsEquipPosInfo
{
	public GeneralsEquipPosType mType{get;set;}
	public int mEquipId{get;set;}

    public static bool IsEquipPos(GeneralsEquipPosType type)
    {
        switch(type)
        {
            case GeneralsEquipPosType.GEPT_Weapon:
            case GeneralsEquipPosType.GEPT_Armor:
            case GeneralsEquipPosType.GEPT_Helmet:
            case GeneralsEquipPosType.GEPT_Necklace:
                return true;
        }

        return false;
    }

    public static bool IsTreasurePos(GeneralsEquipPosType type)
    {
        switch (type)
        {
            case GeneralsEquipPosType.GEPT_Horse:
            case GeneralsEquipPosType.GEPT_Book:
                return true;
        }

        return false;
    }

    /// <summary>
    /// These eight slot types are exactly the keys of GeneralsConfig's fight-spirit unlock table.
    /// </summary>
    public static bool IsFightSpiritPos(GeneralsEquipPosType type)
    {
        switch (type)
        {
            case GeneralsEquipPosType.GEPT_FightSpirit1:
            case GeneralsEquipPosType.GEPT_FightSpirit2:
            case GeneralsEquipPosType.GEPT_FightSpirit3:
            case GeneralsEquipPosType.GEPT_FightSpirit4:
            case GeneralsEquipPosType.GEPT_FightSpirit5:
            case GeneralsEquipPosType.GEPT_FightSpirit6:
            case GeneralsEquipPosType.GEPT_FightSpirit7:
            case GeneralsEquipPosType.GEPT_FightSpirit8:
                return true;
            default:
                break;
        }

        return false;
    }

    /// <summary>
    /// 法宝卡牌
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static bool IsMagicWeaponPos(GeneralsEquipPosType type)
    {
        if(type == GeneralsEquipPosType.GEPT_MagicWeapon_God
            || type == GeneralsEquipPosType.GEPT_MagicWeapon_Buddha
            || type == GeneralsEquipPosType.GEPT_MagicWeapon_Monster)
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// Returns true only for the three matching pairs of slot and main magic weapon type. Example:
    /// a monster slot with a god weapon returns false.
    /// </summary>
    public static bool IsGeneralMagicPosMatchMagicWeapon(GeneralsEquipPosType type,MagicWeaponType t)
    {
        if ((type == GeneralsEquipPosType.GEPT_MagicWeapon_Monster && t == MagicWeaponType.MWT_Main_Monster)
          || (type == GeneralsEquipPosType.GEPT_MagicWeapon_God && t == MagicWeaponType.MWT_Main_God)
          || (type == GeneralsEquipPosType.GEPT_MagicWeapon_Buddha && t == MagicWeaponType.MWT_Main_Buddha))
        {
            return true;
        }

        return false;
    }
}
