/*
 * Keeps the client's view of the player's guild, plus a browse list for players who have none, and
 * moves guild requests and responses to and from the server. The constructor loads the level,
 * building, commodity and visit templates from a FactionConfig. Start looks up the user, common,
 * generals, arena and chat modules and registers 29 request/response pairs with their handlers, so
 * it must run before any send or handler touches those modules. Each handler applies its response
 * to the shared mFactionInfo, or to the browse list, and then calls an optional callback property
 * with the server's code. The dynamic-record and message-board queries are incremental: each sends
 * the newest timestamp seen so far, and the stored lists are trimmed to a fixed length.
 */
using UnityEngine;
using System;
using message;
using ProtoBuf;
using System.Collections.Generic;

public class FactionModule : GameModule, IFaction
{
    /// <summary>
    /// Stored values for id, name and position. The matching properties read them only while
    /// mFactionInfo is null; once guild info is loaded, the properties read from mFactionInfo
    /// instead.
    /// </summary>
    private int      factionId;
    private string   factionName;
    private FactionPosition factionPos;

    /// <summary>
    /// The config is read straight away, so the template getters work before Start. The interface
    /// fields used by the handlers stay null until Start runs.
    /// </summary>
    public FactionModule(GameModuleManager modmgr, GameConfigData config)
        : base(modmgr)
    {
        ReadConfig(config);
    }

    private void ReadConfig(GameConfigData config)
    {
        // Each call replaces mConfig with a new FactionConfig filled from the game config data.
        // GetFactionLevelTemplate and the template list getters read from it.
        mConfig = new FactionConfig();
        mConfig.Init(config);
    }

    FactionConfig mConfig;

    public override void UpdateModule()
    {
    }

    IUser mUserModule;
    ICommon mCommonModule;
    IGenerals mGeneralsModule;
    IArena mArenaModule;
    IChat mChatModule;
    /// <summary>
    /// Start looks up the collaborating modules first, then registers the handlers. Handlers such
    /// as CreateQueryFactionInfo and CreateFactionMemberInfo call mGeneralsModule and mUserModule,
    /// so no response must be processed before this runs.
    /// </summary>
    public override void Start()
    {
        mUserModule = GetModule<IUser>();
        mCommonModule = GetModule<ICommon>();
        mGeneralsModule = GetModule<IGenerals>();
        mArenaModule = GetModule<IArena>();
        mChatModule = GetModule<IChat>();

        // Each registration links a request type, its response type, a route name and the handler
        // that receives the response. Every Send method below builds one of these request types,
        // and the handler paired with it here consumes the reply.
        RegisterMessage(typeof(message.Guild_GetInfoRequest),   typeof(message.Guild_GetInfoResponse ),   "Guild.getGuildInfo",    ProcessQueryFactionInfoResponse);
        RegisterMessage(typeof(message.Guild_CreateRequest),    typeof(message.Guild_CreateResponse  ),   "Guild.createGuild",    ProcessCreateFactionResponse);
        RegisterMessage(typeof(message.Guild_GetByNameRequest), typeof(message.Guild_GetByNameResponse),  "Guild.getGuildByName", ProcessFindFactionByNameResponse);
        RegisterMessage(typeof(message.Guild_JoinApplyRequest), typeof(message.Guild_JoinApplyResponse),  "Guild.joinApply",      ProcessJoinApplyFactionResponse);
        RegisterMessage(typeof(message.Guild_GetHallInfoRequest), typeof(message.Guild_GetHallInfoResponse), "Guild.getGuildHall",   ProcessQueryFactionHallInfoResponse);
        RegisterMessage(typeof(message.Guild_GetMembersRequest ), typeof(message.Guild_GetMembersResponse ), "Guild.getGuildMembers", ProcessQueryFactionMemberInfoResponse);
        RegisterMessage(typeof(message.Guild_GetMemberFormationRequest), typeof(message.Guild_GetMemberFormationResponse), "Guild.getMemberFormation", ProcessQueryMemberDetailInfoResponse);
        RegisterMessage(typeof(message.Guild_SetViceChiefRequest ), typeof(message.Guild_SetViceChiefResponse ), "Guild.setViceChief" , ProcessSetViceLeaderResponse);
        RegisterMessage(typeof(message.Guild_UnsetViceChiefRequest), typeof(message.Guild_UnsetViceChiefResponse  ), "Guild.unsetViceChief" , ProcessUnsetViceLeaderResponse);
        RegisterMessage(typeof(message.Guild_KickOutRequest      ), typeof(message.Guild_KickOutResponse       ), "Guild.kickOutMember" , ProcessKickMemberResponse);
        RegisterMessage(typeof(message.Guild_QuitRequest         ), typeof(message.Guild_QuitResponse          ), "Guild.quitGuild"     , ProcessQuitFactionResponse);
        RegisterMessage(typeof(message.Guild_ChangeChiefRequest  ), typeof(message.Guild_ChangeChiefResponse   ), "Guild.changeChief"   , ProcessChangeFactionLeaderResponse);
        RegisterMessage(typeof(message.Guild_ReplaceChiefRequest ), typeof(message.Guild_ReplaceChiefResponse  ), "Guild.replaceChief"  , ProcessReplaceFactionLeaderResponse);
        RegisterMessage(typeof(message.Guild_ChangeNoticeRequest ), typeof(message.Guild_ChangeNoticeResponse  ), "Guild.changeNotice"  , ProcessChangeFactionNoticeResponse);
        RegisterMessage(typeof(message.Guild_ConstructRequest           ), typeof(message.Guild_ConstructResponse            ), "Guild.constructGuild"   , ProcessBuildFactionResponse);
        RegisterMessage(typeof(message.Guild_UpgradeBuildingRequest     ), typeof(message.Guild_UpgradeBuildingResponse      ), "Guild.upgradeBuilding"  , ProcessUpgradeFactionBuildResponse);
        RegisterMessage(typeof(message.Guild_GetJoinApplyRequest        ), typeof(message.Guild_GetJoinApplyResponse         ), "Guild.getJoinApply"     , ProcessGetJoinApplyResponse);
        RegisterMessage(typeof(message.Guild_ChangeRecruitmentRequest   ), typeof(message.Guild_ChangeRecruitmentResponse    ), "Guild.changeRecruitment"     , ProcessChangeRecruitmentResponse);
        RegisterMessage(typeof(message.Guild_OperateJoinApplyRequest    ), typeof(message.Guild_OperateJoinApplyResponse     ), "Guild.operateJoinApply"     , ProcessOperateJoinApplyResponse);
        RegisterMessage(typeof(message.Guild_GetWhatHappeningRequest    ), typeof(message.Guild_GetWhatHappeningResponse     ), "Guild.getWhatHappening"     , ProcessQueryFactiondynicInfoResponse);
        RegisterMessage(typeof(message.Guild_GetRankRequest             ), typeof(message.Guild_GetRankResponse              ), "Guild.getGuildRank"     , ProcessQueryFactionRankResponse);
        RegisterMessage(typeof(message.Guild_ChangeNameRequest          ), typeof(message.Guild_ChangeNameResponse           ), "Guild.changeGuildName"     , ProcessChangeFactionNameResponse);
        RegisterMessage(typeof(message.Guild_GetSpecialExchangeListRequest), typeof(message.Guild_GetSpecialExchangeListResponse), "Guild.getSpecialList", ProcessQueryFactionSpecialShopInfoResponse);
        RegisterMessage(typeof(message.Guild_GetNormalExchangeListRequest), typeof(message.Guild_GetNormalExchangeListResponse), "Guild.getNormalList", ProcessQueryFactionNormalShopInfoResponse);
        RegisterMessage(typeof(message.Guild_ExchangeRequest), typeof(message.Guild_ExchangeResponse), "Guild.exchangeCommodity", ProcessBuyShopInfoResponse);
        RegisterMessage(typeof(message.Guild_VisitGodInfoRequest), typeof(message.Guild_VisitGodInfoResponse), "Guild.getVisitInfo", ProcessQueryFactionRespectResponse);
        RegisterMessage(typeof(message.Guild_VisitGodRequest), typeof(message.Guild_VisitGodResponse), "Guild.visitGuild", ProcessRespectResponse);
        RegisterMessage(typeof(message.Guild_GetLeaveMessageRequest), typeof(message.Guild_GetLeaveMessageResponse), "Guild.getMessageBoard", ProcessQueryFactionLeaveMessageResponse);
        RegisterMessage(typeof(message.Guild_LeaveMessageRequest), typeof(message.Guild_LeaveMessageResponse), "Guild.leaveMessage", ProcessLeaveFactionMessageResponse);
    }

    /// <summary>
    /// This is the common exit path, used when a quit succeeds and when a guild-info response
    /// carries no guild. It drops the cached MyFactionInfo so the properties fall back to their
    /// stored values: id -1 and an empty name. mFactionPos is not reset, so it returns the last
    /// stored factionPos.
    /// </summary>
    public void OnLeaveFaction()
    {
        mFactionInfo = null;
        factionId = -1;
        factionName = "";

        // Clears the guild chat channel so messages from the old guild are not shown after
        // leaving.
        mChatModule.ClearFactionChannelMessage();

        // The push connection is re-established on every leave. ProcessQueryFactionInfoResponse
        // may call ReconnectPush again in the same pass when its restart flag is set.
        m_maingame.NetMgr.ReconnectPush();
    }

