/*
 * Holds one player's account state: energy and endurance counters, currencies, level, experience,
 * VIP data, formations, packages and partner slots. The constructor builds one locked partner
 * entry per position, each with an unlock level from the config. CheckPartnerUnlock compares those
 * levels with mLevel, so it must run after mLevel changes. Package capacities read from the
 * dictionary that AddPackageInfo fills.
 */
using System.Collections.Generic;
using Spark;


public class UserInfo
{

	public const int mEnergyUpdateSpeed = 300;
	public const int mMaxEnergy = 120;									//体力上限

	// 耐力
	public const int mEnduranceUpdateSpeed = 300;


	// User info.
	private List<ParterInfo> mPartnerInfo;


	// configs 
	private UserExpConfig mConfig;

	public long mId
	{
		get;
		private set;
	}



	public int32 mEnergy
	{
		get;
		set;
	}


	public int mLastUpdateEnergyTime
	{
		get;
		set;
	}



	public int32 mEndurance
	{
		get;
		set;
	}



	public int mMaxEndurance
	{
		get;
		set;
	}


	public	int32 mDiamond
	{
		get;
		private set;
	}

	public int32 mSoulJade
	{
		get;
		set;
	}


	public int mLastUpdateEnduranceTime
	{
		get;
		set;
	}



	public int32 mMoney
	{
		get;
		private set;
	}





	public int32 mLevel
	{
		get;
		set;
	}

	public int32 mExp
	{
		get;
		set;
	}

	public int32 mVipLevel
	{
		get;
		set;
	}

	public int32 mVipExp
	{
		get;
		set;
	}

	public int32 mSoul
	{
		get;
		set;
	}

	public int32 mHonor
	{
		get;
		set;
	}

	public int32 mGodSoul
	{
		get;
		set;
	}


	public int mGeneralsPackageCapacity
	{
		// The indexer throws KeyNotFoundException if this package type was never added through
		// AddPackageInfo, unlike GetPackageInfo, which returns null.
		get{ return mPackageInfo[PackageType.PKG_GENERAL].GetCapacity(); }
	}

	public int mItemPackageCapacity
	{
		get{ return mPackageInfo[PackageType.PKG_Item].GetCapacity(); }
	}

	public int mEquipPackageCapacity
	{
		get{ return mPackageInfo[PackageType.PKG_EQUIP].GetCapacity(); }
	}

	public int mTreasurePackageCapacity
	{
		get{ return mPackageInfo[PackageType.PKG_TREASURE].GetCapacity(); }
	}

	public int mMagicWeaponPackageCapacity
	{
		get{ return mPackageInfo[PackageType.PKG_MAGIC_WEAPON].GetCapacity(); }
	}

	public int mEquipPricePackageCapacity
	{
		get{ return mPackageInfo[PackageType.PKG_EQUIP_PIECES].GetCapacity(); }
	}

	public int mBattleSoulPackageCapacity
	{
		get{ return mPackageInfo[PackageType.PKG_BATTLE_SOUL].GetCapacity(); }
	}

	public int mPetPackageCapacity
	{
		get{ return mPackageInfo[PackageType.PKG_PET].GetCapacity();}
	}

	// 记录用户今日付费额度
	public int mTodayBuyEnergyCount
	{
		get;
		set;
	}

	public int mTodayBuyEnduranceCount
	{
		get;
		set;
	}

	public int mTodayBuyMoneyCount
	{
		get;
		set;
	}

	public GeneralsCard mMainGeneralsCard
	{
		get;
		set;
	}

	public string mName
	{
		get;
		set;
	}

	

		public int mGuidStep 
		{ 
			get; set; 
		}



	public List<GeneralFormationInfo> mGeneralFormationList = new List<GeneralFormationInfo>();
	private Dictionary<PackageType, PackageInfo> mPackageInfo = new Dictionary<PackageType, PackageInfo>();

	public int32 mCatastropheStar
	{
		get;
		set;
	}

	/// <summary>
	/// The money and diamond setters are private, so code outside the class can change these values
	/// only through SetMoney and SetDiamond.
	/// </summary>
	public void SetMoney(int money)
	{
		mMoney = money;
	}

	public void SetDiamond(int diamond)
	{
		mDiamond = diamond;
	}

	public void AddPackageInfo(PackageInfo info)
	{
		// Dictionary.Add throws ArgumentException when a package of the same type is already
		// stored, so each type can be added only once.
		mPackageInfo.Add(info.mPackageType, info);
	}


	public bool IsPlayerMale()
	{
		// A player with no main card yet counts as male.
		return mMainGeneralsCard == null || mMainGeneralsCard.mSex == GeneralsSex.GS_Male;
	}


	public PackageInfo GetPackageInfo(PackageType t)
	{
		if(mPackageInfo.ContainsKey(t))
		{
			return mPackageInfo[t];
		}
		return null;
	}



	public UserInfo(UserExpConfig config, long id)
	{
		mConfig = config;
		mPartnerInfo = new List<ParterInfo>();
		// The bound is inclusive, so an entry is created for every position from 0 up to and
		// including PP_7.
		for ( int i = 0; i <= ((int)(PartnerPos.PP_7)); ++i)
		{
			ParterInfo partnerInfo = new ParterInfo();

			partnerInfo.mUnLockLevel = mConfig.GetPartnerUnLockLevel((PartnerPos)i);
			partnerInfo.mPos = (PartnerPos)i;
			partnerInfo.mLocked = true;
			mPartnerInfo.Add(partnerInfo);
		}

		mId = id;

		// Timestamps, max endurance, daily purchase counts, name and main card are not set here
		// and keep their defaults of 0 or null.
		mEnergy = 0;
		mEndurance = 0;
		mDiamond = 0;
		mMoney = 0;
		mSoulJade = 0;
		mVipLevel = 0;
		mVipExp = 0;
		mLevel = 0;
		mExp = 0;
		mSoul = 0;
		mHonor = 0;
		mCatastropheStar = 0;
		mGodSoul = 0;
	}



	

	// 检查并更新同伴解锁状态

	public void CheckPartnerUnlock()
	{
		foreach ( ParterInfo partnerInfo in mPartnerInfo)
		{
			// Unlocking only goes one way: for example, an entry with unlock level 10 unlocks once
			// mLevel reaches 10 and is never locked again, even if mLevel drops.
			if(partnerInfo.mLocked && partnerInfo.mUnLockLevel <= mLevel)
			{
				partnerInfo.mLocked = false;
			}
		}

	}



	public List<ParterInfo> mPartnerList
	{
		get
		{
			// Returns the live list, so changes made by callers alter this player's partner state.
			return mPartnerInfo;
		}
	}

	public ParterInfo GetPartnerInfo(PartnerPos pos)
	{
		foreach (ParterInfo partner in mPartnerInfo)
		{
			// Returns the first entry at this position, or null if no entry matches.
			if (partner.mPos == pos)
			{
				return partner;
			}


		}

		return null;
	}

}
