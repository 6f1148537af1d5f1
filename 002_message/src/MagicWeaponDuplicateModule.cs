/*
 * Keeps the client-side state of the magic weapon duplicate feature and exchanges it with the
 * server. Start registers nine request/response pairs, fetches the sibling modules, then builds
 * the normal and random duplicates, their chained levels and the server buffs from config. Each
 * Send method issues a request; the matching Process method copies the reply into that shared
 * state and then calls an optional callback property with the server's return code. UpdateModule
 * locks expired random duplicates and closes expired buffs. A challenge runs Start request, match
 * built by GetMatchParam, OnMagicWeaponDuplicateMatchEnd, and then a Finish request on a win, with
 * CalcTargets filling mTargets in between.
 */
using System;
using System.Collections.Generic;
using Spark;
using Match;
using message;

public class MagicWeaponDuplicateModule : GameModule, IMagicWeaponDuplicate
{
    /// <summary>
    /// Shared cache window for the rank list in SendQueryRankRequest and for rank player details in
    /// SendQueryRankPlayerInfoRequest, in the units returned by TimeUtil.GetNowUnixTicks.
    /// </summary>
    const int mDuplicateRankQueryInterval = 600;
    /// <summary>
    /// Field initializers create empty lists, but InitByConfig replaces both lists. A reference
    /// taken from mNormalDuplicateList or mRandDuplicateList before Start therefore points at a
    /// list that is discarded.
    /// </summary>
    List<MagicWeaponDuplicate> mNormalDuplicates = new List<MagicWeaponDuplicate>();
    List<MagicWeaponDuplicate> mRandDuplicates = new List<MagicWeaponDuplicate>();
    /// <summary>
    /// Built once from config in InitByConfig. Entries are matched by type in SetServerBuff and
    /// expired by CheckTime.
    /// </summary>
    List<ServerBuff> mServerBuff = new List<ServerBuff>();
    MagicWeaponDuplicateConfig mConfig;
    /// <summary>
    /// Objective results of the most recent CalcTargets call.
    /// ProcessFinishChallengeDuplicateLevelResponse passes this list to its callback, so it
    /// reflects whichever match ended last.
    /// </summary>
    List<MagicWeaponDuplicateLevelTarget> mTargets = new List<MagicWeaponDuplicateLevelTarget>();
    /// <summary>
    /// Throttle stamp for CheckTime. It starts at 0, so the first update always runs the full
    /// check.
    /// </summary>
    int mLastUpdateTime;

    #region 协议回调事件类型
    //法宝幻境信息
    public OnQueryMagicWeaponDuipicateInfoCb mOnQueryMagicWeaponDuipicateInfoCb
    {
        get;
        set;
    }
    // 挑战法宝幻境相关协议返回
    public OnComposeChipCB mOnComposeChipCB
    {
        get;
        set;
    }

    /// <summary>
    /// Every callback property is optional: each Process method checks for null before invoking it,
    /// and invokes it on failure as well as on success.
    /// </summary>
    public OnBuyChallengeCountCB mOnBuyChallengeCountCB
    {
        get;
        set;
    }

    /// <summary>
    /// Also invoked directly from SendQueryRankRequest with code 0 and the cached duplicate when
    /// the cache is still fresh, so handlers may fire without any network round trip.
    /// </summary>
    public OnQueryRankCB mOnQueryRankCB
    {
        get;
        set;
    }

    public OnStartChallengeDuplicateLevelCB mOnStartChallengeDuplicateLevelCB
    {
        get;
        set;
    }

    /// <summary>
    /// Also invoked locally from OnMagicWeaponDuplicateMatchEnd after a lost match, with a false
    /// win flag and zero or null values for everything except the level.
    /// </summary>
    public OnFinishChallengeDuplicateLevelCB mOnFinishChallengeDuplicateLevelCB
    {
        get;
        set;
    }

    public OnOpenServerBuffCB mOnOpenServerBuffCB
    {
        get;
        set;
    }

    public OnQueryQueryRankPlayerInfoCB mOnQueryQueryRankPlayerInfoCB
    {
        get;
        set;
    }


    public OnChangeSignatureCB mOnChangeSignatureCB
    {
        get;
        set;
    }

    #endregion

    IMagicWeapon mMagicWeaponModule;
    IItem mItemModule;
    IPve mPveModule;
    IUser mUserModule;
    IGenerals mGeneralsModule;
    IArena mArenaModule;
    public MagicWeaponDuplicateModule(GameModuleManager modmgr, GameConfigData config)
        : base(modmgr)
    {
        // Config is parsed here, but the runtime duplicates are built only in Start, because
        // building them needs the other modules.
        ReadConfig(config);
        // The double-drop window stays empty until the info response fills both values.
        mDoubleBeginTime = mDoubleEndTime = 0;
    }
    void ReadConfig(GameConfigData config)
    {
        mConfig = new MagicWeaponDuplicateConfig();
        mConfig.Init(config);
    }
    public List<MagicWeaponDuplicate> mNormalDuplicateList
    {
        get 
        {
            return mNormalDuplicates;
        }
    }

    public List<MagicWeaponDuplicate> mRandDuplicateList
    {
        get 
        {
            return mRandDuplicates;
        }
    }

    public bool mLobbyShow
    {
        get;
        set;
    }

    public List<ServerBuff> mServerBuffList
    {
        get 
        {
            return mServerBuff;
        }
    }

    public int mDoubleBeginTime
    {
        get;
        set;
    }

    public int mDoubleEndTime
    {
        get;
        set;
    }

    public int mRemainChallengeCount
    {
        get;
        set;
    }
    /// <summary>
    /// Linear search over the raw config templates; returns the first one with a matching template
    /// id, or null.
    /// </summary>
    public MagicWeaponDuplicateTemplate GetMagicWeaponDuplicateTemplate(int template_id)
    {
        foreach(var a in mConfig.mDuplicateLists)
        {
            if(a.mTemplateId == template_id)
            {
                return a;
            }
        }
        return null;
    }

    /// <summary>
    /// Called by the module manager on each update; the only per-update work is the expiry check.
    /// </summary>
    public override void UpdateModule()
    {
        CheckTime();
    }

    /// <summary>
    /// Runs its body only when the clock value has moved on by more than 1 since the last full
    /// pass, so repeated updates within the same tick cost one comparison.
    /// </summary>
    void CheckTime()
    {
        int now = TimeUtil.GetNowUnixTicks();
        if (now - mLastUpdateTime > 1)
        {
            // Only random duplicates have a close time checked here; normal duplicates are never
            // relocked by this method.
            foreach (var a in mRandDuplicates)
            {
                if(a.mStatus == MagicWeaponDuplicateStatus.MWDS_Locked)
                {
                    continue;
                }
                // An expired random duplicate is locked together with all of its levels. A later
                // info or finish response can reopen it through SetMagicWeaponDuplicateInfo.
                if(a.mCloseTime <= now)
                {
                    a.mStatus = MagicWeaponDuplicateStatus.MWDS_Locked;
                    foreach(var b in a.mLevelList)
                    {
                        b.mStatus = MagicWeaponDuplicateLevelStatus.MWDLS_Locked;
                    }
                }
            }
            // Buffs opened by SetServerBuff are switched off once their converted end time has
            // passed. The end time and opener name are left in place.
            foreach (var a in mServerBuff)
            {
                if(a.mOpen && a.mEndTime <= now)
                {
                    a.mOpen = false;
                }
            }
            mLastUpdateTime = now;
        }
    }

