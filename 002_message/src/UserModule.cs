using System.Collections.Generic;
using ProtoBuf;
using message;

/// <summary>
/// The player's account: logs in, holds the user info the other modules read and hands the parts
/// of the login reply to the modules that own them.
/// </summary>
public class UserModule : GameModule, IUser
{
    private UserExpConfig mConfig;
    private List<GeneralFormationInfo> mPendingFormation;
    private List<GeneralFormationInfo> mPendingPartners;
    private PackageType mPendingPackageType;
    private string mPendingName;

    public UserModule(GameModuleManager modmgr, GameConfigData config) : base(modmgr)
    {
        mConfig = new UserExpConfig();
        mConfig.Init(config);
        // Held from the start: the net manager stores the guide step after every reply, login or not.
        mUserInfo = new UserInfo(mConfig, 0);
    }

    public override void UpdateModule()
    {
        RegainEnergy();
        RegainEndurance();
    }

    public override void Start()
    {
        RegisterMessage(typeof(User_LoginRequest), typeof(User_LoginResponse), "User.login", ProcessLogInResponse);
        RegisterMessage(typeof(User_ChangeFormationRequest), typeof(User_ChangeFormationResponse), "User.changeFormation", ProcessChangeFormationResponse);
        RegisterMessage(typeof(User_ChangePartnerRequest), typeof(User_ChangePartnerResponse), "User.changePartner", ProcessChangePartnerFormationResponse);
        RegisterMessage(typeof(User_EnlargePackageRequest), typeof(User_EnlargePackageResponse), "User.enlargePackage", ProcessBuyPackageCapacityResponse);
        RegisterMessage(typeof(User_QueryGiftInfoRequest), typeof(User_QueryGiftInfoResponse), "User.queryGiftInfo", ProcessQueryGiftInfoResponse);
        RegisterMessage(typeof(User_ChangeNameRequest), typeof(User_ChangeNameResponse), "User.changeName", ProcessChangeNameResponse);
    }

    public UserInfo mUserInfo { get; private set; }
    public LogInUiCb m_uicb { get; set; }
    public bool mOpenTranferGift { get; private set; }

    public OnChangeFormationCb mChangeFormationUICb { get; set; }
    public OnChangePartnerFormationCb mOnChangePartnerFormationUICb { get; set; }
    public OnEnergyChange mOnEnergyChangeUICb { get; set; }
    public OnEnduranceChange mOnEnduranceChangeUICb { get; set; }
    public OnMoneyChange mOnMoneyChangeUICb { get; set; }
    public OnDiamondChange mOnDiamondChangeUICb { get; set; }
    public OnBuyPackageCapacityCb mOnBuyPackageCapacityUICb { get; set; }
    public OnGetNewGeneral mOnGetNewGeneral { get; set; }
    public OnGetNewEquip mOnGetNewEquip { get; set; }
    public OnGetNewMagicWeapon mOnGetNewMagicWeapon { get; set; }
    public OnGetNewItem mOnGetNewItem { get; set; }
    public OnQueryGiftInfoCb mOnQueryGiftInfoCb { get; set; }
    public OnChangeNameCb mOnChangeNameCb { get; set; }

    #region login
    public void SendLogInRequest()
    {
        SendRequest(new User_LoginRequest());
    }

    private void ProcessLogInResponse(int retCode, IExtensible retMsg)
    {
        User_LoginResponse response = retMsg as User_LoginResponse;
        if (response.ret == 0)
        {
            InitUserInfoByServer(response.info, response.pve_info);
        }
        if (m_uicb != null)
        {
            m_uicb(response.info);
        }
    }

