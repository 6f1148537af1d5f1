/*
 * Builds lookup tables for user levels, VIP levels, package templates and constants from the
 * loaded game config data, and holds hard-coded rules for partner slot unlock levels and how many
 * generals may enter battle. Init must run before any getter, since every table is created there.
 * The serializable record types and ScriptableObject lists define how the asset data is stored.
 */
using UnityEngine;
using System.Collections.Generic;



[System.Serializable]
public class LevelExpInfo
{
	public int mLevel;
	public int mExp;
}

public class SerializeExpInfo : ScriptableObject
{
	public List<LevelExpInfo> mLevels = new List<LevelExpInfo>();
}


[System.Serializable]
public class VipInfo
{
    public int mLevel;
    public string mDesc;
    public int mExp;

    //金币扣除总数量
    public int mMoneySpinnerMaxCount;
    //武功扣除总数量
    public int mExpTreasureMaxCount;
    //秘宝趁火打劫总数量
    public int mMysticMaxCount;
    //异宝重进购买次数
    public int mMagiceWeaponDuplicateBuyCount;
    //购买进入打塔次数
    public int mTowerFloorBuyCount;
    //购买开塔次数
    public int mTowerResetBuyCount;
    //购买宝图扫荡次数
    public int mTowerMysticBuyCount;
    //门派购买重置次数
    public int mFactionDuplicateChallengeBuyCount;
    //占星购买刷新次数
    public int mAstrologyRefreshRewardBuyCount;
    //购买灵兽副本次数
    public int mPetDuplicateChallengeCount;
    //捉鬼重置副本次数
    public int mCatchMonsterDuplicateChallengeBuyCount;
    //战骨商店刷新次数
    public int mAwakeShopRefreshCount;
}

public class SerializeVipInfo : ScriptableObject
{
	public List<VipInfo> mInfos = new List<VipInfo>();
}


public class UserExpConfig
{
    /// <summary>
    /// Thresholds and counts used by GetMaxInBattle; compare them by value, since the names do not
    /// match the levels they hold.
    /// </summary>
    public const int mInBattleLessLevel8 = 18;
    public const int mInBattleLessLevel8Count = 3;

    public const int mInBattleLessLevel12 = 18;
    public const int mInBattleLessLevel12Count = 4;

    public const int mInBattleLessLevel16 = 28;
    
    public const int mInBattleLessLevel16Count = 4;

    public const int mInBattleOtherLevelCount = 5;

    /// <summary>
    /// Set to a fixed 100 in Init, not read from the level table.
    /// </summary>
    private int mMaxUserLevel;
	private int mMaxVipLevel;

    private Dictionary<int, LevelExpInfo> mUserLevels;
    private Dictionary<int, VipInfo> mVipLevels;

    private Dictionary<PartnerPos, int> mPartnerOpenInfo;
    private Dictionary<PackageType, PackageTemplate> mPackageInfo;

    private Dictionary<ConstType, ConstConfig> mConstInfos;
	
	public UserExpConfig() { }

