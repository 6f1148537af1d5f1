/*
 * Indexes the pet tables from the loaded game config so other code can look up rows by id,
 * quality, advanced level and level. Init must run before any getter. It builds the pet, advanced
 * and exp dictionaries and raises the static mMaxPetLev. The nest, mood, nest-upgrade and wash
 * lists are kept as the same list objects the config holds. The keyed lookups return null on a
 * miss, and the list searches scan in table order and stop at the first match.
 */
using System.Collections.Generic;

/// <summary>
/// 宠物配置
/// </summary>
public class PetConfig
{
    //静态的数据
    private Dictionary<int, PetTemplate> mPets;
    private List<PetNestTemplate> mPetNests;
    /// <summary>
    /// Maps quality, then advanced level, to the advanced row.
    /// </summary>
    private Dictionary<int, Dictionary<int, PetAdvancedTemplate>> mPetAdvanced;
    /// <summary>
    /// Maps advanced level, then level, to the exp row, where mNeedExp is the exp needed to leave
    /// that level.
    /// </summary>
    private Dictionary<int, Dictionary<int, PetExpTemplate>> mPetExps;

    private List<PetMoodTemplate> mPetMoods;
    private List<PetNestUpgradeTemplate> mPetNestUpgrade;

    private List<PetWashUpLimitTemplate> mPetWashUpLimits;
    private List<PetWashInfo> mPetWashInfos;

    // Seconds between two exp/mood ticks of a pet in its nest.
    public static int mTimeIntervalCommon = 60;
    // One above the highest level the exp table has a row for.
    public static int mMaxPetLev;

    public PetConfig()
    {
    }

    static int[] mMaxAdvancedLevelQua = {0,1,2,3};//key为Pet的品质
    public static int GetPetMaxAdvancedLevel(int qua)
    {
        // Indexed by quality minus one, so quality 1 gives 0 and quality 4 gives 3. Quality 0 or
        // above 4 throws IndexOutOfRangeException.
        return mMaxAdvancedLevelQua[qua - 1];
    }

    /// <summary>
    /// 用后台数据初始化
    /// </summary>
    public void Init(GameConfigData config)
    {
        mPets = new Dictionary<int, PetTemplate>();
        foreach (var p in config.pet_template.mPets)
        {
            // Dictionary.Add throws on a repeated template id, so a duplicate row makes Init fail.
            // The same holds for repeated keys in the advanced and exp tables below.
            mPets.Add(p.mTemplateId, p);
        }

		mPetAdvanced = new Dictionary<int, Dictionary<int, PetAdvancedTemplate>> ();
		foreach (var a in config.pet_other_template.mAdvanceds){
			if (mPetAdvanced.ContainsKey(a.mQua))
			{
				Dictionary<int,PetAdvancedTemplate> map = mPetAdvanced[a.mQua];
				map.Add(a.mAdvancedLevel,a);
			} else {
				Dictionary<int,PetAdvancedTemplate> d = new Dictionary<int,PetAdvancedTemplate>();
				d.Add(a.mAdvancedLevel,a);
				mPetAdvanced.Add(a.mQua,d);
			}
		}
		
        mPetExps = new Dictionary<int, Dictionary<int, PetExpTemplate>>();
        foreach (var e in config.pet_other_template.mExps)
        {
            // This value is static and Init never resets it, so calling Init again keeps the
            // larger of the old and new maximum. Rows for levels 1 to 30 give 31.
            mMaxPetLev = System.Math.Max(mMaxPetLev, e.mLevel + 1);
            if (mPetExps.ContainsKey(e.mAdvancedLevel))
            {
                mPetExps[e.mAdvancedLevel].Add(e.mLevel, e);
            }
            else
            {
                var map = new Dictionary<int, PetExpTemplate>();
                map.Add(e.mLevel, e);
                mPetExps.Add(e.mAdvancedLevel, map);
            }
        }

        // These list fields share the config's list objects, so a change made through either side
        // shows in the other.
        mPetNestUpgrade = config.pet_other_template.mPetNestUpgrade;

        mPetMoods = config.pet_other_template.mMoods;
        mPetNests = config.pet_other_template.mNests;

        mPetWashInfos = config.pet_other_template.mPetWashInfos;
        mPetWashUpLimits = config.pet_other_template.mPetWashUpLimits;
    }

