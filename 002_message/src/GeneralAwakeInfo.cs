/*
 * Tracks one card's awakening state: its advanced level, its level within that advanced level, and
 * which of six equipment positions are active. SetAwakeInfo looks up the matching template through
 * the awake module. It then rebuilds the summed effect table from the level's configured effects
 * plus the active positions. Finally it syncs each talent's open state with the parent card's
 * effect manager. Public setters recompute mShowAwakeInfo after each change.
 */
using System;
using System.Collections.Generic;
using Spark;
using Random = System.Random;

public class GeneralAwakeInfo
{
	//所属卡片
	private GeneralsCard mParent;
	//武将培养模块
	private IGeneralsAwake mAwakeModule;

    /// <summary>
    /// Effect totals by type, rebuilt from scratch by CalcShowInfo; each type appears once, holding
    /// the sum of all its contributions.
    /// </summary>
    public Dictionary<GeneralsEffectType, fixed32> mShowAwakeInfo
    {
        get;
        private set;
    }

	//卡牌突破装备激活信息
    private bool[] mActivityInfo;

    //卡牌突破（升品）等级
    private int32 mAwakeAdvancedLevel_ = 0;
    public int mAwakeAdvancedLevel
    {
        get{return mAwakeAdvancedLevel_;}
    }
    private int32 mAwakeLevel_ = 0;
    public int mAwakeLevel
    {
        get { return mAwakeLevel_; }
    }
    
    //当前卡牌突破配置
    public GeneralAwakeTemplate mAwakeConf
    {
        get;
        private set;
    }

    //当前卡牌已开启的突破技列表
    public List<GeneralAwakeTalent> mAwakeTalents = new List<GeneralAwakeTalent>();
    public GeneralAwakeInfo(GeneralsCard parent, IGeneralsAwake awakeModule)
	{
		mParent = parent;

		mAwakeAdvancedLevel_ = 0;
        mAwakeLevel_ = 0;
        mAwakeModule = awakeModule;
        // One flag per equipment position, indexed by the AwakeEquipType value cast to int, so
        // that value must be 0 to 5.
        mActivityInfo = new bool[6];
        mShowAwakeInfo = new Dictionary<GeneralsEffectType, fixed32>();
	}

    public void InitAwakeInfo(int adv_lev, int lev, List<int> activityPos)
    {
		// Cleared here too because SetAwakeInfo only clears positions when the levels change;
		// without this, old flags would survive a re-init at the same levels.
		ResetEquipPosActivity();
        SetAwakeInfo(adv_lev, lev);
        if (activityPos != null)
        {
            foreach (int type in activityPos)
            {
                // Each call recalculates the totals, so the table is complete after the last
                // position.
                SetEquipPosActivity((AwakeEquipType)type);
            }
        }
    }


    //获得影响类型influce
    public float GetAwakeEffectAttr(GeneralsEffectType type)
    {
        if (mShowAwakeInfo.ContainsKey(type))
            return mShowAwakeInfo[type];

        return 0.0f;
    }

    
    /// <summary>
    /// 检查突破技信息是否与当前突破状态相符
    /// </summary>
    private void CheckAwakeTalent()
    {
		foreach( GeneralAwakeTalent item in mAwakeTalents )
		{
			// Talents open and close only on a state change, so the effect manager gets one add
			// per opening and one remove per closing. Example: a talent needing level 3 opens when
			// the advanced level reaches 3 and closes if it later drops to 2.
			if( !item.mOpen )
			{
				//若突破技未激活，检查是否要激活
				if( item.mTalentTemplate.mNeedAwakeLevel <= mAwakeAdvancedLevel )
				{
					item.mOpen = true;
					//加上突破技影响效果
					mParent.mEffectAttrMgr.AddAwakeTalentEffect(item);
				}
				continue;
			}
			if( item.mTalentTemplate.mNeedAwakeLevel > mAwakeAdvancedLevel )
			{
				item.mOpen = false;
				//减去突破技效果
				mParent.mEffectAttrMgr.RemoveAwakeTalentEffect(item); 
			}
		}
    }

    /// <summary>
    /// 重置
    /// </summary>
    public void Reset()
    {
		ResetEquipPosActivity();
        SetAwakeInfo(0, 0);
        // Cleared after SetAwakeInfo(0, 0) has rebuilt it, so the table ends empty even if level
        // 0/0 has configured effects.
        mShowAwakeInfo.Clear();
    }

