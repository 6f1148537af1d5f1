/*
 * Holds the per-unit data a match works from. PlayerInfo bundles a PlayerBaseAttrInfo of combat
 * stats, a PlayerSkillInfo and optional drop info, and MainPlayerInfo adds a pet and a list of
 * magic-weapon skills. PlayerBaseAttrInfo keeps raw values in backing fields and applies its
 * mIsBoosted scaling only inside getters, through the Boost helpers, so the flag can be flipped at
 * any moment without changing what is stored. Magic-weapon entries are found and removed by
 * pairing their skill's SkillType with a MagicWeaponType. PlayerInfoConfig answers lookups of
 * PlayerInfo by integer key.
 */
using UnityEngine;
using System.Collections.Generic;
using Spark;

namespace Match
{
    /// <summary>
    /// Combat attributes of one unit. Most stat getters return the stored value times 5 while mIsBoosted
    /// is true. Setters always store the raw value, so toggling mIsBoosted changes what is read without
    /// touching what is stored.
    /// </summary>
    public class PlayerBaseAttrInfo
    {
        /// <summary>
        /// Assigns through the property setters while mIsBoosted still has its default of false, so
        /// every stat starts at a raw zero. It creates five lists, and four of them have private
        /// setters, so this constructor is the only place those four are created: callers add to
        /// them and cannot replace them. initHp is not set here and relies on its field initializer
        /// of 0.
        /// </summary>
        public PlayerBaseAttrInfo()
        {
            mMaxHP = 0;
            mRoundAddHp = 0;
            mAttackValue = 0;
            mMagicDefenceValue = 0;
            mPhysicalDefenceValue = 0;
            mCrit = 0;
            mAntiCrit = 0;
            mParry = 0;
            mMiss = 0;
            mFinalDamage = 0;
            mFinalMissDamage = 0;
            mHitAdd = 0;
            mMonsterAddDamage = 0;
            mGodAddDamage = 0;
            mBuddhaAddDamage = 0;
            mNeutralAddDamage = 0;
            mMonsterReduceDamage = 0;
            mGodReduceDamage = 0;
            mBuddhaReduceDamage = 0;
            mNeutralReduceDamage = 0;
            mPhyAddDamage = 0;
            mMagicAddDamage = 0;
            mPhyReduceDamage = 0;
            mMagicReduceDamage = 0;
            mAddDamage = 0;
			mReduceDamage = 0;
			mAttackDist = 0;
			mAttackCD = 0;
			mAwakeAdvancedLevel = 0;
			mKillRecoverHp = 0;
			mHpAddDamage = new List<fixed32>();
			mHpReduceDamage = new List<fixed32>();
			mLowHpAddDamage = 0;
			mHighHpAddDamage = 0;
			mLowHpReduceDamage = 0;
			mHighHpReduceDamage = 0;
			mUseSkillAddBuff = new List<int32>();
			mFightAddBuff = new List<int32>();
			mDamageToHp = 0;
			mBeAttackLowHpAddDamage = new List<fixed32>();
			mOnDeadDamage = 0;
			mOnDeadAddHp = 0;
        }

        public string mAvatarName;

        public int mTemplateId { get; set; }

		public int mAwakeAdvancedLevel { get; set; }

        public string mName { get; set; }

        public int mId { get; set; }

        long initHp = 0;
        /// <summary>
        /// This getter applies the boost. Never write a value read here back through the setter
        /// while mIsBoosted is true, or it is boosted again: 1000 stored reads as 5000, and writing that
        /// back makes it read as 25000.
        /// </summary>
        public long mInitHp
        {
            get { return BoostInt64(initHp); }
            set { initHp = value; }
        }

        int64 maxHP = 0;
        /// <summary>
        /// Read through BoostInt64, so a stored 2,000 reads as 10,000 while mIsBoosted is true and
        /// as 2,000 again once it is cleared.
        /// </summary>
        public int64 mMaxHP
        {
            get { return BoostInt64(maxHP); }
            set { maxHP = value; }
        }
        /// <summary>
        /// Plain auto-property: mIsBoosted does not scale the per-round HP gain.
        /// </summary>
        public fixed32 mRoundAddHp { get; set; }
        int32 attackValue = 0;
        /// <summary>
        /// A stored 120 reads as 600 while boosted. Because the setter only ever saw 120, clearing
        /// the flag brings the value straight back to 120.
        /// </summary>
        public int32 mAttackValue
        {
			get { return BoostInt32(attackValue); }
            set { attackValue = value; }
        }

        int32 magicDefenceValue = 0;
        public int32 mMagicDefenceValue
        {
            get { return BoostInt32(magicDefenceValue); }
            set { magicDefenceValue = value; }
        }

