/*
 * Keeps the player's equipment list on the client and exposes the equipment config. It sends
 * strengthen, sell, wash and wash-replace requests and applies the server responses. Start must
 * run before any equipment is created, because it fetches the user, item and achievement modules
 * that the handlers and CreateEquip use. Each response handler changes local state only when ret
 * is 0 (wash also handles two other codes) and then calls its UI callback if one is set. Equipment
 * is looked up by id with a linear scan of mEquips.
 */
using UnityEngine;
using System.Collections.Generic;
using Spark;
using message;

public class EquipModule : GameModule, IEquip
{
	EquipConfig mConfig;
	IUser mUserModule;
	IItem mItemModule;
	IGooglePlayAchieve mGooglePlayAchieveModule;
	List<Equip> mEquips = new List<Equip>();

	public EquipModule(GameModuleManager modmgr, GameConfigData config)
	: base (modmgr)
	{
        // The config is built in the constructor, so template and wash lookups work even before
        // Start.
        this.ReadConfig(config);
	}

    void ReadConfig(GameConfigData config)
    {
        this.mConfig = new EquipConfig();
        this.mConfig.Init(config);
    }

	public override void UpdateModule ()
	{

	}

	public override void Start()
	{
        this.mUserModule = this.GetModule<IUser>();
        this.mItemModule = this.GetModule<IItem>();
        this.mGooglePlayAchieveModule = this.GetModule<IGooglePlayAchieve>();

        // Each registration pairs a request type with its response type, a route name and the
        // handler for that response.
        RegisterMessage(typeof(Equip_StrenthEquipRequest), typeof(Equip_StrenthEquipResponse), "Equip.StrenthEquip", this.ProcessEquipStrenthResponse);
		RegisterMessage(typeof(Equip_SellEquipsRequest), typeof(Equip_SellEquipsResponse), "Equip.SellEquips", this.ProcessEquipSellResponse);
		RegisterMessage(typeof(Equip_WashEquipRequest), typeof(Equip_WashEquipResponse), "Equip.WashEquip", this.ProcessEquipWashResponse);
		RegisterMessage(typeof(Equip_ReplaceWashInfoRequest), typeof(Equip_ReplaceWashInfoResponse), "Equip.ReplaceWashInfo", this.ProcessReplaceEquipWashAttrResponse);
	}

	/// <summary>
	/// Loads the server's equipment list. Ids already held are logged and skipped. Each new piece
	/// is created with isNew false, then gets the silver spent, saved wash values, pending wash
	/// values and wash count from the server entry.
	/// </summary>
	public void InitEquip(List<Equip_OneEquip> equips)
	{
		for (int i = 0; i < equips.Count; ++i)
		{
			Equip_OneEquip e = equips[i];
            Equip equip = this.GetEquipById(e.equip_id); //根节点服务器返回发现id有重复物品;
            if (null != equip)
            {
                LogWrapper.LogInfo("server send duplicate equip id : " + e.equip_id);
                continue;
            }

			// Passing false keeps mIsNew false and does not fire the new-equip callback. A null
			// result means the template id was unknown, so the entry is skipped.
			Equip _equip = this.CreateEquip(e.equip_id, e.strength_level, e.template_id, false);
			if (null == _equip)
				continue;
            _equip.mStrengthCostMoney = e.consume_silver;
			for (int attri = 0; attri < e.attrs.Count; ++attri)
			{
				message.Equip_AttrValue attr = e.attrs[attri];
				_equip.SetWashAttr((GeneralsEffectType)(attr.attr_type), attr.attr_value);
			}
			for (int addattri = 0; addattri < e.add_attrs.Count; ++addattri)
			{
				message.Equip_AddAttrValue attr = e.add_attrs[addattri];
				_equip.SetWashNoSaveAttr((GeneralsEffectType)(attr.attr_type), attr.attr_add_value);
			}
			_equip.mLastWashCount = e.act_wash_times;
		}
	}

	/// <summary>
	/// If the id already exists, the existing equipment is returned unchanged and an error is
	/// logged. The new-equip callback runs whenever isNew is true and a callback is set.
	/// </summary>
	public Equip CreateEquip(int id, int lev, int template_id, bool isNew = true)
	{
		Equip equip = this.GetEquipById(id);
		if (null != equip)
		{
			LogWrapper.LogError("equip id : " + id + " has exist!");
			return equip;
		}

		Equip create_equip = this.CreateEquipDontAdd(id, lev, template_id);
		if (null != create_equip)
		{
            create_equip.mIsNew = isNew;
            this.mEquips.Add(create_equip);
		}
		if (isNew && null != this.mUserModule.mOnGetNewEquip)
			this.mUserModule.mOnGetNewEquip();
        return create_equip;
	}