    public void InitUserInfoByServer(User_UserInfo userInfo, Pve_info pveInfo)
    {
        mUserInfo = new UserInfo(mConfig, userInfo.user_id);
        mUserInfo.mName = userInfo.name;
        mUserInfo.mLevel = userInfo.level;
        mUserInfo.mExp = userInfo.experience;
        mUserInfo.mVipLevel = userInfo.vip_level;
        mUserInfo.mVipExp = userInfo.vip_exp;
        mUserInfo.SetMoney(userInfo.silver);
        mUserInfo.SetDiamond(userInfo.gold);
        mUserInfo.mSoul = userInfo.general_souls;
        mUserInfo.mSoulJade = userInfo.decomposed_soul;
        mUserInfo.mHonor = userInfo.honor;
        mUserInfo.mGodSoul = userInfo.god_soul;
        mUserInfo.mCatastropheStar = userInfo.owned_star;
        mUserInfo.mTodayBuyEnergyCount = userInfo.energy_buy_times;
        mUserInfo.mTodayBuyEnduranceCount = userInfo.end_buy_times;
        mUserInfo.mTodayBuyMoneyCount = userInfo.silver_buy_times;

        TimeUtil.SetServerTime(userInfo.server_time);
        int now = TimeUtil.GetNowUnixTicks();
        mUserInfo.mEnergy = userInfo.energy;
        mUserInfo.mLastUpdateEnergyTime = now - (UserInfo.mEnergyUpdateSpeed - userInfo.gain_energy_time_left);
        mUserInfo.mEndurance = userInfo.endurance;
        mUserInfo.mMaxEndurance = userInfo.endurance_limit;
        mUserInfo.mLastUpdateEnduranceTime = now - (UserInfo.mEnduranceUpdateSpeed - userInfo.gain_redurance_time_left);

        for (int i = 0; i < (int)PackageType.PackageCount; ++i)
        {
            PackageTemplate template = mConfig.GetPackageTemplate((PackageType)i);
            if (template != null)
            {
                mUserInfo.AddPackageInfo(new PackageInfo(template));
            }
        }
        foreach (User_PackageEnlargeNum enlarge in userInfo.package_Inc_info)
        {
            PackageInfo package = mUserInfo.GetPackageInfo((PackageType)enlarge.type);
            if (package != null)
            {
                package.mHasBuyCount = enlarge.enlarge_num;
            }
        }

        mUserInfo.mGuidStep = userInfo.guide;
        mUserInfo.CheckPartnerUnlock();
        foreach (User_GeneralLocInfo loc in userInfo.formation)
        {
            mUserInfo.mGeneralFormationList.Add(new GeneralFormationInfo(loc.id, loc.loc));
        }
        foreach (User_GeneralLocInfo loc in userInfo.partner_info)
        {
            ParterInfo partner = mUserInfo.GetPartnerInfo((PartnerPos)loc.loc);
            if (partner != null)
            {
                partner.mInGeneralId = loc.id;
            }
        }

        // The generals carry equipment, treasures, magic weapons, fight spirits and pets, so
        // those are in place before the cards are built.
        GetModule<IEquip>().InitEquip(userInfo.equips);
        GetModule<IItem>().InitItem(userInfo.items);
        GetModule<ITreasure>().InitTreasure(userInfo.treasures);
        GetModule<IFightSpirit>().InitFightSpirit(userInfo.spirits);
        GetModule<IMagicWeapon>().InitMagicWeapon(userInfo.magic_weapons);
        GetModule<IPet>().InitByServer(userInfo.pets, userInfo.nests, userInfo.pet_in_formation);

        IGenerals generals = GetModule<IGenerals>();
        generals.InitGenerals(userInfo.cards, mUserInfo.mGeneralFormationList, mUserInfo.mPartnerList);
        mUserInfo.mMainGeneralsCard = generals.GetGeneralById(userInfo.main_id);

        GetModule<IFamousGeneral>().InitFamousGeneral(userInfo.famous_generals_info, userInfo.famous_generals_ach_ids, userInfo.last_upgrade_famous_gen_id);
        IGeneralsAwake awake = GetModule<IGeneralsAwake>();
        foreach (Common_OneAwakeEquip equip in userInfo.awake_equips)
        {
            awake.SetAwakeEquipInfo(equip.equip_id, equip.equip_num);
        }
        GetModule<ICultivation>().InitCultivationLevel(userInfo.get_spirit_level);
        IAmazingActivity amazing = GetModule<IAmazingActivity>();
        amazing.mLastEatChickenTime = userInfo.last_eat_time;
        amazing.InitLevelRewardInfo(userInfo.taken_levels);
        amazing.CheckLevelRewardStatus();
        amazing.InitVipGrowPlan(userInfo.grow_plan == 1, userInfo.plan_info);
        if (userInfo.couple != null)
        {
            GetModule<ICouple>().SetCoupleInfo(userInfo.couple);
        }
        GetModule<ISnatchTreasure>().mAvoidWarEndTime = userInfo.avoid_time;
        if (pveInfo != null)
        {
            GetModule<IPve>().InitPveInfoByServer(pveInfo);
        }
        if (userInfo.notice != null)
        {
            GetModule<IRegisterReward>().SetGameFlag(userInfo.notice);
        }

        IFaction faction = GetModule<IFaction>();
        faction.mFactionId = userInfo.guild_id;
        faction.mFactionPos = (FactionPosition)userInfo.guild_pos;
        faction.mFactionName = userInfo.guild_name;
        m_maingame.NetMgr.InitPushService(userInfo.chat_server, userInfo.push_version, faction);

        GetModule<IVip>().OnVipLevelChange();
    }
    #endregion

