/*
 * Holds the runtime state of one famous general and groups the configured upgrade and achievement
 * rows for lookup. FamousGeneralConfig.Init splits the upgrade table into one list per quality.
 * Each FamousGeneral gets the list for its template's quality and searches it by its current
 * level. That row gives the exp needed for the next level and the port range that GetMultiPort
 * interpolates. FamousGeneralAchievement pairs an achievement row with a reached flag that starts
 * false.
 */
using UnityEngine;
using System.Collections.Generic;

public class FamousGeneral
{
    public const float PORT_BASE = 10000.0f;
    public const int mMaxLevel = 80;
    private MemeryConfusedMgr mMemeryConfusedMgr;
    public FamousGeneral(GeneralsTemplate template, List<FamousGeneralLevelInfo> levInfo)
    {
        mTemplate = template;
        mLevelInfo = levInfo;
        mMemeryConfusedMgr = new MemeryConfusedMgr(1, "FamousGeneral");
    }
    public GeneralsTemplate mTemplate 
    {
        get;
        private set;
    }
    public int mLevel 
    {
        // The level lives in slot 0 of mMemeryConfusedMgr, not in a backing field.
        get { return mMemeryConfusedMgr[0]; }
        set { mMemeryConfusedMgr[0] = value; }
    }

    public int mExp 
    {
        get;
        set;
    }
    public bool mIsNew
    {
        get;
        set;
    }
    /// <summary>
    /// Interpolates the current row's port range by exp progress, using integer math until the
    /// final float division. Example: min 100, max 300, exp 50, need 200 gives (100 +
    /// 200*50/200)*100 = 15000, and 15000 / 10000 = 1.5. Returns 0 at level 80 or above, or when no
    /// row exists for the level.
    /// </summary>
    public float GetMultiPort()
    {
        if (mLevel >= mMaxLevel)
        {
            return 0;
        }
        FamousGeneralLevelInfo levInfo = GetLevelInfo();
        if (levInfo != null)
        {
            return (levInfo.mMinPort + (levInfo.mMaxPort - levInfo.mMinPort) * mExp / GetCurLevelNeedExp()) * 100 / PORT_BASE;
        }
        return 0;
    }

    public int GetCurLevelNeedExp()
    {
        FamousGeneralLevelInfo levInfo = GetLevelInfo();
        if (levInfo != null)
        {
            return levInfo.mExp;
        }
        return 0;
    }

    /// <summary>
    /// Scans this general's quality list in order and returns the first row whose mLevel equals the
    /// current level, or null if none does.
    /// </summary>
    private FamousGeneralLevelInfo GetLevelInfo()
    {
        foreach (FamousGeneralLevelInfo info in mLevelInfo)
        {
            if (info.mLevel == mLevel)
            {
                return info;
            }
        }
        return null;
    }
    public List<FamousGeneralLevelInfo> mLevelInfo { get; private set; }
}


public class FamousGeneralAchievement
{
    public FamousGeneralAchievement(FamousGeneralAchievementInfo template)
    {
        mTemplate = template;
        mReach = false;
    }
    public bool mReach
    {
        get;
        set;
    }
    public FamousGeneralAchievementInfo mTemplate { get; private set; }
}

public class FamousGeneralConfig
{
    private Dictionary<int, List<FamousGeneralLevelInfo>> mLevelInfo;
    private List<FamousGeneralAchievementInfo> mAchievementInfo;
	public FamousGeneralConfig()
	{
	}
    /// <summary>
    /// Must run before GetFamousGeneralLevelInfo, because the dictionary is only created here.
    /// Upgrade rows are grouped by mQua and keep their config order.
    /// </summary>
    public void Init(GameConfigData config)
    {
        mLevelInfo = new Dictionary<int, List<FamousGeneralLevelInfo>>();
        mAchievementInfo = new List<FamousGeneralAchievementInfo>();

        foreach (FamousGeneralLevelInfo info in config.famous_general_template.mUpgradeInfo)
        {
            if (mLevelInfo.ContainsKey(info.mQua))
            {
                mLevelInfo[info.mQua].Add(info);
            }
            else
            {
                List<FamousGeneralLevelInfo> lst = new List<FamousGeneralLevelInfo>();
                lst.Add(info);
                mLevelInfo.Add(info.mQua, lst);
            }
        }

        foreach (FamousGeneralAchievementInfo info in config.famous_general_template.mAchievemnet)
        {
            mAchievementInfo.Add(info);
        }
    }

    /// <summary>
    /// Returns the stored list itself, so every general of that quality shares one instance.
    /// Returns null for a quality that has no rows.
    /// </summary>
    public List<FamousGeneralLevelInfo> GetFamousGeneralLevelInfo(int qua)
    {
        if (mLevelInfo.ContainsKey(qua))
        {
            return mLevelInfo[qua];
        }
        return null;
    }

    public List<FamousGeneralAchievementInfo> mAchievementList
    {
        get
        {
            return mAchievementInfo;
        }
    }
}