	/// <summary>
	/// Builds equipment without adding it to the list; this module is passed as its parent so the
	/// constructor can fetch wash settings. Suit info is attached only when the template's suit id
	/// resolves.
	/// </summary>
	public Equip CreateEquipDontAdd(int id, int lev, int template_id)
	{
        EquipTemplate temp = this.mConfig.GetEquipTemplate(template_id);
        if (null != temp)
        {
			Equip create_equip = new Equip(temp, lev, id, this.mUserModule, this);

			EquipSuitInfo suitInfo = this.mConfig.GetSuitInfo(temp.mSuitId);
			if (null != suitInfo)
			{
				create_equip.mSuitInfo = suitInfo;
			}
            return create_equip;
        }
        else
        {
            LogWrapper.LogError("equip template id : " + template_id + " don't exist!");
			return null;
        }
	}

	/// <summary>
	/// Removes only the first entry with a matching id.
	/// </summary>
	public void RemoveEquip(int id)
	{
		for (int i = 0; i < this.mEquips.Count; ++i)
		{
			if (this.mEquips[i].mId == id)
			{
				this.mEquips.RemoveAt(i);
				break;
			}
		}
	}

	public List<Equip> GetTypeEquip(EquipType type)
	{
		List<Equip> list = new List<Equip>();
		foreach(Equip e in this.mEquips)
		{
			if (e.mEquipType == type)
			{
				list.Add(e);
			}
		}
		return list;
	}

	public int GetSameTemplateEquipCount(int template_id)
	{
		int count = 0;
		foreach(Equip e in this.mEquips)
		{
			if (e.mTemplateId == template_id)
			{
				++count;
			}
		}
		return count;
	}

	public List<Equip> GetSameTemplateEquipList(int template_id)
	{
		List<Equip> list = new List<Equip>();
		foreach(Equip e in this.mEquips)
		{
			if (e.mTemplateId == template_id)
			{
				list.Add(e);
			}
		}
		return list;
	}

	public List<Equip> mEquipList{get{return this.mEquips;}}

    public int GetEquipCount()
    {
        return this.mEquips.Count;
    }
	/// <summary>
	/// No range check: the List indexer throws for an index outside 0..Count-1.
	/// </summary>
	public Equip GetEquipByIndex(int index)
	{
		return this.mEquips[index];
	}

    public Equip GetEquipById(int id)
    {
        for (int j = 0; j < this.mEquips.Count; ++j)
        {
            if (this.mEquips[j].mId == id)
            {
                return this.mEquips[j];
            }
        }
        return null;
    }



	public EquipTemplate GetEquipTemplate(int template_id)
	{
		return this.mConfig.GetEquipTemplate(template_id);
	}

	public EquipSuitEffectGroupInfo GetEquipSuitEffectGroupInfo(int id)
	{
		return this.mConfig.GetSuitEffectGroupInfo(id);
	}

	public EquipSuitInfo GetEquipSuitInfo(int suit_id)
	{
		return this.mConfig.GetSuitInfo(suit_id);
	}

    /// <summary>
    /// Preview of one strengthening step. For base 10, add 2 and level 3, the current value is 14
    /// and the after value is 16, both truncated to int. costMoney is the upgrade cost at the
    /// current level.
    /// </summary>
    public List<EquipShowAttrValue> GetEquipStrengthShowInfo(Equip e, out int costMoney)
    {
        List<EquipShowAttrValue> list = new List<EquipShowAttrValue>();
        foreach (EquipEffect ef in e.mEffects)
        {
			EquipShowAttrValue attr = new EquipShowAttrValue();
			attr.mAttrType = ef.mEffectType;
			attr.mCurValue = (int)(ef.mBaseValue + ef.mAddValue * (e.mLevel - 1));
			attr.mAfterValue = (int)(ef.mBaseValue + ef.mAddValue * (e.mLevel));
			list.Add(attr);
        }

		costMoney = this.mConfig.GetEquipUpgradeNeedMoney(e.mQua, e.mEquipType, e.mLevel);
        return list;
    }

    public int GetEquipMaxWashAttr(Equip e, GeneralsEffectType attr_type)
    {
        return this.mConfig.GetWashAttrMaxValue(e.mQua, e.mEquipType, attr_type);
    }