    /// <summary>
    /// While a guild is loaded, the id comes from mFactionInfo.mBaseInfo. Otherwise it returns the
    /// stored value: 0 at start, -1 after OnLeaveFaction, or whatever was assigned through the
    /// setter. The setter writes only the stored field and does not change a loaded mFactionInfo.
    /// </summary>
    public int mFactionId
    {
        get
        {
            if (mFactionInfo != null)
            {
                return mFactionInfo.mBaseInfo.mFactionId;
            }
            return factionId;
        }
        set
        {
            factionId = value;
        }
    }

    /// <summary>
    /// Same fallback rule as mFactionId. The name from the loaded guild wins, and the stored name
    /// is used only while mFactionInfo is null.
    /// </summary>
    public string mFactionName
    {
        get
        {
            if ( mFactionInfo != null )
            {
                return mFactionInfo.mBaseInfo.mFactionName;
            }
            return factionName;
        }
        set
        {
            factionName = value;
        }
    }

    /// <summary>
    /// The position from MyFactionInfo takes precedence. The setter changes only the stored value,
    /// which is read after mFactionInfo has been cleared.
    /// </summary>
    public FactionPosition mFactionPos
    {
        get
        {
            if (mFactionInfo != null)
            {
                return mFactionInfo.mPosition;
            }
            return factionPos;
        }
        set
        {
            factionPos = value;
        }
    }

