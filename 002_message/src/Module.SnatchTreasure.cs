/*
 * Holds the treasure-snatching data model. A ScriptableObject asset carries the formula and NPC
 * templates, and SnatchTreasureConfig loads them from GameConfigData into a formula list and an
 * NPC lookup by id. TreasureFormula pairs a formula template with the treasure it composes and the
 * TreasureItem chips it needs, and it decides from the held chip counts whether the formula is
 * shown or can be composed. Each TreasureItem points back to its formula for star and quality, and
 * keeps a list of SnatchTreasureTarget entries that can be looked up by target type and id. Init
 * must run before GetNpc or mTreasureFormulaList is read, since both fields stay null until then.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 配置全部不序列化
/// 数据经过精简和整理
/// </summary>
public class SerializeTreasureFormulaTemplate : ScriptableObject
{
    /// <summary>
    /// Asset-side store that Init reads through config.treasure_formula_template; the formula list
    /// is used as is, while the NPC list is turned into a dictionary.
    /// </summary>
    public List<TreasureFormulaTemplate> mTreasureFormula = new List<TreasureFormulaTemplate>();
    public List<TreasureNpcTemplate> mNpcs = new List<TreasureNpcTemplate>();    
}

public class SnatchTreasureConfig
{
    List<TreasureFormulaTemplate> mTreasureFormula;
    /// <summary>
    /// Keyed by mNpcId, so GetNpc is a single hash lookup instead of a scan of the NPC list.
    /// </summary>
    Dictionary<int, TreasureNpcTemplate> mNpcs;
    public void Init(GameConfigData config)
    {
        // The list reference from the asset is kept, not copied, so mTreasureFormulaList exposes
        // the asset's own list.
        mTreasureFormula = config.treasure_formula_template.mTreasureFormula;
        mNpcs = new Dictionary<int, TreasureNpcTemplate>();
        foreach (var npc in config.treasure_formula_template.mNpcs)
        {
            // Dictionary.Add throws on a repeated key, so two NPC templates with the same mNpcId
            // make Init fail partway.
            mNpcs.Add(npc.mNpcId, npc);         
        }
    }

    /// <summary>
    /// Returns null for an id that is not in the table, so callers must check the result.
    /// </summary>
    public TreasureNpcTemplate GetNpc(int id)
    {
        if (mNpcs.ContainsKey(id))
        {
            return mNpcs[id];
        }
        return null;
    }

    public List<TreasureFormulaTemplate> mTreasureFormulaList { get { return mTreasureFormula; } }
}

public class SnatchTreasureLogInfo
{
    public long mUserId;
    public string mName;
    public bool mWin;
    public GeneralsTemplate mMainTemplate;
    public int mLevel;
    public ItemTemplate mSnatchTreasure;
    public int mFightTime;
    public long mReplayId;
    public int mVipLevel;//这个属性防止对方vip等级变了导致请求报错，所以这里保存一下
}

public class SnatchTreasureTarget
{
    /// <summary>
    /// Type and drop type are fixed by the constructor, while the other properties are filled in
    /// afterwards.
    /// </summary>
    public SnatchTreasureTargetType mType { get; private set; }
    public SnatchTreasureDropType mDropType { get; private set; }
    public string mName { get; set; }
    public long mId { get; set; }
    public int mLevel { get; set; }
    public GeneralsTemplate mMainCard { get; set; }
    public List<GeneralsTemplate> mOtherGeneralTemplate = new List<GeneralsTemplate>();
    public TreasureNpcTemplate mNpc { get; set; }
    public PvpTargetUserInfo mUserInfo {get;set;}

    public SnatchTreasureTarget(SnatchTreasureTargetType type, SnatchTreasureDropType dropType)
    {
        mType = type;
        mDropType = dropType;
    }
}

public class TreasureFormula
{
    public TreasureFormulaTemplate mTemplate { get; private set; }
    public TreasureTemplate mComposeTreasure { get; private set; }
    /// <summary>
    /// One entry per chip the formula needs; mCount on each entry is how many of that chip the
    /// player holds.
    /// </summary>
    public List<TreasureItem> mChips = new List<TreasureItem>();

    public TreasureFormula(TreasureFormulaTemplate t, TreasureTemplate compose_treasure)
    {
        mTemplate = t;
        mComposeTreasure = compose_treasure;
    }
    
    public int mFormulaId { get { return mTemplate.mFormulaId; } }

    public TreasureType mTreasureType { get { return mComposeTreasure.mTreasureType; } }

    public TreasureFormulaOwnType mOwnType { get { return mTemplate.mOwnType; } }

    /// <summary>
    /// Linear scan by item template id; it only tells whether the formula uses the chip, not
    /// whether any are held.
    /// </summary>
    public bool HasChip(int chip_id)
    {
        foreach(var chip in mChips)
        {
            if(chip.mId == chip_id)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Counts distinct chips held, not total units: counts 2, 0 and 1 give 2.
    /// </summary>
    public int GetHaveChipCount()
    {
        int count = 0;
        foreach (var chip in mChips)
        {
            if (chip.mCount > 0)
            {
                ++count;
            }
        }
        return count;
    }

    public int GetChipCount()
    {
        return mChips.Count;
    }

    /// <summary>
    /// Auto-owned formulas are always listed; any other formula appears only once at least one of
    /// its chips is held.
    /// </summary>
    public bool CanShow()
    {
        if(mOwnType == TreasureFormulaOwnType.TFOT_Auto)
        {
            return true;
        }
        if(GetHaveChipCount() > 0)
        {
            return true;
        }
        return false;        
    }

    /// <summary>
    /// Composable when every chip has a positive count, e.g. counts 2, 0 and 1 give 2 of 3, so
    /// false. A formula with no chips gives 0 == 0 and returns true.
    /// </summary>
    public bool CanCompose()
    {
        if(GetHaveChipCount() == GetChipCount())
        {
            return true;
        }
        return false;
    }

    public List<TreasureItem> mChipList { get { return mChips; } } 
}

[System.Serializable]
public class TreasureFormulaTemplate
{
    public int mFormulaId;
    public TreasureFormulaOwnType mOwnType;
    public int mTreasureId;
    public List<int> mChips = new List<int>();
}

[System.Serializable]
public class TreasureNpcTemplate
{
    public int mNpcId;
    public int mLevel;
    public string mName;
    public int mLevelId;
    public int mShowFightPower;
}

public class TreasureItem
{  
    public ItemTemplate mTemplate { get; private set; }
    public int mCount { get; set; }
    public TreasureFormula mFormula { get; private set; }
    public int mNum { get; private set; }
    public List<SnatchTreasureTarget> mTargets = new List<SnatchTreasureTarget>();
    /// <summary>
    /// Matches on both type and id, because the same id can appear under different target types;
    /// returns null if nothing matches.
    /// </summary>
    public SnatchTreasureTarget GetTarget(SnatchTreasureTargetType type, long target_id)
    {
        foreach(var t in mTargets)
        {
            if(t.mType == type && t.mId == target_id)
            {
                return t;
            }
        }
        return null;
    }

    public TreasureItem(ItemTemplate t, int count, TreasureFormula treasureFormula, int num)
    {
        mTemplate = t;
        mFormula = treasureFormula;
        mCount = count;
        mNum = num;
    }

    /// <summary>
    /// The chip's id is its item template id, the same value HasChip compares against.
    /// </summary>
    public int mId { get { return mTemplate.mTemplateId; } }

    public string mPreHead { get { return "UI/TreasureIcon/"; } }
    /// <summary>
    /// Star, quality and this check read the composed treasure through mFormula, so every item
    /// needs a non-null formula.
    /// </summary>
    public bool IsHighQua { get { return ModuleUtility.IsHighQuality(mFormula.mComposeTreasure.mQua, QualityType.equip); } }
    public string mName { get { return mTemplate.mName; } }

    public int mStar { get { return mFormula.mComposeTreasure.mStar; } }

    public int mQua { get { return mFormula.mComposeTreasure.mQua; } }

    public string mHead { get { return mTemplate.mHead; } }

    public string mDesc { get { return mTemplate.mDesc; } }
}