    /// <summary>
    /// Same rule as Equip.GetMaxLevel: player level * 2.
    /// </summary>
    public int GetMaxEquipStrengthLevel()
    {
        return (int)this.mUserModule.mUserInfo.mLevel * 2;
    }

    public EQuipWashCond GetEquipWashCond(EquipWashType t)
    {
        return this.mConfig.GetEquipWashCond(t);
    }
    public EquipWashInfo GetWashAttrInfo(int qua, EquipType type)
    {
		return this.mConfig.GetWashAttrInfo(qua, type);
    }

	#region 装备强化
	public void SendEquipStrenthRequest(int equip_id, bool auto)
	{
		Equip_StrenthEquipRequest req = new Equip_StrenthEquipRequest();
		req.equip_id = equip_id;
		req.auto = !auto ? 0 : 1;
		this.SendRequest(req);
	}

	/// <summary>
	/// On ret 0 it updates silver, the spent silver and the level (SetLevel reapplies stats to the
	/// wearer). It then builds one result per level_info entry, each effect's gain being add *
	/// up_level (add 2, up_level 3 gives 6). On failure results stays null, and the callback gets
	/// the code and null.
	/// </summary>
	void ProcessEquipStrenthResponse(int retCode, ProtoBuf.IExtensible retMsg)
	{
		Equip_StrenthEquipResponse response = retMsg as Equip_StrenthEquipResponse;
		List<EquipStrengthResult> results = null;
		if (response.ret == 0)
		{
			results = new List<EquipStrengthResult>();
			this.mUserModule.SetMoney(response.silver);
			Equip e = this.GetEquipById(response.equip_id);
			if (null != e)
			{
				e.mStrengthCostMoney = response.consume_silver;
				e.SetLevel(response.level);
			}
			else
			{
				LogWrapper.LogError(" server return equip id :" + response.equip_id + " don't exist!");
			}
			foreach(Equip_UpLevelInfo uli in response.level_info)
			{
				EquipStrengthResult er = new EquipStrengthResult();
				er.mMultiCount = uli.up_level;
				// If the equipment was not found, each result still gets added but with an empty
				// mAddAttr.
				if (null != e)
				foreach(EquipEffect ef in e.mEffects)
				{
					AttrShowAddValue av = new AttrShowAddValue();
					av.mAttrType = ef.mEffectType;
					av.mAddValue = ef.mAddValue * uli.up_level;
					er.mAddAttr.Add(av);
				}
				results.Add(er);
			}

            // Reports the user's power to the achievement module after the level change.
            this.mGooglePlayAchieveModule.OnEvent(GooglePlayAchieveType.GPAT_Power, this.mUserModule.GetPower());
		}

		if (null != this.mEquipStrenthUICb)
		{
			this.mEquipStrenthUICb(response.ret, results);
		}
	}
	#endregion

	#region 装备出售
	public void SendEquipSellRequest(List<int> equip_id)
	{
		Equip_SellEquipsRequest req = new Equip_SellEquipsRequest();
		foreach(int id in equip_id)
		{
			req.equip_id.Add(id);
		}
		this.SendRequest(req);
	}

	public void SendEquipSellRequest(List<Equip> equip_id)
	{
		Equip_SellEquipsRequest req = new Equip_SellEquipsRequest();
		foreach(Equip e in equip_id)
		{
			req.equip_id.Add(e.mId);
		}
		this.SendRequest(req);
	}

	/// <summary>
	/// On success it updates silver and removes every sold id from the list, then notifies the UI
	/// with the return code.
	/// </summary>
	void ProcessEquipSellResponse(int retCode, ProtoBuf.IExtensible retMsg)
	{
		Equip_SellEquipsResponse response = retMsg as Equip_SellEquipsResponse;
        if (response.ret == 0)
        {
            this.mUserModule.SetMoney(response.silver);
            foreach (var e in response.equip_id)
            {
                this.RemoveEquip(e);
            }
        }

		if (null != this.mEquipSellUICb)
		{
			this.mEquipSellUICb(response.ret);
		}
	}
	#endregion

	#region 装备洗练
	public void SendEquipWashRequest(EquipWashType wash_type, int equip_id, int wash_item_id, int wash_count)
	{
		Equip_WashEquipRequest req = new Equip_WashEquipRequest();
		req.equip_id = equip_id;
		req.item_id = wash_item_id;
		req.wash_num = wash_count;
		req.type = (int)wash_type;
		this.SendRequest(req);
	}

