/*
 * Handles the client side of general awakening, awake equipment and the awake shop. It builds
 * local equipment entries from config, sends each request to the server and applies the matching
 * response to state held here and in the user, generals and item modules. Start must run before
 * any send or handler, because it resolves those sibling modules, creates mEquips and registers
 * every request/response pair with its handler. Each handler changes state only when ret equals
 * OperateSucess, then calls its optional callback with ret on success and failure alike. Shop
 * state (commodity list, refresh counts, last refresh time) stays between queries and is replaced
 * whenever the server sends a non-empty commodity list.
 */
using Match;
using message;
using ProtoBuf;
using System.Collections.Generic;

/// <summary>
/// Asset holding the general, NPC, fetter, talent, skill and buff data lists; each list starts
/// empty so a fresh asset has empty collections to fill.
/// </summary>
public class SerializeGeneralsTemplate : UnityEngine.ScriptableObject
{
    public List<GeneralsTemplate> mTemplates = new List<GeneralsTemplate>();
    public List<GeneralsTemplate> mNpcTemplates = new List<GeneralsTemplate>();
    public List<FetterInfo> mFetters = new List<FetterInfo>();
    public List<TalentInfo> mTalents = new List<TalentInfo>();
    public List<SkillInfo> mSkills = new List<SkillInfo>();
    public List<BuffInfo> mBuffs = new List<BuffInfo>();
}

/// <summary>
/// Asset holding advancement data: card recipes, advancement conditions (ordinary and main), level
/// experience tables and per-advancement attribute gains.
/// </summary>
public class SerializeGeneralsUpgradeTemplate : UnityEngine.ScriptableObject
{
    public List<GeneralsAdvancedCard> mAdvancedCard = new List<GeneralsAdvancedCard>();
    public List<GeneralsAdvancedCond> mAdvancedCond = new List<GeneralsAdvancedCond>();
    public List<GeneralsAdvancedCond> mMainAdvancedCond = new List<GeneralsAdvancedCond>();
    public List<GeneralsLevelExpInfo> mLevels = new List<GeneralsLevelExpInfo>();
    public List<GeneralsAdvancedAttrEffect> mAdvancedAttrEffect = new List<GeneralsAdvancedAttrEffect>();
}

public class GeneralsAwakeModule : GameModule,IGeneralsAwake
{
    private GeneralsAwakeConfig mConfig;
    /// <summary>
    /// Becomes true only once a non-empty commodity list has arrived; it is sent as has_info so the
    /// server can tell whether the client already holds a list.
    /// </summary>
    private bool mHasInitShopInfo;
    private IUser mUserModule;
    private IGenerals mGeneralsModule;
    private IItem mItemModule;
    private IGooglePlayAchieve mGooglePlayAchieveModule;

    /// <summary>
    /// Only the config and an empty commodity list are built here; module references and mEquips
    /// stay null until Start, so nothing that touches them may run earlier.
    /// </summary>
    public GeneralsAwakeModule(GameModuleManager modmgr, GameConfigData config)
        : base(modmgr)
    {
        mConfig = new GeneralsAwakeConfig();
        mConfig.Init(config);

        mAwakeShopCommoditys = new List<AwakeShopCommodity>();
        mHasInitShopInfo = false;
    }

    public override void UpdateModule()
    {
    }