    #region energy and endurance
    private void RegainEnergy()
    {
        if (mUserInfo.mEnergy >= UserInfo.mMaxEnergy)
        {
            return;
        }
        int passed = TimeUtil.GetNowUnixTicks() - mUserInfo.mLastUpdateEnergyTime;
        if (passed < UserInfo.mEnergyUpdateSpeed)
        {
            return;
        }
        int gain = passed / UserInfo.mEnergyUpdateSpeed;
        int energy = System.Math.Min(UserInfo.mMaxEnergy, mUserInfo.mEnergy + gain);
        SetEnergyInfo(energy, mUserInfo.mLastUpdateEnergyTime + gain * UserInfo.mEnergyUpdateSpeed);
    }

    private void RegainEndurance()
    {
        if (mUserInfo.mEndurance >= mUserInfo.mMaxEndurance)
        {
            return;
        }
        int passed = TimeUtil.GetNowUnixTicks() - mUserInfo.mLastUpdateEnduranceTime;
        if (passed < UserInfo.mEnduranceUpdateSpeed)
        {
            return;
        }
        int gain = passed / UserInfo.mEnduranceUpdateSpeed;
        int endurance = System.Math.Min(mUserInfo.mMaxEndurance, mUserInfo.mEndurance + gain);
        SetEnduranceInfo(endurance, mUserInfo.mLastUpdateEnduranceTime + gain * UserInfo.mEnduranceUpdateSpeed);
    }

    public void GetEnergyLeftTime(out int nextLeftTime, out int allLeftTime)
    {
        GetLeftTime(mUserInfo.mEnergy, UserInfo.mMaxEnergy, mUserInfo.mLastUpdateEnergyTime, UserInfo.mEnergyUpdateSpeed, out nextLeftTime, out allLeftTime);
    }

    public void GetEnduranceLeftTime(out int nextLeftTime, out int allLeftTime)
    {
        GetLeftTime(mUserInfo.mEndurance, mUserInfo.mMaxEndurance, mUserInfo.mLastUpdateEnduranceTime, UserInfo.mEnduranceUpdateSpeed, out nextLeftTime, out allLeftTime);
    }

    private static void GetLeftTime(int cur, int max, int lastUpdateTime, int speed, out int nextLeftTime, out int allLeftTime)
    {
        if (cur >= max)
        {
            nextLeftTime = 0;
            allLeftTime = 0;
            return;
        }
        int passed = System.Math.Max(0, TimeUtil.GetNowUnixTicks() - lastUpdateTime);
        nextLeftTime = speed - passed % speed;
        allLeftTime = nextLeftTime + (max - cur - 1) * speed;
    }

