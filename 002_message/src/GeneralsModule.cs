/*
 * Keeps the player's general cards on the client, building each one from a configuration template
 * plus server data, and answers the UI's questions about equipping, selling, feeding exp and
 * advancing them. The config is read in the constructor, but the sibling modules are fetched in
 * Start, so anything that touches them (card creation, equip checks, response handlers) needs
 * Start to have run first. Send methods only build and send requests. The matching Process
 * handlers, registered in Start, apply the server's result to the shared mGenerals list and to
 * other modules, then pass the return code to an optional UI callback. Fetter checks over all
 * cards rerun after the initial load, after a removal, and after a new card is created while the
 * new-general callback is set.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ArtSharedDll;
using message;
using ProtoBuf;


public class GeneralsModule : GameModule, IGenerals
{
	/// <summary>
	/// Sibling modules, all assigned in Start; each stays null until Start has run.
	/// </summary>
	private IEquip mEquipModule;
    private IUser mUserModule;
	private IItem mItemModule;
	private IPet mPet;
	private ITreasure mTreasureModule;
	private IFightSpirit mFightSpiritModule;
	private IMagicWeapon mMagicWeaponModule;
	private IFamousGeneral mFamousGeneralModule;
	private IGooglePlayAchieve mGooglePlayAchieveModule;
	
	/// <summary>
	/// Reading the config here makes template, skill and appearance lookups usable before Start.
	/// </summary>
	public GeneralsModule(GameModuleManager modmgr, GameConfigData config) : base(modmgr)
	{
		ReadConfig(config);
	}
	
	private void ReadConfig(GameConfigData config)
	{
		mGeneralsConfig = new GeneralsConfig();
		mGeneralsConfig.Init(config);
	}
	
	/// <summary>
	/// Builds cards from the server snapshot with isNew false, so the new-general callback never
	/// fires during load. A duplicate id is logged and skipped, so the first entry wins. Cards with
	/// no formation or partner entry keep whatever grid and partner index GeneralsCard starts with.
	/// </summary>
	public void InitGenerals(List<User_GeneralCard> cards, List<GeneralFormationInfo> formationInfolist, List<ParterInfo> partnerList)
	{
		foreach (User_GeneralCard cd in cards)
		{
			GeneralsCard card = GetGeneralById(cd.id);
			if (card != null)
			{
				LogWrapper.LogError(" generals has exit : " + cd.id);
				continue;
			}
			
			// A null result means the template id is unknown to the config; that card is skipped
			// without further logging here.
			card = CreateGeneralCard(cd.id, cd.type, cd.exp, cd.level, cd.adv_level, cd.carry_equips, false);
			if (card == null)
			{
				continue;
			}
			// CreateGeneralCard has just zeroed the awake state, so this must come after it to
			// apply the server's awake values.
			card.mAwakeInfo.InitAwakeInfo (cd.awake_adv_level, cd.awake_level, cd.awake_used_pos);
			// Matched by general id; the first matching entry is used.
			GeneralFormationInfo fi = formationInfolist.Find(delegate(GeneralFormationInfo p){
				return p.mId == cd.id;});
			if (fi != null)
			{
				card.mGridIndex = fi.mFormationIndex;
			}
			
			ParterInfo pinfo = partnerList.Find(delegate(ParterInfo p){ 
				return p.mInGeneralId == cd.id;});
			if (pinfo != null)
			{
				card.mPartnerIndex = (int)pinfo.mPos;
			}
		}
		
		// Runs after the loop, so the checks happen once with every card from the snapshot already
		// in mGenerals.
		CheckAllGeneralFatter ();
	}
	
	private void CheckAllGeneralFatter()
	{
		foreach (GeneralsCard card in mGenerals)
		{
			card.CheckFatter ();
		}
	}

#region BaseImplements
	public override void UpdateModule() 
	{
	
	}
	
	/// <summary>
	/// Each registration binds a request type, its response type and a route name to the handler
	/// that applies the response.
	/// </summary>
	public override void Start()
	{
		RegisterMessage(typeof(General_ChangeEquipRequest), typeof(General_ChangeEquipResponse), "General.ChangeGeneralCarriedEquip", ProcessChangeEquipPosInfoResponse);
		RegisterMessage(typeof(General_SellGeneralRequest), typeof(General_SellGeneralResponse), "General.SellGeneral", ProcessSellGeneralsResponse);
		RegisterMessage(typeof(General_AddGeneralExpRequest), typeof(General_AddGeneralExpResponse), "General.AddGeneralExp", ProcessGeneralsAddExpResponse);
		RegisterMessage(typeof(General_AdvanceGeneralRequest), typeof(General_AdvancedGeneralResponse), "General.AdvancedGeneral", ProcessGeneralsAdvancedResponse);
		RegisterMessage(typeof(FightSpirit_ChangeOnGeneralRequest), typeof(FightSpirit_ChangeGeneralResponse), "FightSpirit.changeGeneralCarriedFightSpirit", 
						ProcessChangeFightSpiritPosInfoResponse);
		
		mEquipModule = GetModule<IEquip>();
        mUserModule = GetModule<IUser>();
		mItemModule = GetModule<IItem>();
		mPet = GetModule<IPet>();
		mTreasureModule = GetModule<ITreasure>();
		mFightSpiritModule = GetModule<IFightSpirit>();
		mMagicWeaponModule = GetModule<IMagicWeapon>();
		mFamousGeneralModule = GetModule<IFamousGeneral>();
		mGeneralsAwakeModule = GetModule<IGeneralsAwake> ();
		mGooglePlayAchieveModule = GetModule<IGooglePlayAchieve> ();
	}
#endregion
	
#region IGenerals Implements
	/// <summary>
	/// If the id already exists, this logs and returns the existing card untouched, without
	/// applying the arguments or firing the new-general callback. Otherwise it creates the card and
	/// registers it with the famous-general module before adding it to mGenerals.
	/// </summary>
	public GeneralsCard CreateGeneralCard(int general_id, int template_id, int exp = 0, int level = 1, 
											int advancedLevel = 0, List<User_GeneralEquips> equip_pos = null, bool isNew = true)
	{
		GeneralsCard card = GetGeneralById(general_id);
		if (card != null)
		{
			LogWrapper.LogError(" generals has exit : " + general_id);
			return card;
		}
		
		GeneralsCard c = CreateGeneralCardDontAdd (general_id, template_id, exp, level, advancedLevel, equip_pos);
		if (c != null)
		{
			// Every new card starts with zero awake levels; InitGenerals overwrites them
			// afterwards with server values.
			c.mAwakeInfo.InitAwakeInfo(0, 0, null);
			
			mFamousGeneralModule.OnCreateGeneral(c);
			
			c.mIsNew = isNew;
			mGenerals.Add(c);
		}
		
		// Fetters are rechecked only on this path, so a card created with isNew true while no
		// callback is set does not trigger a recheck.
		if (isNew && mUserModule.mOnGetNewGeneral != null)
		{
			mUserModule.mOnGetNewGeneral();
			
			CheckAllGeneralFatter ();
		}
		
		return c;
	}
	
	/// <summary>
	/// Builds a card without adding it to mGenerals or notifying other modules. Returns null when
	/// the template id is unknown. Appearance is looked up by the template's avatar name.
	/// </summary>
	public GeneralsCard CreateGeneralCardDontAdd(int general_id, int template_id, int exp, int level,
												int advancedLevel, List<User_GeneralEquips> equip_pos = null)
	{
		GeneralsTemplate t = mGeneralsConfig.GetGenerals(template_id);
		if (t == null)
		{
			LogWrapper.LogError(" don't exist generals template : " + template_id);
			return null;
		}
		
		GeneralsCard c = new GeneralsCard(t, general_id, GetAppearanceData(t.mAvatar), this, mEquipModule, mUserModule, level, exp, advancedLevel, mPet, equip_pos);
		return c;
	}
	
	/// <summary>
	/// Takes apart the first card with this id: the pet first, then the magic weapons, then all
	/// remaining equipment, before the card leaves the list. An unknown id does nothing.
	/// </summary>
	public void RemoveGeneralsCard(int id)
	{
		for (int i = 0; i < mGenerals.Count; ++i)
		{
			if (mGenerals[i].mId == id)
			{
				if (mGenerals[i].mPetId > 0)
				{
					// * remove pet
					mGenerals[i].UnEquipPet(mGenerals[i].mPetId);
				}
				// * remove magic weapon
				for (int p = (int)GeneralsEquipPosType.GEPT_MagicWeapon_God; p <= (int)GeneralsEquipPosType.GEPT_MagicWeapon_Monster; ++p) {
					// Relies on the magic weapon positions being consecutive enum values from God
					// to Monster. Each weapon found is also handed to RemoveMagicWeapon, unlike
					// the other pieces, which only go through PutOffAllEquip.
					BaseEquip e = mGenerals[i].GetEquip((GeneralsEquipPosType)p);
					if (e != null) {
						mGenerals[i].PutOffEquip((GeneralsEquipPosType)p, e);
						MagicWeapon maigc = e as MagicWeapon;
						mMagicWeaponModule.RemoveMagicWeapon(maigc);
					}
				}
				// put off all general equip
				mGenerals[i].PutOffAllEquip();
				
				// Safe inside the index loop because the method returns immediately after.
				mGenerals.RemoveAt(i);
				
				CheckAllGeneralFatter();
				
				return;
			}
		}
	}
	
	/// <summary>
	/// Resets a card in place: magic weapon levels to 1, advanced level to 0, level to 1, awake
	/// state cleared, pet unequipped. mExp and the other equipment are not changed here. An unknown
	/// id is ignored.
	/// </summary>
	public void OnGeneralsRebirth(int id){
		GeneralsCard card = GetGeneralById (id);
		if (card != null) {
			
			// reset magic weapon level
			for(int i=(int)GeneralsEquipPosType.GEPT_MagicWeapon_God;i<=(int)GeneralsEquipPosType.GEPT_MagicWeapon_Monster;i++){
				BaseEquip be = card.GetEquip((GeneralsEquipPosType)i);
				if(be != null){
					MagicWeapon m = be as MagicWeapon;
					m.SetLevel(1);
				}
			}
			
			// reset advanced level
			card.SetAdvancedLevel(0);
			// reset level
			card.mLevel = 1;
			// reset awake
			card.mAwakeInfo.Reset();
			
			// reset pet
			if(card.mPetId > 0){
				card.UnEquipPet(card.mPetId);
			}
		}
	}
	
	/// <summary>
	/// Linear scan in list order; returns the first match, or null.
	/// </summary>
	public GeneralsCard GetGeneralById(int generals_id)
	{
		foreach (GeneralsCard card in mGenerals)
		{
			if (card.mId == generals_id)
			{
				return card;
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// When several cards share the given pet id, the first in list order is returned.
	/// </summary>
	public GeneralsCard GetGeneralByPetId(int pet_id)
	{
		foreach (GeneralsCard card in mGenerals)
		{
			if(card.mPetId == pet_id)
			{
				return card;
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Returns the live list rather than a copy, so callers that add or remove entries change the
	/// module's own state.
	/// </summary>
	public List<GeneralsCard> GetGenerals()
	{
		return mGenerals;
	}
	
	public int GetGeneralsCount()
	{
		return mGenerals.Count;
	}
	
	/// <summary>
	/// Lookups from here to GetTalentInfo pass straight through to the config read in the
	/// constructor.
	/// </summary>
	public Match.BuffInfo GetBuffInfo(int buff_id)
	{
		return mGeneralsConfig.GetBuffInfo(buff_id);
	}
	
	public SkillInfo GetSkillInfo(int skill_id)
	{
		return mGeneralsConfig.GetSkillInfo(skill_id);
	}
	
	public FetterInfo GetFetterInfo(int fetter_id)
	{
		return mGeneralsConfig.GetFetterInfo(fetter_id);
	}
	
	public TalentInfo GetTalentInfo(int talent_id) {
		return mGeneralsConfig.GetTalentInfo (talent_id);
	}
	
	public string GetSkillDesc(int sk_id, int sk_lev = 1)
	{
		return mConfig.GetSkillDesc(sk_id, sk_lev);
	}
	
	public GeneralsTemplate GetGeneralsTemplate(int template_id)
	{
		return mGeneralsConfig.GetGenerals(template_id);
	}
	
	/// <summary>
	/// Copies the config's templates into a new list, so callers can reorder or trim it; the
	/// template objects themselves are shared.
	/// </summary>
	public List<GeneralsTemplate> GetAllGeneralsTemplateList()
	{
		return new List<GeneralsTemplate> (mGeneralsConfig.GetAllGenerals ());
	}
#endregion

	/// <summary>
	/// Same object as mGeneralsConfig; code below uses either name interchangeably.
	/// </summary>
	public GeneralsConfig mConfig
	{
		get
		{
			return mGeneralsConfig;
		}
	}
	
	private GeneralsConfig mGeneralsConfig;
	/// <summary>
	/// The single store of owned cards, kept in insertion order; every id lookup scans it linearly.
	/// </summary>
	private List<GeneralsCard> mGenerals = new List<GeneralsCard>();
	
	public AvatarAppearanceData GetAppearanceData(string name)
	{
		return mConfig.mApprearanceLib.GetAppearanceData(name);
	}
	
	public AvatarAppearanceData GetMagicWeaponData(string name) {
		return mConfig.mMagicWeaponLib.GetAppearanceData (name);
	}
	
	public VisualSkillInfo GetVisualSkillInfo(string name)
	{
		return mConfig.mVisualSkillLib.GetVisualSkillInfo(name);
	}
	
	public VisualBuffInfo GetVisualBuffInfo(string name)
	{
		return mConfig.mVisualBuffLib.GetVisualBuffInfo(name);
	}
	
	/// <summary>
	/// The cap grows with player level, e.g. level 15 gives 15 * 2 + 10 = 40.
	/// </summary>
	public int GetGeneralsMaxCanPutOnEquipLevel()
	{
		return mUserModule.mUserInfo.mLevel * 2 + 10;
	}
	
	/// <summary>
	/// First rejects putting an item back into the slot it already fills. Then it applies the rules
	/// of the slot's family. Armour slots need a matching equip type within the level cap. Treasure
	/// slots need the matching book or horse. Fight spirit slots need an unlocked slot, a non-exp
	/// type not already carried, and an unowned spirit. Magic weapon slots need a main card and a
	/// matching weapon type. A position in none of these families passes.
	/// </summary>
	public bool GeneralsCanPutOnEquip(GeneralsEquipPosType pos, GeneralsCard card, BaseEquip e)
	{
		// * has put equip
		BaseEquip be = card.GetEquip(pos);
		if (be != null && be.mId == e.mId)
		{
			return false;
		}
				
		if (GeneralsEquipPosInfo.IsEquipPos(pos))
		{
			if (e.GetEquipType() != BaseEquipType.BET_Equip)
			{
				return false;
			}
			Equip cur = e as Equip;
			// * is same equip type
			if ((pos == GeneralsEquipPosType.GEPT_Helmet && cur.mEquipType != EquipType.ET_Helmet) 
				|| (pos == GeneralsEquipPosType.GEPT_Armor && cur.mEquipType != EquipType.ET_Armor)
					|| (pos == GeneralsEquipPosType.GEPT_Weapon && cur.mEquipType != EquipType.ET_Weapon)
						|| (pos == GeneralsEquipPosType.GEPT_Necklace && cur.mEquipType != EquipType.ET_Necklace))
			{
				return false;
			}
			// * level is enough
			if (cur.mLevel > this.GetGeneralsMaxCanPutOnEquipLevel())
			{
				return false;
			}
		}
		else if (GeneralsEquipPosInfo.IsTreasurePos(pos))
		{
			// * is treasure type
			if (e.GetEquipType() != BaseEquipType.BET_Treasure)
			{
				return false;
			}
			Treasure t = e as Treasure;
			// * is same treasure type
			if ((pos == GeneralsEquipPosType.GEPT_Book && t.mTreasureType != TreasureType.TT_Book) ||
				(pos == GeneralsEquipPosType.GEPT_Horse && t.mTreasureType != TreasureType.TT_Horse))
			{
				return false;
			}
		}
		else if (GeneralsEquipPosInfo.IsFightSpiritPos(pos))
		{
			// * is fight spirit type
			if (e.GetEquipType() != BaseEquipType.BET_FightSpirit) {
				return false;
			}
			
			// * fight spirit pos open
			if (!IsFightSpiritPosOpen(pos))
				return false;
			
			FightSpirit f = e as FightSpirit;
			// * fight spirit type valid
			// * can't put same type fight spirit
			if (f.mFightSpiritType == FightSpiritType.FST_Exp || HasSameFightSpiritTypeInPos(card, f.mFightSpiritType))
			{
				return false;
			}
			
			// * isn't belong to card
			if (f.mOwner != null)
			{
				return false;
			}
		}
		else if (GeneralsEquipPosInfo.IsMagicWeaponPos(pos))
		{
			// * IsMain
			if (!card.mMainCard)
			{
				return false;
			}
			
			// * is magic type
			if (e.GetEquipType() != BaseEquipType.BET_MagiceWeapon) {
				return false;
			}
			
			MagicWeapon m = e as MagicWeapon;
			// * magic type match
			if (!GeneralsEquipPosInfo.IsGeneralMagicPosMatchMagicWeapon(pos, m.mMagicWeaponType))
			{
				return false;
			}
		}
				
		// * can put on
		return true;
	}

	/// <summary>
	/// Checks against a caller-held list of pending slot contents instead of the card's current
	/// equipment; index i stands for slot GEPT_FightSpirit1 + i. Unlike GeneralsCanPutOnEquip, it
	/// does not look at mOwner.
	/// </summary>
	public bool GeneralsCanPutOnFightSpirit(List<FightSpirit> cacheSpirit, GeneralsEquipPosType pos, GeneralsCard card, BaseEquip e)
	{
		// * is fight spirit type
		if (e.GetEquipType() != BaseEquipType.BET_FightSpirit) {
			return false;
		}
		
		// * fight spirit pos open
		if (!IsFightSpiritPosOpen(pos))
			return false;
		
		FightSpirit f = e as FightSpirit;
		// * fight spirit type valid
		// * can't put same type fight spirit
		if (f.mFightSpiritType == FightSpiritType.FST_Exp)
		{
			return false;
		}
		
		for(int i=0;i<cacheSpirit.Count;i++){
			FightSpirit curFS = cacheSpirit[i];
			if(curFS == null){
				continue;
			}
			
			// Skips the target slot itself, e.g. pos = GEPT_FightSpirit1 + 2 skips index 2, so
			// swapping a spirit in place for one of the same type is allowed.
			if(i + (int)GeneralsEquipPosType.GEPT_FightSpirit1 == (int)pos){
				continue;
			}
			if(curFS.mFightSpiritType == f.mFightSpiritType){
				return false;
			}
		}
		
		return true;
	}

	/// <summary>
	/// Scans slots FightSpirit1 through FightSpirit8 on the card and reports whether any of them
	/// holds a spirit of this type.
	/// </summary>
	private bool HasSameFightSpiritTypeInPos(GeneralsCard cd, FightSpiritType type)
	{
		// search all fightspirit pos
		for (int i = (int)GeneralsEquipPosType.GEPT_FightSpirit1; i <= (int)GeneralsEquipPosType.GEPT_FightSpirit8; i++)
		{
			BaseEquip e = cd.GetEquip((GeneralsEquipPosType)i);
			if (e != null)
			{
				FightSpirit f = e as FightSpirit;
				if (f.mFightSpiritType == type) {
					return true;
				}
			}
		}
		return false;
	}
	
	public bool HasTemplateGeneral(int template_id)
	{
		foreach(GeneralsCard card in mGenerals)
		{
			if (card.mTemplateId == template_id)
				return true;
		}
		return false;
	}
	
	/// <summary>
	/// A card can be sold only if it is flagged sellable and is neither placed in the formation nor
	/// used as a partner; an index of 0 or more counts as placed.
	/// </summary>
	public bool GeneralsCanSell(GeneralsCard card)
	{
		if (!card.mCanSell)
		{
			return false;
		}
		if (card.mGridIndex >= 0)
		{
			return false;
		}
		if (card.mPartnerIndex >= 0)
		{
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Target of an exp feed: refused for cards flagged mMainCard and for cards already at or above
	/// the player's level.
	/// </summary>
	public bool GeneralsCanAddExpMainCard(GeneralsCard card)
	{
		if (card.mMainCard)
		{
			return false;
		}
		if (card.mLevel >= mUserModule.mUserInfo.mLevel)
		{
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Card to be consumed: refused if it is a main card, in the formation, advanced at all, or a
	/// partner.
	/// </summary>
	public bool GeneralsCanAddExpViceCard(GeneralsCard card)
	{
		if (card.mMainCard)
			return false;
		
		if (card.mGridIndex >= 0)
			return false;
		
		if (card.mAdvancedLevel != 0)
			return false;
		
		if (card.mPartnerIndex >= 0)
			return false;
		
		return true;
	}
	
	/// <summary>
	/// Sums the exp the consumed cards would give and caps it. If the sum exceeds the exp to reach
	/// the current max level and that max is below the limit level, it may go up to one point short
	/// of the next level. E.g. need_exp 500 and next cost 300 give a cap of 500 + 299 = 799: a sum
	/// of 700 stays 700, a sum of 900 becomes 799. At the limit level the cap is exactly need_exp.
	/// </summary>
	public List<AttrShowAddValue> GetGeneralsAddExpShowInfo(GeneralsCard mainCard, List<GeneralsCard> viceCards, 
															out int add_exp, out int need_money, out int can_upgrade_level)
	{
		List<AttrShowAddValue> showInfo = new List<AttrShowAddValue>();
		int sum = 0;
		foreach(GeneralsCard card in viceCards)
		{
			sum += card.GetEatCanGiveExp();
		}
		int need_exp = GetMaxNeedExp(mainCard);
		
		// don't exceed cost exp
		if (sum > need_exp)
		{
			if (mainCard.GetMaxLevel() == mainCard.GetLimitLevel())
			{
				add_exp = need_exp;
			}
			else
			{
				int need_next_level = mConfig.GetUpgradeNeedExp(mainCard.mQua, mainCard.GetMaxLevel()) - 1;
				if (need_next_level + need_exp > sum)
				{
					add_exp = sum;
				}
				else
				{
					add_exp = need_exp + need_next_level;
				}
			}
		}
		else
		{
			add_exp = sum;
		}
		
		// Money cost equals the exp added, one to one.
		need_money = add_exp;
		
		// can_upgrade_level is the absolute level reached, while up_level is the number of levels
		// gained used for the attribute deltas.
		int up_level = GetCardCanUpgradeLevel(mainCard, add_exp);
		can_upgrade_level = up_level + mainCard.mLevel;
		// * HP
		AttrShowAddValue hpattr = new AttrShowAddValue();
		hpattr.mAttrType = GeneralsEffectType.GET_AddHp;
		// Each delta is computed from the current level, the levels gained and the card's own stat
		// values.
		hpattr.mAddValue = GeneralsLevelAttrCalcFunc.CalcDiffLevelAddHp(mainCard.mLevel, up_level, mainCard.mTemplate, mainCard.GetCaptainValue());
		showInfo.Add(hpattr);
		// * ATTACK
		AttrShowAddValue attack = new AttrShowAddValue();
		attack.mAttrType = GeneralsEffectType.GET_AddAttack;
		attack.mAddValue = GeneralsLevelAttrCalcFunc.CalcDiffLevelAddAttack(mainCard.mLevel, up_level, mainCard.mTemplate, mainCard.GetForceValue(), mainCard.GetMagicValue());
		showInfo.Add(attack);
		// * PHYSICAL DEFENCE
		AttrShowAddValue phydef = new AttrShowAddValue();
		phydef.mAttrType = GeneralsEffectType.GET_AddPhyDef;
		phydef.mAddValue = GeneralsLevelAttrCalcFunc.CalcDiffLevelAddPhySicalDefence(mainCard.mLevel, up_level, mainCard.mTemplate, mainCard.GetForceValue());
		showInfo.Add(phydef);
		// * MAGIC DEFENCE
		AttrShowAddValue magdef = new AttrShowAddValue();
		magdef.mAttrType = GeneralsEffectType.GET_AddMagicDef;
		magdef.mAddValue = GeneralsLevelAttrCalcFunc.CalcDiffLevelAddMagicDefence(mainCard.mLevel, up_level, mainCard.mTemplate, mainCard.GetMagicValue());
		showInfo.Add(magdef);
		return showInfo;
	}
	
	/// <summary>
	/// Soul feeding preview. can_upgrade_count is the number of levels all the player's soul could
	/// buy, not an absolute level as in the card-feeding preview. need_soul is only the remainder
	/// to the next level, with money equal to it. The attribute deltas always show a single level.
	/// </summary>
	public List<AttrShowAddValue> GetGeneralsSoulAddExpShowInfo(GeneralsCard mainCard, out int need_soul, out int total_soul, out int need_money, out int can_upgrade_count) {
		List<AttrShowAddValue> showInfo = new List<AttrShowAddValue> ();
		
		total_soul = mUserModule.mUserInfo.mSoul;
		can_upgrade_count = GetCardCanUpgradeLevel (mainCard, total_soul);
		
		need_soul = mConfig.GetUpgradeNeedExp (mainCard.mQua, mainCard.mLevel) - mainCard.mExp;
		
		need_money = need_soul;
		// * HP
		AttrShowAddValue hpattr = new AttrShowAddValue();
		hpattr.mAttrType = GeneralsEffectType.GET_AddHp;
		hpattr.mAddValue = GeneralsLevelAttrCalcFunc.CalcDiffLevelAddHp(mainCard.mLevel, 1, mainCard.mTemplate, mainCard.GetCaptainValue());
		showInfo.Add(hpattr);
		// * ATTACK
		AttrShowAddValue attack = new AttrShowAddValue();
		attack.mAttrType = GeneralsEffectType.GET_AddAttack;
		attack.mAddValue = GeneralsLevelAttrCalcFunc.CalcDiffLevelAddAttack(mainCard.mLevel, 1, mainCard.mTemplate, mainCard.GetForceValue(), mainCard.GetMagicValue());
		showInfo.Add(attack);
		// * PHYSICAL DEFENCE
		AttrShowAddValue phydef = new AttrShowAddValue();
		phydef.mAttrType = GeneralsEffectType.GET_AddPhyDef;
		phydef.mAddValue = GeneralsLevelAttrCalcFunc.CalcDiffLevelAddPhySicalDefence(mainCard.mLevel, 1, mainCard.mTemplate, mainCard.GetForceValue());
		showInfo.Add(phydef);
		// * MAGIC DEFENCE
		AttrShowAddValue magdef = new AttrShowAddValue();
		magdef.mAttrType = GeneralsEffectType.GET_AddMagicDef;
		magdef.mAddValue = GeneralsLevelAttrCalcFunc.CalcDiffLevelAddMagicDefence(mainCard.mLevel, 1, mainCard.mTemplate, mainCard.GetMagicValue());
		showInfo.Add(magdef);
		
		return showInfo;
	}
	
	// * exp needed to reach the current max level
	public int GetMaxNeedExp(GeneralsCard card)
	{
		if (card == null)
			return 0;
		
		// * has reach max level
		if (card.mLevel >= card.GetMaxLevel())
		{
			return 0;
		}
		
		int need_max = mConfig.GetUpgradeNeedExp(card.mQua, card.mLevel) - card.mExp;
		for (int i = card.mLevel + 1; i < card.GetMaxLevel(); ++i)
		{
			need_max += mConfig.GetUpgradeNeedExp(card.mQua, i);
		}
		
		return need_max;
	}
	
	/// <summary>
	/// Returns how many levels exp would add, stopping at GetMaxLevel or at a level whose config
	/// cost is 0. E.g. level 3, max 5, costs 100 and 150, mExp 40, exp 100: the first check passes
	/// (100 &lt;= 140). 40 is left after level 3 and the loop counts level 4, then 40 - 150 &lt; 0
	/// ends it, giving 1. With exp 300 it reaches level 5 and returns 2.
	/// </summary>
	public int GetCardCanUpgradeLevel(GeneralsCard card, int exp)
	{
		int have_exp = exp;
		// * has reach max level
		if (card.mLevel >= card.GetMaxLevel() || mConfig.GetUpgradeNeedExp(card.mQua, card.mLevel) > card.mExp + have_exp)
		{
			return 0;
		}
		
		int cur = card.mLevel;
		int up_count = 0;
		have_exp -= (mConfig.GetUpgradeNeedExp(card.mQua, card.mLevel) - card.mExp);
		
		while((have_exp >= 0))
		{
			cur++;
			up_count++;
			int need = mConfig.GetUpgradeNeedExp(card.mQua, cur);
			if (need == 0)
			{
				break;
			}
			have_exp -= need;
			
			if (cur >= card.GetMaxLevel())
			{
				break;
			}
		}
		
		return up_count;
	}
	
	public int GetExpCardAddExp(int qua, int lev)
	{
		return mConfig.GetExpCardAddExp(qua, lev);
	}

	/// <summary>
	/// The card argument is not used; the cap comes from a single config value.
	/// </summary>
	public int GetMaxAavancedLevel(GeneralsCard card)
	{
		return (int)mConfig.GetMaxAdvancedLevel();
	}
	
	/// <summary>
	/// Main-type templates are capped by the user module's max level; all others by the player's
	/// current level.
	/// </summary>
	public int GetGeneralsTemplateMaxLevel(GeneralsTemplate t)
	{
		if (t.mType == GeneralsType.GT_Main)
		{
			return mUserModule.GetUserMaxLevel();
		}
		return mUserModule.mUserInfo.mLevel;
	}
	
	/// <summary>
	/// Shows the bonuses of the next advanced level (current + 1) by quality; the casts to int drop
	/// any fraction.
	/// </summary>
	public List<AttrShowAddValue> GetAdvancedShowAttr(GeneralsCard card)
	{
		List<AttrShowAddValue> showInfo = new List<AttrShowAddValue>();
		// * HP
		AttrShowAddValue attr1 = new AttrShowAddValue();
		attr1.mAttrType = GeneralsEffectType.GET_AddHp;
		attr1.mAddValue = (int)mConfig.GetAdvancedHpAdd(card.mQua, card.mAdvancedLevel + 1);
		showInfo.Add(attr1);
		// * Attack
		AttrShowAddValue attr2 = new AttrShowAddValue();
		attr2.mAttrType = GeneralsEffectType.GET_AddAttack;
		attr2.mAddValue = (int)mConfig.GetAdvancedAttackAdd(card.mQua, card.mAdvancedLevel + 1);
		showInfo.Add(attr2);
		// * PhyDef
		AttrShowAddValue attr3 = new AttrShowAddValue();
		attr3.mAttrType = GeneralsEffectType.GET_AddPhyDef;
		attr3.mAddValue = (int)mConfig.GetAdvancedPhyDefAdd(card.mQua, card.mAdvancedLevel + 1);
		showInfo.Add(attr3);
		// * MagicDef
		AttrShowAddValue attr4 = new AttrShowAddValue();
		attr4.mAttrType = GeneralsEffectType.GET_AddMagicDef;
		attr4.mAddValue = (int)mConfig.GetAdvancedMagicDefAdd(card.mQua, card.mAdvancedLevel + 1);
		showInfo.Add(attr4);
		return showInfo;
	}
	
	/// <summary>
	/// Main cards read a separate condition table; both are keyed by the current advanced level and
	/// template id.
	/// </summary>
	public GeneralsAdvancedCond GetAdvancedCond(GeneralsCard card)
	{
		if (card.mMainCard)
		{
			return mConfig.GetMainGeneralsAdvancedCond(card.mAdvancedLevel, card.mTemplateId);
		}
		return mConfig.GetGeneralsAdvancedCond(card.mAdvancedLevel, card.mTemplateId);
	}
#region SEND

	/// <summary>
	/// Each UI callback receives the server return code after its response is handled, whether or
	/// not it succeeded; leaving one null is allowed.
	/// </summary>
	public OnChangeChangeEquipPosCb mChangeChangeEquipPosUICb { get; set; }
	public OnSellGeneralsCardCb mSellGeneralsCardUICb { get; set; }
	public OnAddGeneralExpCb mAddGeneralExpUICb { get; set; }
	public OnGeneralAdvancedCb mGeneralAdvancedUICb { get; set; }
	public OnChangeChangeFightSpiritPosCb mOnChangeChangeFightSpiritPosUICb { get; set; }

	/// <summary>
	/// Sends the desired content of each position; local equipment changes only when the response
	/// arrives.
	/// </summary>
	public void SendChangeEquipPosInfo(int generals_id, List<GeneralsEquipPosInfo> mPos)
	{
		General_ChangeEquipRequest msg = new General_ChangeEquipRequest();
		msg.general_id = generals_id;
		foreach (GeneralsEquipPosInfo info in mPos)
		{
			message.General_EquipChangeInfo info_item = new message.General_EquipChangeInfo();
			info_item.equip_pos = (int)info.mType;
			info_item.equip_id = info.mEquipId;
			msg.equip_change_info.Add(info_item);
		}
		
		SendRequest(msg);
	}
	
	/// <summary>
	/// On success, rebuilds the position list from the server's current equipment and applies it
	/// over the helmet to magic weapon range. It then reports the new power to the achievement
	/// module. The UI callback runs for every return code.
	/// </summary>
	private void ProcessChangeEquipPosInfoResponse(int retCode, IExtensible retMsg)
	{
		General_ChangeEquipResponse resq = retMsg as General_ChangeEquipResponse;
		if (resq.ret == (int)ErrorCode.OperateSucess)
		{
			GeneralsCard card = GetGeneralById(resq.general_id);
			if (card != null)
			{
				List<GeneralsEquipPosInfo> infolist = new List<GeneralsEquipPosInfo>();
				foreach (General_EquipChangeInfo info in resq.cur_equip_info)
				{
					GeneralsEquipPosInfo posinfo = new GeneralsEquipPosInfo();
					posinfo.mType = (GeneralsEquipPosType)info.equip_pos;
					posinfo.mEquipId = info.equip_id;
					infolist.Add(posinfo);
				}
				
				SetCurEquipInfo(card, infolist, true);
			}
			
			mGooglePlayAchieveModule.OnEvent(GooglePlayAchieveType.GPAT_Power, mUserModule.GetPower());
		}
		
		if (mChangeChangeEquipPosUICb != null)
			mChangeChangeEquipPosUICb(resq.ret);
	}
	
	public void SendChangeFightSpiritPosInfo(int generals_id, List<GeneralsEquipPosInfo> mPos)
	{
		FightSpirit_ChangeOnGeneralRequest msg = new FightSpirit_ChangeOnGeneralRequest();
		msg.general_id = generals_id;
		foreach (GeneralsEquipPosInfo info in mPos)
		{
			message.FightSpirit_CarryInfo info_item = new message.FightSpirit_CarryInfo();
			info_item.carry_pos = (int)info.mType;
			info_item.carry_id = info.mEquipId;
			msg.carry_info.Add(info_item);
		}
		
		SendRequest(msg);
	}
	
	/// <summary>
	/// Same flow as the equipment response, but reconciles only the fight spirit slots.
	/// </summary>
	private void ProcessChangeFightSpiritPosInfoResponse(int retCode, IExtensible retMsg)
	{
		FightSpirit_ChangeGeneralResponse resq = retMsg as FightSpirit_ChangeGeneralResponse;
		if (resq.ret == (int)ErrorCode.OperateSucess)
		{
			GeneralsCard card = GetGeneralById(resq.general_id);
			if (card != null)
			{
				List<GeneralsEquipPosInfo> infolist = new List<GeneralsEquipPosInfo>();
				foreach (FightSpirit_CarryInfo info in resq.carry_info)
				{
					GeneralsEquipPosInfo posinfo = new GeneralsEquipPosInfo();
					posinfo.mType = (GeneralsEquipPosType)info.carry_pos;
					posinfo.mEquipId = info.carry_id;
					infolist.Add(posinfo);
				}
				
				SetCurEquipInfo(card, infolist, false);
			}
			
			mGooglePlayAchieveModule.OnEvent(GooglePlayAchieveType.GPAT_Power, mUserModule.GetPower());
		}
		
		if (mOnChangeChangeFightSpiritPosUICb != null)
			mOnChangeChangeFightSpiritPosUICb(resq.ret);
	}
	
	/// <summary>
	/// Makes the card match the server's list. A listed item already in place is kept. Otherwise
	/// the current item is taken off and the new one is put on, after being taken off another card
	/// if that card holds it. Every slot in the chosen range that the list does not name is then
	/// emptied. Slots outside the range are untouched, and pet entries are ignored.
	/// </summary>
	private void SetCurEquipInfo(GeneralsCard card, List<GeneralsEquipPosInfo> cur, bool bEquip)
	{
		List<int> itemPos = new List<int> ();
		// Only the keys matter: the other cards that lost an item and need their suit effects
		// recalculated.
		Dictionary<GeneralsCard, int> effectData = new Dictionary<GeneralsCard, int> ();
		foreach(GeneralsEquipPosInfo info in cur)
		{
			if (info.mType == GeneralsEquipPosType.GEPT_PET)
			{
				// * pet is skipped
				continue;
			}
			BaseEquip be = card.GetEquip(info.mType);
			if (be != null)
			{
				if (be.mId == info.mEquipId)
				{
					itemPos.Add((int)info.mType);
					continue;
				}
				card.PutOffEquip(info.mType, be);
			}
			
			// An id that GetBaseEquip can't resolve leaves the slot empty, but the slot still
			// counts as listed and so survives the clearing pass.
			BaseEquip eq = GetBaseEquip(info.mType, info.mEquipId);
			if(eq != null && eq.mOwner != null && eq.mOwner.mId != card.mId){
				if(effectData.ContainsKey(eq.mOwner)){
					effectData[eq.mOwner] += 1;
				}else{
					effectData.Add(eq.mOwner, 1);
				}
				eq.mOwner.PutOffEquip(info.mType, eq);
			}
			if (eq != null)
			{
				card.PutOnEquip(info.mType, eq);
			}
			itemPos.Add((int)info.mType);
		}
		
		int sPos = 0;
		int ePos = 0;
		// bEquip true covers GEPT_Helmet through GEPT_MagicWeapon_Monster, false covers the eight
		// fight spirit slots; both ranges rely on consecutive enum values.
		if (bEquip)
		{
			sPos = (int)GeneralsEquipPosType.GEPT_Helmet;
			ePos = (int)GeneralsEquipPosType.GEPT_MagicWeapon_Monster;
		}
		else
		{
			sPos = (int)GeneralsEquipPosType.GEPT_FightSpirit1;		
			ePos = (int)GeneralsEquipPosType.GEPT_FightSpirit8;
		}
		
		for (int i = sPos; i <= ePos; ++i)
		{
			if (itemPos.Contains(i))
			{
				continue;
			}
			
			BaseEquip eq = card.GetEquip((GeneralsEquipPosType)i);
			if (eq != null)
			{
				card.PutOffEquip((GeneralsEquipPosType)i, eq);
			}
		}
		
		// Donor cards are recalculated first, then this card, after all moves are done.
		foreach(GeneralsCard c in effectData.Keys){
			c.CalcEquipSuitEffect();
		}
		
		card.CalcEquipSuitEffect();
	}
	
	/// <summary>
	/// Picks the owning module by position family; positions outside the four families, such as the
	/// pet slot, yield null.
	/// </summary>
	public BaseEquip GetBaseEquip(GeneralsEquipPosType type, int id)
	{
		if (GeneralsEquipPosInfo.IsEquipPos(type))
		{
			return mEquipModule.GetEquipById(id);
		}
		else if(GeneralsEquipPosInfo.IsTreasurePos(type))
		{
			return mTreasureModule.GetTreasureById(id);
		}
		else if(GeneralsEquipPosInfo.IsFightSpiritPos(type))
		{
			return mFightSpiritModule.GetFightSpiritById(id);
		}
		else if(GeneralsEquipPosInfo.IsMagicWeaponPos(type))
		{
			return mMagicWeaponModule.GetMagicWeaponById(id);
		}
		return null;
	}
	
	/// <summary>
	/// Both overloads send the same request. Cards are removed only when the response arrives.
	/// </summary>
	public void SendSellGeneralsRequest(List<GeneralsCard> mGenerals)
	{
		General_SellGeneralRequest msg = new General_SellGeneralRequest();
		foreach (GeneralsCard card in mGenerals)
		{
			msg.general_id.Add(card.mId);
		}
		
		SendRequest(msg);
	}
	
	public void SendSellGeneralsRequest(List<int> mGenerals)
	{
		General_SellGeneralRequest msg = new General_SellGeneralRequest();
		foreach(int id in mGenerals)
		{
			msg.general_id.Add (id);
		}
		
		SendRequest(msg);
	}
	
	/// <summary>
	/// On success, sets money to the server's balance and removes the ids the server returns, not
	/// the ids requested; unknown ids are ignored by RemoveGeneralsCard.
	/// </summary>
	private void ProcessSellGeneralsResponse(int retCode, IExtensible retMsg)
	{
		General_SellGeneralResponse resp = retMsg as General_SellGeneralResponse;
		if (resp.ret == (int)ErrorCode.OperateSucess)
		{
			mUserModule.SetMoney(resp.left_slivercoins);
			
			foreach (int id in resp.general_id)
			{
				RemoveGeneralsCard(id);
			}
		}
		
		if (mSellGeneralsCardUICb != null)
			mSellGeneralsCardUICb(resp.ret);
	}
	
	/// <summary>
	/// max_count is always sent; offered card ids are added only for GAET_Card.
	/// </summary>
	public void SendGeneralsAddExpRequest(int generals_id, GeneralsAddExpType type, int max_count, List<GeneralsCard> mGenerals)
	{
		General_AddGeneralExpRequest msg = new General_AddGeneralExpRequest();
		msg.general_id = generals_id;
		msg.max_count = max_count;
		
		msg.op_type = (int)type;
		// Offered cards are sent only for GAET_Card. Other types send just the target and
		// max_count.
		if (type == GeneralsAddExpType.GAET_Card)
		{
			// * 被吞噬的武将
			foreach(GeneralsCard card in mGenerals)
			{
				msg.offering_id.Add(card.mId);
			}
		}
		
		SendRequest(msg);
	}
	
	/// <summary>
	/// On success, copies the money and soul balances and the target's exp and level from the
	/// server, and removes the consumed cards. On a not-enough-silver or not-enough-soul failure,
	/// it resyncs only that balance so the UI shows the server's value.
	/// </summary>
	private void ProcessGeneralsAddExpResponse(int retCode, IExtensible retMsg)
	{
		General_AddGeneralExpResponse resp = retMsg as General_AddGeneralExpResponse;
		if (resp.ret == (int)ErrorCode.OperateSucess)
		{
			mUserModule.SetMoney(resp.left_slivercoins);
			mUserModule.mUserInfo.mSoul = resp.left_gensouls;
			
			GeneralsCard card = GetGeneralById(resp.general_id);
			if (card != null)
			{
				card.mExp = resp.cur_exp;
				card.mLevel = resp.cur_level;
			}
			
			foreach (int id in resp.offering_id)
			{
				RemoveGeneralsCard(id);
			}
			
			mGooglePlayAchieveModule.OnEvent(GooglePlayAchieveType.GPAT_Power, mUserModule.GetPower());
		}
		else if (resp.ret == (int)ErrorCode.GG_NotEnoughSilver)
		{
			mUserModule.SetMoney(resp.left_slivercoins);
		}
		else if (resp.ret == (int)ErrorCode.GG_NotEnoughGeneralSoul) {
			mUserModule.mUserInfo.mSoul = resp.left_gensouls;
		}
		
		if (mAddGeneralExpUICb != null)
			mAddGeneralExpUICb(resp.ret);
	}
	
	/// <summary>
	/// Each cost entry carries only a resource type and id; the server decides the amounts.
	/// </summary>
	public void SendGeneralsAdvancedRequest(int generals_id, List<GeneralsAdvancedCostInfo> mCostResource)
	{
		General_AdvanceGeneralRequest msg = new General_AdvanceGeneralRequest();
		msg.general_id = generals_id;
		
		foreach (GeneralsAdvancedCostInfo info in mCostResource)
		{
			message.General_CostInfo cost = new General_CostInfo();
			cost.res_type = (int)info.mType;
			cost.res_id = info.mId;
			msg.cost_infos.Add(cost);
		}
		
		SendRequest(msg);
	}
	
	/// <summary>
	/// On success, applies the new advanced level and then settles each resource the server
	/// reports. Consumed generals are removed; an item with a left count of 0 or less is removed,
	/// otherwise its count is updated; a treasure is removed whatever its count. Unknown types are
	/// logged and skipped.
	/// </summary>
	private void ProcessGeneralsAdvancedResponse(int retCode, IExtensible retMsg)
	{
		General_AdvancedGeneralResponse resp = retMsg as General_AdvancedGeneralResponse;
		if (resp.ret == (int)ErrorCode.OperateSucess)
		{
			mUserModule.SetMoney(resp.left_slivercoins);
			
			GeneralsCard card = GetGeneralById(resp.general_id);
			if (card != null)
			{
				card.SetAdvancedLevel(resp.cur_adv_level);
			}
			
			foreach (General_LeftResources res in resp.left_res)
			{
				switch (res.res_type)
				{
				case (int)ResourceType.RT_General:
					{
						RemoveGeneralsCard(res.res_id);
						break;
					}
				case (int)ResourceType.RT_Item:
					{
						if (res.left_count <= 0)
						{
							mItemModule.RemoveItemById(res.res_id);
						}
						else
						{
							Item item = mItemModule.GetItemById(res.res_id);
							if (item != null) {
								item.mCount = res.left_count;
							}	
						}
						break;
					}
				case (int)ResourceType.RT_Terasure:
					{
						mTreasureModule.RemoveTreasure(res.res_id);
						break;
					}
				default:
					{
						LogWrapper.LogError(" server return unkown wash cost resource type : " + res.res_type);
						break;
					}
				}
			}
			
			mGooglePlayAchieveModule.OnEvent(GooglePlayAchieveType.GPAT_Power, mUserModule.GetPower());
		}
		else if (resp.ret == (int)ErrorCode.GG_NotEnoughSilver)
		{
			mUserModule.SetMoney(resp.left_slivercoins);
		}
		
		if (mGeneralAdvancedUICb != null)
			mGeneralAdvancedUICb(resp.ret);
	}
#endregion

#region Held function
	/// <summary>
	/// Counts owned cards built from this template; duplicates each count.
	/// </summary>
	public int GetSameTemplateGeneralsCount(int template_id)
	{
		int count = 0;
		foreach (GeneralsCard card in mGenerals)
		{
			if (card.mTemplateId == template_id)
			{
				count++;
			}
		}
		
		return count;
	}
	
	public List<GeneralsCard> GetSameTemplateGeneralsList(int template_id)
	{
		List<GeneralsCard> list = new List<GeneralsCard>();
		foreach (GeneralsCard card in mGenerals)
		{
			if (card.mTemplateId == template_id)
			{
				list.Add(card);
			}
		}
		
		return list;
	}
#endregion

	public List<FatterShowInfo> GetTypeFetterInfo(FetterFinishCond type, int id)
	{
		return mConfig.GetTypeFetterInfo(type, id);
	}
	
	/// <summary>
	/// Applies the level change to every owned card of the famous general's template, so duplicates
	/// all receive it.
	/// </summary>
	public void OnFamousGeneralLevelChange(FamousGeneral f, int pre_lev, int cur_lev)
	{
		foreach(GeneralsCard card in mGenerals)
		{
			if(card.mTemplateId == f.mTemplate.mTemplateId)
			{
				card.AddFamousGeneralEffect(f, pre_lev, cur_lev);
			}
		}
	}
	
	/// <summary>
	/// Same matching as OnFamousGeneralLevelChange, but applies the effect without a level change.
	/// </summary>
	public void InitFamousGeneralEffect(FamousGeneral f)
	{
		foreach(GeneralsCard card in mGenerals)
		{
			if(card.mTemplateId == f.mTemplate.mTemplateId)
			{
				card.AddFamousGeneralEffect(f);
			}
		}
	}
	
	/// <summary>
	/// A slot is open once its unlock level is at or below the player's level, e.g. unlock 20 opens
	/// at player level 20.
	/// </summary>
	public bool IsFightSpiritPosOpen(GeneralsEquipPosType pos)
	{
		if (mConfig.GetFightSpiritUnlockLevel(pos) <= mUserModule.mUserInfo.mLevel)
			return true;
		return false;
	}
	
	public int GetFightSpiritPosOpenLevel(GeneralsEquipPosType pos)
	{
		return mConfig.GetFightSpiritUnlockLevel(pos);
	}

	/// <summary>
	/// Same value as GetGeneralsCount; no separate capacity is tracked here.
	/// </summary>
	public int GetGeneralsPackageSize()
	{
		return mGenerals.Count;
	}
	
	/// <summary>
	/// Uses mGeneralsAwakeModule, so it needs Start to have run.
	/// </summary>
	public AwakeTalentTemplate GetAwakeTalentTemplate(int id){
		return mGeneralsAwakeModule.GetAwakeTalentTemplate (id);
	}
	
	/// <summary>
	/// Set only in Start; null before that.
	/// </summary>
	public IGeneralsAwake mGeneralsAwakeModule{
		get;
		private set;
	}
}