    public bool IsInFaction()
    {
        // Any positive id counts as being in a guild. The -1 that OnLeaveFaction stores and the
        // initial 0 both mean no guild.
        if (mFactionInfo != null || mFactionId > 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Always reports the feature as open. The level needed to use it is given separately by
    /// GetOpenLevel.
    /// </summary>
    public bool IsOpen()
    {
        return true;
    }

    /// <summary>
    /// Reads the guild unlock level from the user module's const table and falls back to 30 when
    /// that entry is missing.
    /// </summary>
    public int GetOpenLevel()
    {
        ConstConfig lev = mUserModule.GetConstConfig(ConstType.CT_FactionLevel);
        if (lev != null)
        {
            return lev.mValue;
        }
        return 30;
    }
    /// <summary>
    /// The vice leader limit comes from const config, with 3 as the fallback when the entry is
    /// missing.
    /// </summary>
    public int GetFactionMaxViceLeaderCount()
    {
        ConstConfig lev = mUserModule.GetConstConfig(ConstType.CT_FactionMaxViceLeader);
        if (lev != null)
        {
            return lev.mValue;
        }
        return 3;
    }
    /// <summary>
    /// The creation cost is the mValue of the CT_FactionCreateNeedGold const entry, or 100 when
    /// that entry is missing.
    /// </summary>
    public int GetCreateFactionNeedGold()
    {
        ConstConfig lev = mUserModule.GetConstConfig(ConstType.CT_FactionCreateNeedGold);
        if (lev != null)
        {
            return lev.mValue;
        }
        return 100;
    }
    /// <summary>
    /// The rename cost comes from the same CT_FactionCreateNeedGold entry as the creation cost, but
    /// from its mValue1 field. The fallback is also 100.
    /// </summary>
    public int GetChangeFactionNameNeedGold()
    {
        ConstConfig lev = mUserModule.GetConstConfig(ConstType.CT_FactionCreateNeedGold);
        if (lev != null)
        {
            return lev.mValue1;
        }
        return 100;
    }

    /// <summary>
    /// Set only from the guild-info response when the player has no guild. The value is passed
    /// through from the server unchanged.
    /// </summary>
    public int mCanAddFactionTime { get; private set; }

    /// <summary>
    /// Null means no guild is loaded. It is created by the guild-info and create responses, and
    /// cleared by OnLeaveFaction. Most handlers below mutate this object in place.
    /// </summary>
    public MyFactionInfo mFactionInfo { get; private set; }
    /// <summary>
    /// Rebuilt only in the no-guild branch of the guild-info response. It stays null until that
    /// branch has run once, and SetHasApplyFaction iterates it.
    /// </summary>
    public List<QueryFactionInfo> mQueryFactionList { get; private set; }

    public FactionLevelTemplate GetFactionLevelTemplate(int lev)
    {
        return mConfig.GetFactionLevelTemplate(lev);
    }

    public List<FactionBuildTemplate> GetFactionBuildTemplate()
    {
        return mConfig.mFactionBuilds;
    }

    public List<FactionNormalCommodityTemplate> GetFactionNormalCommoditys()
    {
        return mConfig.mNormalCommoditys;
    }

    public List<FactionRespectRewardTemplate> GetFactionRespectRewards()
    {
        return mConfig.mFactionRespect;
    }

    /// <summary>
    /// The request carries no fields. The reply decides between the in-guild state and the
    /// browse-for-guilds state.
    /// </summary>
    public void SendQueryFactionInfoRequest()
    {
        message.Guild_GetInfoRequest req = new message.Guild_GetInfoRequest();
        SendRequest(req);
    }

    /// <summary>
    /// The response either fills mFactionInfo (info present) or switches to the browse state (info
    /// absent). Either way, it asks for a push reconnect when guild membership has changed.
    /// </summary>
    void ProcessQueryFactionInfoResponse( int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Guild_GetInfoResponse res = retMsg as message.Guild_GetInfoResponse;

        // The restart flag is set when the guild id changes, so the push connection can be rebuilt
        // after both branches have run.
        bool restart = false;
        if (res.ret == (int)Common_ErrorCode.SUCCESS)
        {
            if (res.info != null)
            {
                // This comparison reads mFactionId before mFactionInfo is replaced below, so it
                // sees the old guild. For example, a stored id of -1 and a server id of 12 sets
                // restart, as does a switch from guild 7 to guild 12.
                if ( mFactionId != res.info.base_info.guild_id )
                {
                    restart = true;
                }

                // A new MyFactionInfo is built only when there is none yet or the guild id
                // differs. Otherwise the existing object is kept, so its member, shop, dynamic and
                // message data survive a refresh.
                if (mFactionInfo == null || mFactionInfo.mBaseInfo.mFactionId != res.info.base_info.guild_id)
                {
                    FactionBaseInfo info = CreateFactionBaseInfo(res.info.base_info);
                    mFactionInfo = new MyFactionInfo(info, mUserModule);
                }
                else
                {
                    // For the same guild, only the base fields sent here are overwritten: name,
                    // level, notice and member count.
                    mFactionInfo.mBaseInfo.mFactionName = res.info.base_info.guild_name;
                    mFactionInfo.mBaseInfo.mFactionLevel = res.info.base_info.guild_level;
                    mFactionInfo.mBaseInfo.mPublishInfo = res.info.base_info.guild_notice;
                    mFactionInfo.mBaseInfo.mCurMemberCount = res.info.base_info.member_count;
                }
                mFactionInfo.mFactionbuilding = (int)res.info.guild_build_value;
                mFactionInfo.mPosition = (FactionPosition)res.info.pos;
                mFactionInfo.mRemainContribute = res.info.self_construct_value;

                // Building levels are applied after base info is set. The hall building entry
                // overwrites mFactionLevel, which was just copied from guild_level.
                foreach (message.Guild_Building buildInfo in res.info.buildings)
                {
                    SetBuildLevel(buildInfo.building_type, buildInfo.building_level);
                }
            }
            else
            {
                // A positive id means the client still believed it was in a guild, so the push
                // connection must be restarted.
                if (mFactionId > 0)
                {
                    restart = true;
                }

                // OnLeaveFaction runs even when the client had no guild, so id becomes -1 and the
                // guild chat channel is cleared on every no-guild reply.
                OnLeaveFaction();
                mCanAddFactionTime = res.can_apply_faction_time;
                // The browse list is rebuilt from scratch on each no-guild reply. Previous entries
                // and their mHasApply flags are discarded.
                mQueryFactionList = new List<QueryFactionInfo>();
                foreach (message.Guild_Listinfo info in res.info_list)
                {
                    QueryFactionInfo queryInfo = CreateQueryFactionInfo(info);
                    mQueryFactionList.Add(queryInfo);
                }


                // This must follow the rebuild above, because SetHasApplyFaction looks through
                // mQueryFactionList. Passing false marks each listed guild as already applied to.
                // Ids that are not in the list are ignored.
                foreach (int faction_id in res.applys)
                {
                    SetHasApplyFaction(faction_id, false);
                }
            }
        }

        // The reconnect runs after both branches. On the no-guild branch with a positive old id,
        // OnLeaveFaction has already called ReconnectPush once, so it runs twice.
        if (restart)
        {
            m_maingame.NetMgr.ReconnectPush();
        }

        // The callback receives res.ret whether or not the call succeeded, and whichever branch
        // ran.
        if (mOnQueryFactionInfoCb != null)
        {
            mOnQueryFactionInfoCb((int)res.ret);
        }
    }

    /// <summary>
    /// Maps a server building type to the matching level field on mFactionInfo. The hall level
    /// doubles as the guild level. Unknown types are logged and change nothing. It expects
    /// mFactionInfo to be non-null.
    /// </summary>
    void SetBuildLevel( int type, int lev )
    {
        if (type == (int)FactionBuildType.FBT_Hall)
        {
            mFactionInfo.mBaseInfo.mFactionLevel = lev;
        }
        else if (type == (int)FactionBuildType.FBT_Shop)
        {
            mFactionInfo.mShopLevel = lev;
        }
        else if (type == (int)FactionBuildType.FBT_Respect)
        {
            mFactionInfo.mRespectLevel = lev;
        }
        else if (type == (int)FactionBuildType.FBT_Virtual)
        {
            mFactionInfo.mVirtualLevel = lev;
        }
        else
        {
            LogWrapper.LogError("unknow faction build type : " + type);
        }
    }

    /// <summary>
    /// Sets mHasApply on every browse entry with the given id: false when cancel is true, true
    /// otherwise.
    /// </summary>
    void SetHasApplyFaction(int faction_id, bool cancel)
    {
        foreach (QueryFactionInfo query in mQueryFactionList)
        {
            if (query.mBaseInfo.mFactionId == faction_id)
            {
                if (cancel)
                {
                    query.mHasApply = false;
                }
                else
                {
                    query.mHasApply = true;
                }
               
            }
        }
    }

    /// <summary>
    /// Builds the shared base record. The member count is assigned after construction.
    /// </summary>
    FactionBaseInfo CreateFactionBaseInfo(message.Guild_Base_info info)
    {
        FactionBaseInfo baseInfo = new FactionBaseInfo(this, info.guild_id, info.guild_name, (int)info.guild_level, info.guild_notice);
        baseInfo.mCurMemberCount = info.member_count;
        return baseInfo;
    }

    /// <summary>
    /// Wraps the base info with leader and ranking data. The leader's general template is resolved
    /// through mGeneralsModule by chief_mid.
    /// </summary>
    QueryFactionInfo CreateQueryFactionInfo(message.Guild_Listinfo info)
    {
        FactionBaseInfo baseInfo = CreateFactionBaseInfo(info.base_info);
        QueryFactionInfo queryInfo = new QueryFactionInfo(baseInfo);
        queryInfo.mLeaderLevel = info.chief_level;
        queryInfo.mLeaderTemplate = mGeneralsModule.GetGeneralsTemplate(info.chief_mid);
        queryInfo.mName = info.chief_name;
        queryInfo.mRank = info.rank;
        queryInfo.mTotalPower = info.guild_power;
        queryInfo.mLeaderVipLevel = (int)info.chief_vip;
        return queryInfo;
    }

    public OnQueryFactionInfoCb mOnQueryFactionInfoCb { get; set; }

    /// <summary>
    /// The name is sent as given. The response carries any rejection as res.ret.
    /// </summary>
    public void SendCreateFactionRequest(string name)
    {
        message.Guild_CreateRequest req = new message.Guild_CreateRequest();
        req.guild_name = name;
        SendRequest(req);
    }

    /// <summary>
    /// On success the new guild becomes the loaded guild and the gold balance is updated. Unlike
    /// the guild-info handler, this does not set the restart flag or call ReconnectPush.
    /// </summary>
    void ProcessCreateFactionResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Guild_CreateResponse res = retMsg as message.Guild_CreateResponse;
        if (res.ret == (int)Common_ErrorCode.SUCCESS )
        {
            if ( mFactionInfo == null || mFactionInfo.mBaseInfo.mFactionId != res.info.base_info.guild_id)
            {
                FactionBaseInfo info = CreateFactionBaseInfo(res.info.base_info);
                mFactionInfo = new MyFactionInfo(info, mUserModule);
            }

            mFactionInfo.mFactionbuilding = (int)res.info.guild_build_value;
            mFactionInfo.mPosition = (FactionPosition)res.info.pos;
            mFactionInfo.mRemainContribute = res.info.self_construct_value;
            // After creation, the diamond balance is set to the server-reported remaining gold,
            // rather than having the cost subtracted locally.
            mUserModule.SetCurrency(CurrencyType.CT_Diamond, res.left_gold);

            foreach (message.Guild_Building buildInfo in res.info.buildings)
            {
                SetBuildLevel(buildInfo.building_type, buildInfo.building_level);
            }
        }

        if (mOnCreateFactionCb != null)
        {
            mOnCreateFactionCb((int)res.ret);
        }
    }

    public OnCreateFactionCb mOnCreateFactionCb { get; set; }

    /// <summary>
    /// The search is done by guild name. ProcessFindFactionByNameResponse receives the result.
    /// </summary>
    public void SendFindFactionByNameRequest(string name)
    {
        message.Guild_GetByNameRequest req = new message.Guild_GetByNameRequest();
        req.name = name;
        SendRequest(req);
    }

    /// <summary>
    /// The found guild is not added to mQueryFactionList. It is handed only to the callback, and it
    /// is null when ret is not SUCCESS.
    /// </summary>
    void ProcessFindFactionByNameResponse( int retCode, ProtoBuf.IExtensible retMsg )
    {
        message.Guild_GetByNameResponse res = retMsg as message.Guild_GetByNameResponse;
        QueryFactionInfo info = null;
        if (res.ret == (int)Common_ErrorCode.SUCCESS)
        {
            info = CreateQueryFactionInfo(res.info);
        }
        if (mOnFindFactionByNameCb != null)
        {
            mOnFindFactionByNameCb((int)res.ret, info);
        }
    }

    public OnFindFactionByNameCb mOnFindFactionByNameCb { get; set; }

    /// <summary>
    /// apply is forwarded as-is. The response handler treats an echoed apply of 0 as cancelling the
    /// application and any other value as applying.
    /// </summary>
    public void SendJoinApplyFactionRequest(int faction_id, int apply)
    {
        message.Guild_JoinApplyRequest req = new message.Guild_JoinApplyRequest();
        req.guild_id = faction_id;
        req.apply = apply;
        SendRequest(req);
    }

    /// <summary>
    /// The flag is updated for the guild id echoed by the server, not for the id in the request.
    /// </summary>
    void ProcessJoinApplyFactionResponse( int retCode, ProtoBuf.IExtensible retMsg )
    {
        message.Guild_JoinApplyResponse res = retMsg as message.Guild_JoinApplyResponse;
        if (res.ret == (int)Common_ErrorCode.SUCCESS)
        {
            // apply 0 calls SetHasApplyFaction with cancel=true, which clears mHasApply. For
            // example, apply 0 for guild 5 clears the flag, and apply 1 for guild 5 sets it.
            if (res.apply == 0)
            {
                SetHasApplyFaction( res.guild_id, true);
            }
            else
            {
                SetHasApplyFaction(res.guild_id, false);
            }
        }
        if (mOnJoinApplyFactionCb != null)
        {
            mOnJoinApplyFactionCb((int)res.ret);
        }
    }

    public OnJoinApplyFactionCb mOnJoinApplyFactionCb { get; set; }

    /// <summary>
    /// The request carries no fields. The reply refreshes position, recent contributions, buildable
    /// levels, building value and the pending-application flag.
    /// </summary>
    public void SendQueryFactionHallInfoRequest()
    {
        message.Guild_GetHallInfoRequest req = new message.Guild_GetHallInfoRequest();
        SendRequest(req);
    }

    /// <summary>
    /// All updates are skipped when no guild is loaded, but the callback still fires with the
    /// server's code.
    /// </summary>
    void ProcessQueryFactionHallInfoResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Guild_GetHallInfoResponse res = retMsg as message.Guild_GetHallInfoResponse;
        if (res.ret == (int)Common_ErrorCode.SUCCESS && mFactionInfo != null)
        {
            mFactionInfo.mPosition = (FactionPosition)res.pos;

            mFactionInfo.mHall.mMemberContribute.Clear();
            // The contribution list is cleared and refilled by walking last_infos from the last
            // entry to the first. The order in which AddMemberContribute receives them is the
            // reverse of the server list.
            for (int i = res.last_infos.Count - 1; i >= 0; i-- )
            {
                message.Guild_ConstructInfo info = res.last_infos[(int)i];
                mFactionInfo.mHall.AddMemberContribute( CreateFactionMemberContributeInfo( info ) );
            }

            // For each level the server reports as constructable, only the first build entry with
            // that template level gets mHasBuild set to false. Entries for levels not listed keep
            // their current flag.
            foreach( int lev in res.can_construct )
            {
                foreach( FactionBuildInfo buildInfo in mFactionInfo.mHall.mFactionBuildInfos )
                {
                    if (buildInfo.mTemplate.mBuildLevel == lev)
                    {
                        buildInfo.mHasBuild = false;
                        break;
                    }
                }
            }
            mFactionInfo.mFactionbuilding = (int)res.guild_build_value;

            // The server sends 1 when there are pending join applications. Any other value counts
            // as none.
            mFactionInfo.mHall.mHasApplyInfo = (res.has_join_apply == 1 ? true : false);
        }
        if (mOnQueryFactionHallInfoCb != null)
        {
            mOnQueryFactionHallInfoCb((int)res.ret);
        }
    }

    /// <summary>
    /// Pairs the contributor's general template with their name and construct value for the hall's
    /// contribution list.
    /// </summary>
    FactionMemberContributeInfo CreateFactionMemberContributeInfo(message.Guild_ConstructInfo info)
    {
        GeneralsTemplate general = mGeneralsModule.GetGeneralsTemplate((int)info.template_id);
        FactionMemberContributeInfo memberInfo = new FactionMemberContributeInfo(general, info.member_name, (int)info.construct_value);
        return memberInfo;
    }

    public OnQueryFactionHallInfoCb mOnQueryFactionHallInfoCb { get; set; }

