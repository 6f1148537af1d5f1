/*
 * Turns the awakening config lists into lookup tables. Condition templates and precomputed effect
 * lists are keyed by advanced level and then by level, while talent, equipment and compose
 * templates are keyed by id. Init must run first, since every getter reads dictionaries that Init
 * creates, and getters return null for missing keys. Each level's effect list holds the equipment
 * bonuses of all conditions listed before it, so the order of the config list matters.
 */
using System;
using System.Collections.Generic;
public class GeneralsAwakeConfig
{

    //<载体等级压缩值, <实际等级, <条件值>>
    private Dictionary<int, Dictionary<int, GeneralAwakeTemplate>> mAwakeCond;

    //<数据物理Id, 模板>
    private Dictionary<int, AwakeTalentTemplate> mAwakeTalent;

    //武将突破增益配置信息
    //<载体等级压缩值, <实际等级， <增益效果>>>
    private Dictionary<int, Dictionary<int, List<GeneralsEffect>>> mAwakeEffects;

    //突破装备模板
    public Dictionary<int, AwakeEquipTemplate> mEquips
    {
        get;
        private set;
    }

    //装备合成配置
    private Dictionary<int, AwakeEquipComposeTemplate> mEquipCompose;

	public void Init(GameConfigData config)
	{
		mEquips = new Dictionary<int,AwakeEquipTemplate>();
		// A duplicate template id makes Dictionary.Add throw and aborts Init; the same holds for
		// the other tables below.
		foreach(AwakeEquipTemplate equip in config.general_awake.mAwakeEquip)
		{
			mEquips.Add(equip.mTemplateId, equip);
		}
		
		mAwakeEffects = new Dictionary<int,Dictionary<int,List<GeneralsEffect>>>();
		mAwakeCond = new Dictionary<int,Dictionary<int, GeneralAwakeTemplate>>();
		// Running totals of equipment bonuses, shared across all conditions whatever their
		// advanced level.
		Dictionary<GeneralsEffectType, float> buff = new Dictionary<GeneralsEffectType,float>();
		
		foreach(GeneralAwakeTemplate Condition in config.general_awake.mAwakeCond)
		{
			if( mAwakeCond.ContainsKey(Condition.mAwakeAdvancedLevel))
			{
				mAwakeCond[Condition.mAwakeAdvancedLevel].Add(Condition.mAwakeLevel, Condition);
			}
			else
			{
				Dictionary<int, GeneralAwakeTemplate> tmp = new Dictionary<int, GeneralAwakeTemplate>();
				tmp.Add(Condition.mAwakeLevel, Condition);
				mAwakeCond.Add(Condition.mAwakeAdvancedLevel, tmp);
			}
			
			// This snapshot is taken before the condition's own positions are added, so a level's
			// list reflects only earlier entries. Example: if the first condition's positions give
			// one type 10 and 5, its list is empty and the next condition's list holds that type
			// at 15.
			List<GeneralsEffect> effect = new List<GeneralsEffect>();
			foreach( GeneralsEffectType type in buff.Keys )
			{
				GeneralsEffect item = new GeneralsEffect();
				item.mType = type;
				item.mParam = buff[type];
				effect.Add(item);
			}
			if( mAwakeEffects.ContainsKey(Condition.mAwakeAdvancedLevel) )
			{
				mAwakeEffects[Condition.mAwakeAdvancedLevel].Add(Condition.mAwakeLevel, effect);
			}
			else
			{
				Dictionary<int, List<GeneralsEffect>> tmp = new Dictionary<int,List<GeneralsEffect>>();
				tmp.Add(Condition.mAwakeLevel, effect);
				mAwakeEffects.Add(Condition.mAwakeAdvancedLevel, tmp);
			}
			// Position ids with no equipment template are skipped and add nothing to later
			// snapshots.
			foreach( int pos in Condition.mPos )
			{
				if( mEquips.ContainsKey(pos) )
				{
					if( buff.ContainsKey(mEquips[pos].mEffectType))
						buff[mEquips[pos].mEffectType] += mEquips[pos].mParam;
					else
						buff.Add(mEquips[pos].mEffectType, mEquips[pos].mParam);
				}
			}
	    }
		
		mAwakeTalent = new Dictionary<int, AwakeTalentTemplate>();
		foreach( AwakeTalentTemplate template in config.general_awake.mAwakeTalent)
		{
			mAwakeTalent.Add(template.mTemplateId, template);
		}
		
		mEquipCompose = new Dictionary<int, AwakeEquipComposeTemplate>();
		foreach( AwakeEquipComposeTemplate template in config.general_awake.mComposeInfo)
		{
			mEquipCompose.Add(template.mComposeId, template);
		}
	}

    /// <summary>
    /// 获得武将突破条件模板
    /// </summary>
    /// <param name="adv_lev">新突破等级</param>
    /// <param name="lev">突破内等级</param>
    /// <returns></returns>
	public GeneralAwakeTemplate GetGeneralAwakeTemplate(int adv_lev, int lev)
	{
        if (mAwakeCond.ContainsKey(adv_lev)
            && mAwakeCond[adv_lev].ContainsKey(lev))
            return mAwakeCond[adv_lev][lev];
        else
            return null;
	}

    /// <summary>
    /// 获得武将突破技模板
    /// </summary>
    public AwakeTalentTemplate GetAwakeTalentTemplate(int id)
    {
        if (mAwakeTalent.ContainsKey(id))
            return mAwakeTalent[id];
        else
            return null;
    }

    /// <summary>
    /// 获得突破增益配置
    /// </summary>
    /// <param name="adv_lev">突破等级（新）</param>
    /// <param name="lev">突破内等级</param>
    /// <returns></returns>
    public List<GeneralsEffect> GetGeneralAwakeEffects(int adv_lev, int lev)
    {
        // Returns the list object stored by Init, so a caller that changes it alters the table for
        // later lookups.
        if (mAwakeEffects.ContainsKey(adv_lev)
            && mAwakeEffects[adv_lev].ContainsKey(lev))
            return mAwakeEffects[adv_lev][lev];
        else
            return null;
	}

	/// <summary>
	/// 获取装备合成模板
	/// </summary>
	/// <param name="id"></param>
    /// <returns></returns>
	public AwakeEquipComposeTemplate GetAwakeEquipComposeTemplate(int id)
	{
		if( mEquipCompose.ContainsKey(id) )
			return mEquipCompose[id];
		return null;
	}
}

/// <summary>
/// 武将突破模板
/// </summary>
[Serializable]
public class GeneralAwakeTemplate
{
    public int mAwakeAdvancedLevel;
    public int mAwakeLevel;
    public int mNeedLevel;
    public int mConsumeSilverCount;
    public int mConsumeAwakeStoneCount;
    public int mConsumeSameCount;
    public List<int> mPos = new List<int>();
}