	/// <summary>
	/// On success the pending wash values are replaced by add_attrs, and the wash count, silver and
	/// diamonds are refreshed. wash_num is treated as the item's remaining count: zero or less
	/// removes the item, otherwise it becomes the item's mCount.
	/// </summary>
	void ProcessEquipWashResponse(int retCode, ProtoBuf.IExtensible retMsg)
	{
		Equip_WashEquipResponse response = retMsg as Equip_WashEquipResponse;

		if (response.ret == 0)
		{
			Equip e = this.GetEquipById(response.equip_id);
			if (null != e)
			{
				e.CleanWashNoSaveAttr();
				foreach (Equip_AddAttrValue attr in response.add_attrs)
				{
					e.SetWashNoSaveAttr((GeneralsEffectType)(attr.attr_type), attr.attr_add_value);
				}
				e.mLastWashCount = response.act_wash_times;
			}
			else
			{
				LogWrapper.LogError("server返回洗练装备不存在: " + response.equip_id);
			}

            this.mUserModule.SetMoney(response.silver);
            this.mUserModule.SetDiamond(response.gold);

            if (response.wash_num <= 0)
            {
                this.mItemModule.RemoveItemById(response.item_id);
            }
            else
            {
                Item item = this.mItemModule.GetItemById(response.item_id);
                if (null != item)
                {
                    item.mCount = response.wash_num;
                }
            }
		}
        else if (response.ret == 2002)
        {
            this.mUserModule.SetMoney(response.silver);
        }
        else if (response.ret == 2003)
        {
            this.mUserModule.SetDiamond(response.gold);
        }

		if (null != this.mEquipWashUICb)
		{
			this.mEquipWashUICb(response.ret);
		}
	}

	#region 直接替换装备洗练属性请求
	/// <summary>
	/// The item_id argument is sent as the equip id, and replace is sent as type 1 or 0.
	/// </summary>
	public void SendReplaceEquipWashAttrRequest(int item_id, bool replace)
	{
		Equip_ReplaceWashInfoRequest req = new Equip_ReplaceWashInfoRequest();
		req.equip_id = item_id;
		req.type = replace?1:0;
		this.SendRequest(req);
	}

	/// <summary>
	/// On success the pending values are cleared. If the equipment is worn, it is taken off before
	/// the saved values are overwritten and put back on after, so the wearer loses the old wash
	/// totals and gains the new ones. Types missing from the response keep their previous saved
	/// value.
	/// </summary>
	void ProcessReplaceEquipWashAttrResponse(int retCode, ProtoBuf.IExtensible retMsg)
	{
		Equip_ReplaceWashInfoResponse response = retMsg as Equip_ReplaceWashInfoResponse;

		if (response.ret == 0)
		{
			Equip e = this.GetEquipById(response.equip_id);
			if (null != e)
			{
				e.CleanWashNoSaveAttr();
					
				if(e.mOwner!=null) e.OnBePutOff(e.mOwner);
				foreach (Equip_AttrValue attr in response.attrs)
				{
					e.SetWashAttr((GeneralsEffectType)(attr.attr_type), attr.attr_value);
				}
				if(e.mOwner!=null) e.OnBePutOn(e.mOwner);
			}
			else
			{
				LogWrapper.LogError("server返回设置洗练属性装备不存在: " + response.equip_id);
			}

            this.mGooglePlayAchieveModule.OnEvent(GooglePlayAchieveType.GPAT_Power, this.mUserModule.GetPower());
		}

		if (null != this.mReplaceEquipWashUICb)
		{
			this.mReplaceEquipWashUICb(response.ret);
		}
	}

	#endregion
	#endregion

	/// <summary>
	/// Same value as GetEquipCount.
	/// </summary>
	public int GetEquipPackageSize()
	{
		return this.mEquips.Count;
	}

	#region 装备强化参数
	/// <summary>
	/// UI callbacks; each handler skips its callback while it is null.
	/// </summary>
	public OnEquipStrenthCb mEquipStrenthUICb {get; set;}
	#endregion

	#region 装备出售参数
	public OnEquipSellCb mEquipSellUICb {get; set;}
	#endregion

	#region 装备洗练参数
	public OnEquipWashCb mEquipWashUICb {get; set;}
	public OnReplaceEquipWashCb mReplaceEquipWashUICb {get; set;}
	#endregion

	public EquipConfig mEquipConfig{get{return this.mConfig;}}
}