    /// <summary>
    /// Dictionary.Add throws on a duplicate key, so each config list must hold unique levels, types
    /// and keys.
    /// </summary>
    public void Init(GameConfigData config)
    {
        mUserLevels = new Dictionary<int, LevelExpInfo>();
		foreach (LevelExpInfo info in config.user_exp.mLevels)
		{
			mUserLevels.Add(info.mLevel, info);
		}
        mMaxUserLevel = 100;

		mVipLevels = new Dictionary<int, VipInfo>();
		foreach (VipInfo info in config.vip_exp.mInfos)
		{
			mVipLevels.Add(info.mLevel, info);
		}
        // The max VIP level is the last entry's level, so the VIP list must be in ascending order
        // and must not be empty.
        mMaxVipLevel = config.vip_exp.mInfos[config.vip_exp.mInfos.Count - 1].mLevel;

        mPartnerOpenInfo = new Dictionary<PartnerPos, int>();
        // Partner slot unlock levels: slot 0 at level 1, then 20 and 30, then every 5 levels from
        // 35 to 55.
        mPartnerOpenInfo.Add(PartnerPos.PP_0, 1);
        mPartnerOpenInfo.Add(PartnerPos.PP_1, 20);
        mPartnerOpenInfo.Add(PartnerPos.PP_2, 30);
        mPartnerOpenInfo.Add(PartnerPos.PP_3, 35);
        mPartnerOpenInfo.Add(PartnerPos.PP_4, 40);
        mPartnerOpenInfo.Add(PartnerPos.PP_5, 45);
        mPartnerOpenInfo.Add(PartnerPos.PP_6, 50);
        mPartnerOpenInfo.Add(PartnerPos.PP_7, 55);

        mPackageInfo = new Dictionary<PackageType, PackageTemplate>();
        foreach (PackageTemplate info in config.package_template.mInfos)
        {
            mPackageInfo.Add(info.mType, info);
        }

        mConstInfos = new Dictionary<ConstType, ConstConfig>();
        foreach (ConstConfig cfg in config.const_template.mConsts)
        {
            mConstInfos.Add(cfg.mKey, cfg);
        }
    }

	/// <summary>
	/// Returns 1 instead of 0 for an unknown level, so a divisor built from this value is never
	/// zero.
	/// </summary>
	public int GetUserLevelUpgradeExp(int level)
	{
		if (mUserLevels.ContainsKey(level) )
		{
			return mUserLevels[level].mExp;
		}

		return 1;
	}

	public int GetMaxUserLevel()
	{
		return mMaxUserLevel;
	}


	/// <summary>
	/// Returns null for an unknown VIP level, so callers must check.
	/// </summary>
	public VipInfo GetVipLevelInfo(int level)
	{
		if (mVipLevels.ContainsKey(level) )
		{
			return mVipLevels[level];
		}

		return null;
	}

	public int GetMaxVipLevel()
	{
		return mMaxVipLevel;
	}

    /// <summary>
    /// Below 18 gives 3; from 18 to 27 gives 4; 28 and above gives 5. The equality check and the
    /// next check both return 4.
    /// </summary>
    public int GetMaxInBattle(int user_lev)
    {
        if (user_lev < mInBattleLessLevel8)
        {
            return mInBattleLessLevel8Count;
        }
        if (user_lev == mInBattleLessLevel8)
        {
            return mInBattleLessLevel12Count; 
        }

        if (user_lev < mInBattleLessLevel16)
        {
            return mInBattleLessLevel12Count;
        }

        return mInBattleOtherLevelCount;
    }

    public PackageTemplate GetPackageTemplate(PackageType type)
    {
        if (mPackageInfo.ContainsKey(type))
        {
            return mPackageInfo[type];
        }

        return null;
    }

    /// <summary>
    /// Uses the indexer directly, so a slot missing from the table throws KeyNotFoundException.
    /// </summary>
    public int GetPartnerUnLockLevel(PartnerPos pos)
    {
        return mPartnerOpenInfo[pos];
    }

    /// <summary>
    /// Logs and returns null for a missing key, so callers must check.
    /// </summary>
    public ConstConfig GetConstConfig(ConstType t)
    {
        if (mConstInfos.ContainsKey(t) == true)
        {
            return mConstInfos[t];
        }

        LogWrapper.LogError("const config don't have type : " + t);
        return null;
    }

}

/// <summary>
/// Runtime state for one partner slot: its position, lock state, unlock level and the general
/// placed there.
/// </summary>
public class ParterInfo
{
    public PartnerPos mPos { get; set; }
    public bool mLocked { get; set; }
    public int mUnLockLevel { get; set; }
    public int mInGeneralId { get; set; }

    /// <summary>
    /// mInGeneralId starts at -1 instead of the default 0.
    /// </summary>
    public ParterInfo() { mInGeneralId = -1;}
}