    public override void Start()
    {
        // Each registration binds a request type, its response type and a route name to the
        // Process handler that receives the reply.
        RegisterMessage(typeof(message.MagicWeaponPve_GetMagicWeaponPveInfoRequest),
            typeof(message.MagicWeaponPve_GetMagicWeaponPveInfoResponse), "MagicPve.GetMagicWeaponPveInfo", ProcessQueryMagicWeaponDuipicateInfoResponse);
        RegisterMessage(typeof(message.MagicWeaponPve_StartChallengeRequest),
            typeof(message.MagicWeaponPve_StartChallengeReponse), "MagicPve.StartChallenge", ProcessStartChallengeDuplicateLevelResponse);
        RegisterMessage(typeof(message.MagicWeaponPve_EndChallengeRequest),
           typeof(message.MagicWeaponPve_EndChallengeResponse), "MagicPve.EndChallenge", ProcessFinishChallengeDuplicateLevelResponse);
        RegisterMessage(typeof(message.MagicWeaponPve_GetRankInfoRequest),
            typeof(message.MagicWeaponPve_GetRankInfoResponse), "MagicPve.GetRankInfo", ProcessQueryRankResponse);
        RegisterMessage(typeof(message.MagicWeaponPve_BuyChallengeTimesRequest),
          typeof(message.MagicWeaponPve_BuyChanllengeTimesResponse), "MagicPve.BuyChallengeTimes", ProcessBuyChallengeCountResponse);
        RegisterMessage(typeof(message.MagicWeaponPve_SetSignatureRequest),
            typeof(message.MagicWeaponPve_SetSignatureReponse), "MagicPve.SetSignature", ProcessChangeSignatureResponse);
        RegisterMessage(typeof(message.MagicWeaponPve_GetRankUserInfoRequest),
          typeof(message.MagicWeaponPve_GetRankUserInfoResponse), "MagicPve.GetRankUserInfo", ProcessQueryRankPlayerInfoResponse);
        RegisterMessage(typeof(message.MagicWeaponPve_ChipComposeRequest),
            typeof(message.MagicWeaponPve_ChipComposeResponse), "MagicPve.ChipCompose", ProcessComposeChipResponse);
        RegisterMessage(typeof(message.MagicWeaponPve_EnableBuffRequest),
          typeof(message.MagicWeaponPve_EnableBuffResponse), "MagicPve.EnableBuff", ProcessOpenServerBuffResponse);
        // Module references must be resolved before InitByConfig. That method calls the item,
        // magic weapon, pve and user modules; reordering these lines would make it use null
        // references.
        mMagicWeaponModule = GetModule<IMagicWeapon>();
        mItemModule = GetModule<IItem>();
        mPveModule = GetModule<IPve>();
        mUserModule = GetModule<IUser>();
        mGeneralsModule = GetModule<IGenerals>();
        mArenaModule = GetModule<IArena>();
        InitByConfig();
    }

    /// <summary>
    /// Builds runtime duplicates from the config templates. A template is dropped with an error log
    /// if its chip item template is missing, if the chip's mParam1 names no magic weapon template,
    /// or if a configured boss level points to a missing pve level.
    /// </summary>
    void InitByConfig()
    {
        mNormalDuplicates = new List<MagicWeaponDuplicate>();
        mRandDuplicates = new List<MagicWeaponDuplicate>();
        foreach (var a in mConfig.mDuplicateLists)
        {
            ItemTemplate chip = mItemModule.GetItemTemplate(a.mMagicWeaponChipId);
            if (chip == null)
            {
                LogWrapper.LogError("法宝幻境:" + a.mTemplateId + "碎片: " + a.mMagicWeaponChipId + "没有道具模板！");
                continue;
            }
            MagicWeaponTemplate mwt = mMagicWeaponModule.GetMagicWeaponTemplate(chip.mParam1);
            if (mwt == null)
            {
                LogWrapper.LogError("法宝碎片:" + chip.mTemplateId + "法宝模板: " + chip.mParam1 + "没有法宝模板！");
                continue;
            }
            // The boss level is optional: when mBossLevel matches no level template, magow_lv
            // stays null and the duplicate has no boss. SetBossLevelInfo relies on this by
            // ignoring a null boss.
            MagicWeaponDuplicateBossLevel magow_lv = null;
            MagicWeaponDuplicateLevelTemplate mwd_lvT = mConfig.GetMagicWeaponDuplicateLevelTemplate(a.mBossLevel);
            if (mwd_lvT != null)
            {
                PveLevelTemplate pvelt = mPveModule.GetPveLevelTemplate(mwd_lvT.mPveLevelId);
                if (pvelt == null)
                {
                    LogWrapper.LogError("法宝幻境:" + a.mTemplateId + "关卡: " + mwd_lvT.mLevelId + " pve 关卡 ： " + mwd_lvT.mPveLevelId + " 不存在!");
                    continue;
                }
                // The boss's challenge allowance is seeded from the user module's constant, or 1
                // if none exists; server data later overwrites it.
                magow_lv = new MagicWeaponDuplicateBossLevel(mwd_lvT, pvelt, GetBossCanChallengeCount());
            }

            // Every duplicate starts locked. It is opened later by CheckDuplicateStatus or by
            // server info.
            MagicWeaponDuplicate mow_d = new MagicWeaponDuplicate(a, MagicWeaponDuplicateStatus.MWDS_Locked, mwt, magow_lv);

            // Levels form a singly linked chain in config order. Each level receives its
            // predecessor in the constructor and is set as that predecessor's mNextLevel. A level
            // skipped because of missing data is left out of the chain, and its neighbours are
            // linked directly to each other.
            MagicWeaponDuplicateLevel forward_level = null;
            foreach (var b in a.mLevels)
            {
                MagicWeaponDuplicateLevelTemplate mwd_lT = mConfig.GetMagicWeaponDuplicateLevelTemplate(b);
                if (mwd_lT == null)
                {
                    LogWrapper.LogError("法宝幻境:" + a.mTemplateId + "关卡: " + b + " 在法宝幻境关卡不存在!");
                    continue;
                }
                PveLevelTemplate pvelt = mPveModule.GetPveLevelTemplate(mwd_lT.mPveLevelId);
                if (pvelt == null)
                {
                    LogWrapper.LogError("法宝幻境:" + a.mTemplateId + "关卡: " + b + " pve 关卡 ： " + mwd_lT.mPveLevelId + " 不存在!");
                    continue;
                }
                MagicWeaponDuplicateLevel mwd_l = new MagicWeaponDuplicateLevel(mwd_lT, pvelt, forward_level);
                mwd_l.mParent = mow_d;
                mow_d.AddMagicWeaponDuplicateLevel(mwd_l);
                if (forward_level != null)
                {
                    forward_level.mNextLevel = mwd_l;
                }
                forward_level = mwd_l;
            }
            // Anything that is not MWDT_Normal goes to the random list, which CheckTime and the
            // rand_sections handling work on.
            if (mow_d.mType == MagicWeaponDuplicateType.MWDT_Normal)
            {
                mNormalDuplicates.Add(mow_d);
            }
            else
            {
                mRandDuplicates.Add(mow_d);
            }
        }

        // Each configured buff becomes a closed ServerBuff entry, appended to mServerBuff.
        foreach (var a in mConfig.mServerBuffLists)
        {
            ServerBuff sb = new ServerBuff(a);
            mServerBuff.Add(sb);
        }
    }