    public override void Start()
    {
        this.mUserModule = this.GetModule<IUser>();
        this.mGeneralsModule = this.GetModule<IGenerals>();
        this.mItemModule = this.GetModule<IItem>();
        this.mGooglePlayAchieveModule = this.GetModule<IGooglePlayAchieve>();

        // Runs before message registration, so mEquips exists before any equipment response can
        // reach SetAwakeEquipInfo.
        this.InitByConfig();

        //协议注册

        //武将觉醒
        this.RegisterMessage(typeof(Awake_LevelUpRequest), typeof(Awake_LevelUpResponse), "Awake.awakeLevelUp", this.ProcessGeneralAwakeResponse);
        //装备装备
        this.RegisterMessage(typeof(Awake_EquipRequest), typeof(Awake_EquipResponse), "Awake.wearAwakeEquip", this.ProcessGeneralAwakeEquipActivityResponse);
        //查询斗魂商店
        this.RegisterMessage(typeof(AwakenShop_GetInfoRequest), typeof(AwakenShop_GetInfoResponse), "AwakenShop.getCommodityInfo", this.ProcessQueryAwakeShopInfoResponse);
        //刷新斗魂商店
        this.RegisterMessage(typeof(AwakenShop_RefreshRequest), typeof(AwakenShop_RefreshResponse), "AwakenShop.refreshCommodityList", this.ProcessRefreshAwakeShopCommodityResponse);
        //斗魂购买
        this.RegisterMessage(typeof(AwakenShop_BuyCommodityRequest), typeof(AwakenShop_BuyCommodityResponse), "AwakenShop.buyCommodity", this.ProcessBuyAwakeShopCommodityResponse);
        //斗魂装备分解
        this.RegisterMessage(typeof(Awake_DecomposeEquipRequest), typeof(Awake_DecomposeEquipResponse), "Awake.decomposeAwakeEquip", this.ProcessDecomposeAwakeEquipResponse);
        //斗魂装备合成
        this.RegisterMessage(typeof(Awake_ComposeEquipRequest), typeof(Awake_ComposeEquipResponse), "Awake.composeAwakeEquip", this.ProcessComposeAwakeEquipResponse);
    }

    /// <summary>
    /// Creates one AwakeEquip per equipment template, paired with the compose template that config
    /// returns for the same id; counts are later overwritten by server responses through
    /// SetAwakeEquipInfo.
    /// </summary>
    void InitByConfig()
    {
        this.mEquips = new List<AwakeEquip>();

        foreach (AwakeEquipTemplate template in mConfig.mEquips.Values)
        {
            AwakeEquipComposeTemplate composeTemplate = mConfig.GetAwakeEquipComposeTemplate(template.mTemplateId);
            AwakeEquip equip = new AwakeEquip(template, composeTemplate);
            mEquips.Add(equip);
        }
    }

    /// <summary>
    /// Linear scan returning the first entry with this template id, or null when none matches, so
    /// callers must handle unknown ids.
    /// </summary>
    public AwakeEquip GetAwakeEquipByTemplateId(int template_id)
    {
        foreach (AwakeEquip equip in this.mEquips)
        {
            if (equip.mTemplateId == template_id)
            {
                return equip;
            }
        }

        return null;
    }

    public AwakeTalentTemplate GetAwakeTalentTemplate(int id)
    {
        return mConfig.GetAwakeTalentTemplate(id);
    }

    public GeneralAwakeTemplate GetGeneralAwakeTemplate(int adv_lev, int lev)
    {
        return mConfig.GetGeneralAwakeTemplate(adv_lev, lev);
    }
    
    public List<GeneralsEffect> GetGeneralAwakeEffects(int adv_lev, int lev)
    {
        return mConfig.GetGeneralAwakeEffects(adv_lev, lev);
    }

    /// <summary>
    /// Checks the key first so an unknown id returns null instead of the dictionary throwing
    /// KeyNotFoundException.
    /// </summary>
    public AwakeEquipTemplate GetAwakeEquipTemplate(int id)
    {
        if (mConfig.mEquips.ContainsKey(id))
        {
            return mConfig.mEquips[id];
        }

        return null;
    }

    /// <summary>
    /// Writes the server's absolute count rather than adding a delta; an id with no local entry is
    /// ignored.
    /// </summary>
    public void SetAwakeEquipInfo(int id, int count)
    {
        AwakeEquip equip = this.GetAwakeEquipByTemplateId(id);
        if (equip != null)
        {
            equip.mCount = count;
        }
    }

    /// <summary>
    /// Falls back to 50 when the const table has no entry for the awake open level.
    /// </summary>
    public int GetOpenLevel()
    {
        ConstConfig config = this.mUserModule.GetConstConfig(ConstType.CT_AwakeOpenLevel);
        if (config != null)
            return config.mValue;
        return 50;
    }

