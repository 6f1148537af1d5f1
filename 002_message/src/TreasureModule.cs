/*
 * Keeps the client-side list of the player's treasures and answers queries used by the strengthen,
 * refine and sell screens. Level-up math reads per-level exp rows from TreasureConfig, where the
 * row for level L holds the exp needed to go from L to L+1; GetMaxNeedExp and
 * GetCardCanUpgradeLevel both walk these rows. Send methods build protobuf requests. Start
 * registers the matching response handlers, which update money, the treasure list and items, then
 * report the return code to the UI callback properties. Start must run before any response
 * arrives, because the handlers use the modules it looks up.
 */
using UnityEngine;
using System.Collections.Generic;
using message;
using ProtoBuf;

public class TreasureModule : GameModule, ITreasure
{
	/// <summary>
	/// Money charged per exp point when strengthening; the product is truncated to int by
	/// GetTreasureAddExpShowInfo.
	/// </summary>
	public const float mExpToMoney = 1.5f;

	private IUser mUserModule;
	private IItem mItemModule;
	private IGenerals mGeneralModule;
	private IGooglePlayAchieve mGooglePlayAchieveModule;

	private TreasureConfig mConfig = new TreasureConfig();
	/// <summary>
	/// Treasure ids are expected to be unique here; lookups scan this list linearly and return the
	/// first match.
	/// </summary>
	private List<Treasure> mTreasures = new List<Treasure>();

	public TreasureModule(GameModuleManager modmgr, GameConfigData config)
		: base(modmgr)
	{
		// Only the config is set up at construction; the other module references stay null until
		// Start.
		mConfig.Init(config);
	}

	public override void UpdateModule()
	{

	}

	public override void Start()
	{
		mUserModule = GetModule<IUser>();
		mItemModule = GetModule<IItem>();
		mGeneralModule = GetModule<IGenerals>();
		mGooglePlayAchieveModule = GetModule<IGooglePlayAchieve>();

		// Each handler below receives the response for its request type, so the three Send methods
		// rely on this registration.
		RegisterMessage(typeof(Treasure_StrengthenTreasureRequest), typeof(Treasure_StrengthenTreasureResponse), "Treasure.StrengthenTreasure", ProcessTreasureAddExpResponse);
		RegisterMessage(typeof(Treasure_RefineTreasureRequest), typeof(Treasure_RefineTreasureResponse), "Treasure.RefineTreasure", ProcessTreasureRefineResponse);
		RegisterMessage(typeof(Treasure_SellTreasuresRequest), typeof(Treasure_SellTreasuresResponse), "Treasure.Treasure_SellTreasures", ProcessTreasureSellResponse);
	}

	public void InitTreasure(List<Treasure_OneTreasure> treasures)
	{
		// Fills the list from server data at login; such treasures are created with isNew false,
		// so the new-equip callback is not fired.
		foreach (Treasure_OneTreasure t in treasures)
		{
			Treasure card = GetTreasureById(t.treasure_id);
			if (card != null)
			{
				LogWrapper.LogInfo("server send duplicate treasure id : " + t.treasure_id);
				continue;
			}
			// CreateTreasure adds the treasure to mTreasures itself; the returned value is not
			// used here.
			card = CreateTreasure(t.treasure_id, t.template_id, t.exp, t.level, t.refine_level, false);
		}
	}

	/// <summary>
	/// Returns the existing treasure (logging an error) if the id is already present, or null if
	/// the template id is unknown; otherwise builds, flags and stores a new one.
	/// </summary>
	public Treasure CreateTreasure(int id, int template_id, int exp = 0, int level = 0, int refine_level = 0, bool isNew = true)
	{
		Treasure card = GetTreasureById(id);
		if (card != null)
		{
			LogWrapper.LogError("duplicate treasure id : " + id);
			return card;
		}
		TreasureTemplate template = GetTreasureTemplate(template_id);
		if (template == null)
		{
			LogWrapper.LogError("create treasure tempalte don't exist template id: " + template_id);
			return null;
		}
		card = CreateTreasureDontAdd(id, template_id, exp, level, refine_level);
		if (card != null)
		{
			card.mIsNew = isNew;
			mTreasures.Add(card);
		}

		// The new-equip notification fires only when a treasure was actually created, because the
		// branches above return early on duplicate or unknown ids.
		if (isNew == true && mUserModule.mOnGetNewEquip != null)
		{
			mUserModule.mOnGetNewEquip();
		}
		return card;
	}