    /// <summary>
    /// Opens locked normal duplicates whose unlock conditions are all met, and opens the first
    /// level of each. A duplicate with an empty condition list opens on its first check.
    /// </summary>
    public void CheckDuplicateStatus()
    {
        foreach (var a in mNormalDuplicates)
        {
            if(a.mStatus == MagicWeaponDuplicateStatus.MWDS_Locked)
            {
                bool finish = true;
                // A condition already marked finished is not evaluated again, so once met it stays
                // met even if the underlying value later drops.
                foreach (var b in a.mLockCondList)
                {
                    if (!b.mFinished)
                    {
                        bool b_f = false;
                        switch (b.mType)
                        {
                            // Met as soon as the player owns at least one magic weapon with the
                            // template id in mParam.
                            case MagicWeaponDuplicateLockType.MWDLT_GetMagicWeapon:
                                {
                                    int count = mMagicWeaponModule.GetSameTemplateMagicWeaponCount(b.mParam);
                                    if (count > 0)
                                    {
                                        b_f = true;
                                    }
                                }
                                break;
                            // Compares the player's total pve section stars with mParam. For
                            // example, mParam 30 is met at 30 stars or more.
                            case MagicWeaponDuplicateLockType.MWDLT_PveStar:
                                {
                                    int star_count = mPveModule.GetAllSectionStar();
                                    if (star_count >= b.mParam)
                                    {
                                        b_f = true;
                                    }
                                }
                                break;
                            // Met when the referenced duplicate is anything other than locked, so
                            // Open counts as well as Passed. Duplicates are checked in list order:
                            // if the referenced one comes later in mNormalDuplicates and opens
                            // during the same pass, this one opens only on a later call.
                            case MagicWeaponDuplicateLockType.MWDLT_PassMagicWeaponDuplicate:
                                {
                                    MagicWeaponDuplicate target_magic_weapon_duplicate = GetMagicWeaponDuplicate(b.mParam);
                                    if (target_magic_weapon_duplicate != null)
                                    {
                                        if (target_magic_weapon_duplicate.mStatus != MagicWeaponDuplicateStatus.MWDS_Locked)
                                        {
                                            b_f = true;
                                        }
                                    }
                                }
                                break;
                            case MagicWeaponDuplicateLockType.MWDLT_UserLevel:
                                {
                                    int user_level = mUserModule.mUserInfo.mLevel;
                                    if (user_level >= b.mParam)
                                    {
                                        b_f = true;
                                    }
                                }
                                break;
                            case MagicWeaponDuplicateLockType.MWDLT_VipLevel:
                                {
                                    int user_vip_level = mUserModule.mUserInfo.mVipLevel;
                                    if (user_vip_level >= b.mParam)
                                    {
                                        b_f = true;
                                    }
                                }
                                break;
                        }
                        // A condition type without a case here keeps b_f false, so a duplicate
                        // carrying one never opens through this method.
                        b.mFinished = b_f;
                        if (!b_f)
                        {
                            finish = false;
                        }
                    }
                }
                if (finish)
                {
                    a.SetStatus(MagicWeaponDuplicateStatus.MWDS_Open);
                    // Only the first level is opened; later levels open one at a time through
                    // mNextLevel when the previous level is passed.
                    if (a.mLevelList.Count > 0)
                    {
                        a.mLevelList[0].mStatus = MagicWeaponDuplicateLevelStatus.MWDLS_Open;
                    }
                }
            }
        }
    }


    /// <summary>
    /// Fallback of 1 is used when the user module has no constant for the boss challenge count.
    /// </summary>
    int GetBossCanChallengeCount()
    {
        ConstConfig cc = mUserModule.GetConstConfig(ConstType.CT_MagicWeaponDuplicateBossLevelChallengeCount);
        if (cc == null)
        {
            return 1;
        }
        return cc.mValue;
    }
    /// <summary>
    /// Returns the configured constant, or 35 when none is configured.
    /// </summary>
    public int GetOpenLevel()
    {
        ConstConfig cc = mUserModule.GetConstConfig(ConstType.CT_MagicWeaponDuplicateOpenLevel);
        if (cc == null)
        {
            return 35;
        }
        return cc.mValue;
    }
    public int mHasBuyChallengeCount
    {
        get;
        set;
    }
    /// <summary>
    /// Price is the base constant times ceil((bought + 1) / 2), so it rises every second purchase.
    /// With base 20: bought 0 gives ceil(0.5) = 1, price 20; bought 1 gives 1, price 20; bought 2
    /// gives ceil(1.5) = 2, price 40. It returns 0 when the base constant is missing.
    /// </summary>
    public int GetBuyChallengeNeedGold()
    {
        ConstConfig cc = mUserModule.GetConstConfig(ConstType.CT_MagicWeaponDuplicateBuyPriceBase);
        if (cc == null)
        {
            return 0;
        }
        return (int)(cc.mValue * Math.Ceiling((mHasBuyChallengeCount + 1) / 2f));
    }