    /// <summary>
    /// The request carries no fields. The reply replaces the full member list of the loaded guild.
    /// </summary>
    public void SendQueryFactionMemberInfoRequest()
    {
        message.Guild_GetMembersRequest req = new message.Guild_GetMembersRequest();
        SendRequest(req);
    }

    /// <summary>
    /// The member list is rebuilt from scratch. The player's own entry comes from local user data
    /// and is added first, followed by the other members the server sends.
    /// </summary>
    void ProcessQueryFactionMemberInfoResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Guild_GetMembersResponse res = retMsg as message.Guild_GetMembersResponse;
        if (res.ret == (int)Common_ErrorCode.SUCCESS && mFactionInfo != null )
        {
            mFactionInfo.mPosition = (FactionPosition)res.pos;

            mFactionInfo.mHall.ClearMembers();

            // The player's own row uses the position, arena rank, contribution and last
            // contribution time from the response. Name, level, VIP, power and main general are
            // taken from the user module.
            mFactionInfo.mHall.AddMembers( CreateSelfFactionMemberInfo((int)res.pos, (int)res.arena_rank, (int)res.contribution, (int)res.last_con_time) );

            foreach( message.Guild_MemberInfo info in res.members )
            {
                mFactionInfo.mHall.AddMembers( CreateFactionMemberInfo(info) );
            }

            // Sorting follows all additions. The member count is then taken from the hall list,
            // which includes the player's own entry.
            mFactionInfo.mHall.SortMemberContributeRank();

            mFactionInfo.mBaseInfo.mCurMemberCount = mFactionInfo.mHall.mMemberInfos.Count; 
        }
        if (mOnQueryFactionMemberInfoCb != null)
        {
            mOnQueryFactionMemberInfoCb((int)res.ret);
        }
    }

    /// <summary>
    /// Converts one server member record. is_friend counts as true only when it equals 1.
    /// </summary>
    FactionMemberInfo CreateFactionMemberInfo(message.Guild_MemberInfo info)
    {
        FactionMemberInfo memberInfo = new FactionMemberInfo(info.id);
        memberInfo.mPosition = (FactionPosition)info.pos;
        memberInfo.mName = info.name;
        memberInfo.mMainTemplate = mGeneralsModule.GetGeneralsTemplate(info.mid);
        memberInfo.mLevel = (int)info.level;
        memberInfo.mVipLevel = (int)info.vip_level;
        memberInfo.mPower = (int)info.power;
        memberInfo.mArenaRank = (int)info.arena_rank;
        memberInfo.mHistoryContribute = (int)info.contribution;
        memberInfo.mLastContirbuteTime = (int)info.last_con_time;
        memberInfo.mLastOperateTime = (int)info.last_operate_time;
        memberInfo.mIsFriend = (info.is_friend == 1 ? true : false);
        return memberInfo;
    }

    /// <summary>
    /// Builds the player's own member row without a server record. mIsFriend is fixed to false, and
    /// mLastOperateTime is left unset.
    /// </summary>
    FactionMemberInfo CreateSelfFactionMemberInfo( int pos, int rank, int contribute, int last_contribute_time )
    {
        FactionMemberInfo memberInfo = new FactionMemberInfo( mUserModule.mUserInfo.mId );
        memberInfo.mPosition = (FactionPosition)pos;
        memberInfo.mName = mUserModule.mUserInfo.mName;
        memberInfo.mMainTemplate = mUserModule.mUserInfo.mMainGeneralsCard.mTemplate;
        memberInfo.mLevel = mUserModule.mUserInfo.mLevel;
        memberInfo.mVipLevel = mUserModule.mUserInfo.mVipLevel;
        memberInfo.mPower = mUserModule.GetPower();
        memberInfo.mArenaRank = rank;
        memberInfo.mHistoryContribute = contribute;
        memberInfo.mLastContirbuteTime = last_contribute_time;
        memberInfo.mIsFriend = false;
        return memberInfo;
    }

    public OnQueryFactionMemberInfoCb mOnQueryFactionMemberInfoCb { get; set; }

    /// <summary>
    /// A cached profile for this id skips the network. The callback then fires synchronously with
    /// code 0, before this method returns. Otherwise the reply arrives later through
    /// ProcessQueryMemberDetailInfoResponse.
    /// </summary>
    public void SendQueryMemberDetailInfoRequest(long id)
    {
        PvpTargetUserInfo userInfo =  mCommonModule.GetCachePlayerInfo(id);
        if (userInfo == null)
        {
            message.Guild_GetMemberFormationRequest req = new message.Guild_GetMemberFormationRequest();
            req.member_id = id;
            SendRequest(req);
        }
        else
        {
            if (mOnQueryPlayerDetailInfoCb != null)
            {
                mOnQueryPlayerDetailInfoCb(0, userInfo);
            }
        }
    }

    /// <summary>
    /// On success the arena module builds the profile and it is cached under its mUserId, so the
    /// next request for that player is served from the cache.
    /// </summary>
    void ProcessQueryMemberDetailInfoResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Guild_GetMemberFormationResponse res = retMsg as message.Guild_GetMemberFormationResponse;
        PvpTargetUserInfo userInfo = null;
        if (res.ret == (int)Common_ErrorCode.SUCCESS)
        {
            userInfo = mArenaModule.CreateOtherPlayer(res.info);
            mCommonModule.SetCachePlayerInfo(userInfo.mUserId, userInfo);
        }
        if (mOnQueryPlayerDetailInfoCb != null)
        {
            mOnQueryPlayerDetailInfoCb((int)res.ret, userInfo);
        }
    }

    public OnQueryUserDetialInfoCB mOnQueryPlayerDetailInfoCb { get; set; }

    public void SendSetViceLeaderRequest(long user_id)
    {
        message.Guild_SetViceChiefRequest req = new message.Guild_SetViceChiefRequest();
        req.target_id = user_id;
        SendRequest(req);
    }

    /// <summary>
    /// On success the target's row is promoted to vice leader if present. ERR_NEW_GUILD_MEMBER_LIST
    /// instead removes the target from the hall list. This handler expects mFactionInfo and its
    /// hall to exist.
    /// </summary>
    void ProcessSetViceLeaderResponse( int retCode, ProtoBuf.IExtensible retMsg )
    {
        message.Guild_SetViceChiefResponse res = retMsg as message.Guild_SetViceChiefResponse;
        if (res.ret == (int)Common_ErrorCode.SUCCESS)
        {
            FactionMemberInfo member = mFactionInfo.mHall.GetFactionMemberInfo(res.target_id);
            if (member != null)
            {
                member.mPosition = FactionPosition.FP_ViceLeader;
            }
        }
        else if (res.ret == (int)Common_ErrorCode.ERR_NEW_GUILD_MEMBER_LIST)
        {
            // The member count is not recalculated here, unlike the kick handler.
            mFactionInfo.mHall.RemoveMember(res.target_id);
        }

        if (mOnSetViceLeaderCb != null)
        {
            mOnSetViceLeaderCb((int)res.ret);
        }
    }

    public OnSetViceLeaderCb mOnSetViceLeaderCb { get; set; }

    /// <summary>
    /// Mirrors SendSetViceLeaderRequest: it takes the target's user id, and
    /// ProcessUnsetViceLeaderResponse handles the reply.
    /// </summary>
    public void SendUnsetViceLeaderRequest(long user_id)
    {
        message.Guild_UnsetViceChiefRequest req = new message.Guild_UnsetViceChiefRequest();
        req.target_id = user_id;
        SendRequest(req);
    }

    /// <summary>
    /// On success the target is demoted to FP_Normal if present. ERR_NEW_GUILD_MEMBER_LIST removes
    /// the target from the hall list, as in the set-vice handler.
    /// </summary>
    void ProcessUnsetViceLeaderResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Guild_UnsetViceChiefResponse res = retMsg as message.Guild_UnsetViceChiefResponse;
        if (res.ret == (int)Common_ErrorCode.SUCCESS)
        {
            FactionMemberInfo member = mFactionInfo.mHall.GetFactionMemberInfo(res.target_id);
            if (member != null)
            {
                member.mPosition = FactionPosition.FP_Normal;
            }
        }
        else if (res.ret == (int)Common_ErrorCode.ERR_NEW_GUILD_MEMBER_LIST)
        {
            mFactionInfo.mHall.RemoveMember(res.target_id);
        }
        if (mOnUnsetViceLeaderCb != null)
        {
            mOnUnsetViceLeaderCb((int)res.ret);
        }
    }

    public OnUnsetViceLeaderCb mOnUnsetViceLeaderCb { get; set; }

    /// <summary>
    /// Takes the target's user id. ProcessKickMemberResponse receives the reply.
    /// </summary>
    public void SendKickMemberRequest(long user_id)
    {
        message.Guild_KickOutRequest req = new message.Guild_KickOutRequest();
        req.target_id = user_id;
        SendRequest(req);
    }

    /// <summary>
    /// Both success and ERR_NEW_GUILD_MEMBER_LIST remove the target and reset mCurMemberCount to
    /// the hall list size. For example, 20 rows minus the kicked one gives 19.
    /// </summary>
    void ProcessKickMemberResponse( int retCode, ProtoBuf.IExtensible retMsg )
    {
        message.Guild_KickOutResponse res = retMsg as message.Guild_KickOutResponse;
        if (res.ret == (int)Common_ErrorCode.SUCCESS)
        {
            mFactionInfo.mHall.RemoveMember(res.target_id);
            mFactionInfo.mBaseInfo.mCurMemberCount = mFactionInfo.mHall.mMemberInfos.Count;
        }
        else if (res.ret == (int)Common_ErrorCode.ERR_NEW_GUILD_MEMBER_LIST)
        {
            mFactionInfo.mHall.RemoveMember(res.target_id);
            mFactionInfo.mBaseInfo.mCurMemberCount = mFactionInfo.mHall.mMemberInfos.Count;
        }
        if (mOnKickMemberCb != null)
        {
            mOnKickMemberCb((int)res.ret);
        }
    }

    public OnKickMemberCb mOnKickMemberCb { get; set; }

    public void SendQuitFactionRequest()
    {
        message.Guild_QuitRequest req = new message.Guild_QuitRequest();
        SendRequest(req);
    }

    /// <summary>
    /// Only a successful quit clears the local guild through OnLeaveFaction. A failed quit leaves
    /// all state unchanged.
    /// </summary>
    void ProcessQuitFactionResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Guild_QuitResponse res = retMsg as message.Guild_QuitResponse;
        if (res.ret == (int)Common_ErrorCode.SUCCESS)
        {
            OnLeaveFaction();
        }
        if (mOnQuitFactionCb != null)
        {
            mOnQuitFactionCb((int)res.ret);
        }
    }

    public OnQuitFactionCb mOnQuitFactionCb { get; set; }

    /// <summary>
    /// Takes the id of the member who should become leader. ProcessChangeFactionLeaderResponse
    /// receives the reply.
    /// </summary>
    public void SendChangeFactionLeaderRequest(long target_id)
    {
        message.Guild_ChangeChiefRequest req = new message.Guild_ChangeChiefRequest();
        req.target_id = target_id;
        SendRequest(req);
    }

    /// <summary>
    /// Hands leadership to the target. The player's own position becomes FP_Normal, both in
    /// mFactionInfo and in the player's own hall row, and the target row becomes FP_Leader. The
    /// order matters: the own row copies mFactionInfo.mPosition after it has been updated.
    /// </summary>
    void ProcessChangeFactionLeaderResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Guild_ChangeChiefResponse res = retMsg as message.Guild_ChangeChiefResponse;
        if (res.ret == (int)Common_ErrorCode.SUCCESS)
        {
            mFactionInfo.mPosition = FactionPosition.FP_Normal;
            FactionMemberInfo member = mFactionInfo.mHall.GetFactionMemberInfo(mUserModule.mUserInfo.mId);
            if (member != null)
            {
                member.mPosition = mFactionInfo.mPosition;
            }
            FactionMemberInfo targetMember = mFactionInfo.mHall.GetFactionMemberInfo(res.target_id);
            if (targetMember != null)
            {
                targetMember.mPosition = FactionPosition.FP_Leader;   
            }
        }
        
        if (mOnChangeFactionLeaderCb != null)
        {
            mOnChangeFactionLeaderCb((int)res.ret);
        }
    }

    public OnChangeFactionLeaderCb mOnChangeFactionLeaderCb { get; set; }

    /// <summary>
    /// Takes the id of the current leader to be replaced. ProcessReplaceFactionLeaderResponse
    /// receives the reply.
    /// </summary>
    public void SendReplaceFactionLeaderRequest(long leader_id)
    {
        message.Guild_ReplaceChiefRequest req = new message.Guild_ReplaceChiefRequest();
        req.target_id = leader_id;
        SendRequest(req);
    }

    /// <summary>
    /// The inverse of a handover. The player becomes FP_Leader in mFactionInfo and in their own
    /// row, and the replaced leader's row drops to FP_Normal when it is present.
    /// </summary>
    void ProcessReplaceFactionLeaderResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Guild_ReplaceChiefResponse res = retMsg as message.Guild_ReplaceChiefResponse;
        if (res.ret == (int)Common_ErrorCode.SUCCESS)
        {
            mFactionInfo.mPosition = FactionPosition.FP_Leader;
            FactionMemberInfo member = mFactionInfo.mHall.GetFactionMemberInfo(mUserModule.mUserInfo.mId);
            if (member != null)
            {
                member.mPosition = mFactionInfo.mPosition;
            }

            FactionMemberInfo targetMember = mFactionInfo.mHall.GetFactionMemberInfo(res.target_id);
            if (targetMember != null)
            {
                targetMember.mPosition = FactionPosition.FP_Normal;
            }
        }
        if (mOnReplaceFactionLeaderCb != null)
        {
            mOnReplaceFactionLeaderCb((int)res.ret);
        }
    }

    public OnReplaceFactionLeaderCb mOnReplaceFactionLeaderCb { get; set; }

    public void SendChangeFactionNoticeRequest(string notice)
    {
        message.Guild_ChangeNoticeRequest req = new message.Guild_ChangeNoticeRequest();
        req.new_notice = notice;
        SendRequest(req);
    }

    /// <summary>
    /// Only a successful reply updates the notice, and it uses the text the server echoes back.
    /// </summary>
    void ProcessChangeFactionNoticeResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Guild_ChangeNoticeResponse res = retMsg as message.Guild_ChangeNoticeResponse;
        if (res.ret == (int)Common_ErrorCode.SUCCESS)
        {
            mFactionInfo.mBaseInfo.mPublishInfo = res.new_notice;
        }
        if (mOnChangeFactionNoticeCb != null)
        {
            mOnChangeFactionNoticeCb((int)res.ret);
        }
    }

    public OnChangeFactionNoticeCb mOnChangeFactionNoticeCb { get; set; }

    /// <summary>
    /// The argument is sent as construct_type. The response's construct_type is matched against
    /// build template levels to mark which one was done.
    /// </summary>
    public void SendBuildFactionRequest(int build_lev)
    {
        message.Guild_ConstructRequest req = new message.Guild_ConstructRequest();
        req.construct_type = build_lev;
        SendRequest(req);
    }

    /// <summary>
    /// The balances are applied before the result check, so gold and silver are refreshed even when
    /// the construction fails.
    /// </summary>
    void ProcessBuildFactionResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Guild_ConstructResponse res = retMsg as message.Guild_ConstructResponse;
        mUserModule.SetCurrency(CurrencyType.CT_Diamond, res.left_gold);
        mUserModule.SetCurrency(CurrencyType.CT_Money, res.left_silver);
        if (res.ret == (int)Common_ErrorCode.SUCCESS)
        {
            if (mFactionInfo != null)
            {
                // The building value gained by this construction is the new total minus the old
                // one. For example, 1200 before and 1250 after gives a diff of 50, which is
                // recorded below as the player's own contribution.
                int diff = (int)res.guild_construct - mFactionInfo.mFactionbuilding;
                mFactionInfo.mFactionbuilding = (int)res.guild_construct;
                mFactionInfo.mRemainContribute = (int)res.self_construct;

                // Unlike the hall-info handler, this loop does not stop at the first match. Every
                // build entry at the matching level is marked as built.
                foreach( FactionBuildInfo info in mFactionInfo.mHall.mFactionBuildInfos )
                {
                    if (info.mTemplate.mBuildLevel == res.construct_type)
                    {
                        info.mHasBuild = true;
                    }
                }

                // The player's own contribution row is built from local user data and the computed
                // diff, rather than taken from the server.
                FactionMemberContributeInfo memberContribute = new FactionMemberContributeInfo(
                    mUserModule.mUserInfo.mMainGeneralsCard.mTemplate,
                    mUserModule.mUserInfo.mName,
                    (int)diff );
                mFactionInfo.mHall.AddMemberContribute(memberContribute);

            }
        }
        if (mOnBuildFactionCb != null)
        {
            mOnBuildFactionCb((int)res.ret);
        }
    }

    public OnBuildFactionCb mOnBuildFactionCb { get; set; }
    
    public void SendUpgradeFactionBuildRequest(FactionBuildType type)
    {
        message.Guild_UpgradeBuildingRequest req = new message.Guild_UpgradeBuildingRequest();
        req.building_type = (int)type;
        SendRequest(req);
    }

    /// <summary>
    /// On success the new building value is stored, and SetBuildLevel updates the level field for
    /// that building type. Upgrading the hall also raises the guild level.
    /// </summary>
    void ProcessUpgradeFactionBuildResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Guild_UpgradeBuildingResponse res = retMsg as message.Guild_UpgradeBuildingResponse;
        if (res.ret == (int)Common_ErrorCode.SUCCESS)
        {
            if (mFactionInfo != null)
            {
                mFactionInfo.mFactionbuilding = (int)res.guild_construct;
                SetBuildLevel( res.building_type, res.new_level );
            }
        }
        if (mOnUpgradeFactionBuildCb != null)
        {
            mOnUpgradeFactionBuildCb((int)res.ret);
        }
    }

    public OnUpgradeFactionBuildCb mOnUpgradeFactionBuildCb { get; set; }
    
    /// <summary>
    /// The request carries no fields. ProcessGetJoinApplyResponse refreshes the recruitment flag
    /// and the pending application list.
    /// </summary>
    public void SendGetJoinApplyRequest()
    {
        message.Guild_GetJoinApplyRequest req = new message.Guild_GetJoinApplyRequest();
        SendRequest(req);
    }

    /// <summary>
    /// Refreshes the recruitment state and replaces the pending application list wholesale.
    /// </summary>
    void ProcessGetJoinApplyResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Guild_GetJoinApplyResponse res = retMsg as message.Guild_GetJoinApplyResponse;
        if (res.ret == (int)Common_ErrorCode.SUCCESS && mFactionInfo != null)
        {
            // A recruitment value of 0 means applications are stopped. This matches
            // SendChangeRecruitmentRequest, which sends 0 when stop is true.
            mFactionInfo.mHall.mHasStopApply = (res.recruitment == 0 ? true : false);
            mFactionInfo.mHall.mApplays.Clear();
            foreach (message.Guild_JoinApply info in res.applys)
            {
                mFactionInfo.mHall.AddApplays(CreateFactionApplyInfo(info));
            }
        }
        if (mOnGetJoinApplyCb != null)
        {
            mOnGetJoinApplyCb((int)res.ret);
        }
    }

    /// <summary>
    /// Builds one application entry, resolving the applicant's general template by mid.
    /// </summary>
    FactionApplyInfo CreateFactionApplyInfo(message.Guild_JoinApply info)
    {
        GeneralsTemplate general = mGeneralsModule.GetGeneralsTemplate((int)info.mid);
        FactionApplyInfo applyInfo = new FactionApplyInfo(info.id, general, info.name, info.level, (int)info.apply_time, (int)info.arena_rank, (int)info.power, (int)info.vip_level );
        return applyInfo;
    }

    public OnGetJoinApplyCb mOnGetJoinApplyCb { get; set; }

    public void SendChangeRecruitmentRequest(bool stop)
    {
        message.Guild_ChangeRecruitmentRequest req = new message.Guild_ChangeRecruitmentRequest();
        req.recruitment = (stop == true ? 0 : 1);
        SendRequest(req);
    }

    /// <summary>
    /// On success, only the server's echoed recruitment value updates mHasStopApply. The value
    /// requested is not used.
    /// </summary>
    void ProcessChangeRecruitmentResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Guild_ChangeRecruitmentResponse res = retMsg as message.Guild_ChangeRecruitmentResponse;
        if (res.ret == (int)Common_ErrorCode.SUCCESS && mFactionInfo != null)
        {
            mFactionInfo.mHall.mHasStopApply = (res.recruitment == 0 ? true : false);
        }
        if (mOnChangeRecruitmentCb != null)
        {
            mOnChangeRecruitmentCb((int)res.ret);
        }
    }

    public OnChangeRecruitmentCb mOnChangeRecruitmentCb { get; set; }

    /// <summary>
    /// is_agree is sent as 1 or 0.
    /// </summary>
    public void SendOperateJoinApplyRequest(bool is_agree, long user_id)
    {
        message.Guild_OperateJoinApplyRequest req = new message.Guild_OperateJoinApplyRequest();
        req.target_id = user_id;
        req.is_agree = (is_agree ? 1 : 0);
        SendRequest(req);
    }

    /// <summary>
    /// On success the application is always removed. When the server also returns a member record,
    /// that member is added, the list is re-sorted and the count is increased by one.
    /// </summary>
    void ProcessOperateJoinApplyResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Guild_OperateJoinApplyResponse res = retMsg as message.Guild_OperateJoinApplyResponse;
        if (res.ret == (int)Common_ErrorCode.SUCCESS)
        {
            if (mFactionInfo != null)
            {
                // A null member occurs when no member record comes back, for example on a
                // rejection. Only the application is dropped.
                if (res.member == null)
                {
                    mFactionInfo.mHall.RemoveApplays(res.target_id);
                }
                else
                {
                    mFactionInfo.mHall.RemoveApplays(res.target_id);
                    mFactionInfo.mHall.AddMembers(CreateFactionMemberInfo(res.member));
                    mFactionInfo.mHall.SortMemberContributeRank();
                    mFactionInfo.mBaseInfo.mCurMemberCount += 1;
                }
            }
        }
        else if (res.ret == (int)Common_ErrorCode.ERR_ALREADY_IN_GUILD ||
            res.ret == (int)Common_ErrorCode.ERR_APPLY_TIMES_OVERFLOW ||
            res.ret == (int)Common_ErrorCode.ERR_GUILD_LEVEL_OVERFLOW )
        {
            // For these three errors the application can no longer be acted on, so it is removed
            // locally. This branch does not check mFactionInfo for null.
            mFactionInfo.mHall.RemoveApplays(res.target_id);
        }

        if (mOnOperateJoinApplyCb != null)
        {
            mOnOperateJoinApplyCb((int)res.ret);
        }
    }

    public OnOperateJoinApplyCb mOnOperateJoinApplyCb { get; set; }

    /// <summary>
    /// Sends the newest record time seen so far so the server can reply with later records. It
    /// expects mFactionInfo to be non-null.
    /// </summary>
    public void SendQueryFactiondynicInfoRequest()
    {
        message.Guild_GetWhatHappeningRequest req = new message.Guild_GetWhatHappeningRequest();
        req.time = mFactionInfo.mLastQueryDynmicTime;
        SendRequest(req);
    }

    /// <summary>
    /// New records are appended and the watermark advances to the largest mOperateTime seen, so the
    /// next request asks only for newer ones.
    /// </summary>
    void ProcessQueryFactiondynicInfoResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Guild_GetWhatHappeningResponse res = retMsg as message.Guild_GetWhatHappeningResponse;
        if (res.ret == (int)Common_ErrorCode.SUCCESS && mFactionInfo != null)
        {
            foreach (message.Guild_Record info in res.records)
            {
                FactionDynamicInfo dynamic = CreateFactionDynamicInfo(info);
                if (dynamic.mOperateTime > mFactionInfo.mLastQueryDynmicTime)
                {
                    mFactionInfo.mLastQueryDynmicTime = dynamic.mOperateTime;
                }
                mFactionInfo.mDynamic.Add(dynamic);
            }

            // Keeps only the 50 most recent records by dropping from the front. For example, 45
            // stored plus 10 new gives 55, so the first 5 are removed.
            if (mFactionInfo.mDynamic.Count > 50)
            {
                int leave = mFactionInfo.mDynamic.Count - 50;
                mFactionInfo.mDynamic.RemoveRange(0, leave);
            }
        }
        if (mOnQueryFactiondynicInfoCb != null)
        {
            mOnQueryFactiondynicInfoCb((int)res.ret);
        }
    }

    /// <summary>
    /// Each record type decides which generic int and string parameters are meaningful. int_param1
    /// is always looked up as a general template for the acting user, and int_param2 either as a
    /// second template or as a plain number.
    /// </summary>
    FactionDynamicInfo CreateFactionDynamicInfo(message.Guild_Record info)
    {
        FactionDynamicInfo dynamicInfo = new FactionDynamicInfo();
        dynamicInfo.mType = (FactionDynamicInfoType)info.type;
        dynamicInfo.mOperateTime = (int)info.record_time;
        switch (dynamicInfo.mType)
        {
            case FactionDynamicInfoType.FDIT_BuildFaction:
                dynamicInfo.mOperateUser = mGeneralsModule.GetGeneralsTemplate((int)info.int_param1);
                dynamicInfo.mOperateName = info.str_param1;
                dynamicInfo.mParam1 = (int)info.int_param2;
                break;
            case FactionDynamicInfoType.FDIT_AddMember:
                dynamicInfo.mOperateUser = mGeneralsModule.GetGeneralsTemplate((int)info.int_param1);
                dynamicInfo.mOperateName = info.str_param1;
                dynamicInfo.mBeOperateUser = mGeneralsModule.GetGeneralsTemplate((int)info.int_param2);
                dynamicInfo.mBeOperateName = info.str_param2;
                break;
            case FactionDynamicInfoType.FDIT_LeaveFaction:
                dynamicInfo.mOperateUser = mGeneralsModule.GetGeneralsTemplate((int)info.int_param1);
                dynamicInfo.mOperateName = info.str_param1;
                break;
            case FactionDynamicInfoType.FDIT_KickMember:
                dynamicInfo.mOperateUser = mGeneralsModule.GetGeneralsTemplate((int)info.int_param1);
                dynamicInfo.mOperateName = info.str_param1;
                dynamicInfo.mBeOperateUser = mGeneralsModule.GetGeneralsTemplate((int)info.int_param2);
                dynamicInfo.mBeOperateName = info.str_param2;
                break;
            case FactionDynamicInfoType.FDIT_NewViceLeader:
                dynamicInfo.mOperateUser = mGeneralsModule.GetGeneralsTemplate((int)info.int_param1);
                dynamicInfo.mOperateName = info.str_param1;
                break;
            case FactionDynamicInfoType.FDIT_BuildUpgrade:
                dynamicInfo.mOperateUser = mGeneralsModule.GetGeneralsTemplate((int)info.int_param1);
                dynamicInfo.mOperateName = info.str_param1;
                dynamicInfo.mParam1 = (int)info.int_param2;
                dynamicInfo.mParam2 = (int)info.int_param3;
                break;
            case FactionDynamicInfoType.FDIT_NewLeader:
                dynamicInfo.mOperateUser = mGeneralsModule.GetGeneralsTemplate((int)info.int_param1);
                dynamicInfo.mOperateName = info.str_param1;
                break;
            // Unknown types are logged but still returned with their type and time set, so the
            // caller adds them to the list anyway.
            default:
                LogWrapper.LogError("unkown faction dynamic type : " + info.type);
                break;
        }
        return dynamicInfo;
    }

    public OnQueryFactiondynicInfoCb mOnQueryFactiondynicInfoCb { get; set; }

    /// <summary>
    /// The rank list is cached client-side. It is fetched only when the list is empty or the last
    /// fetch is older than 15 minutes. Otherwise the callback fires synchronously with SUCCESS.
    /// </summary>
    public void SendQueryFactionRankRequest()
    {
        if (mFactionInfo != null)
        {
            int now = System.Environment.TickCount;
            // TickCount is in milliseconds, so 15 * 60 * 1000 = 900000 ms. For example, a fetch at
            // tick 1000000 is reused until tick 1900000.
            if (mFactionInfo.mFactionRankInfo.Count == 0 || now - mFactionInfo.mLastQueryRankInfoTime > 15 * 60 * 1000)
            {
                message.Guild_GetRankRequest req = new message.Guild_GetRankRequest();
                SendRequest(req);
            }
            else
            {
                if (mOnQueryFactionRankCb != null)
                {
                    mOnQueryFactionRankCb((int)Common_ErrorCode.SUCCESS);
                }
            }
        }
        else
        {
            // With no guild loaded, no request is sent and the callback still reports SUCCESS.
            if (mOnQueryFactionRankCb != null)
            {
                mOnQueryFactionRankCb((int)Common_ErrorCode.SUCCESS);
            }
        }
    }

    /// <summary>
    /// The rank list is rebuilt from scratch. The player's guild rank is taken from the entry whose
    /// guild id matches, and stays -1 when that guild is not in the list.
    /// </summary>
    void ProcessQueryFactionRankResponse( int retCode, ProtoBuf.IExtensible retMsg )
    {
        message.Guild_GetRankResponse res = retMsg as message.Guild_GetRankResponse;
        if (res.ret == (int)Common_ErrorCode.SUCCESS && mFactionInfo != null)
        {
            mFactionInfo.mFactionRank = -1;
            mFactionInfo.mFactionRankInfo.Clear();

            foreach (message.Guild_Listinfo info in res.guilds)
            {
                QueryFactionInfo queryInfo = CreateQueryFactionInfo(info);
                if (info.base_info.guild_id == mFactionInfo.mBaseInfo.mFactionId)
                {
                    mFactionInfo.mFactionRank = queryInfo.mRank;
                }
                mFactionInfo.mFactionRankInfo.Add(queryInfo);
            }
            // Stamping the fetch time restarts the 15-minute cache window checked in
            // SendQueryFactionRankRequest.
            mFactionInfo.mLastQueryRankInfoTime = System.Environment.TickCount;
        }
        if (mOnQueryFactionRankCb != null)
        {
            mOnQueryFactionRankCb((int)res.ret);
        }
    }

    public OnQueryFactionRankCb mOnQueryFactionRankCb { get; set; }

    public void SendChangeFactionNameRequest(string name)
    {
        message.Guild_ChangeNameRequest req = new message.Guild_ChangeNameRequest();
        req.new_name = name;
        SendRequest(req);
    }

    /// <summary>
    /// On success the name changes only if a guild is loaded, but the gold balance is refreshed
    /// from left_gold either way.
    /// </summary>
    void ProcessChangeFactionNameResponse( int retCode, ProtoBuf.IExtensible retMsg )
    {
        message.Guild_ChangeNameResponse res = retMsg as message.Guild_ChangeNameResponse;
        if (res.ret == (int)Common_ErrorCode.SUCCESS)
        {
            if (mFactionInfo != null)
            {
                mFactionInfo.mBaseInfo.mFactionName = res.new_name;
            }
            mUserModule.SetCurrency(CurrencyType.CT_Diamond, res.left_gold);
        }
        if (mOnChangeFactionNameCb != null)
        {
            mOnChangeFactionNameCb((int)res.ret);
        }
    }

    public OnChangeFactionNameCb mOnChangeFactionNameCb { get; set; }

    /// <summary>
    /// The request carries no fields. ProcessQueryFactionSpecialShopInfoResponse refreshes the
    /// special list and its purchase state.
    /// </summary>
    public void SendQueryFactionSpecialShopInfoRequest()
    {
        message.Guild_GetSpecialExchangeListRequest req = new message.Guild_GetSpecialExchangeListRequest();
        SendRequest(req);
    }

    /// <summary>
    /// The special list is rebuilt from the response. Commodities listed in buy_ids are then
    /// flagged as bought without changing their remaining count.
    /// </summary>
    void ProcessQueryFactionSpecialShopInfoResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Guild_GetSpecialExchangeListResponse res = retMsg as message.Guild_GetSpecialExchangeListResponse;
        if (res.ret == (int)Common_ErrorCode.SUCCESS && mFactionInfo != null)
        {
            mFactionInfo.mShopLevel = (int)res.shop_level;
            mFactionInfo.mFactionbuilding = (int)res.contribute;

            mFactionInfo.mShop.mRandCommodity.Clear();
            foreach( message.Guild_SpecialCommodity info in res.commodities )
            {
                FactionRandCommodityInfo root = CreateFactionRandCommodityInfo(info);
                mFactionInfo.mShop.mRandCommodity.Add(root);
            }

            // This must follow the rebuild, because SetRandCommodityHasBuy searches
            // mRandCommodity. Ids that are not in the new list are ignored.
            foreach( int com_id in res.buy_ids )
            {
                SetRandCommodityHasBuy(com_id);
            }

            mFactionInfo.mShop.mNextRefreshRandTime = (int)res.next_refresh_time;
        }
        if (mOnQueryFactionSpecialShopInfoCb != null)
        {
            mOnQueryFactionSpecialShopInfoCb((int)res.ret);
        }
    }

    FactionRandCommodityInfo CreateFactionRandCommodityInfo(message.Guild_SpecialCommodity info)
    {
        FactionRandCommodityInfo comInfo = new FactionRandCommodityInfo();
        comInfo.mCommodityId = (int)info.comm_id;
        comInfo.mResourceType = (ResourceType)info.resource_type;
        comInfo.mResourceId = (int)info.resource_id;
        comInfo.mResourceCount = (int)info.resource_count;
        comInfo.mNeedContribute = (int)info.price;
        comInfo.mRemainBuyCount = (int)info.res_count;
        return comInfo;
    }

    /// <summary>
    /// Sets mHasBuyCount to 1 on every entry with this id. The default left_count of -1 means the
    /// remaining count is not changed. Any other value, including 0, overwrites it.
    /// </summary>
    void SetRandCommodityHasBuy( int com_id, int left_count = -1 )
    {
        foreach( FactionRandCommodityInfo info in mFactionInfo.mShop.mRandCommodity )
        {
            if (info.mCommodityId == com_id)
            {
                info.mHasBuyCount = 1;
                if ( left_count != -1 )
                {
                    info.mRemainBuyCount = left_count;
                }
            }
        }
    }

    public OnQueryFactionSpecialShopInfoCb mOnQueryFactionSpecialShopInfoCb { get; set; }

    /// <summary>
    /// The request carries no fields. ProcessQueryFactionNormalShopInfoResponse refreshes the
    /// normal list and its bought counts.
    /// </summary>
    public void SendQueryFactionNormalShopInfoRequest()
    {
        message.Guild_GetNormalExchangeListRequest req = new message.Guild_GetNormalExchangeListRequest();
        SendRequest(req);
    }

    /// <summary>
    /// The normal list is cleared and refilled, keyed by commodity id. Each entry's bought count
    /// comes from the server's purchase count.
    /// </summary>
    void ProcessQueryFactionNormalShopInfoResponse( int retCode, ProtoBuf.IExtensible retMsg )
    {
        message.Guild_GetNormalExchangeListResponse res = retMsg as message.Guild_GetNormalExchangeListResponse;
        if (res.ret == (int)Common_ErrorCode.SUCCESS && mFactionInfo != null)
        {
            mFactionInfo.mShopLevel = (int)res.shop_level;
            mFactionInfo.mFactionbuilding = (int)res.contribute;

            mFactionInfo.mShop.mNormalBuyCommodityInfo.Clear();
            foreach (message.Common_CommodityInfo info in res.comm_infos)
            {
                BuyCommodityInfo comInfo = CreateNormalCommodityInfo(info);
                mFactionInfo.mShop.mNormalBuyCommodityInfo.Add(comInfo.mCommodityId, comInfo);
            }
        }
        if (mOnQueryFactionNormalShopInfoCb != null)
        {
            mOnQueryFactionNormalShopInfoCb((int)res.ret);
        }
    }

    BuyCommodityInfo CreateNormalCommodityInfo(message.Common_CommodityInfo info)
    {
        BuyCommodityInfo comInfo = new BuyCommodityInfo();
        comInfo.mCommodityId = (int)info.comm_id;
        comInfo.mHasBuyCount = (int)info.purchse_count;
        return comInfo;
    }

    public OnQueryFactionNormalShopInfoCb    mOnQueryFactionNormalShopInfoCb { get; set; }

    /// <summary>
    /// special true is sent as type 0 and false as type 1. The response handler uses the echoed
    /// type to pick which list to update.
    /// </summary>
    public void SendBuyShopInfoRequest( bool special, int commodity_id)
    {
        message.Guild_ExchangeRequest req = new message.Guild_ExchangeRequest();
        req.type = (special == true ? 0 : 1);
        req.comm_id = commodity_id;
        SendRequest(req);
    }

    /// <summary>
    /// On success the matching shop entry is updated, the remaining contribution is set, and the
    /// rewards go to the user module. On a contribution-limit error, a special item is marked as
    /// exhausted.
    /// </summary>
    void ProcessBuyShopInfoResponse( int retCode, ProtoBuf.IExtensible retMsg )
    {
        message.Guild_ExchangeResponse res = retMsg as message.Guild_ExchangeResponse;
        if (res.ret == (int)Common_ErrorCode.SUCCESS)
        {
            if (mFactionInfo != null)
            {
                if (res.type == 0)
                {
                    // A special item is flagged as bought, and its remaining count is set from the
                    // server's left_count.
                    SetRandCommodityHasBuy(res.comm_id, (int)res.left_count);
                }
                else
                {
                    BuyCommodityInfo normalInfo = mFactionInfo.mShop.GetNormalCommodityInfo(res.comm_id);
                    if ( null != normalInfo )
                    {
                        // For normal items, each successful exchange adds one to the bought
                        // count.
                        normalInfo.mHasBuyCount += 1;
                    }
                }
                mFactionInfo.mRemainContribute = (int)res.left_construct_value;
            }

            mUserModule.ProceeRewardInfo(res.rewards, null);
        }
        else if ( res.ret == (int)Common_ErrorCode.ERR_GUILD_CONTRIBUTION_OUT_LIMIT && mFactionInfo != null ) 
        {
            // For special items, hitting the contribution limit sets the remaining count to 0 and
            // flags the item as bought. Normal items are left unchanged.
            if (res.type == 0)
            {
                SetRandCommodityHasBuy(res.comm_id, 0);
            }
        }
        if (mOnBuyShopInfoCb != null)
        {
            mOnBuyShopInfoCb((int)res.ret);
        }
    }

    public OnBuyShopInfoCb mOnBuyShopInfoCb { get; set; }

    /// <summary>
    /// The request carries no fields. ProcessQueryFactionRespectResponse refreshes the visit level,
    /// today's visit count and the building value.
    /// </summary>
    public void SendQueryFactionRespectRequest()
    {
        message.Guild_VisitGodInfoRequest req = new message.Guild_VisitGodInfoRequest();
        SendRequest(req);
    }

    /// <summary>
    /// Copies the visit level, today's visit count and the guild building value from the server.
    /// </summary>
    void ProcessQueryFactionRespectResponse( int retCode, ProtoBuf.IExtensible retMsg )
    {
        message.Guild_VisitGodInfoResponse res = retMsg as message.Guild_VisitGodInfoResponse;
        if (res.ret == (int)Common_ErrorCode.SUCCESS && mFactionInfo != null)
        {
            mFactionInfo.mRespectLevel = (int)res.visit_level;
            mFactionInfo.mRespect.mTodayRespectCount = (int)res.visit_count;
            mFactionInfo.mFactionbuilding = (int)res.contribute;
        }  
        if (mOnQueryFactionRespectCb != null)
        {
            mOnQueryFactionRespectCb((int)res.ret);
        }
    }

    public OnQueryFactionRespectCb mOnQueryFactionRespectCb { get; set; }

    /// <summary>
    /// is_gold is sent as 1 or 0.
    /// </summary>
    public void SendRespectRequest(bool is_gold)
    {
        message.Guild_VisitGodRequest req = new message.Guild_VisitGodRequest();
        req.is_gold_visit = (is_gold ? 1 : 0);
        SendRequest(req);
    }

    /// <summary>
    /// On success every balance touched by a visit is replaced with the server's values:
    /// contribution, gold, energy, silver and prestige.
    /// </summary>
    void ProcessRespectResponse( int retCode, ProtoBuf.IExtensible retMsg )
    {
        message.Guild_VisitGodResponse res = retMsg as message.Guild_VisitGodResponse;
        if (res.ret == (int)Common_ErrorCode.SUCCESS && mFactionInfo != null)
        {
            mFactionInfo.mRemainContribute = (int)res.left_construct_value;
            mUserModule.SetCurrency(CurrencyType.CT_Diamond, res.left_gold);
            mUserModule.SetEnergyInfo((int)res.energy, (int)res.last_gain_energy, true);
            mUserModule.SetCurrency(CurrencyType.CT_Money, res.left_silver);
            mUserModule.SetCurrency(CurrencyType.CT_Honor, res.left_prestige);
            // The daily visit count is increased locally, rather than read from the response.
            mFactionInfo.mRespect.mTodayRespectCount += 1;
        }
        if (mOnRespectCb != null)
        {
            mOnRespectCb((int)res.ret);
        }
    }

    public OnRespectCb mOnRespectCb { get; set; }

    /// <summary>
    /// Sends the newest message time seen so the server can reply with later messages. It expects
    /// mFactionInfo to be non-null.
    /// </summary>
    public void SendQueryFactionLeaveMessageRequest()
    {
        message.Guild_GetLeaveMessageRequest req = new message.Guild_GetLeaveMessageRequest();
        req.time = mFactionInfo.mLastQueryLeaveMessageTime;
        SendRequest(req);
    }

    /// <summary>
    /// Stores the remaining post count, then merges the returned messages through SetLeaveMessages.
    /// </summary>
    void ProcessQueryFactionLeaveMessageResponse( int retCode, ProtoBuf.IExtensible retMsg )
    {
        message.Guild_GetLeaveMessageResponse res = retMsg as message.Guild_GetLeaveMessageResponse;
        if (res.ret == (int)Common_ErrorCode.SUCCESS && mFactionInfo != null)
        {
            mFactionInfo.mRemainLeaveMessageCount = (int)res.remain_leave_count;
            SetLeaveMessages(res.messages);
        }
        if (mOnQueryFactionLeaveMessageCb != null)
        {
            mOnQueryFactionLeaveMessageCb((int)res.ret);
        }
    }

    /// <summary>
    /// Appends the messages in the order received and advances the watermark to the newest
    /// mSayTime. It is shared by the query and post handlers, so both keep the same cap and
    /// timestamp.
    /// </summary>
    void SetLeaveMessages(List<message.Guild_LeaveMessage> infos)
    {
        foreach (message.Guild_LeaveMessage info in infos)
        {
            FactionLeaveMessage leave = CreateFactionLeaveMessage(info);
            if (leave.mSayTime > mFactionInfo.mLastQueryLeaveMessageTime)
            {
                mFactionInfo.mLastQueryLeaveMessageTime = leave.mSayTime;
            }
            mFactionInfo.mLeaveMessage.Add(leave);
        }

        // Keeps the 40 most recent messages by dropping the oldest from the front. For example, 38
        // plus 5 gives 43, so the first 3 are removed.
        if (mFactionInfo.mLeaveMessage.Count > 40)
        {
            int leave = mFactionInfo.mLeaveMessage.Count - 40;
            mFactionInfo.mLeaveMessage.RemoveRange(0, leave);
        }
    }

    /// <summary>
    /// Converts a server message. The self flag is true when the author's user_id equals the local
    /// user's id.
    /// </summary>
    FactionLeaveMessage CreateFactionLeaveMessage(message.Guild_LeaveMessage info)
    {
        GeneralsTemplate generalMain = mGeneralsModule.GetGeneralsTemplate((int)info.mid);
        FactionLeaveMessage leave = new FactionLeaveMessage(generalMain, info.name, (int)info.lev, (FactionPosition)info.pos, info.info, (int)info.leave_time, (info.user_id == mUserModule.mUserInfo.mId ? true : false), (int)info.vip);
        return leave;
    }

    /// <summary>
    /// Builds a message entry from local user data with the current time and the self flag set. It
    /// expects mFactionInfo to be non-null for the position.
    /// </summary>
    FactionLeaveMessage CreateSelfFactionLeaveMessage(string info)
    {
        FactionLeaveMessage leave = new FactionLeaveMessage(mUserModule.mUserInfo.mMainGeneralsCard.mTemplate, mUserModule.mUserInfo.mName, mUserModule.mUserInfo.mLevel, mFactionInfo.mPosition, info, TimeUtil.GetNowUnixTicks(), true, mUserModule.mUserInfo.mVipLevel);
        return leave;
    }

    public OnQueryFactionLeaveMessageCb mOnQueryFactionLeaveMessageCb { get; set; }

    /// <summary>
    /// The post also carries the newest message time seen, so the reply can include messages since
    /// then, which are merged like a query.
    /// </summary>
    public void SendLeaveFactionMessageRequest(string info)
    {
        message.Guild_LeaveMessageRequest req = new message.Guild_LeaveMessageRequest();
        req.info = info;
        req.time = mFactionInfo.mLastQueryLeaveMessageTime;
        SendRequest(req);
    }

    /// <summary>
    /// Handled the same way as a message-board query: the remaining post count is updated and the
    /// returned messages are merged through SetLeaveMessages.
    /// </summary>
    void ProcessLeaveFactionMessageResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Guild_LeaveMessageResponse res = retMsg as message.Guild_LeaveMessageResponse;
        if (res.ret == (int)Common_ErrorCode.SUCCESS && mFactionInfo != null )
        {
            mFactionInfo.mRemainLeaveMessageCount = (int)res.remain_leave_count;
            SetLeaveMessages( res.messages );
        }
        if (mOnLeaveFactionMessageCb != null)
        {
            mOnLeaveFactionMessageCb((int)res.ret);
        }
    }

    public OnLeaveFactionMessageCb mOnLeaveFactionMessageCb { get; set; }
}