	/// <summary>
	/// Builds a Treasure without adding it to mTreasures, so it can be used for display without
	/// touching the owned list.
	/// </summary>
	public Treasure CreateTreasureDontAdd(int id, int template_id, int exp, int level, int refine_level)
	{
		TreasureTemplate template = GetTreasureTemplate(template_id);
		if (template == null)
		{
			LogWrapper.LogError("create treasure tempalte don't exist template id: " + template_id);
			return null;
		}
		Treasure card = new Treasure(template, id, exp, level, refine_level, this);
		return card;
	}

	public void RemoveTreasure(int treasure_id)
	{
		// Removes entries whose id matches; it is used by the sell, strengthen and refine handlers
		// to drop consumed treasures.
		for (int i = 0; i < mTreasures.Count; ++i)
		{
			if (mTreasures[i].mId == treasure_id)
			{
				mTreasures.RemoveAt(i);
			}
		}
	}

	/// <summary>
	/// Exposes the live list itself, so callers that modify it change the module's state.
	/// </summary>
	public List<Treasure> mTreasureList { get { return mTreasures; } }

	public List<Treasure> GetTypeTreasure(TreasureType type)
	{
		// Returns a new list, so callers may change it without touching mTreasures.
		List<Treasure> retList = new List<Treasure>();
		foreach (Treasure t in mTreasures)
		{
			if (t.mTreasureType == type)
			{
				retList.Add(t);
			}
		}
		return retList;
	}

	public List<Treasure> GetSameTemplateTreasure(int template_id)
	{
		List<Treasure> retList = new List<Treasure>();
		foreach (Treasure t in mTreasures)
		{
			if (t.mTemplateId == template_id)
			{
				retList.Add(t);
			}
		}
		return retList;
	}

	public int GetSameTemplateTreasureCount(int template_id)
	{
		int heroCount = 0;
		foreach (Treasure t in mTreasures)
		{
			if (t.mTemplateId == template_id)
			{
				++heroCount;
			}
		}
		return heroCount;
	}

	public Treasure GetTreasureById(int id)
	{
		foreach (Treasure t in mTreasures)
		{
			if (t.mId == id)
			{
				return t;
			}
		}
		return null;
	}

	public TreasureTemplate GetTreasureTemplate(int template_id)
	{
		return mConfig.GetTreasureTemplate(template_id);
	}

	/// <summary>
	/// Looks up the exp row for quality, type and level; the row's mExp is the exp needed to leave
	/// that level. It returns 0 after logging when no row exists.
	/// </summary>
	public int GetTreasureLevelExp(int qua, TreasureType type, int lev)
	{
		TreasureExpInfo info = mConfig.GetTreasureExpInfo(qua, type, lev);
		if (info == null)
		{
			LogWrapper.LogError("qua : " + qua + " type : " + type + " lev :" + lev + " 强化等级信息不存在！");
			return 0;
		}
		return info.mExp;
	}

	/// <summary>
	/// Exp this treasure gives when consumed as material at the given level, from the same row; 0
	/// when the row is missing.
	/// </summary>
	public int GetTreasureEatCanGiveExp(int qua, TreasureType type, int lev)
	{
		TreasureExpInfo info = mConfig.GetTreasureExpInfo(qua, type, lev);
		if (info == null)
		{
			LogWrapper.LogError("qua : " + qua + " type : " + type + " lev :" + lev + " 强化等级信息不存在！");
			return 0;
		}
		return info.mEatExp;
	}

	/// <summary>
	/// Sell price from the same per-level row; 0 when the row is missing.
	/// </summary>
	public int GetTreasureSellLevelMoney(int qua, TreasureType type, int lev)
	{
		TreasureExpInfo info = mConfig.GetTreasureExpInfo(qua, type, lev);
		if (info == null)
		{
			LogWrapper.LogError("qua : " + qua + " type : " + type + " lev :" + lev + " 强化等级信息不存在！");
			return 0;
		}
		return info.mSellMoney;
	}