    #region 客户端 服务器 交互
    //请求法宝副本活动信息
    public void SendQueryMagicWeaponDuipicateInfoRequest()
    {
        message.MagicWeaponPve_GetMagicWeaponPveInfoRequest cmd = new message.MagicWeaponPve_GetMagicWeaponPveInfoRequest();
        SendRequest(cmd);
    }
    /// <summary>
    /// On success this replaces the double-drop window, section states, buff, purchase count and
    /// remaining challenges, then calls CheckDuplicateStatus. That call is needed because server
    /// data may have satisfied unlock conditions of duplicates that are still locked.
    /// </summary>
    void ProcessQueryMagicWeaponDuipicateInfoResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.MagicWeaponPve_GetMagicWeaponPveInfoResponse cmd = retMsg as message.MagicWeaponPve_GetMagicWeaponPveInfoResponse;
        if (cmd.ret == 0)
        {
            mDoubleBeginTime = cmd.double_begin;
            mDoubleEndTime = cmd.double_end;
            foreach (var b in cmd.sections)
            {
                MagicWeaponDuplicate info = GetMagicWeaponDuplicate(b.section_id);
                // Entries in the normal list are rejected when the id is unknown or resolves to a
                // random duplicate, which keeps the two overloads of SetMagicWeaponDuplicateInfo
                // applied to the right kind.
                if (info == null || info.mType == MagicWeaponDuplicateType.MWDT_Rand_Day || info.mType == MagicWeaponDuplicateType.MWDT_Rand_Night)
                {
                    LogWrapper.LogError("server send client don't exist normal magic weapon duplicate : " + b.section_id );
                    continue;
                }
                SetMagicWeaponDuplicateInfo(b, info);
            }

            foreach (var b in cmd.rand_sections)
            {
                MagicWeaponDuplicate info = GetMagicWeaponDuplicate(b.section_id);
                if (info == null || info.mType == MagicWeaponDuplicateType.MWDT_Normal)
                {
                    LogWrapper.LogError("server send client don't exist rand magic weapon duplicate : " + b.section_id);
                    continue;
                }
                SetMagicWeaponDuplicateInfo(b, info);
            }

            // The buff field is optional in the reply; when it is absent, existing buff state is
            // left untouched.
            if (cmd.buff != null)
            {
                SetServerBuff(cmd.buff);
            }
            mHasBuyChallengeCount = cmd.buy_times;
            mRemainChallengeCount = cmd.challenge_times;
            CheckDuplicateStatus();
        }
        if (mOnQueryMagicWeaponDuipicateInfoCb != null)
        {
            mOnQueryMagicWeaponDuipicateInfoCb(cmd.ret);
        }
    }
    /// <summary>
    /// Opens every configured buff whose type equals the reply's buff_id and stores its end time
    /// and the opener's name. A buff_id matching no entry changes nothing.
    /// </summary>
    void SetServerBuff(message.MagicWeaponPve_BuffInfo t)
    {
        foreach(var a in mServerBuff)
        {
            if(a.mType == (ServerBuffType)t.buff_id)
            {
                a.mOpen = true;
                a.mEndTime = TimeUtil.ConvertServerTime(t.buff_end_time);
				a.mOpenUserName = t.open_user_name;
            }
        }
    }

    /// <summary>
    /// Random variant: sets the duplicate to Passed when pass is 1 and to Open for any other value.
    /// It also sets the close time that CheckTime compares against and updates pass state of the
    /// listed levels, without scores or boss.
    /// </summary>
    void SetMagicWeaponDuplicateInfo(message.MagicWeaponPve_RandSectionInfo t, MagicWeaponDuplicate info)
    {
        if (t.pass == 1)
        {
            info.SetStatus(MagicWeaponDuplicateStatus.MWDS_Passed);
        }
        else
        {
            info.SetStatus(MagicWeaponDuplicateStatus.MWDS_Open);
        }
        info.mCloseTime = TimeUtil.ConvertServerTime(t.end_time);
        foreach (var a in t.rand_npcs)
        {
            MagicWeaponDuplicateLevel l = info.GetLevel(a.base_info.npc_id, false);
            if (l == null)
            {
                LogWrapper.LogError(" server send don't exist magic weapon duplicate level : " + a.base_info.npc_id);
                continue;
            }
            SetLevelBaseInfo(a.base_info, l);
        }
    }
    /// <summary>
    /// Normal variant: the same pass/open rule as the random one, but levels also receive their
    /// scores and the boss level is refreshed when present.
    /// </summary>
    void SetMagicWeaponDuplicateInfo(message.MagicWeaponPve_SectionInfo t, MagicWeaponDuplicate info)
    {
        if(t.pass == 1)
        {
            info.SetStatus(MagicWeaponDuplicateStatus.MWDS_Passed);
        }
        else
        {
            info.SetStatus(MagicWeaponDuplicateStatus.MWDS_Open);
        }

        foreach (var a in t.npcs)
        {
            MagicWeaponDuplicateLevel l = info.GetLevel(a.base_info.npc_id, false);
            if(l == null)
            {
                LogWrapper.LogError(" server send don't exist magic weapon duplicate level : " + a.base_info.npc_id);
                continue;
            }
            SetLevelInfo(a, l);
        }

        if (t.boss != null)
        {
            SetBossLevelInfo(t.boss, info.mBossLevel);
        }
    }

    /// <summary>
    /// Stores the server's best score for the level before applying the shared pass flag.
    /// </summary>
    void SetLevelInfo(message.MagicWeaponPve_NpcInfo t, MagicWeaponDuplicateLevel info)
    {
        info.mScore = t.score;
        SetLevelBaseInfo(t.base_info, info);
    }

    /// <summary>
    /// Only 0 means open; any other value marks the level passed.
    /// </summary>
    void SetLevelBaseInfo(message.MagicWeaponPve_BaseNpcInfo t, MagicWeaponDuplicateLevel info)
    {
        if (t.pass == 0)
        {
            info.mStatus = MagicWeaponDuplicateLevelStatus.MWDLS_Open;
        }
        else
        {
            info.mStatus = MagicWeaponDuplicateLevelStatus.MWDLS_Pass;
        }
    }

    /// <summary>
    /// Duplicates configured without a boss have a null mBossLevel, and the call is ignored for
    /// them. Otherwise the boss is opened and filled from the server's player data.
    /// </summary>
    void SetBossLevelInfo(message.MagicWeaponPve_UserBoss t, MagicWeaponDuplicateBossLevel info)
    {
        if(info == null)
        {
            return;
        }
        info.mStatus = MagicWeaponDuplicateLevelStatus.MWDLS_Open;
        info.mRemainChallengeCount = t.challenge_times;
        info.mBossId = t.user_id;
        info.mBossName = t.name;
        info.mBossVipLevel = t.vip;
        info.mSignature = t.signature;
        // Template lookups may return null for ids with no template; a null magic weapon template
        // later makes processBossMagicSkill remove that slot from the boss.
        info.mBossTemplate = mGeneralsModule.GetGeneralsTemplate(t.template_id);
        info.mBossGodMagicWeaponTemplate = mMagicWeaponModule.GetMagicWeaponTemplate(t.magic_weapon_id);
        info.mBossBuddhaMagicWeaponTemplate = mMagicWeaponModule.GetMagicWeaponTemplate(t.buddha_mw_id);
        info.mBossMonsterMagicWeaponTemplate = mMagicWeaponModule.GetMagicWeaponTemplate(t.devil_mw_id);
    }

    //请求魔化
    public void SendComposeChipRequest(int magic_weapon_duplicate_id, int item_id, int universal_id)
    {
        // The chip item id, the universal id and the duplicate id are sent as chip_id,
        // universal_id and chapter_id.
        message.MagicWeaponPve_ChipComposeRequest cmd = new message.MagicWeaponPve_ChipComposeRequest();
        cmd.chip_id = item_id;
        cmd.universal_id = universal_id;
        cmd.chapter_id = magic_weapon_duplicate_id;
        SendRequest(cmd);
    }
    /// <summary>
    /// On success the reward is applied first so that the created magic weapon exists when it is
    /// looked up by its reward instance id. The callback receives null for the weapon on failure.
    /// </summary>
    void ProcessComposeChipResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.MagicWeaponPve_ChipComposeResponse cmd = retMsg as message.MagicWeaponPve_ChipComposeResponse;
        MagicWeapon target_mw = null;
        if (cmd.ret == 0)
        {
            // The returned chip records are applied one by one so local item counts match the
            // server after the compose.
            mUserModule.ProceeOneRewardInfo(cmd.magicWeapon);
            foreach (var u in cmd.chip)
            {
                mItemModule.SetItemInfo(u);
            }
            target_mw = mMagicWeaponModule.GetMagicWeaponById(cmd.magicWeapon.reward_ins_id);
        }
        if (mOnComposeChipCB != null)
        {
            mOnComposeChipCB(cmd.ret, target_mw);
        }
    }

  
    //客户端请求挑战购买次数
    public void SendBuyChallengeCountRequest()
    {
        message.MagicWeaponPve_BuyChallengeTimesRequest cmd = new message.MagicWeaponPve_BuyChallengeTimesRequest();
        SendRequest(cmd);
    }
    /// <summary>
    /// On success the remaining and purchased counts are taken from the server; the purchased count
    /// drives the next price in GetBuyChallengeNeedGold. Diamonds are set to the server's absolute
    /// gold value rather than adjusted locally.
    /// </summary>
    void ProcessBuyChallengeCountResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.MagicWeaponPve_BuyChanllengeTimesResponse cmd = retMsg as message.MagicWeaponPve_BuyChanllengeTimesResponse;
        if (cmd.ret == 0)
        {
            mRemainChallengeCount = cmd.times_left;
            mHasBuyChallengeCount = cmd.buy_times;
            mUserModule.SetCurrency(CurrencyType.CT_Diamond, cmd.gold);
        }

        if (mOnBuyChallengeCountCB != null)
        {
            mOnBuyChallengeCountCB(cmd.ret);
        }
    }
    /// <summary>
    /// Reads the purchase allowance from the current VIP level info, or 0 when no VIP info exists.
    /// </summary>
    public int GetTodayCanBuyChallengeCount()
    {
        VipInfo info = mUserModule.GetVipLevelInfo();
        if (info == null)
        {
            return 0;
        }
        return info.mMagiceWeaponDuplicateBuyCount;
    }
    // 请求排行榜
    public void SendQueryRankRequest(int duplicate_id)
    {
        MagicWeaponDuplicate mwd = GetMagicWeaponDuplicate(duplicate_id);
        if (TimeUtil.GetNowUnixTicks() - mwd.mLastUpdateRankTime < mDuplicateRankQueryInterval)
        {
            if (mOnQueryRankCB != null)
            {
                mOnQueryRankCB(0, mwd);
            }
            return;
        }
        message.MagicWeaponPve_GetRankInfoRequest cmd = new message.MagicWeaponPve_GetRankInfoRequest();
        cmd.section_id = duplicate_id;
        SendRequest(cmd);
    }
    /// <summary>
    /// Rebuilds the rank list in the server's order and numbers it from 1, so the third entry gets
    /// mRank 3. The cache stamp is updated only when the list was stored, and the callback gets
    /// null for the duplicate on failure or an unknown id.
    /// </summary>
    void ProcessQueryRankResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.MagicWeaponPve_GetRankInfoResponse cmd = retMsg as message.MagicWeaponPve_GetRankInfoResponse;
        MagicWeaponDuplicate mwd = null;
        if (cmd.ret == 0)
        {
            mwd = GetMagicWeaponDuplicate(cmd.section_id);
            if (mwd == null)
            {
                LogWrapper.LogError( " server send don't exist magic weapon duplicate  : " + cmd.section_id );
            }
            else
            {
                mwd.mRankList.Clear();
                int rank = 1;
                foreach (var b in cmd.ranks)
                {
                    MagicWeaponDuplicateRank br = new MagicWeaponDuplicateRank();
                    br.mRank = rank++;
                    br.mLevel = b.level;
                    br.mScore = b.score;
                    br.mVipLevel = b.vip;
                    br.mUserId = b.user_id;
                    br.mUserName = b.name;
                    br.mMainGeneralTemplate = mGeneralsModule.GetGeneralsTemplate(b.template_id);
                    mwd.mRankList.Add(br);
                }
                mwd.mLastUpdateRankTime = TimeUtil.GetNowUnixTicks();
            }
        }
        
        if (mOnQueryRankCB != null)
        {
            mOnQueryRankCB(cmd.ret, mwd);
        }
    }

    //请求开始挑战法宝幻境
    public void SendStartChallengeDuplicateLevelRequest(int duolicate_id, int level_id)
    {
        message.MagicWeaponPve_StartChallengeRequest cmd = new message.MagicWeaponPve_StartChallengeRequest();
        cmd.section_id = duolicate_id;
        cmd.npc_id = level_id;
        SendRequest(cmd);
    }
    /// <summary>
    /// Match parameters are built only when the reply succeeds and both the duplicate and the level
    /// resolve; otherwise the callback gets null parameters.
    /// </summary>
    void ProcessStartChallengeDuplicateLevelResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.MagicWeaponPve_StartChallengeReponse cmd = retMsg as message.MagicWeaponPve_StartChallengeReponse;
        MatchStateParam mp = null;
        if (cmd.ret == 0)
        {
            MagicWeaponDuplicate mwdup = GetMagicWeaponDuplicate(cmd.section_id);
            if (mwdup == null)
            {
                LogWrapper.LogError(" server send don't exist magic weapon duplicate  : " + 1);
            }
            else
            {
                MagicWeaponDuplicateLevel mwdup_level = mwdup.GetLevel(cmd.npc_id, true);
                if (mwdup_level == null)
                {
                    LogWrapper.LogError("server send don't exist magic weapon duplicate level id : " + cmd.npc_id);
                }
                else
                {
                    // Normal levels draw on the module-wide remaining challenge count, while a
                    // boss level keeps its own count, so the server's remaining value is stored in
                    // one place or the other.
                    if (mwdup_level.mType == MagicMagicWeaponDuplicateLevelType.MWWDLT_Normal)
                    {
                        mRemainChallengeCount = cmd.challenge_times_left;
                    }
                    else
                    {
                        MagicWeaponDuplicateBossLevel bLvel = mwdup_level as MagicWeaponDuplicateBossLevel;
                        bLvel.mRemainChallengeCount = cmd.challenge_times_left;
                    }
                    mp = GetMatchParam(mwdup, mwdup_level);
                }
            }
            // Energy is refreshed on success and also on ENERGY_NOT_ENOUGH, so the displayed
            // energy matches the server after a refused start. Other error codes are only logged.
            mUserModule.SetEnergyInfo(cmd.energy, cmd.last_update_energy_time, true);
        }
        else if (cmd.ret == (int)ErrorCode.ENERGY_NOT_ENOUGH)
        {
            mUserModule.SetEnergyInfo(cmd.energy, cmd.last_update_energy_time, true);
        }
        else
        {
            LogWrapper.LogError(" activity duplicate start challenge error : " + cmd.ret);
        }
        if (mOnStartChallengeDuplicateLevelCB != null)
        {
            mOnStartChallengeDuplicateLevelCB(cmd.ret, mp);
        }
    }

    /// <summary>
    /// Builds the match setup from the level's pve template: timeout, music, level id and a seed
    /// from Environment.TickCount. The section and level ids travel in mOtherParam and come back to
    /// OnMagicWeaponDuplicateMatchEnd. The home team is the user's lineup and the away team the pve
    /// level's.
    /// </summary>
    MatchStateParam GetMatchParam(MagicWeaponDuplicate duplicate, MagicWeaponDuplicateLevel d_l)
    {
        PveLevelTemplate pvel = d_l.mPveLevel;

        MatchType type = MatchType.MT_MagicWeaponDuplicate;
            
        MatchStateParam mp = new MatchStateParam(type);
        mp.mTimeOut = pvel.mTimeOut;
        mp.mBGM = pvel.mBGM;
        mp.mLevelId = pvel.mLevelId;
        mp.mSeed = Environment.TickCount;
        mp.mCallback = OnMagicWeaponDuplicateMatchEnd;
        MagicWeaponDuplicateMatchParam mwdmp = new MagicWeaponDuplicateMatchParam();
        mwdmp.mSectionId = duplicate.mId;
        mwdmp.mLevelId = d_l.mLevelId;

        mp.mOtherParam = mwdmp;
        mp.SceneName = duplicate.mFightScene;
        mPveModule.GenerateUserMatchPlayerInfo(mp.mHomeTeam);
        mPveModule.GeneratePveLevelMatchPlayerInfo(pvel, mp.mAwayTeam, true, -1, Match.PlayerDropType.PDT_Card);
        // For a boss level, the main player of the last away round is given the boss's avatar and
        // the boss's three magic weapon slots. This replaces the pve template's own values with
        // the player data received in SetBossLevelInfo.
        if (d_l.mType == MagicMagicWeaponDuplicateLevelType.MWWDLT_Boss)
        {
            MagicWeaponDuplicateBossLevel b_l = d_l as MagicWeaponDuplicateBossLevel;
            Match.MatchInputRound round = mp.mAwayTeam.mRounds[mp.mAwayTeam.mRounds.Count - 1];
            if (round.mMainPlayer != null)
            {
                Match.MainPlayerInfo main_pl = round.mMainPlayer;
                main_pl.mBaseInfo.mBaseAttr.mAvatarName = b_l.mBossTemplate.mAvatar;

                processBossMagicSkill(b_l.mBossGodMagicWeaponTemplate, main_pl, MagicWeaponType.MWT_Main_God);
                processBossMagicSkill(b_l.mBossBuddhaMagicWeaponTemplate, main_pl, MagicWeaponType.MWT_Main_Buddha);
                processBossMagicSkill(b_l.mBossMonsterMagicWeaponTemplate, main_pl, MagicWeaponType.MWT_Main_Monster);
            }
        }
        return mp;
    }

    /// <summary>
    /// A null template removes the skill of the given slot type. Otherwise an existing skill is
    /// found by the template's own weapon type and has its display data and skill template
    /// replaced; when none exists, a new skill entry is added.
    /// </summary>
    void processBossMagicSkill(MagicWeaponTemplate template, MainPlayerInfo bossPl, MagicWeaponType slotType)
    {
        if (template == null)
        {
            bossPl.RemoveMagicWeaponSkill(slotType);
        }
        else
        {
            MagicWeaponInfo semi = bossPl.GetMagicSkill(template.mMagicWeaponType);
            if (semi == null)
            {
                MagicWeaponInfo info = new MagicWeaponInfo(
                    template.mHead, template.mAvatar,
                    template.mTemplateId, template.mQua);
                info.mSkill = new MatchSkill(mGeneralsModule.GetSkillInfo(template.mMagicWeaponSkill), 1, info, 0);
                bossPl.mMagicSkill.Add(info);
            }
            else
            {
                semi.ResetShowInfo(template.mHead, template.mAvatar,
                   template.mTemplateId, template.mQua);
                semi.mSkill.mTemplate = mGeneralsModule.GetSkillInfo(template.mMagicWeaponSkill);
            }
        }

    }
    //战斗返回声明实例
    void OnMagicWeaponDuplicateMatchEnd(MatchReturnResult res,
        message.Match_Result result, object otherParam)
    {
        MagicWeaponDuplicateMatchParam p = otherParam as MagicWeaponDuplicateMatchParam;
        CalcTargets(result, p.mSectionId, p.mLevelId);
        if (res.host_win)
        {
            CalcTargets(result, p.mSectionId, p.mLevelId);
            SendFinishChallengeDuplicateLevelRequest(p.mSectionId, p.mLevelId, result);
        }else
        {
            if (mOnFinishChallengeDuplicateLevelCB != null)
            {
                MagicWeaponDuplicate mwdup = GetMagicWeaponDuplicate(p.mSectionId);
                MagicWeaponDuplicateLevel mwdup_level = mwdup.GetLevel(p.mLevelId, true);
                mOnFinishChallengeDuplicateLevelCB(0, false, mwdup_level, 0, 0, 0, false, 0, null, null, null, null, false);
            }
        }
    }

    /// <summary>
    /// Evaluates each objective of the level against the match result and fills mTargets, which is
    /// cleared first so only this match's objectives remain. If the level does not resolve,
    /// mTargets is left empty.
    /// </summary>
    void CalcTargets(message.Match_Result result, int duplicate_id, int level_id)
    {
        mTargets.Clear();
        MagicWeaponDuplicate mwdup = GetMagicWeaponDuplicate(duplicate_id);
        MagicWeaponDuplicateLevel mwdup_level = mwdup.GetLevel(level_id, false);
        if (mwdup_level == null)
        {
            return;
        }
        foreach (var b in mwdup_level.mTargets)
        {
            MagicWeaponDuplicateLevelTarget t = new MagicWeaponDuplicateLevelTarget(b);
            bool target_finished = false;
            switch (b.mType)
            {
                // Met when home deaths are at most mParam; mParam 2 allows 0, 1 or 2 deaths.
                case MagicWeaponDuplicateLevelTargetType.MWDLT_DeadLess:
                    {
                        if (result.home_dead_player_count <= b.mParam)
                        {
                            target_finished = true;
                        }
                    }
                    break;
                // Time objectives scale mParam by 1000 before comparing with result.time. With
                // mParam 60 the threshold is 60000, and this case needs strictly more; the next
                // case needs strictly less, so exactly 60000 meets neither.
                case MagicWeaponDuplicateLevelTargetType.MWDLT_FightTimeGreat:
                    {
                        if (result.time > b.mParam * 1000)
                        {
                            target_finished = true;
                        }
                    }
                    break;
                case MagicWeaponDuplicateLevelTargetType.MWDLT_FightTimeLess:
                    {
                        if (result.time < b.mParam * 1000)
                        {
                            target_finished = true;
                        }
                    }
                    break;
                // Met unconditionally, because objectives are evaluated before the win is checked.
                case MagicWeaponDuplicateLevelTargetType.MWDLT_Win:
                    {
                        target_finished = true;
                    }
                    break;
                case MagicWeaponDuplicateLevelTargetType.MWDLT_TotalDamage:
                    {
                        if (result.home_total_damage > b.mParam)
                        {
                            target_finished = true;
                        }
                    }
                    break;
                // Both "be damage" objectives compare the away side's total damage, with strict
                // greater and strict less respectively.
                case MagicWeaponDuplicateLevelTargetType.MWDLT_TotalBeDamageGreat:
                    {
                        if (result.away_total_damage > b.mParam)
                        {
                            target_finished = true;
                        }
                    }
                    break;
                case MagicWeaponDuplicateLevelTargetType.MWDLT_TotalBeDamageLess:
                    {
                        if (result.away_total_damage < b.mParam)
                        {
                            target_finished = true;
                        }
                    }
                    break;
                case MagicWeaponDuplicateLevelTargetType.MWDLT_TotalMagicDamage:
                    {
                        if (result.home_total_magic_damage > b.mParam)
                        {
                            target_finished = true;
                        }
                    }
                    break;
                case MagicWeaponDuplicateLevelTargetType.MWDLT_TotalPhyDamage:
                    {
                        if (result.home_total_phy_damage > b.mParam)
                        {
                            target_finished = true;
                        }
                    }
                    break;

            }
            // An objective type without a case here stays unfinished.
            t.mFinished = target_finished;
            mTargets.Add(t);
            LogWrapper.LogError("法宝幻境主队总伤害: " + result.home_total_damage + " 主队物理总伤害： " + result.home_total_phy_damage + " 主队魔法总伤害 : " + result.home_total_magic_damage + "法宝幻境客队总伤害: " + result.away_total_damage + " 客队物理总伤害： " + result.away_total_phy_damage + " 客队魔法总伤害 : " + result.away_total_magic_damage);
        }
    }

    //请求完成挑战法宝幻境
    public void SendFinishChallengeDuplicateLevelRequest(int duolicate_id, int level_id, message.Match_Result result)
    {
        message.MagicWeaponPve_EndChallengeRequest cmd = new message.MagicWeaponPve_EndChallengeRequest();
        cmd.section_id = duolicate_id;
        cmd.npc_id = level_id;
        cmd.result = result;
        SendRequest(cmd);
    }
    /// <summary>
    /// On success the level is marked passed, best score and rank cache are updated, rewards are
    /// applied and summarized, and boss and random duplicate data are refreshed. The callback
    /// always receives mTargets from the last CalcTargets, and receives nulls and zeros when the
    /// reply failed.
    /// </summary>
    void ProcessFinishChallengeDuplicateLevelResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.MagicWeaponPve_EndChallengeResponse cmd = retMsg as message.MagicWeaponPve_EndChallengeResponse;
        List<ResourceRewardInfo> allRewards =  null;
        int money = 0;
        int soul = 0;
        int magic = 0;
        bool is_achive_score_cup = false;
        int lastScore = 0;
        LevelUpShowInfo lvlup_info = null;
        MagicWeaponDuplicateLevel mwdup_level = null;
        MagicWeaponDuplicate random_mw = null;
        bool open_new_random = false;
        if (cmd.ret == 0)
        {
            MagicWeaponDuplicate mwdup = GetMagicWeaponDuplicate(cmd.section_id);
            mwdup_level = mwdup.GetLevel(cmd.npc_id, true);
            // Pass handling runs only on the first clear: it marks the level, re-runs the unlock
            // check when CheckPassStatus reports the duplicate complete, and opens the next level
            // in the chain.
            if (mwdup_level.mStatus != MagicWeaponDuplicateLevelStatus.MWDLS_Pass)
            {
                mwdup_level.mStatus = MagicWeaponDuplicateLevelStatus.MWDLS_Pass;
                if (mwdup.CheckPassStatus())
                {
                    CheckDuplicateStatus();
                }
                if (mwdup_level.mNextLevel != null)
                {
                    mwdup_level.mNextLevel.mStatus = MagicWeaponDuplicateLevelStatus.MWDLS_Open;
                }
            }
            lastScore = cmd.score;
            // Only a higher score replaces the stored best. It also flags the score cup and resets
            // the rank cache stamp so the next rank query goes to the server.
            if (mwdup_level.mScore < cmd.score)
            {
                mwdup_level.mScore = cmd.score;
                is_achive_score_cup = true;
                mwdup.mLastUpdateRankTime = 0;
            }
            
            allRewards = new List<ResourceRewardInfo>();

            // Money and soul are snapshotted before the rewards are applied and subtracted
            // afterwards, so the callback gets the gain. For example, 1000 before and 1250 after
            // gives 250.
            money = mUserModule.mUserInfo.mMoney;
            soul = mUserModule.mUserInfo.mSoul;

            int oldLevel = mUserModule.mUserInfo.mLevel;
            int oldExp = mUserModule.mUserInfo.mExp;
            int oldMaxBat = mUserModule.GetMaxInBattle();
            foreach (var a in cmd.rewards)
            {
                ResourceRewardInfo ri = mUserModule.ProceeOneRewardInfo(a);

                // Duplicate points are reported separately, and a later entry of that type
                // overwrites an earlier one. Only the listed resource types are collected for
                // display, although every reward is applied.
                if (a.reward_type == (int)RewardType.RT_MagicMagicWeaponDuplicatePoint)
                {
                    magic = a.reward_count;
                }
                else if (a.reward_type == (int)RewardType.RT_Item 
                    || a.reward_type == (int)RewardType.RT_Generals 
                    || a.reward_type == (int)RewardType.RT_Skill 
                    || a.reward_type == (int)RewardType.RT_Gold 
                    || a.reward_type == (int)RewardType.RT_Silver 
                    || a.reward_type == (int)RewardType.RT_Equip 
                    || a.reward_type == (int)RewardType.RT_Energy 
                    || a.reward_type == (int)RewardType.RT_MagicWeapon
                    || a.reward_type == (int)RewardType.RT_MagicWeaponFragment)
                {
                    allRewards.Add(ri);
                }
            }
            money = mUserModule.mUserInfo.mMoney - money;
            soul = mUserModule.mUserInfo.mSoul - soul;
            int newLevel = mUserModule.mUserInfo.mLevel;
            int newExp = mUserModule.mUserInfo.mExp;
            int newMaxBat = mUserModule.GetMaxInBattle();

            // Level, experience and battle values are captured around reward processing so the
            // level-up display can show before and after.
            lvlup_info = new LevelUpShowInfo(oldLevel, newLevel, oldExp, newExp, oldMaxBat, newMaxBat, 0);

            if (cmd.user_boss != null)
            {
                SetBossLevelInfo(cmd.user_boss, mwdup.mBossLevel);
            }
            // A random duplicate can be unlocked by this clear. open_new_random is true only if it
            // was still locked before the server data reopens it through
            // SetMagicWeaponDuplicateInfo.
            if (cmd.rand_info != null)
            {
                random_mw = GetMagicWeaponDuplicate(cmd.rand_info.section_id);
                if (random_mw != null)
                {
                    if (random_mw.mStatus == MagicWeaponDuplicateStatus.MWDS_Locked)
                    {
                        open_new_random = true;
                    }
                    else
                    {
                        open_new_random = false;
                    }
                    SetMagicWeaponDuplicateInfo(cmd.rand_info, random_mw);
                }
            }
           
        }

        if (mOnFinishChallengeDuplicateLevelCB != null)
        {
            mOnFinishChallengeDuplicateLevelCB(cmd.ret, true, mwdup_level, magic, money, soul,
                is_achive_score_cup, lastScore, mTargets, allRewards, lvlup_info, random_mw, open_new_random);
        }
    }
    #region 服务器Buff
    public void SendOpenServerBuffRequest(ServerBuffType t)
    {
        message.MagicWeaponPve_EnableBuffRequest req = new message.MagicWeaponPve_EnableBuffRequest();
        req.buff_id = (int)t;
        SendRequest(req);
    }

    /// <summary>
    /// On success the buff is opened from the reply and diamonds are set to the server's absolute
    /// value before the callback runs.
    /// </summary>
    void ProcessOpenServerBuffResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.MagicWeaponPve_EnableBuffResponse rsp = retMsg as message.MagicWeaponPve_EnableBuffResponse;
        if (rsp.ret == 0)
        {
            SetServerBuff(rsp.buff);
            mUserModule.SetCurrency(CurrencyType.CT_Diamond, rsp.gold);
        }
        if(mOnOpenServerBuffCB != null)
        {
            mOnOpenServerBuffCB(rsp.ret, ServerBuffType.SBT_DoubleDrop);
        }
    }
    #endregion

    #region 法宝幻境玩家
    /// <summary>
    /// Uses the detail cached on the rank entry while it is younger than
    /// mDuplicateRankQueryInterval. The local player's detail is built by the arena module instead
    /// of being requested, and only other players cause a server request.
    /// </summary>
    public void SendQueryRankPlayerInfoRequest(long user_id, int duplicate_id)
    {
        MagicWeaponDuplicate mwd = GetMagicWeaponDuplicate(duplicate_id);

        MagicWeaponDuplicateRank dr = mwd.GetRankPlayerInfo(user_id);
        if(dr != null)
        {
            if (TimeUtil.GetNowUnixTicks() - dr.mLastTime < mDuplicateRankQueryInterval)
            {
                if (mOnQueryQueryRankPlayerInfoCB != null)
                {
                    mOnQueryQueryRankPlayerInfoCB(0, dr.mDetailInfo);
                }
                return;
            }
        }

        if (user_id == mUserModule.mUserInfo.mId)
        {
            // When the local player is not in the rank list, there is nowhere to cache the detail,
            // so it is rebuilt on every call.
            if (dr == null)
            {
                if (mOnQueryQueryRankPlayerInfoCB != null)
                {
                    mOnQueryQueryRankPlayerInfoCB(0, mArenaModule.CreateSelfPlayer());
                }
                return;
            }
            // The local detail is created only when absent; an existing one is returned as it is
            // even after its cache time has run out.
            if (dr.mDetailInfo == null)
            {
                dr.mDetailInfo = mArenaModule.CreateSelfPlayer();
                dr.mLastTime = TimeUtil.GetNowUnixTicks();
            }
            if (mOnQueryQueryRankPlayerInfoCB != null)
            {
                mOnQueryQueryRankPlayerInfoCB(0, dr.mDetailInfo);
            }
            return;
        }

        message.MagicWeaponPve_GetRankUserInfoRequest cmd = new message.MagicWeaponPve_GetRankUserInfoRequest();
        cmd.user_id = user_id;
        cmd.section_id = duplicate_id;
        SendRequest(cmd);
    }

    /// <summary>
    /// The detail is stored only on the rank entry whose user id matches the reply. If that player
    /// is not in the list, nothing is cached and the callback receives null even with a success
    /// code.
    /// </summary>
    void ProcessQueryRankPlayerInfoResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.MagicWeaponPve_GetRankUserInfoResponse cmd = retMsg as message.MagicWeaponPve_GetRankUserInfoResponse;
        MagicWeaponDuplicateRank dr = null;
        if (cmd.ret == 0)
        {
            MagicWeaponDuplicate mwd = GetMagicWeaponDuplicate(cmd.section_id);
            if(mwd == null)
            {
                LogWrapper.LogError("server send don't exist magic weapon duplicate : " + cmd.section_id);
            }
            else
            {
                dr = mwd.GetRankPlayerInfo(cmd.info.user_id);
                if(dr != null)
                {
                    dr.mDetailInfo = mArenaModule.CreateOtherPlayer(cmd.info);
                    dr.mLastTime = TimeUtil.GetNowUnixTicks();
                }
            }
        }
        if (mOnQueryQueryRankPlayerInfoCB != null)
        {
            mOnQueryQueryRankPlayerInfoCB(cmd.ret, dr != null ? dr.mDetailInfo : null);
        }
    }
    #endregion

    #region 留言
    public void SendChangeSignatureRequest(int duplicate_id, string signature)
    {
        message.MagicWeaponPve_SetSignatureRequest cmd = new message.MagicWeaponPve_SetSignatureRequest();
        cmd.section_id = duplicate_id;
        cmd.signature = signature;
        SendRequest(cmd);
    }

    /// <summary>
    /// On success the new signature is written to the duplicate's boss level, and that boss level
    /// is passed to the callback; it is null on failure or an unknown section.
    /// </summary>
    void ProcessChangeSignatureResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.MagicWeaponPve_SetSignatureReponse cmd = retMsg as message.MagicWeaponPve_SetSignatureReponse;

        MagicWeaponDuplicateBossLevel boss_info = null;
        if (cmd.ret == 0)
        {
            MagicWeaponDuplicate mwd = GetMagicWeaponDuplicate(cmd.section_id);
            if (mwd == null)
            {
                LogWrapper.LogError("server send don't exist magic weapon duplicate : " + cmd.section_id);
            }
            else
            {
                boss_info = mwd.mBossLevel;
                mwd.mBossLevel.mSignature = cmd.signature;
            }
        }
        if (mOnChangeSignatureCB != null)
        {
            mOnChangeSignatureCB(cmd.ret, boss_info);
        }
    }
    #endregion
    #endregion
    /// <summary>
    /// Id lookup searches normal duplicates before random ones and returns the first match, or null
    /// when neither list has the id.
    /// </summary>
    MagicWeaponDuplicate GetMagicWeaponDuplicate(int duplicate_id)
    {
        foreach (var a in mNormalDuplicates)
        {
            if (a.mId == duplicate_id)
            {
                return a;
            }
        }

        foreach (var a in mRandDuplicates)
        {
            if (a.mId == duplicate_id)
            {
                return a;
            }
        }
        return null;
    }
    /// <summary>
    /// Matches on the magic weapon template that InitByConfig derived from the chip item's mParam1,
    /// not on the duplicate id. The first match wins, normal duplicates before random ones.
    /// </summary>
    public MagicWeaponDuplicate GetMagicWeaponDuplicateByMagicWeaponId(int magic_weapon_duplicate_id)
    {
        foreach (var a in mNormalDuplicates)
        {
            if (a.mMagicWeaponTemplate.mTemplateId == magic_weapon_duplicate_id)
            {
                return a;
            }
        }

        foreach (var a in mRandDuplicates)
        {
            if (a.mMagicWeaponTemplate.mTemplateId == magic_weapon_duplicate_id)
            {
                return a;
            }
        }
        return null;
    }
}