    /// <summary>
    /// Falls back to 20 gold when the const table has no refresh cost entry.
    /// </summary>
    public int GetAwakeShopRefreshNeedGold()
    {
        ConstConfig config = this.mUserModule.GetConstConfig(ConstType.CT_AwakeShopRefreshConsume);
        if (config != null)
            return config.mValue;
        return 20;
    }

    /// <summary>
    /// The refresh limit depends on the VIP level; 10 is used when no VIP info is available.
    /// </summary>
    public int GetAwakeShopMaxRefreshCount()
    {
        VipInfo info = this.mUserModule.GetVipLevelInfo();
        if (info != null)
            return info.mAwakeShopRefreshCount;
        return 10;
    }
    /// <summary>
    /// Gold-paid refreshes used today, taken from the server's today_buy_count.
    /// </summary>
    public int mHasGoldRefreshCount
    {
        get;
        private set;
    }
    public int mLastRefreshTime
    {
        get;
        private set;
    }

    /// <summary>
    /// Local tick for a regained free refresh, capped at 10: a count of 9 becomes 10, a count of 10
    /// stays 10. The refresh time is stamped with the current time even when the cap stops the
    /// increment.
    /// </summary>
    public void AddAwakeShopFreeRefresh()
    {
        if (this.mRemainFreeRefreshCount < 10)
            this.mRemainFreeRefreshCount += 1;
        this.mLastRefreshTime = TimeUtil.GetNowUnixTicks();
    }

    public int mRemainFreeRefreshCount { get; private set; }
    public List<AwakeShopCommodity> mAwakeShopCommoditys
    {
        get;
        private set;
    }

    /// <summary>
    /// same_general_id must be non-null; each id becomes a general consumed by the awakening.
    /// </summary>
    public void SendGeneralAwakeRequest(int general_id, int awake_stone_id, List<int> same_general_id)
    {
        message.Awake_LevelUpRequest req = new Awake_LevelUpRequest();
        req.general_id = general_id;
        req.awake_stone_id = awake_stone_id;
        foreach (var id in same_general_id)
        {
            req.cost_general_ids.Add(id);
        }
        this.SendRequest(req);
    }

    private void ProcessGeneralAwakeResponse(int retCode, IExtensible retMsg)
    {
        // The cast result is not checked before resp.ret is read, so the registered response type
        // must match.
        Awake_LevelUpResponse resp = retMsg as Awake_LevelUpResponse;
        bool is_awake_advanced = false;
        if (resp.ret == (int)ErrorCode.OperateSucess)
        {
            // 武将信息更新
            GeneralsCard card = this.mGeneralsModule.GetGeneralById(resp.general_id);
            if (card != null)
            {
                // Read before SetAwakeEquipInfo overwrites it, so the advance check compares old
                // and new values. Example: old advanced level 2 and response level 3 gives true;
                // response level 2 with only awake_level raised gives false.
                int last_awake_level = card.mAwakeInfo.mAwakeAdvancedLevel;
                if (last_awake_level != (int)resp.awake_adv_level)
                {
                    is_awake_advanced = true;
                }
                card.mAwakeInfo.SetAwakeInfo(resp.awake_adv_level, resp.awake_level);

                // 消耗金钱
                this.mUserModule.SetCurrency(CurrencyType.CT_Money, (int)resp.left_silver);
                // 去掉消耗的武将
                foreach (var id in resp.cost_general_ids)
                {
                    this.mGeneralsModule.RemoveGeneralsCard(id);
                }
                // 洛阳令更新
                Item awake_item = this.mItemModule.GetItemById((int)resp.awake_stone_id);
                if (awake_item != null)
                {
                    // Zero or fewer stones left removes the item entirely; otherwise the absolute
                    // remaining count is stored.
                    if (resp.awake_stone_left <= 0)
                    {
                        this.mItemModule.RemoveItem(awake_item);
                    }
                    else
                    {
                        awake_item.mCount = (int)resp.awake_stone_left;
                    }
                }
            }

            // The power event fires after every success, even when the general was not found
            // locally.
            this.mGooglePlayAchieveModule.OnEvent(GooglePlayAchieveType.GPAT_Power, this.mUserModule.GetPower());
        }

        // The callback also runs on failure; is_awake_advanced is then false because it is only
        // set inside the success branch.
        if (this.mOnGeneralAwakeCb != null)
        {
            this.mOnGeneralAwakeCb((int)resp.ret, is_awake_advanced);
        }
    }