	public bool TreasureCanSell(Treasure card)
	{
		// Only sellable, never strengthened or refined treasures (exp, level and refine level all
		// 0) that no general is wearing qualify.
		if (card.mCanSell == true && card.mExp == 0 && card.mLevel == 0 &&
			card.mRefineLevel == 0 && card.mOwner == null)
		{
			return true;
		}
		return false;
	}

	public bool TreasureCanAddExpMainCard(Treasure card)
	{
		// A treasure can still receive exp while it is below its maximum level.
		if (card.mLevel < card.GetMaxLevel())
		{
			return true;
		}
		return false;
	}

	public bool TreasureCanAddExpViceCard(Treasure main_card, Treasure vice_card)
	{
		// Material must be unworn, of the same treasure type, and not the main treasure itself.
		if (vice_card.mOwner == null && vice_card.mTreasureType == main_card.mTreasureType && vice_card.mId != main_card.mId)
		{
			return true;
		}
		return false;
	}

	public bool TreasureCanRefineCard(Treasure card)
	{
		// Refine level is capped at 10 here, on top of the template's mCanRefine flag.
		if (card.mCanRefine == true && card.mRefineLevel < 10)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Preview for the strengthen screen: sums the exp all materials give, caps it at what the main
	/// treasure can still absorb, prices it, and shows the stat gains for the levels gained.
	/// </summary>
	public List<AttrShowAddValue> GetTreasureAddExpShowInfo(Treasure mainCard, List<Treasure> viceCards, out int add_exp, out int need_money, out int can_upgrade_level)
	{
		List<AttrShowAddValue> attrList = new List<AttrShowAddValue>();
		int ownExp = 0;
		foreach (Treasure t in viceCards)
		{
			ownExp += t.GetEatCanGiveExp();
		}

		int maxNeedExp = GetMaxNeedExp(mainCard);
		if (ownExp > maxNeedExp)
		{
			add_exp = maxNeedExp;
		}
		else
		{
			add_exp = ownExp;
		}

		// Example: 101 exp gives (int)(101 * 1.5) = 151 money.
		need_money = (int)(add_exp * mExpToMoney);

		int canUpLevel = GetCardCanUpgradeLevel(mainCard, add_exp);
		// can_upgrade_level is the absolute level after the upgrade, not the number of levels
		// gained.
		can_upgrade_level = canUpLevel + mainCard.mLevel;
		foreach (EquipEffect effect in mainCard.mTemplate.mForceEffect)
		{
			AttrShowAddValue addAttr = new AttrShowAddValue();
			addAttr.mAttrType = effect.mEffectType;
			// Each force effect gains its per-level add value once for every level gained.
			addAttr.mAddValue = effect.mAddValue * canUpLevel;
			attrList.Add(addAttr);
		}
		return attrList;
	}

	/// <summary>
	/// True when the given exp reaches or passes the exp needed to hit max level, so the extra
	/// material would be wasted.
	/// </summary>
	public bool AddExpHasMaxLevel(Treasure mainCard, int exp)
	{
		int maxNeedExp = GetMaxNeedExp(mainCard);
		if (maxNeedExp <= exp)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Exp still needed from the current state to reach max level: what remains of the current
	/// level, plus the full row for each level up to max minus one. Example: level 2 with 30 exp,
	/// rows 100 for level 2, 150 for level 3, 200 for level 4, max level 5: (100 - 30) + 150 + 200
	/// = 420.
	/// </summary>
	public int GetMaxNeedExp(Treasure card)
	{
		if (card == null)
		{
			return 0;
		}

		// Already at max level, or a null card, needs no more exp.
		if (card.mLevel >= card.GetMaxLevel())
		{
			return 0;
		}

		TreasureExpInfo upInfo = mConfig.GetTreasureExpInfo(card.mQua, card.mTreasureType, card.mLevel);
		if (upInfo == null)
		{
			return 0;
		}
		int maxNeedExp = upInfo.mExp - card.mExp;

		for (int i = card.mLevel + 1; i < card.GetMaxLevel(); ++i)
		{
			upInfo = mConfig.GetTreasureExpInfo(card.mQua, card.mTreasureType, i);
			if (upInfo == null)
			{
				LogWrapper.LogError(" treasure upgrade info don't exist qua : " + card.mQua + " type : " +
					card.mTreasureType + " level : " + i);
				// Missing middle rows are logged and skipped, so the sum leaves out their exp.
				continue;
			}

			maxNeedExp += upInfo.mExp;
		}
		return maxNeedExp;
	}

	/// <summary>
	/// Counts whole levels gained from exp. Example: level 2 with 30 exp, rows 100, 150, 200, exp
	/// 300: 300 - (100 - 30) = 230, then 230 - 150 = 80 for one more level, then 80 - 200 &lt; 0
	/// stops, returning 2.
	/// </summary>
	public int GetCardCanUpgradeLevel(Treasure card, int exp)
	{
		int left_exp = exp;
		TreasureExpInfo upInfo = mConfig.GetTreasureExpInfo(card.mQua, card.mTreasureType, card.mLevel);
		if (upInfo == null)
		{
			return 0;
		}
		// Returns 0 when the exp cannot even finish the current level, or when the card is already
		// at max level.
		if (upInfo.mExp > card.mExp + left_exp || card.mLevel >= card.GetMaxLevel())
		{
			return 0;
		}
		int curLevel = card.mLevel;
		int retValue = 0;
		// The first step only needs what remains of the current level, not its full row.
		left_exp -= upInfo.mExp - card.mExp;

		while (left_exp >= 0)
		{
			curLevel += 1;
			retValue += 1;
			upInfo = mConfig.GetTreasureExpInfo(card.mQua, card.mTreasureType, curLevel);
			if (upInfo == null)
			{
				// A missing row for the next level stops the loop; the level just counted is still
				// included in the result.
				break;
			}
			left_exp -= upInfo.mExp;
		}
		return retValue;
	}

	/// <summary>
	/// Shows each refine effect at the current refine level and at the next one: base plus add
	/// value times level.
	/// </summary>
	public List<EquipShowAttrValue> GetRefineShowAttr(Treasure card)
	{
		List<EquipShowAttrValue> retList = new List<EquipShowAttrValue>();
		foreach (EquipEffect effect in card.mTemplate.mRefineEffect)
		{
			EquipShowAttrValue value = new EquipShowAttrValue();
			value.mAttrType = effect.mEffectType;
			value.mCurValue = (int)(effect.mBaseValue + effect.mAddValue * card.mRefineLevel);
			value.mAfterValue = (int)(effect.mBaseValue + effect.mAddValue * (card.mRefineLevel + 1));
			retList.Add(value);
		}
		return retList;
	}

	/// <summary>
	/// Template-only version, as for an unowned treasure: shows refine level 0 against level 1.
	/// </summary>
	public List<EquipShowAttrValue> GetRefineShowAttr(TreasureTemplate t)
	{
		List<EquipShowAttrValue> retList = new List<EquipShowAttrValue>();
		foreach (EquipEffect effect in t.mRefineEffect)
		{
			EquipShowAttrValue value = new EquipShowAttrValue();
			value.mAttrType = effect.mEffectType;
			value.mCurValue = (int)(effect.mBaseValue);
			value.mAfterValue = (int)(effect.mBaseValue + effect.mAddValue);
			retList.Add(value);
		}
		return retList;
	}

	/// <summary>
	/// Fetter info for generals whose fetter is completed by wearing this treasure template.
	/// </summary>
	public List<FatterShowInfo> GetTypeFetterInfo(Treasure t)
	{
		return mGeneralModule.GetTypeFetterInfo(FetterFinishCond.FFC_WearTreasure, t.mTemplateId);
	}

	public List<FatterShowInfo> GetTypeFetterInfo(TreasureTemplate t)
	{
		return mGeneralModule.GetTypeFetterInfo(FetterFinishCond.FFC_WearTreasure, t.mTemplateId);
	}

	/// <summary>
	/// Refine cost row for the treasure's current refine level.
	/// </summary>
	public TreasureRefineInfo GetTreasureRefineCond(Treasure t)
	{
		return mConfig.GetTreasureRefineInfo(t.mQua, t.mTreasureType, t.mRefineLevel);
	}

	public TreasureRefineInfo GetTreasureSpecialLevelRefineCond(Treasure t, int level)
	{
		return mConfig.GetTreasureRefineInfo(t.mQua, t.mTreasureType, level);
	}

	/// <summary>
	/// Number of owned treasures.
	/// </summary>
	public int GetTreaturePackageSize()
	{
		return mTreasures.Count;
	}

	/// <summary>
	/// Sends the main treasure id and the ids of the materials to consume; local state changes only
	/// when the response arrives.
	/// </summary>
	public void SendTreasureAddExpRequest(Treasure treasure, List<Treasure> vice_cards)
	{
		Treasure_StrengthenTreasureRequest request = new Treasure_StrengthenTreasureRequest();
		request.treasure_id = treasure.mId;
		foreach (Treasure t in vice_cards)
		{
			request.consume_ids.Add(t.mId);
		}
		SendRequest(request);
	}

	public void SendTreasureAddExpRequest(int treasure_id, List<int> vice_cards)
	{
		Treasure_StrengthenTreasureRequest request = new Treasure_StrengthenTreasureRequest();
		request.treasure_id = treasure_id;
		foreach (int id in vice_cards)
		{
			request.consume_ids.Add(id);
		}
		SendRequest(request);
	}

	/// <summary>
	/// On success this sets money, updates the main treasure's level and exp, removes the consumed
	/// treasures, and builds the stat-gain summary. The UI callback fires on failure too, with a
	/// null result.
	/// </summary>
	private void ProcessTreasureAddExpResponse(int retCode, ProtoBuf.IExtensible retMsg)
	{
		Treasure_StrengthenTreasureResponse resp = retMsg as Treasure_StrengthenTreasureResponse;
		EquipStrengthResult result = null;
		if (resp.ret == 0)
		{
			result = new EquipStrengthResult();
			mUserModule.SetMoney(resp.silver);
			Treasure c = GetTreasureById(resp.treasure_id);
			if (c != null)
			{
				// Levels gained must be taken before SetLevelInfo overwrites the old level.
				result.mMultiCount = resp.level - c.mLevel;
				c.SetLevelInfo(resp.level, resp.exp);
				// Consumed ids come from the response rather than from the request that was sent.
				foreach (int id in resp.consume_ids)
				{
					RemoveTreasure(id);
				}
				foreach (EquipEffect effect in c.mTemplate.mForceEffect)
				{
					AttrShowAddValue addAttr = new AttrShowAddValue();
					addAttr.mAttrType = effect.mEffectType;
					addAttr.mAddValue = effect.mAddValue * result.mMultiCount;
					result.mAddAttr.Add(addAttr);
				}
			}

			// Reports the user's new power to the achievement module after any successful
			// strengthen, even if the treasure was not found locally.
			mGooglePlayAchieveModule.OnEvent(GooglePlayAchieveType.GPAT_Power, mUserModule.GetPower());
		}

		if (mOnTreasureStrenthUICb != null)
		{
			mOnTreasureStrenthUICb(resp.ret, result);
		}
	}

	public OnTreasureSellCb mOnTreasureSellUICb { get; set; }

	/// <summary>
	/// Only ids are sent; the treasures stay in the list until the response confirms the sale.
	/// </summary>
	public void SendTreasureSellRequest(List<Treasure> treasures)
	{
		Treasure_SellTreasuresRequest request = new Treasure_SellTreasuresRequest();
		foreach (Treasure t in treasures)
		{
			request.treasure_ids.Add(t.mId);
		}
		SendRequest(request);
	}

	public void SendTreasureSellequest(List<int> treasures)
	{
		Treasure_SellTreasuresRequest request = new Treasure_SellTreasuresRequest();
		foreach (int tId in treasures)
		{
			request.treasure_ids.Add(tId);
		}
		SendRequest(request);
	}

	/// <summary>
	/// On success this applies the new money and removes the sold ids that the server lists. The UI
	/// callback always receives the return code.
	/// </summary>
	private void ProcessTreasureSellResponse(int retCode, ProtoBuf.IExtensible retMsg)
	{
		Treasure_SellTreasuresResponse response = retMsg as Treasure_SellTreasuresResponse;
		if (response.ret == 0)
		{
			mUserModule.SetMoney(response.silver);
			foreach (int id in response.treasure_id)
			{
				RemoveTreasure(id);
			}
		}
		if (mOnTreasureSellUICb != null)
		{
			mOnTreasureSellUICb(response.ret);
		}
	}

	public OnTreasureStrenthCb mOnTreasureStrenthUICb { get; set; }

	public OnTreasureRefineCb mOnTreasureRefineUICb { get; set; }

	/// <summary>
	/// Each cost entry carries its source kind (equip or item) as an int, plus the id of that
	/// source.
	/// </summary>
	public void SendTreasureRefineRequest(Treasure treasure, List<TreasureRefineCostInfo> costResource)
	{
		Treasure_RefineTreasureRequest request = new Treasure_RefineTreasureRequest();
		request.treasure_id = treasure.mId;
        
		foreach (TreasureRefineCostInfo info in costResource)
		{
			Treasure_RefineSource tmp = new Treasure_RefineSource();
			tmp.source_type = (int)info.mType;
			tmp.source_id = info.mId;
			request.cost.Add(tmp);
		}
		SendRequest(request);
	}

	public void SendTreasureRefineRequest(int treasure_id, List<TreasureRefineCostInfo> costResource)
	{
		Treasure_RefineTreasureRequest request = new Treasure_RefineTreasureRequest();
		request.treasure_id = treasure_id;

		foreach (TreasureRefineCostInfo info in costResource)
		{
			Treasure_RefineSource tmp = new Treasure_RefineSource();
			tmp.source_type = (int)info.mType;
			tmp.source_id = info.mId;
			request.cost.Add(tmp);
		}
		SendRequest(request);
	}

	/// <summary>
	/// On success this applies money and the new refine level, then settles each consumed source by
	/// its kind and builds the stat gains. The UI callback fires on failure too, with a null
	/// result.
	/// </summary>
	private void ProcessTreasureRefineResponse(int retCode, ProtoBuf.IExtensible retMsg)
	{
		Treasure_RefineTreasureResponse response = retMsg as Treasure_RefineTreasureResponse;
		EquipStrengthResult res = null;
		if (response.ret == 0)
		{
			res = new EquipStrengthResult();
			// Stays 1 only when the treasure is not found locally, and in that case no stat gains
			// are added.
			res.mMultiCount = 1;
			mUserModule.SetMoney(response.silver);
			Treasure c = GetTreasureById(response.treasure_id);
			if (c != null)
			{
				// Measured before SetRefineLevel overwrites the old refine level, as in the
				// strengthen handler.
				res.mMultiCount = response.refine_level - c.mRefineLevel;
				c.SetRefineLevel(response.refine_level);
				foreach (Treasure_SurplusSource res_source in response.surplus_source)
				{
					switch (res_source.source_type)
					{
						// Equip sources are treasures used up as refine material, so they are
						// removed from the list.
						case (int)TreasureRefineCostInfo.EType.Equip:
							RemoveTreasure(res_source.source_id);
							break;
						case (int)TreasureRefineCostInfo.EType.Item:
							// Items at zero or below are removed; otherwise the count is set to
							// the amount the server reports as left.
							if (res_source.surplus_num <= 0)
							{
								mItemModule.RemoveItemById(res_source.source_id);
							}
							else
							{
								Item item = mItemModule.GetItemById(res_source.source_id);
								if (item != null)
								{
									item.mCount = res_source.surplus_num;
								}
							}
							break;
						default:
							LogWrapper.LogError(" server return unkown treasure refine cost resource type : " + res_source.source_type);
							break;
					}
				}

				// Refine gains are shown with the refine effect list.
				foreach (EquipEffect effect in c.mTemplate.mRefineEffect)
				{
					// Each refine effect gains its add value once for every refine level gained.
					AttrShowAddValue addAttr = new AttrShowAddValue();
					addAttr.mAttrType = effect.mEffectType;
					addAttr.mAddValue = effect.mAddValue * res.mMultiCount;
					res.mAddAttr.Add(addAttr);
				}
			}

			mGooglePlayAchieveModule.OnEvent(GooglePlayAchieveType.GPAT_Power, mUserModule.GetPower());
		}
		if(mOnTreasureRefineUICb != null)
		{
			mOnTreasureRefineUICb(response.ret, res);
		}
	}
}