    public void SetEnergyInfo(int energy, int lastUpdateTime, bool show = true)
    {
        mUserInfo.mEnergy = energy;
        mUserInfo.mLastUpdateEnergyTime = lastUpdateTime;
        if (show && mOnEnergyChangeUICb != null)
        {
            mOnEnergyChangeUICb(energy);
        }
    }

    public void SetEnduranceInfo(int endurance, int lastUpdateTime, int max_endurance = -1)
    {
        mUserInfo.mEndurance = endurance;
        mUserInfo.mLastUpdateEnduranceTime = lastUpdateTime;
        if (max_endurance != -1)
        {
            mUserInfo.mMaxEndurance = max_endurance;
        }
        if (mOnEnduranceChangeUICb != null)
        {
            mOnEnduranceChangeUICb(endurance, mUserInfo.mMaxEndurance);
        }
    }
    #endregion

    #region levels and currencies
    public int GetUserLevelUpgradeExp()
    {
        return mConfig.GetUserLevelUpgradeExp(mUserInfo.mLevel);
    }

    public int GetUserSpecialLevelUpgradeNeedExp(int sp_lev)
    {
        return mConfig.GetUserLevelUpgradeExp(sp_lev);
    }

    public int GetUserMaxLevel()
    {
        return mConfig.GetMaxUserLevel();
    }

    public int GetVipLevelUpgradeExp()
    {
        return GetSpecialVipLevelNeedExp(mUserInfo.mVipLevel);
    }

    public int GetSpecialVipLevelNeedExp(int lev)
    {
        VipInfo info = mConfig.GetVipLevelInfo(lev);
        return info != null ? info.mExp : 0;
    }

    public VipInfo GetVipLevelInfo()
    {
        return mConfig.GetVipLevelInfo(mUserInfo.mVipLevel);
    }

    public VipInfo GetSpecialVipLevelInfo(int lev)
    {
        return mConfig.GetVipLevelInfo(lev);
    }

    public int GetVipMaxLevel()
    {
        return mConfig.GetMaxVipLevel();
    }

    public void SetLevelInfo(int lev, int exp)
    {
        mUserInfo.mLevel = lev;
        mUserInfo.mExp = exp;
        mUserInfo.CheckPartnerUnlock();
        GetModule<IAmazingActivity>().CheckLevelRewardStatus();
    }

    public void SetVipLevelInfo(int lev, int exp)
    {
        bool changed = mUserInfo.mVipLevel != lev;
        mUserInfo.mVipLevel = lev;
        mUserInfo.mVipExp = exp;
        if (changed)
        {
            GetModule<IVip>().OnVipLevelChange();
        }
    }

    public void SetMoney(int money)
    {
        mUserInfo.SetMoney(money);
        if (mOnMoneyChangeUICb != null)
        {
            mOnMoneyChangeUICb(money);
        }
    }

    public void SetDiamond(int diamond)
    {
        mUserInfo.SetDiamond(diamond);
        if (mOnDiamondChangeUICb != null)
        {
            mOnDiamondChangeUICb(diamond);
        }
    }

    public void SetCurrency(CurrencyType type, int value)
    {
        switch (type)
        {
            case CurrencyType.CT_Money:
                SetMoney(value);
                break;
            case CurrencyType.CT_Diamond:
                SetDiamond(value);
                break;
            case CurrencyType.CT_Honor:
                mUserInfo.mHonor = value;
                break;
            default:
                LogWrapper.LogError("user module can't set currency : " + type);
                break;
        }
    }

    public ConstConfig GetConstConfig(ConstType t)
    {
        return mConfig.GetConstConfig(t);
    }
    #endregion

    #region rewards
    public void ProceeRewardInfo(List<Common_RewardInfo> rds, List<ResourceRewardInfo> showInfos = null)
    {
        foreach (Common_RewardInfo rd in rds)
        {
            ResourceRewardInfo info = ProceeOneRewardInfo(rd);
            if (showInfos != null)
            {
                showInfos.Add(info);
            }
        }
    }