    public Dictionary<int, PetTemplate>.ValueCollection GetAllPets()
    {
        return mPets.Values;
    }

    public PetTemplate GetPetTemplate(int id)
    {
        if (mPets.ContainsKey(id))
        {
            return mPets[id];
        }
        return null;
    }

    public PetAdvancedTemplate GetPetAdvanced(int qua, int lev)
    {
		if (mPetAdvanced.ContainsKey (qua)) {
			Dictionary<int,PetAdvancedTemplate> map = mPetAdvanced[qua];
			if(map.ContainsKey(lev))
			{
				return map[lev];
			}
		}
        return null;
    }

    public PetExpTemplate GetPetExp(int advancedLev, int lev)
    {
        if (mPetExps.ContainsKey(advancedLev) && mPetExps[advancedLev].ContainsKey(lev))
        {
            return mPetExps[advancedLev][lev];
        }
        return null;
    }
    public List<PetNestTemplate> mPetNestList { get { return mPetNests; } }

    public List<PetMoodTemplate> mPetMoodsList { get { return mPetMoods; } }

    public List<PetNestUpgradeTemplate> mPetNestUpgradeList { get { return mPetNestUpgrade; } }

    /// <summary>
    /// Linear search that returns the first row whose mLevel matches, or null.
    /// </summary>
    public PetNestUpgradeTemplate GetPetNestLevelInfo(int lev)
    {
        foreach (var p in mPetNestUpgrade)
        {
            if (p.mLevel == lev)
            {
                return p;
            }
        }
        return null;
    }

    public PetMoodTemplate GetPetMoodLevel(int value)
    {
        PetMoodTemplate preMood = null;
        foreach (var m in mPetMoods)
        {
            // Relies on the mood rows being in ascending mMaxMoodValue order. With bounds 30, 60
            // and 100, a value of 45 returns the second row and 150 falls through to the last row.
            // An empty list returns null.
            if (value <= m.mMaxMoodValue)
            {
                return m;
            }
            preMood = m;
        }
        return preMood;
    }

    /// <summary>
    /// 得到洗练加成数据
    /// 目前没策划具体表
    /// </summary>
    /// <returns></returns>
    public PetWashInfo GetPetWashInfo()
    {
        // Throws when the wash info list is empty.
        return mPetWashInfos[0];
    }

    /// <summary>
    /// 得到洗练上限配置
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    public PetWashUpLimitTemplate GetPetWashUpLimitByNum(int num)
    {
        PetWashUpLimitTemplate config = null;
        // Returns the first row whose mNum equals num, or null if there is none.
        foreach (var p in mPetWashUpLimits)
        {
            if (num == p.mNum)
            {
                config = p;
                break;
            }
        }
        return config;
    }

    /// <summary>
    /// 得到最大洗练上限
    /// </summary>
    /// <returns></returns>
    public int GetUpWashLimitNum()
    {
        // Six rows give 5, which is the top mNum only when the rows are numbered from 0 without
        // gaps. An empty list gives -1.
        return mPetWashUpLimits.Count - 1;
    }
}

//对食用经验增加速度间隔时间的限制
[System.Serializable]
public class PetExpTemplate
{
    public int mAdvancedLevel;
    public int mLevel;
    public int mNeedExp;
    public int mEggCd;
}

[System.Serializable]
public class PetMoodTemplate
{
    public int mMoodLevel;
    public string mName;
    /// <summary>
    /// Inclusive upper bound of this mood level's range, matched by GetPetMoodLevel.
    /// </summary>
    public int mMaxMoodValue;
    public List<int> mWeightDrop = new List<int>();
    public List<int> mRandDrop = new List<int>();
    /// <summary>
    /// Multiplier applied to a nest's base exp in PetNest.mAddExpSpeed.
    /// </summary>
    public float mAddExp;
}