    public OnGeneralAwakeCb mOnGeneralAwakeCb { get; set; }

    public void SendGeneralAwakeEquipActivityRequest(int general_id, AwakeEquipType pos)
    {
        Awake_EquipRequest req = new message.Awake_EquipRequest();
        req.general_id = general_id;
        req.awake_pos = (int)pos;
        this.SendRequest(req);
    }

    /// <summary>
    /// On success the equipment's remaining count is set from awake_equip_left and the slot named
    /// by awake_pos is marked active on the general.
    /// </summary>
    private void ProcessGeneralAwakeEquipActivityResponse(int retCode, IExtensible retMsg)
    {
        Awake_EquipResponse resp = retMsg as Awake_EquipResponse;

        if (resp.ret == (int)ErrorCode.OperateSucess)
        {
            GeneralsCard card = this.mGeneralsModule.GetGeneralById(resp.general_id);
            if (card != null)
            {
                // 装备信息更新
                this.SetAwakeEquipInfo(resp.awake_equip_id, resp.awake_equip_left);
                card.mAwakeInfo.SetEquipPosActivity((AwakeEquipType)resp.awake_pos);
            }

            this.mGooglePlayAchieveModule.OnEvent(GooglePlayAchieveType.GPAT_Power, this.mUserModule.GetPower());
        }

        if (this.mOnGeneralAwakeEquipActivityCb != null)
        {
            this.mOnGeneralAwakeEquipActivityCb((int)resp.ret);
        }
    }
    public OnGeneralAwakeEquipActivityCb mOnGeneralAwakeEquipActivityCb { get; set; }

    public void SendQueryAwakeShopInfoRequest()
    {
        AwakenShop_GetInfoRequest req = new AwakenShop_GetInfoRequest();
        // Sends 0 until a non-empty commodity list has been received, and 1 after.
        req.has_info = this.mHasInitShopInfo == false ? 0 : 1;
        this.SendRequest(req);
    }

    private void ProcessQueryAwakeShopInfoResponse(int retCode, IExtensible retMsg)
    {
        AwakenShop_GetInfoResponse resp = retMsg as AwakenShop_GetInfoResponse;

        if (resp.ret == (int)ErrorCode.OperateSucess)
        {
            // The list is rebuilt before SetBuyInfo so purchase flags land on the new entries
            // rather than on ones about to be cleared.
            this.ProcessAwakeShopCommodityInfo(resp.comms);
            this.SetBuyInfo(resp.pur_comm_recs);
            this.mHasGoldRefreshCount = (int)resp.today_buy_count;
            this.mLastRefreshTime = TimeUtil.ConvertServerTime(resp.last_update_time);
            this.mRemainFreeRefreshCount = (int)resp.refresh_count;
        }

        if (this.mOnQueryAwakeShopInfoCb != null)
        {
            this.mOnQueryAwakeShopInfoCb((int)resp.ret);
        }
    }

    /// <summary>
    /// An empty list leaves the existing commodities and mHasInitShopInfo untouched. A non-empty
    /// list clears and rebuilds the local list in server order with mNo 0, 1, 2 and so on, and
    /// every new entry starts with mHasBuy at its default.
    /// </summary>
    private void ProcessAwakeShopCommodityInfo(List<AwakenShop_CommodityInfo> infos)
    {
        if (infos.Count > 0)
        {
            this.mHasInitShopInfo = true;

            this.mAwakeShopCommoditys.Clear();
            int no = 0;
            foreach (var info in infos)
            {
                AwakeShopCommodity com = new AwakeShopCommodity() { mCommodityId = (int)info.commodity_id, mResourceType = (ResourceType)info.resource_type, mResourceId = (int)info.resource_id, mResourceCount = (int)info.resource_count, mCurrencyType = (CurrencyType)info.currency_type, mPrice = (int)info.price };
                com.mNo = no++;
                this.mAwakeShopCommoditys.Add(com);
            }
        }
    }