    public ResourceRewardInfo ProceeOneRewardInfo(Common_RewardInfo rd)
    {
        ResourceRewardInfo info = new ResourceRewardInfo();
        info.mResourceType = (ResourceType)rd.reward_type;
        info.mId = rd.reward_ins_id;
        info.mTemplateId = rd.reward_id;
        info.mCount = rd.reward_count;

        switch (info.mResourceType)
        {
            case ResourceType.RT_Gold:
                SetDiamond(mUserInfo.mDiamond + info.mCount);
                break;
            case ResourceType.RT_Silver:
                SetMoney(mUserInfo.mMoney + info.mCount);
                break;
            case ResourceType.RT_Energy:
                SetEnergyInfo(mUserInfo.mEnergy + info.mCount, mUserInfo.mLastUpdateEnergyTime);
                break;
            case ResourceType.RT_Endurance:
                SetEnduranceInfo(mUserInfo.mEndurance + info.mCount, mUserInfo.mLastUpdateEnduranceTime);
                break;
            case ResourceType.RT_GENERAL_SOUL:
                mUserInfo.mSoul = mUserInfo.mSoul + info.mCount;
                break;
            case ResourceType.RT_DECOMPOSED_SOUL:
                mUserInfo.mSoulJade = mUserInfo.mSoulJade + info.mCount;
                break;
            case ResourceType.RT_HONER:
                mUserInfo.mHonor = mUserInfo.mHonor + info.mCount;
                break;
            case ResourceType.TYPE_GOLD_SOUL:
                mUserInfo.mGodSoul = mUserInfo.mGodSoul + info.mCount;
                break;
            case ResourceType.RT_USER_EXP:
                mUserInfo.mExp = mUserInfo.mExp + info.mCount;
                break;
            case ResourceType.RT_General:
                GetModule<IGenerals>().CreateGeneralCard(info.mId, info.mTemplateId);
                break;
            case ResourceType.RT_Terasure:
                GetModule<ITreasure>().CreateTreasure(info.mId, info.mTemplateId);
                break;
        }
        return info;
    }
    #endregion

    #region formation and partners
    public List<GeneralFormationInfo> GeneralFormationList
    {
        get { return mUserInfo.mGeneralFormationList; }
    }

    public int GetMaxInBattle()
    {
        return mConfig.GetMaxInBattle(mUserInfo.mLevel);
    }