    public void SetAwakeInfo(int advance_lev, int lev)
    {
		int oldAvance   = mAwakeAdvancedLevel_;
		int oldLev      = mAwakeLevel_;
		
		mAwakeAdvancedLevel_ = advance_lev;
        mAwakeLevel_ = lev;
		//如果改变状态了
		if( oldAvance != advance_lev || lev != oldLev )
		{
			//重置装备激活状态
			ResetEquipPosActivity();
		}

		// Null when the level pair has no template; CalcShowInfo then counts only the level
		// effects, and GetPosEquip returns null.
		mAwakeConf = mAwakeModule.GetGeneralAwakeTemplate(mAwakeAdvancedLevel, mAwakeLevel);

		CalcShowInfo();
		CheckAwakeTalent();
    }

    private void CalcShowInfo()
    {
        mShowAwakeInfo.Clear();
        List<GeneralsEffect> effects = mAwakeModule.GetGeneralAwakeEffects(mAwakeAdvancedLevel, mAwakeLevel);
        if (effects != null)
        {
            foreach (GeneralsEffect effect in effects)
            {
                // Repeated types are summed: two entries of one type with params 5 and 3 store 8,
                // and equipment bonuses below add onto the same totals.
                if (mShowAwakeInfo.ContainsKey(effect.mType))
	                mShowAwakeInfo[effect.mType] += effect.mParam;
                else
                    mShowAwakeInfo.Add(effect.mType, effect.mParam);
            }
        }
		//若配置信息存在
		if( mAwakeConf != null)
		{
			//遍历六个装备位置
			for( int i = 0; i < 6; ++i )
			{
				//若装备位置激活了
				if( mActivityInfo[i] )
				{
					//获得突破装备
					AwakeEquipTemplate equip = mAwakeModule.GetAwakeEquipTemplate(mAwakeConf.mPos[i]);
					// mAwakeConf.mPos[i] maps position i to an equipment template id; an id with
					// no template adds nothing.
					if( equip != null )
					{
						if( mShowAwakeInfo.ContainsKey(equip.mEffectType))
							mShowAwakeInfo[equip.mEffectType] += equip.mParam;
						else
							mShowAwakeInfo.Add(equip.mEffectType, equip.mParam);
					}
				}
			}
		}
    }

	/// <summary>
	///设装备位置已激活
	/// </summary>
	public void SetEquipPosActivity(AwakeEquipType type)
	{
		// Recomputes right away so the new position's bonus is included in the totals.
		mActivityInfo[(int)type] = true;
		CalcShowInfo();
	}

	/// <summary>
	/// 重置装备位置激活状态
	/// </summary>
	private void ResetEquipPosActivity()
	{
		for(int i = 0; i < 6; ++i )
			mActivityInfo[i] = false;
	}

	/// <summary>
	/// 位置是否已激活
	/// </summary>
	/// <param name="type"></param>
	/// <returns></returns>
	public bool IsEquipPosActivity(AwakeEquipType type)
	{
		return mActivityInfo[(int)type];
	}

	public AwakeEquip GetPosEquip(AwakeEquipType type)
	{
		// mPos needs an entry at the position's index; an empty list yields null.
		if( mAwakeConf != null && mAwakeConf.mPos.Count > 0)
			return mAwakeModule.GetAwakeEquipByTemplateId(mAwakeConf.mPos[(int)type]);
		return null;
	}
}

/// <summary>
/// 卡牌突破技实例
/// </summary>
public class GeneralAwakeTalent
{
	/// <summary>
	/// 构造
	/// </summary>
	/// <param name="template"></param>
    public GeneralAwakeTalent(AwakeTalentTemplate template)
	{
		mTalentTemplate = template;
		mOpen = false;
	}
	
	/// <summary>
	/// 模板数据
	/// </summary>
	public AwakeTalentTemplate mTalentTemplate
	{
		get;
		private set;
	}
	
	/// <summary>
	/// 突破技是否已开启
	/// </summary>
	public bool mOpen
	{
		get;
		set;
	}
	
	/// <summary>
	/// 增益效果
	/// </summary>
	public List<GeneralsEffect> mEffects
	{
		get { return mTalentTemplate.mEffects; }
	}
}