    /// <summary>
    /// Each purchase record with a count above zero flags the first commodity whose id matches;
    /// records with a count of 0 never clear a flag, and unmatched ids are skipped.
    /// </summary>
    private void SetBuyInfo(List<Common_CommodityInfo> buyInfo)
    {
        foreach (var com in buyInfo)
        {
            // 购买信息
            foreach (var commodity in this.mAwakeShopCommoditys)
            {
                if (commodity.mCommodityId == (int)com.comm_id && (int)com.purchse_count > 0)
                {
                    commodity.mHasBuy = true;
                    break;
                }
            }
        }
    }

    public OnQueryAwakeShopInfoCb mOnQueryAwakeShopInfoCb { get; set; }

    public void SendRefreshAwakeShopCommodityRequest(AwakeShopRefreshType refresh_type, int item_id)
    {
        AwakenShop_RefreshRequest req = new AwakenShop_RefreshRequest();
        req.refresh_type = (int)refresh_type;
        req.item_id = item_id;
        this.SendRequest(req);
    }

    /// <summary>
    /// Refresh handling: the commodity list and refresh counters are replaced, then the payment is
    /// settled according to the refresh type the server reports.
    /// </summary>
    private void ProcessRefreshAwakeShopCommodityResponse(int retCode, IExtensible retMsg)
    {
        AwakenShop_RefreshResponse resp = retMsg as AwakenShop_RefreshResponse;

        if (resp.ret == (int)ErrorCode.OperateSucess)
        {
            this.ProcessAwakeShopCommodityInfo(resp.comms);
            this.mHasGoldRefreshCount = (int)resp.today_buy_count;
            this.mLastRefreshTime = TimeUtil.ConvertServerTime(resp.last_update_time);
            this.mRemainFreeRefreshCount = (int)resp.refresh_count;

            if (resp.refresh_type == (int)AwakeShopRefreshType.ASRT_Diamond)
            {
                // Diamond refreshes set the absolute diamond balance from left_gold.
                this.mUserModule.SetCurrency(CurrencyType.CT_Diamond, (int)resp.left_gold);
            }
            else if (resp.refresh_type == (int)AwakeShopRefreshType.ASRT_Item)
            {
                // Item refreshes remove the item when none remain, otherwise store the remaining
                // count if the item is still held locally.
                if (resp.refresh_item_count <= 0)
                {
                    this.mItemModule.RemoveItemById((int)resp.item_id);
                }
                else
                {
                    Item item = this.mItemModule.GetItemById((int)resp.item_id);
                    if (item != null)
                    {
                        item.mCount = resp.refresh_item_count;
                    }
                }
            }
        }

        if (this.mOnRefreshAwakeShopCommodityCb != null)
        {
            this.mOnRefreshAwakeShopCommodityCb((int)resp.ret);
        }
    }

    public OnRefreshAwakeShopCommodityCb mOnRefreshAwakeShopCommodityCb { get; set; }

    public void SendBuyAwakeShopCommodityRequest(int com_id)
    {
        AwakenShop_BuyCommodityRequest req = new AwakenShop_BuyCommodityRequest();
        req.commodity_id = com_id;
        this.SendRequest(req);
    }