    public bool IsGeneralInMatch(int general_template_id)
    {
        IGenerals generals = GetModule<IGenerals>();
        foreach (GeneralFormationInfo info in mUserInfo.mGeneralFormationList)
        {
            GeneralsCard card = generals.GetGeneralById(info.mId);
            if (card != null && card.mTemplateId == general_template_id)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsGeneralInPartner(int general_template_id)
    {
        IGenerals generals = GetModule<IGenerals>();
        foreach (ParterInfo partner in mUserInfo.mPartnerList)
        {
            GeneralsCard card = partner.mInGeneralId >= 0 ? generals.GetGeneralById(partner.mInGeneralId) : null;
            if (card != null && card.mTemplateId == general_template_id)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The player's own card leads the formation and cannot be placed a second time.
    /// </summary>
    public bool CanGeneralCanPutOn(int generalTemplateId)
    {
        return mUserInfo.mMainGeneralsCard == null || mUserInfo.mMainGeneralsCard.mTemplateId != generalTemplateId;
    }

    public List<GeneralFetterChangeInfo> ChangeFormationList(List<GeneralFormationInfo> now)
    {
        IGenerals generals = GetModule<IGenerals>();
        List<GeneralsCard> cards = generals.GetGenerals();
        Dictionary<GeneralsCard, int> saved = new Dictionary<GeneralsCard, int>();
        foreach (GeneralsCard card in cards)
        {
            saved.Add(card, card.mGridIndex);
        }
        Dictionary<GeneralsFetter, bool> before = SaveFetters(cards);
        foreach (GeneralsCard card in cards)
        {
            GeneralFormationInfo info = now.Find(delegate(GeneralFormationInfo p) { return p.mId == card.mId; });
            card.mGridIndex = info != null ? info.mFormationIndex : -1;
        }
        List<GeneralFetterChangeInfo> changes = CollectFetterChanges(cards, before);
        foreach (KeyValuePair<GeneralsCard, int> pair in saved)
        {
            pair.Key.mGridIndex = pair.Value;
        }
        CheckAllFetters(cards);
        return changes;
    }

    public List<GeneralFetterChangeInfo> ChangePartnerFormation(List<GeneralFormationInfo> now)
    {
        IGenerals generals = GetModule<IGenerals>();
        List<GeneralsCard> cards = generals.GetGenerals();
        Dictionary<GeneralsCard, int> saved = new Dictionary<GeneralsCard, int>();
        foreach (GeneralsCard card in cards)
        {
            saved.Add(card, card.mPartnerIndex);
        }
        Dictionary<GeneralsFetter, bool> before = SaveFetters(cards);
        foreach (GeneralsCard card in cards)
        {
            GeneralFormationInfo info = now.Find(delegate(GeneralFormationInfo p) { return p.mId == card.mId; });
            card.mPartnerIndex = info != null ? info.mFormationIndex : -1;
        }
        List<GeneralFetterChangeInfo> changes = CollectFetterChanges(cards, before);
        foreach (KeyValuePair<GeneralsCard, int> pair in saved)
        {
            pair.Key.mPartnerIndex = pair.Value;
        }
        CheckAllFetters(cards);
        return changes;
    }

    private static Dictionary<GeneralsFetter, bool> SaveFetters(List<GeneralsCard> cards)
    {
        Dictionary<GeneralsFetter, bool> states = new Dictionary<GeneralsFetter, bool>();
        foreach (GeneralsCard card in cards)
        {
            foreach (GeneralsFetter fetter in card.mFatterList)
            {
                states[fetter] = fetter.mOpen;
            }
        }
        return states;
    }

    private static void CheckAllFetters(List<GeneralsCard> cards)
    {
        foreach (GeneralsCard card in cards)
        {
            card.CheckFatter();
        }
    }

    private static List<GeneralFetterChangeInfo> CollectFetterChanges(List<GeneralsCard> cards, Dictionary<GeneralsFetter, bool> before)
    {
        CheckAllFetters(cards);
        List<GeneralFetterChangeInfo> changes = new List<GeneralFetterChangeInfo>();
        foreach (GeneralsCard card in cards)
        {
            GeneralFetterChangeInfo change = null;
            foreach (GeneralsFetter fetter in card.mFatterList)
            {
                bool was;
                if (before.TryGetValue(fetter, out was) && was != fetter.mOpen)
                {
                    if (change == null)
                    {
                        change = new GeneralFetterChangeInfo();
                        change.mCard = card;
                        changes.Add(change);
                    }
                    change.mChangeFetterList.Add(fetter);
                }
            }
        }
        return changes;
    }

    public void SendChangeFormation(List<GeneralFormationInfo> infos)
    {
        User_ChangeFormationRequest request = new User_ChangeFormationRequest();
        foreach (GeneralFormationInfo info in infos)
        {
            User_GeneralLocInfo loc = new User_GeneralLocInfo();
            loc.id = info.mId;
            loc.loc = info.mFormationIndex;
            request.formation.Add(loc);
        }
        mPendingFormation = new List<GeneralFormationInfo>(infos);
        SendRequest(request);
    }

    private void ProcessChangeFormationResponse(int retCode, IExtensible retMsg)
    {
        User_ChangeFormationResponse response = retMsg as User_ChangeFormationResponse;
        if (response.ret == 0 && mPendingFormation != null)
        {
            mUserInfo.mGeneralFormationList.Clear();
            mUserInfo.mGeneralFormationList.AddRange(mPendingFormation);
            foreach (GeneralsCard card in GetModule<IGenerals>().GetGenerals())
            {
                GeneralFormationInfo info = mPendingFormation.Find(delegate(GeneralFormationInfo p) { return p.mId == card.mId; });
                card.mGridIndex = info != null ? info.mFormationIndex : -1;
            }
            CheckAllFetters(GetModule<IGenerals>().GetGenerals());
        }
        mPendingFormation = null;
        if (mChangeFormationUICb != null)
        {
            mChangeFormationUICb(response.ret);
        }
    }

    public void SendChangePartnerFormation(List<GeneralFormationInfo> infos)
    {
        User_ChangePartnerRequest request = new User_ChangePartnerRequest();
        foreach (GeneralFormationInfo info in infos)
        {
            User_GeneralLocInfo loc = new User_GeneralLocInfo();
            loc.id = info.mId;
            loc.loc = info.mFormationIndex;
            request.partner_info.Add(loc);
        }
        mPendingPartners = new List<GeneralFormationInfo>(infos);
        SendRequest(request);
    }

    private void ProcessChangePartnerFormationResponse(int retCode, IExtensible retMsg)
    {
        User_ChangePartnerResponse response = retMsg as User_ChangePartnerResponse;
        if (response.ret == 0 && mPendingPartners != null)
        {
            foreach (ParterInfo partner in mUserInfo.mPartnerList)
            {
                GeneralFormationInfo info = mPendingPartners.Find(delegate(GeneralFormationInfo p) { return p.mFormationIndex == (int)partner.mPos; });
                partner.mInGeneralId = info != null ? info.mId : -1;
            }
            foreach (GeneralsCard card in GetModule<IGenerals>().GetGenerals())
            {
                GeneralFormationInfo info = mPendingPartners.Find(delegate(GeneralFormationInfo p) { return p.mId == card.mId; });
                card.mPartnerIndex = info != null ? info.mFormationIndex : -1;
            }
            CheckAllFetters(GetModule<IGenerals>().GetGenerals());
        }
        mPendingPartners = null;
        if (mOnChangePartnerFormationUICb != null)
        {
            mOnChangePartnerFormationUICb(response.ret);
        }
    }
    #endregion

    #region packages
    public int GetGeneralsPackageCapacity()
    {
        return mUserInfo.mGeneralsPackageCapacity;
    }

    public int GetGeneralsPackageHasCount()
    {
        return GetModule<IGenerals>().GetGeneralsCount();
    }

    public void SendBuyPackageCapacityRequest(PackageType type)
    {
        User_EnlargePackageRequest request = new User_EnlargePackageRequest();
        request.type = (int)type;
        mPendingPackageType = type;
        SendRequest(request);
    }

    private void ProcessBuyPackageCapacityResponse(int retCode, IExtensible retMsg)
    {
        User_EnlargePackageResponse response = retMsg as User_EnlargePackageResponse;
        if (response.ret == 0)
        {
            PackageInfo package = mUserInfo.GetPackageInfo(mPendingPackageType);
            if (package != null)
            {
                package.mHasBuyCount += 1;
            }
            SetDiamond(response.gold);
        }
        if (mOnBuyPackageCapacityUICb != null)
        {
            mOnBuyPackageCapacityUICb(response.ret, mPendingPackageType);
        }
    }

    /// <summary>
    /// With check_cur_max the bag is measured against what is bought now, otherwise against the
    /// most it can ever hold.
    /// </summary>
    public bool CheckResourcePackageCapacity(ResourceType t, out int cur, out int max, bool check_cur_max = true)
    {
        cur = 0;
        max = 0;
        PackageType type;
        if (!GetPackageType(t, out type))
        {
            return true;
        }
        PackageInfo package = mUserInfo.GetPackageInfo(type);
        if (package == null)
        {
            return true;
        }
        cur = GetPackageHasCount(type);
        max = check_cur_max ? package.GetCapacity() : package.GetMaxCapacity();
        return cur < max;
    }

    public bool CheckResourcePackageCapacity(ResourceType t, bool check_cur_max = true)
    {
        int cur;
        int max;
        return CheckResourcePackageCapacity(t, out cur, out max, check_cur_max);
    }

    public bool CheckPackageCanAdd(PackageType type, bool check_cur_max = true)
    {
        PackageInfo package = mUserInfo.GetPackageInfo(type);
        if (package == null)
        {
            return true;
        }
        int max = check_cur_max ? package.GetCapacity() : package.GetMaxCapacity();
        return GetPackageHasCount(type) < max;
    }

    private static bool GetPackageType(ResourceType t, out PackageType type)
    {
        switch (t)
        {
            case ResourceType.RT_General: type = PackageType.PKG_GENERAL; return true;
            case ResourceType.RT_Equip: type = PackageType.PKG_EQUIP; return true;
            case ResourceType.RT_Terasure: type = PackageType.PKG_TREASURE; return true;
            case ResourceType.RT_MagicWeapon: type = PackageType.PKG_MAGIC_WEAPON; return true;
            case ResourceType.RT_Item: type = PackageType.PKG_Item; return true;
            case ResourceType.RT_BATTLE_SOUL: type = PackageType.PKG_BATTLE_SOUL; return true;
            case ResourceType.RT_Pet: type = PackageType.PKG_PET; return true;
        }
        type = PackageType.PackageCount;
        return false;
    }

    private int GetPackageHasCount(PackageType type)
    {
        switch (type)
        {
            case PackageType.PKG_GENERAL: return GetModule<IGenerals>().GetGeneralsCount();
            case PackageType.PKG_EQUIP: return GetModule<IEquip>().GetEquipCount();
            case PackageType.PKG_TREASURE: return GetModule<ITreasure>().mTreasureList.Count;
            case PackageType.PKG_MAGIC_WEAPON: return GetModule<IMagicWeapon>().mMagicWeaponList.Count;
            case PackageType.PKG_Item: return GetModule<IItem>().GetItemCount();
            case PackageType.PKG_BATTLE_SOUL: return GetModule<IFightSpirit>().mFightSpiritList.Count;
            case PackageType.PKG_PET: return GetModule<IPet>().mPetList.Count;
        }
        return 0;
    }
    #endregion

    /// <summary>
    /// The strength of the battle formation: the sum of its generals' power.
    /// </summary>
    public int GetPower()
    {
        IGenerals generals = GetModule<IGenerals>();
        int power = 0;
        foreach (GeneralFormationInfo info in mUserInfo.mGeneralFormationList)
        {
            GeneralsCard card = generals.GetGeneralById(info.mId);
            if (card != null)
            {
                power += card.GetPower();
            }
        }
        return power;
    }

    public void SendQueryGiftInfoRequest()
    {
        SendRequest(new User_QueryGiftInfoRequest());
    }

    private void ProcessQueryGiftInfoResponse(int retCode, IExtensible retMsg)
    {
        User_QueryGiftInfoResponse response = retMsg as User_QueryGiftInfoResponse;
        if (response.ret == 0)
        {
            mOpenTranferGift = response.open_tranfer_gift == 1;
        }
        if (mOnQueryGiftInfoCb != null)
        {
            mOnQueryGiftInfoCb(response.ret);
        }
    }

    public void SendChangeNameRequest(string name, int item_id)
    {
        User_ChangeNameRequest request = new User_ChangeNameRequest();
        request.name = name;
        request.item_id = item_id;
        mPendingName = name;
        SendRequest(request);
    }

    private void ProcessChangeNameResponse(int retCode, IExtensible retMsg)
    {
        User_ChangeNameResponse response = retMsg as User_ChangeNameResponse;
        if (response.ret == 0)
        {
            mUserInfo.mName = mPendingName;
        }
        if (mOnChangeNameCb != null)
        {
            mOnChangeNameCb(response.ret);
        }
    }
}