        int32 physicalDefenceValue = 0;
        public int32 mPhysicalDefenceValue
        {
			get { return BoostInt32(physicalDefenceValue); }
            set { physicalDefenceValue = value; }
        }

        public GeneralPositionType mPosType { get; set; }

        int32 crit = 0;
        public int32 mCrit
        {
			get { return BoostInt32(crit); }
            set { crit = value; }
        }

        int32 antiCrit = 0;
        public int32 mAntiCrit
        {
			get { return BoostInt32(antiCrit); }
            set { antiCrit = value; }
        }

        /// <summary>
        /// Unlike its neighbours, mParry is a plain auto-property that mIsBoosted does not scale.
        /// </summary>
        public int32 mParry { get; set; }

		int32 miss = 0;
        public int32 mMiss
        {
			get { return BoostInt32(miss);}
            set { miss = value; }
        }

		int32 finalDamage = 0;
        public int32 mFinalDamage
        {
			get { return BoostInt32(finalDamage); }
            set { finalDamage = value; }
        }

		int32 finalMissDamage = 0;
        public int32 mFinalMissDamage
        {
			get { return BoostInt32(finalMissDamage); }
			set { finalMissDamage = value; }
        }

		int32 hitAdd = 0;
		public int32 mHitAdd
		{
			get { return BoostInt32(hitAdd); }
			set { hitAdd = value; }
		}

		fixed32 monsterAddDamage = 0;
        /// <summary>
        /// The fixed32 damage modifiers from here on go through BoostFixed32, except where an
        /// existing note says otherwise.
        /// </summary>
        public fixed32 mMonsterAddDamage
        {
			get { return BoostFixed32(monsterAddDamage); }
            set { monsterAddDamage = value; }
        }

		fixed32 godAddDamage = 0;
        public fixed32 mGodAddDamage
        {
			get { return BoostFixed32(godAddDamage); }
            set { godAddDamage = value; }
        }

		fixed32 buddhaAddDamage = 0;
        public fixed32 mBuddhaAddDamage
        {
			get { return BoostFixed32(buddhaAddDamage); }
            set { buddhaAddDamage = value; }
        }

        /// <summary>
        /// mNeutralAddDamage, mMonsterReduceDamage and mNeutralReduceDamage are read exactly as
        /// set; mIsBoosted does not scale them.
        /// </summary>
        public fixed32 mNeutralAddDamage { get; set; }

        public fixed32 mMonsterReduceDamage { get; set; }

        fixed32 godReduceDamage = 0;
        public fixed32 mGodReduceDamage
        {
			get { return BoostFixed32(godReduceDamage); }
            set { godReduceDamage = value; }
        }

        fixed32 buddhaReduceDamage = 0;
        public fixed32 mBuddhaReduceDamage
        {
			get { return BoostFixed32(buddhaReduceDamage); }
            set { buddhaReduceDamage = value; }
        }

        public fixed32 mNeutralReduceDamage { get; set; }

        fixed32 phyAddDamage = 0;
        public fixed32 mPhyAddDamage
        {
			get { return BoostFixed32(phyAddDamage); }
            set { phyAddDamage = value; }
        }

        fixed32 magicAddDamage = 0;
        public fixed32 mMagicAddDamage
        {
			get { return BoostFixed32(magicAddDamage); }
            set { magicAddDamage = value; }
        }

        fixed32 phyReduceDamage = 0;
        public fixed32 mPhyReduceDamage
        {
			get { return BoostFixed32(phyReduceDamage); }
            set { phyReduceDamage = value; }
        }

        fixed32 magicReduceDamage = 0;
        public fixed32 mMagicReduceDamage
        {
			get { return BoostFixed32(magicReduceDamage); }
            set { magicReduceDamage = value; }
        }

        fixed32 addDamage = 0;
        public fixed32 mAddDamage
        {
			get { return BoostFixed32(addDamage); }
            set { addDamage = value; }
        }
		/// <summary>
		/// These are also returned as stored, with no mIsBoosted scaling.
		/// </summary>
		public fixed32 mReduceDamage { get; set; }
		public GeneralsRace mRace { get; set; }
		public GeneralsSex mSex { get; set; }
		public fixed32 mAttackDist { get; set; }
		public int32 mAttackCD { get; set; }

		public int mGridIndex { get; set; }

        public int mRangeFlag { get; set; }

        public int mControlFalg { get; set; }