    /// <summary>
    /// Purchase handling: diamond, money and god soul balances are all set to the server's absolute
    /// values, rewards are granted, then the first commodity with the bought id is flagged as
    /// bought.
    /// </summary>
    private void ProcessBuyAwakeShopCommodityResponse(int retCode, IExtensible retMsg)
    {
        AwakenShop_BuyCommodityResponse resp = retMsg as AwakenShop_BuyCommodityResponse;

        if (resp.ret == (int)ErrorCode.OperateSucess)
        {
            this.mUserModule.SetCurrency(CurrencyType.CT_Diamond, (int)resp.left_gold);
            this.mUserModule.SetCurrency(CurrencyType.CT_Money, (int)resp.left_silver);
            this.mUserModule.mUserInfo.mGodSoul = (int)resp.left_god_soul;

            this.mUserModule.ProceeRewardInfo(resp.rewards, null);

            foreach (var com in this.mAwakeShopCommoditys)
            {
                if (com.mCommodityId == (int)resp.commodity_id)
                {
                    com.mHasBuy = true;
                    break;
                }
            }
        }

        // This error means the shop changed before the purchase landed; the server's new list
        // replaces the local one, and the callback still receives the error code.
        if (resp.ret == (int)ErrorCode.MS_CannotBuyDueCommRefresh)
        {
            // 商品更新了
            this.ProcessAwakeShopCommodityInfo(resp.comms);
        }

        if (this.mOnBuyAwakeShopCommodityCb != null)
        {
            this.mOnBuyAwakeShopCommodityCb((int)resp.ret);
        }
    }

    public OnBuyAwakeShopCommodityCb mOnBuyAwakeShopCommodityCb { get; set; }

    public void SendDecomposeAwakeEquipRequest(int equip_id, int count)
    {
        Awake_DecomposeEquipRequest req = new Awake_DecomposeEquipRequest();
        req.equip_id = equip_id;
        req.equip_num = count;
        this.SendRequest(req);
    }

    /// <summary>
    /// Decomposition stores the equipment's new absolute count and the player's god soul total from
    /// the response.
    /// </summary>
    private void ProcessDecomposeAwakeEquipResponse(int retCode, IExtensible retMsg)
    {
        Awake_DecomposeEquipResponse resp = retMsg as Awake_DecomposeEquipResponse;

        if (resp.ret == (int)ErrorCode.OperateSucess)
        {
            // 装备数量变化
            this.SetAwakeEquipInfo(resp.equip.equip_id,resp.equip.equip_num);
            // 增加魂玉
            this.mUserModule.mUserInfo.mGodSoul = (int)resp.god_soul;
        }

        if (this.mOnDecomposeAwakeEquipCb != null)
        {
            this.mOnDecomposeAwakeEquipCb((int)resp.ret);
        }
    }
    public OnDecomposeAwakeEquipCb mOnDecomposeAwakeEquipCb { get; set; }

    public void SendComposeAwakeEquipRequest(int compose_id, List<int> item)
    {
        Awake_ComposeEquipRequest req = new Awake_ComposeEquipRequest();
        req.compose_equip_id = compose_id;
        foreach (int id in item)
        {
            req.cost_equip_ids.Add(id);
        }
        this.SendRequest(req);
    }

    /// <summary>
    /// Composition stores the new count of the produced equipment and then each consumed
    /// equipment's remaining count, and sets the absolute money balance after the cost.
    /// </summary>
    private void ProcessComposeAwakeEquipResponse(int retCode, IExtensible retMsg)
    {
        Awake_ComposeEquipResponse resp = retMsg as Awake_ComposeEquipResponse;

        if (resp.ret == (int)ErrorCode.OperateSucess)
        {
            this.SetAwakeEquipInfo(resp.compose_equip.equip_id, resp.compose_equip.equip_num);

            foreach (message.Common_OneAwakeEquip equip in resp.cost_equips)
            {
                this.SetAwakeEquipInfo(equip.equip_id, equip.equip_num);
            }

            // 扣钱
            this.mUserModule.SetCurrency(CurrencyType.CT_Money, (int)resp.left_silver);
        }

        if (this.mOnComposeAwakeEquipCb != null)
        {
            this.mOnComposeAwakeEquipCb((int)resp.ret);
        }
    }
    public OnComposeAwakeEquipCb mOnComposeAwakeEquipCb { get; set; }

    /// <summary>
    /// Set by InitByConfig during Start; null before that.
    /// </summary>
    public List<AwakeEquip> mEquips { get; private set; }
}

/// <summary>
/// A single advancement cost entry: which kind of resource it is and its id.
/// </summary>
public class GeneralsAdvancedCostInfo
{
    public AdvancedCostResourceType mType { get; set; }
    public int mId { get; set; }
}
