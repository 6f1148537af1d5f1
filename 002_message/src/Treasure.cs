/*
 * Models one owned treasure piece and the config shapes it reads from. Two ScriptableObject
 * containers hold the template list and the upgrade and refine lists, and Treasure wraps a
 * TreasureTemplate with its own level, exp and refine level. Stat bonuses from level,
 * level-unlocked effects and refinement are added to the wearing card by OnBePutOn and taken off
 * by OnBePutOff, which uses the same formulas negated. SetLevelInfo and SetRefineLevel remove the
 * old bonuses before changing state and re-add them afterwards, so the owner's totals follow the
 * new values. Level-dependent exp, eat exp and sell money come from the ITreasure parent given to
 * the constructor.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

public class SerializeTreasureTemplate : UnityEngine.ScriptableObject
{
	public List<TreasureTemplate> mTreasure = new List<TreasureTemplate>();
}

public class SerializeTreasureUpgradeTemplate : UnityEngine.ScriptableObject
{
	public List<TreasureUpgradeInfo> mTreasureExp = new List<TreasureUpgradeInfo>();
	public List<TreasureRefineInfo> mTreasureRefine = new List<TreasureRefineInfo>();
}

/// <summary>
/// Pairs one level-unlock effect template with whether the treasure's level has reached its
/// mOpenLevel; every entry starts closed and the owning Treasure sets the flag.
/// </summary>
public class TreasureLevelOpen
{
	public bool mOpen { get; set; }
	public TreasureLevelAttr mTemplate { get; private set; }
	public TreasureLevelOpen(TreasureLevelAttr template)
	{
		mOpen = false;
		mTemplate = template;
	}
}

public class Treasure : BaseEquip, ICard
{
	public const int mMaxRefineLevel = 10;

	#region function
	public string mPreHead
	{
		get { return "UI/TreasureIcon/"; }
	}

	public bool IsHighQua
	{
		get { return ModuleUtility.IsHighQuality(mQua, QualityType.equip); }
	}

	#endregion
	
	#region data member
	public TreasureType mTreasureType { get { return mTemplate.mTreasureType; } }
	public int mExp { get; private set; }
	public CardType mCardType { get { return CardType.CT_Treasure; } }
	public int mLevel 
	{ 
		get { return level; }
		private set 
		{ 
			level = value;
		}
	}

	public int mRefineLevel 
	{ 
		get { return refine_level; }
		private set 
		{
			refine_level = value;
		}
	}

	public string mName { get { return mTemplate.mName; } }

	public int mStar { get { return mTemplate.mStar; } }

	public int mTemplateId { get { return mTemplate.mTemplateId; } }

	public int GetMaxLevel()
	{
		return 35;
	}

	public int GetLimitLevel()
	{
		return 35;
	}

	public int GetLevelUpgradeExp()
	{
		return mParent.GetTreasureLevelExp(mQua, mTreasureType, mLevel);
	}

	/// <summary>
	/// Exp this treasure yields when consumed is the template base exp plus a level-dependent
	/// amount from the parent; for example, base 100 plus a parent value of 40 gives 140.
	/// </summary>
	public int GetEatCanGiveExp()
	{
		return mTemplate.mBaseExp + mParent.GetTreasureEatCanGiveExp(mQua, mTreasureType, mLevel);
	}

	public bool HasStrenthAttr()
	{
		return mTemplate.mForceEffect.Count != 0;
	}

	/// <summary>
	/// A treasure at level 0 with 0 exp counts as unstrengthened; any level or any exp makes it
	/// strengthened.
	/// </summary>
	public bool mHasStrength
	{ 

		get 
		{ 
			if (mExp == 0 && mLevel == 0)
				return false;
			return true; 
		} 
	}
	public int mQua { get { return mTemplate.mQua; } }
	/// <summary>
	/// Sellable only when the template allows it and nothing has been put into it.
	/// </summary>
	public bool mCanSell
	{
		get
		{
			if (!mTemplate.mCanSell || mHasStrength)
				return false;
			else
				return true;
		}
	}
	public int mSellingPrice
	{
		get
		{
			return mTemplate.mSellPrice + mParent.GetTreasureSellLevelMoney(mQua, mTreasureType, mLevel);
		} 
	}
	public string mHead
	{
		get { return mTemplate.mHead; }
	}

	public bool mIsNew { get; set; }

	public bool mCanRefine
	{
		get { return mTemplate.mCanRefine; }
	}

	public bool mCanDecompose
	{
		get { return mTemplate.mCanDecompose; }
	}

	#endregion

	#region extern function
	public int GetPower()
	{
		return 0;
	}

	/// <summary>
	/// Each force effect grows linearly with level, for example base 10 plus add 2 at level 5 gives
	/// 20; this is the same formula OnBePutOn applies, so the shown values match the applied ones.
	/// </summary>
	public List<AttrShowAddValue> GetTreasureCurShowAttrInfo()
	{
		var attrInfos = new List<AttrShowAddValue>();
		foreach (var strenth in mTemplate.mForceEffect)
		{
			AttrShowAddValue info = new AttrShowAddValue();
			info.mAttrType = strenth.mEffectType;
			info.mAddValue = strenth.mBaseValue + strenth.mAddValue * mLevel;

			attrInfos.Add(info);
		}

		return attrInfos;
	}

	#endregion

	MemeryConfusedMgr mMemeryConfusedMgr = new MemeryConfusedMgr(2, "treasure");

	Spark.int32 level;
	Spark.int32 refine_level;

	List<TreasureLevelOpen> mLevelOpen;
	public List<TreasureLevelOpen> mLevelOpenList { get { return mLevelOpen; } }

	public TreasureTemplate mTemplate { get; private set; }

	ITreasure mParent;

	/// <summary>
	/// InitLevelOpenInfo has to run after mLevel is assigned, because it compares the level against
	/// each unlock threshold.
	/// </summary>
	public Treasure(TreasureTemplate t, int id, int exp, int lev, int refine_lev, ITreasure parent): base(id)
	{		
		mTemplate = t;
		mLevel = lev;
		mExp = exp;	
		mRefineLevel = refine_lev;
		mParent = parent;

		InitLevelOpenInfo();
	}

	/// <summary>
	/// Builds one entry per template unlock effect, already open when mLevel is at least its
	/// mOpenLevel; a threshold of 10 with level 12 starts open.
	/// </summary>
	void InitLevelOpenInfo()
	{
		mLevelOpen = new List<TreasureLevelOpen>();
		foreach (var temp in mTemplate.mLevelOpenEffect)
		{
			var item = new TreasureLevelOpen(temp);
			if (mLevel >= temp.mOpenLevel)
				item.mOpen = true;
			mLevelOpen.Add(item);
		}
	}

	/// <summary>
	/// Re-evaluates every entry in both directions, so raising the level opens entries and lowering
	/// it closes them again.
	/// </summary>
	void CheckLevelOpenInfo()
	{
		foreach (var item in mLevelOpen)
		{
			if (!item.mOpen)
			{
				if (mLevel >= item.mTemplate.mOpenLevel)
					item.mOpen = true;
			}
			else
			{
				if (mLevel < item.mTemplate.mOpenLevel)
					item.mOpen = false;
			}
		}
	}

    public override BaseEquipType GetEquipType()
    {
        return BaseEquipType.BET_Treasure;
    }

    /// <summary>
    /// Adds three groups to the owner's effect manager: force effects scaled by level, the flat
    /// value of each open unlock entry, and refine effects scaled by refine level.
    /// </summary>
    public override void OnBePutOn(GeneralsCard owner)
    {
        foreach (var item in mTemplate.mForceEffect)
        {
			var value = item.mBaseValue + mLevel * item.mAddValue;
            owner.mEffectAttrMgr.AddEffectValue(item.mEffectType, value);
        }

		foreach (var item in mLevelOpen)
		{
			if (item.mOpen)
				owner.mEffectAttrMgr.AddEffectValue(item.mTemplate.mEffectType, item.mTemplate.mValue);
		}

		foreach (var item in mTemplate.mRefineEffect)
		{
			var value = item.mBaseValue + mRefineLevel * item.mAddValue;
			owner.mEffectAttrMgr.AddEffectValue(item.mEffectType, value);
		}
    }

    /// <summary>
    /// Mirrors OnBePutOn with negated values, so it must run while the level, refine level and open
    /// flags still hold the values used at put-on, or the owner's totals drift.
    /// </summary>
    public override void OnBePutOff(GeneralsCard owner)
    {
		foreach (var item in mTemplate.mForceEffect)
		{
			var value = item.mBaseValue + mLevel * item.mAddValue;
			owner.mEffectAttrMgr.AddEffectValue(item.mEffectType, -value);
		}

		foreach (var item in mLevelOpen)
		{
			if (item.mOpen)
				owner.mEffectAttrMgr.AddEffectValue(item.mTemplate.mEffectType, -item.mTemplate.mValue);
		}

		foreach (var item in mTemplate.mRefineEffect)
		{
			var value = item.mBaseValue + mRefineLevel * item.mAddValue;
			owner.mEffectAttrMgr.AddEffectValue(item.mEffectType, -value);
		}
    }

	/// <summary>
	/// Bonuses are re-applied only when the treasure is worn and its level actually changes; an
	/// exp-only change skips this because no bonus depends on exp. CheckLevelOpenInfo runs before
	/// OnBePutOn so newly opened or closed entries are counted.
	/// </summary>
	public void SetLevelInfo(int level, int exp)
	{
		bool need_update = false;

		//Treasure本身含有影响伙伴属性的值，需要特殊处理。
		//需要保存伙伴的Treasure，通过Remove和Add方法来更新伙伴属性
		if (mOwner != null && mLevel != level)
		{
			OnBePutOff(mOwner);
			need_update = true;
		}

		mLevel = level;
		mExp = exp;

		CheckLevelOpenInfo();

		if (need_update){
			OnBePutOn(mOwner);
		}
    }

	/// <summary>
	/// Same remove, change, re-add pattern as SetLevelInfo; unlock entries depend only on level, so
	/// they are not rechecked here.
	/// </summary>
	public void SetRefineLevel(int level)
	{
		bool need_update = false;

		//Treasure本身含有影响伙伴属性的值，需要特殊处理。
		//需要保存伙伴的Treasure，通过Remove和Add方法来更新伙伴属性
		if (mOwner != null && mRefineLevel != level)
		{
			OnBePutOff(mOwner);
			need_update = true;
		}

		mRefineLevel = level;

		if (need_update){
			OnBePutOn(mOwner);
		}
	}

	/// <summary>
	/// The explicit ICard implementation forwards to the base class id.
	/// </summary>
	int ICard.mId { get { return mId; } }
}