        /// <summary>
        /// Scales fixed32 stats by a factor of 1, or 5 when mIsBoosted is true, so 0.2 stored reads as
        /// 1.0.
        /// </summary>
        fixed32 BoostFixed32(fixed32 what)
        {
            // The factor is a float that is multiplied by the fixed32 operand, so the result comes
            // from the float-by-fixed32 multiplication that fixed32 defines. With the flag off the
            // factor is 1.
            var x = 1.0f;
            if (mIsBoosted)
                x = 5;
            return x * what;
        }
		/// <summary>
		/// Scales int32 stats by 5 when mIsBoosted is true. The product is checked, so for a 32-bit int
		/// any stored value above 429,496,729 throws OverflowException instead of wrapping to a
		/// negative stat.
		/// </summary>
		public int32 BoostInt32(int32 loc) 
		{
			if (mIsBoosted) {
				return checked (loc * 5);
} 
            return loc; 
        }
		
		/// <summary>
		/// Serves both HP getters, mInitHp and mMaxHP. It multiplies by 5 in a checked context when
		/// mIsBoosted is true and otherwise returns its argument.
		/// </summary>
		public int64 BoostInt64(int64 d)
		{
			if (mIsBoosted){
				return checked (d * 5);
				}
             return d; }

			/// <summary>
			/// Gives the same result as BoostInt64; only the operand order differs.
			/// </summary>
			public int64 BoostInt64FactorFirst(int64 d)
		{
			if (mIsBoosted){
				return checked (5 * d);
				}
            return d; }
		/// <summary>
		/// Works in the opposite direction: with mIsBoosted true it divides by 3 using integer division,
		/// which truncates toward zero, so 10 gives 3 and -10 gives -3.
		/// </summary>
		public int32 ShrinkInt32(int32 d)
		{
			if(mIsBoosted)
			{
				// Not the inverse of BoostInt32. A raw 100 boosts to 500, and shrinking 500 gives
				// 166, not 100.
				return d / 3;
			}
			return d;
		}
			
	    public fixed32 mKillRecoverHp { get; set; }
		/// <summary>
		/// The contents of these lists are returned as stored. mIsBoosted never scales list
		/// elements.
		/// </summary>
		public List<fixed32> mHpAddDamage { get; private set; }
		public List<fixed32> mHpReduceDamage { get; private set; }
		public fixed32 mLowHpAddDamage { get; set; }
        /// <summary>
        /// Of the four HP-threshold modifiers, only mHighHpAddDamage is boosted. mLowHpAddDamage,
        /// mLowHpReduceDamage and mHighHpReduceDamage are plain auto-properties.
        /// </summary>
        fixed32 highHpAddDamage = 0;
        public fixed32 mHighHpAddDamage
        {
			get { return BoostFixed32(highHpAddDamage); }
            set { highHpAddDamage = value; }
        }
		public fixed32 mLowHpReduceDamage { get; set; }
		public fixed32 mHighHpReduceDamage { get; set; }
		public List<int32> mUseSkillAddBuff { get; private set; }
		public List<int32> mFightAddBuff { get; private set; }
        /// <summary>
        /// Boosted like the other fixed32 modifiers, so a stored 0.1 reads as 0.5 while mIsBoosted
        /// is true.
        /// </summary>
        fixed32 damageToHp = 0;
        public fixed32 mDamageToHp
        {
			get { return BoostFixed32(damageToHp); }
            set { damageToHp = value; }
        }
		/// <summary>
		/// Unlike the other lists it has a public setter, so a caller can replace it, including
		/// with null.
		/// </summary>
		public List<fixed32> mBeAttackLowHpAddDamage { get; set; }
		public fixed32 mOnDeadDamage { get; set; }
        public fixed32 mOnDeadAddHp { get; set; }
        public int mTempMagicSkillLevel { get; set; }
        public bool mIsSelf;
        /// <summary>
        /// A plain field that every boosted getter reads on each call. Changing it takes effect on
        /// the next read, and nothing is recalculated or stored when it changes.
        /// </summary>
        public bool mIsBoosted;
    }

    public class PlayerSkillInfo
    {
        public List<MatchSkill> mSkills = new List<MatchSkill>();
        public List<int> mSkillCycle = new List<int>();
    }

    public class PlayerDropInfo
    {
        public PlayerDropType mDropType;
        public int mTemplateId;
        public float mKillParam;
    }

    /// <summary>
    /// mBaseAttr and mSkillInfo are created with the object. mDropInfo stays null until a caller
    /// assigns it.
    /// </summary>
    public class PlayerInfo
    {
        public PlayerBaseAttrInfo mBaseAttr = new PlayerBaseAttrInfo();
        public PlayerSkillInfo mSkillInfo = new PlayerSkillInfo();
        public PlayerDropInfo mDropInfo;
    }

    /// <summary>
    /// mBaseInfo and mPetInfo start null, and mMagicSkill starts as an empty list.
    /// </summary>
    public class MainPlayerInfo
    {
        public PlayerInfo mBaseInfo;
        public PetInfo mPetInfo;
        public List<MagicWeaponInfo> mMagicSkill = new List<MagicWeaponInfo>();
		public int mMagicBase;
        /// <summary>
        /// Each clause of the predicate pairs one skill type with one weapon type, because
        /// &amp;&amp; binds tighter than ||. MWT_Main_Buddha removes every ST_MagicWeaponBuddha
        /// entry, MWT_Main_God every ST_MagicWeaponGod entry and MWT_Main_Monster every
        /// ST_MagicWeaponMonster entry, while any other MagicWeaponType removes nothing. Every
        /// entry needs a non-null mSkill, since the predicate reads mSkill.mType for each one.
        /// </summary>
        public void RemoveMagicWeaponSkill(MagicWeaponType type)
        {
            mMagicSkill.RemoveAll(p => {
                return p.mSkill.mType == SkillType.ST_MagicWeaponBuddha && type == MagicWeaponType.MWT_Main_Buddha ||
                p.mSkill.mType == SkillType.ST_MagicWeaponGod && type == MagicWeaponType.MWT_Main_God ||
                p.mSkill.mType == SkillType.ST_MagicWeaponMonster && type == MagicWeaponType.MWT_Main_Monster;
            });
        }

        /// <summary>
        /// Uses the same pairing as RemoveMagicWeaponSkill. List.Find returns the first match in
        /// list order, or null when no entry matches.
        /// </summary>
        public MagicWeaponInfo GetMagicSkill(MagicWeaponType type)
        {
            return mMagicSkill.Find(p =>
                p.mSkill.mType == SkillType.ST_MagicWeaponBuddha && type == MagicWeaponType.MWT_Main_Buddha
                 || p.mSkill.mType == SkillType.ST_MagicWeaponGod && type == MagicWeaponType.MWT_Main_God
                 || p.mSkill.mType == SkillType.ST_MagicWeaponMonster && type == MagicWeaponType.MWT_Main_Monster
            );
        }
    }

    public class MagicWeaponInfo
    {
        /// <summary>
        /// Delegates to ResetShowInfo so the constructor and a later reset set the display values
        /// in exactly the same way.
        /// </summary>
        public MagicWeaponInfo(string pic, string avatarName, int magic_id, int qua)
        {
            ResetShowInfo(pic, avatarName, magic_id, qua);
        }

        /// <summary>
        /// Replaces only the four display values. mSkill, mRemainCanUseTime, mHasUseCount and
        /// mMagicWeaponCanBeUsed keep their current values, so an instance that is reset keeps its
        /// use state.
        /// </summary>
        public void ResetShowInfo(string pic, string avatarName, int magic_id, int qua)
        {
            mPicName = pic;
            mAvatarName = avatarName;
            mMagicWeaponId = magic_id;
            mQua = qua;
        }

        public string mPicName { get; private set; }
        public string mAvatarName { get; private set; }
        public int mMagicWeaponId { get; private set; }
        public MatchSkill mSkill { get; set; }
        public int mQua { get; private set; }
        public int mRemainCanUseTime { get; set; }
        public int mHasUseCount { get; set; }
        public bool mMagicWeaponCanBeUsed;
    }

    public class PetManualSkill
    {
		/// <summary>
		/// Picture, skill and quality are fixed at construction, and only mRemainCanUseTime and
		/// mCanBeUsed can change afterwards.
		/// </summary>
		public PetManualSkill(string pic,MatchSkill sk,int qua)
        {
            mPic = pic;
            mSkill = sk;
            mQua = qua;
        }
        public string mPic { get; private set; }
        public MatchSkill mSkill { get; private set; }
        public int mQua { get; private set; }
        public int mRemainCanUseTime { get; set; }
        public bool mCanBeUsed;
    }

    public class PetInfo
    {
        public PetInfo()
        {
            
        }
        public int mTemplateId { get; set; }
        public string mAvatarName { get; set; }
        public MatchSkill mPassiveSkill { get; set; }
        public PetManualSkill mSkill { get; set; }
       
    }

    public class PlayerInfoConfig
    {
        Dictionary<int, PlayerInfo> mPlayerInfos = new Dictionary<int, PlayerInfo>();
        /// <summary>
        /// On a missing key, TryGetValue leaves info as null, so an unknown key returns null
        /// instead of throwing.
        /// </summary>
        public PlayerInfo GetPlayerInfo(int key)
        {
            PlayerInfo info = null;
            mPlayerInfos.TryGetValue(key, out info);
            return info;
        }
    }
}
