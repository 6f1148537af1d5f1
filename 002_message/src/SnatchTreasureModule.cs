/*
 * Client-side handling of the treasure-chip snatching feature: it builds chip and formula objects
 * from config, sends each feature request to the server and applies each reply to local state
 * before notifying an optional UI callback. Start resolves the sibling modules, ties every request
 * type to its reply handler and then builds the lookup tables, so it must run before any request
 * is sent. A typical flow is query targets, start a challenge against one of them, fight, then
 * send the zipped replay and result. The reply to that last request applies the rewards. The
 * handlers share the chip table keyed by chip id, the win flag from the last finish request, the
 * last fight replay and a cache of downloaded log replays.
 */
using ArtSharedDll;
using ICSharpCode.SharpZipLib.GZip;
using Match;
using message;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.IO;
using Spark;

/// <summary>
/// Each callback property is optional; every handler checks it for null and, when set, calls it
/// once per server reply with the reply's ret code first.
/// </summary>
public class SnatchTreasureModule : GameModule, ISnatchTreasure
{
    // 公共属性
    public OnQueryTreasureFormulaInfoCB mOnQueryTreasureFormulaInfoCB { get; set; }
    public OnQueryTreasureChipTargetInfoCB mOnQueryTreasureChipTargetInfoCB { get; set; }
    public OnComposeTreasureCB mOnComposeTreasureCB { get; set; }
    public OnStartSnatchTreasureChallengeCB mOnStartSnatchTreasureChallengeCB { get; set; }
    public OnFinishSnatchTreasureChallengeCB mOnFinishSnatchTreasureChallengeCB { get; set; }
    public OnMultiSnatchTreasureCB mOnMultiSnatchTreasureCB { get; set; }
    public OnAvoidWarCb mOnAvoidWarCb { get; set; }
    public OnQueryLogCB mOnQueryLogCB { get; set; }
    public OnReplayEndCB mOnReplayEndCB { get; set; }
    /// <summary>
    /// Rebuilt from scratch on every successful log query; its count is also sent to the server as
    /// has_info.
    /// </summary>
    public List<SnatchTreasureLogInfo> mLogs { get; private set; }

    /// <summary>
    /// Holds the already converted local time; write it through mAvoidWarEndTime so the conversion
    /// is never skipped.
    /// </summary>
    private int avoidWarEndTime;
    private List<TreasureFormula> mTreasureFormula;
    public List<TreasureFormula> mTreasureFormulaList
    {
        get
        {
            return mTreasureFormula;
        }
    }
    
    public bool mHasNewLog
    {
        get;
        set;
    }

    /// <summary>
    /// Both writers in this class, the StartChipRob reply time and the AvoidRobbed reply time, pass
    /// server time, which the setter converts with TimeUtil.ConvertServerTime before storing.
    /// </summary>
    public int mAvoidWarEndTime 
    {
        get
        {
            return avoidWarEndTime;
        }
        set 
        {
            avoidWarEndTime = TimeUtil.ConvertServerTime(value);
        }
    }


    // 内部变量
    private SnatchTreasureConfig mConfig;
    /// <summary>
    /// Keyed by chip item template id. A chip id listed in several formulas maps to one shared
    /// TreasureItem, so a count update from any reply is seen by every formula holding it.
    /// </summary>
    private Dictionary<int, TreasureItem> mTreasureItem;
    private IUser mUserModule;
    private IItem mItemModule;
    private ITreasure mTreasureModule;
    private IPve mPveModule;
    private IReplay mReplayModule;
    private IGenerals mGeneralsModule;
    private IArena mArenaModule;

    /// <summary>
    /// Set when the finish request is sent and read back when its reply arrives, so it assumes one
    /// finish request is in flight at a time.
    /// </summary>
    private bool mWin;
    /// <summary>
    /// Downloaded log replays by replay id, filled by ProcessStartReplayResponse and checked first
    /// by SendStartReplayRequest so each id is fetched from the server only once.
    /// </summary>
    private Dictionary<long, Match_Replay> mReplays = new Dictionary<long, Match_Replay>();
    /// <summary>
    /// Replay of the player's own most recent snatch battle, stored at match end and replayed by
    /// the parameterless PlayReplay.
    /// </summary>
    private Match_Replay mFightReplay;


    /// <summary>
    /// Only config is read here; module references and the chip tables stay null until Start runs.
    /// </summary>
    public SnatchTreasureModule(GameModuleManager modmgr, GameConfigData config)
        : base(modmgr)
    {
        ReadConfig(config);
        mLogs = new List<SnatchTreasureLogInfo>();
    }

    // 读取配置数据
    private void ReadConfig(GameConfigData config)
    {
        mConfig = new SnatchTreasureConfig();
        mConfig.Init(config);
    }

    public override void UpdateModule(){}
    /// <summary>
    /// Modules are resolved before InitByConfig because building the tables calls mTreasureModule
    /// and mItemModule.
    /// </summary>
    public override void Start()
    {
        mUserModule = GetModule<IUser>();
        mItemModule = GetModule<IItem>();
        mTreasureModule = GetModule<ITreasure>();
        mPveModule = GetModule<IPve>();
        mReplayModule = GetModule<IReplay>();
        mGeneralsModule = GetModule<IGenerals>();
        mArenaModule = GetModule<IArena>();

        // Each registration pairs a request type with its reply type and route name; SendRequest
        // picks the route from the request type and the reply is delivered to the given handler.
        RegisterMessage(typeof(TreasureChipRob_GetTreasureChipRequest), typeof(TreasureChipRob_GetTreasureChipResponse), "TreasureChipRob.GetTreasureChip", ProcessQueryTreasureFormulaInfoResponse);
        RegisterMessage(typeof(TreasureChipRob_GetRobbedUserRequest), typeof(TreasureChipRob_GetRobbedUserResponse), "TreasureChipRob.GetRobbedUser", ProcessQueryTreasureChipTargetInfoResponse);
        RegisterMessage(typeof(TreasureChipRob_ChipComposeRequest), typeof(TreasureChipRob_ChipComposeResponse), "TreasureChipRob.ComposeChips", ProcessComposeTreasureChipResponse);
        RegisterMessage(typeof(TreasureChipRob_StartChipRobRequest), typeof(TreasureChipRob_StartChipRobResponse), "TreasureChipRob.StartChipRob", ProcessStartSnatchTreasureResponse);
        RegisterMessage(typeof(TreasureChipRob_EndChipRobRequest), typeof(TreasureChipRob_EndChipRobResponse), "TreasureChipRob.EndChipRob", ProcessFinishSnatchTreasureResponse);
        RegisterMessage(typeof(TreasureChipRob_RobTenTimesRequest), typeof(TreasureChipRob_RobTenTimesResponse), "TreasureChipRob.RobTenTimes", ProcessMultiSnatchTreasureResponse);
        RegisterMessage(typeof(TreasureChipRob_AvoidRobbedRequest), typeof(TreasureChipRob_AvoidRobbedResponse), "TreasureChipRob.AvoidRobbed", ProcessAvoidWarResponse);
        RegisterMessage(typeof(TreasureChipRob_GetRobbedReplayRequest), typeof(TreasureChipRob_GetRobbedReplayResponse), "TreasureChipRob.GetRobbedReplay", ProcessQueryLogResponse);
        RegisterMessage(typeof(TreasureChipRob_GetOneRobbedReplayRequest), typeof(TreasureChipRob_GetOneRobbedReplayResponse), "TreasureChipRob.GetOneRobbedReplay", ProcessStartReplayResponse);

        InitByConfig();
    }

    #region 从server端读取逻辑内容
    // 通过配置文件初始化具体的逻辑对象
    private void InitByConfig()
    {
        // A formula whose treasure template is missing is logged and skipped entirely. A chip
        // whose item template is missing is dropped, but the index i still records its config
        // position. For config chips [a, b, c] with b missing, mChips holds a with num 0 and c
        // with num 2.
        mTreasureFormula = new List<TreasureFormula>();
        mTreasureItem = new Dictionary<int, TreasureItem>();
        foreach(var formula in mConfig.mTreasureFormulaList)
        {
            
            var treasure = mTreasureModule.GetTreasureTemplate(formula.mTreasureId);
            if (treasure == null)
            {
                LogWrapper.LogError("宝物配方: " + formula.mFormulaId + " 合成宝物: " + formula.mTreasureId + " 不存在");
                continue;
            }

            var f = new TreasureFormula(formula, treasure);
            int chip_count = formula.mChips.Count;
            for (int i = 0; i < chip_count; ++i)
            {
                TreasureItem item = CreateTreasureItem(formula.mChips[i], 0, f, i);
                if (item != null)
                    f.mChips.Add(item);
            }

            mTreasureFormula.Add(f);
        }
    }

    /// <summary>
    /// Returns null when the item template is unknown. If an earlier formula already created this
    /// chip id, the same object is returned with its count reset, and the formula and position from
    /// the first creation are kept.
    /// </summary>
    private TreasureItem CreateTreasureItem(int id, int count, TreasureFormula formula, int num)
    {
        TreasureItem item = null;
        var it = mItemModule.GetItemTemplate(id);
        if (it == null)
        {
            LogWrapper.LogError("宝物碎片: " + id + " 不存在");
            return null;
        }

        if(mTreasureItem.ContainsKey(id))
        {
            item = mTreasureItem[id];
            item.mCount = count;
        }
        else
        {
            item = new TreasureItem(it, count,formula, num);
            mTreasureItem.Add(id, item);
        }

        return item;
    }

    public int GetJumpNeedVipLevel()
    {
        // Reads mValue1 of the shared arena/snatch const entry, falling back to 1 when that entry
        // is absent.
        var c = mUserModule.GetConstConfig(ConstType.CT_ArenaAndSnatchJumpNeedVipLevel);
        if (c != null)
        {
            return c.mValue1;
        }
        return 1;
    }
    


    // 取宝物系统开启等级
    public int GetOpenLevel()
    {
        // Falls back to level 22 when the const entry is absent; this and the avoid-war cost read
        // mValue, not mValue1.
        ConstConfig cfg = mUserModule.GetConstConfig(ConstType.CT_SnatchTreasureOpenLevel);
        if (cfg == null)
            return 22;
        return cfg.mValue;
    }

    public int GetAvoidWarNeedGold()
    {
        ConstConfig cfg = mUserModule.GetConstConfig(ConstType.CT_SnatchTreasureAvoidWarCost);
        // Falls back to a cost of 20 when the const entry is absent.
        if (cfg == null)
            return 20;
        return cfg.mValue;
    }

    // 发送取得当前所有碎片信息消息
    public void SendQueryTreasureFormulaInfoRequest()
    {
        // The request has no fields; the reply lists the current count of each chip the server
        // reports.
        TreasureChipRob_GetTreasureChipRequest req = new TreasureChipRob_GetTreasureChipRequest();
        SendRequest(req);
    }

    // 接收取得当前所有碎片信息消息的服务器回复
    private void ProcessQueryTreasureFormulaInfoResponse(int retCode, IExtensible retMsg)
    {
        // Counts change only when ret is 0, but the callback gets the ret code either way.
        TreasureChipRob_GetTreasureChipResponse response = retMsg as TreasureChipRob_GetTreasureChipResponse;
        if(response.ret == 0)
        {
            // 设置对应碎片的信息
            foreach (var one in response.chips)
                SetChipInfo(one);

        }

        if (mOnQueryTreasureFormulaInfoCB != null)
            mOnQueryTreasureFormulaInfoCB(response.ret);
    }

    // 设置某个碎片的信息
    private void SetChipInfo(TreasureChipRob_OneTreasureChip t)
    {
        // Unknown chip ids are logged and ignored. The count is overwritten with the server value,
        // not added to it.
        TreasureItem treasureChip = GetTreasureItem(t.chip_id);
        if (treasureChip == null)
        {
            LogWrapper.LogError("server send treasure chip id : " + t.chip_id + " don't exist ");
            return;
        }

        treasureChip.mCount = t.num;
    }
    
    public void PlayReplay()
    {
        // Nothing plays until a snatch battle has finished and stored its replay.
        if (mFightReplay == null)
            return;

        // Only the NPC challenge replay type keeps its own mode; any other stored type plays as a
        // user challenge.
        if(mFightReplay.type == (int)MatchType.MT_ReplaySnatchTreasureNpcChallenge)
            PlayReplay(mFightReplay, MatchType.MT_ReplaySnatchTreasureNpcChallenge);
        else
            PlayReplay(mFightReplay, MatchType.MT_ReplaySnatchTreasureUserChallenge);
    }

    private void PlayReplay(Match_Replay replay, MatchType type)
    {
        mReplayModule.PlayReplay(replay, type, OnReplayPlayEndCB);
    }

    /// <summary>
    /// Forwards the replay outcome with ret 0 and drops the param argument.
    /// </summary>
    private void OnReplayPlayEndCB(bool win, int homeQua, string homeName, int homePower, int awayQua, string awayName, int awayPower, object param)
    {
        if (mOnReplayEndCB != null)
            mOnReplayEndCB(0, win, homeQua, homeName, homePower, awayQua, awayName, awayPower);
    }

    public void SendQueryTreasureChipTargetInfoRequest(int formula_id, int chip_id)
    {
        TreasureChipRob_GetRobbedUserRequest req = new TreasureChipRob_GetRobbedUserRequest();
        req.formula_id = formula_id;
        req.chip_id = chip_id;
        SendRequest(req);
    }

    private void ProcessQueryTreasureChipTargetInfoResponse(int retCode, IExtensible retMsg)
    {
        // item stays null unless ret is 0 and the chip is known, and in that case the callback
        // receives null instead of a target list.
        TreasureChipRob_GetRobbedUserResponse response = retMsg as TreasureChipRob_GetRobbedUserResponse;
        TreasureItem item = null;

        if (response.ret == 0)
        {
            item = GetTreasureItem(response.chip_id);
            if(item == null)
            {
                LogWrapper.LogError("server send treasure chip id : " + response.chip_id + " don't exist ");
            }
            else
            {
                SetFormulaTargetInfo(item, response.robbed_user_info, response.npc_ids);
            }
        }

        if(mOnQueryTreasureChipTargetInfoCB != null)
            mOnQueryTreasureChipTargetInfoCB(response.ret, item != null ? item.mTargets : null);
    }

    // 设置对应配方的相关宝物的信息
    private void SetFormulaTargetInfo(TreasureItem it, List<TreasureChipRob_RobbedUserShowInfo> robbed_user_info, List<int> npcs)
    {
        // Old targets are cleared so the list mirrors only the latest reply. Players are added
        // first and NPCs after, each in reply order. The drop value comes from the chip quality
        // plus a user or NPC flag.
        it.mTargets.Clear();

        // 设置玩家信息
        foreach (var one in robbed_user_info)
        {
            SnatchTreasureTarget t = new SnatchTreasureTarget(SnatchTreasureTargetType.STTT_User,ModuleUtility.GetTreasureTargetDropPort(it.mQua,true));
            t.mId = one.user_id;
            t.mLevel = one.main_level;
            // Unlike the other generals below, a missing main general template is not logged and
            // leaves mMainCard null.
            t.mMainCard = mGeneralsModule.GetGeneralsTemplate(one.main_temid);

            t.mName = one.user_name;
            foreach (var card_id in one.general_tem_ids)
            {
                var temp = mGeneralsModule.GetGeneralsTemplate(card_id);
                if (temp != null)
                {
                    t.mOtherGeneralTemplate.Add(temp);
                }
                else
                {
                    LogWrapper.LogError(" server send client don't exist general template : " + card_id);
                }
            }

            it.mTargets.Add(t);
        }

        // An NPC id is skipped with a log when either its snatch config or its PVE level template
        // is missing, so every NPC target added has a valid level id.
        foreach (var one in npcs)
        {
            var npc = mConfig.GetNpc(one);
            if (npc == null)
            {
                LogWrapper.LogError(" server send client don't exist treasure npc  : " + one);
                continue;
            }
            var temp = mPveModule.GetPveLevelTemplate(npc.mLevelId);

            if(temp == null)
            {
                LogWrapper.LogError(" treasure npc" + one + " pve level : " + npc.mLevelId + " don't exist");
                continue;
            }
                
            SnatchTreasureTarget t = new SnatchTreasureTarget(SnatchTreasureTargetType.STTT_Npc, ModuleUtility.GetTreasureTargetDropPort(it.mQua, false));
            t.mId = npc.mNpcId;
            t.mLevel = npc.mLevel;
            t.mName = npc.mName;
            t.mNpc = npc;
            
            // A level with no rounds, or a first round with no players, still yields a target, but
            // with no main card and no other generals.
            if(temp.mRoundPlayers.Count > 0)
            {
                var round = temp.mRoundPlayers[0];
                if(round.mPlayers.Count > 0)
                {
                    // The first player of the first round supplies the main card. The remaining
                    // players are resolved through their PVE player templates to general templates.
                    PvePlayerTemplate p = mPveModule.GetPvePlayerTemplate(round.mPlayers[0]);
                    t.mMainCard = mGeneralsModule.GetGeneralsTemplate(p.mGeneralsId);
                    for(int i = 1; i < round.mPlayers.Count; ++ i)
                    {
                        PvePlayerTemplate op = mPveModule.GetPvePlayerTemplate(round.mPlayers[i]);
                        var g = op != null ? mGeneralsModule.GetGeneralsTemplate(op.mGeneralsId) : null;
                        if (g != null)
                        {
                            t.mOtherGeneralTemplate.Add(g);
                        }
                        else
                        {
                            LogWrapper.LogError(" server send client don't exist general template : " + round.mPlayers[i]);
                        }
                    }
                }
            }
            it.mTargets.Add(t);
        }
    }

    // 发送合成碎片消息
    public void SendComposeTreasureChipRequest(int formula_id, int count)
    {
        TreasureChipRob_ChipComposeRequest req = new TreasureChipRob_ChipComposeRequest();
        req.formula_id = formula_id;
        // The count argument travels in the request's type field.
        req.type = count;
        SendRequest(req);
    }

    // 接收合成碎片消息的服务器回复
    private void ProcessComposeTreasureChipResponse(int retCode, IExtensible retMsg)
    {
        TreasureChipRob_ChipComposeResponse response = retMsg as TreasureChipRob_ChipComposeResponse;


        // t ends as the last treasure reward in the list and n counts the treasure rewards, while
        // every reward is still applied through ProceeOneRewardInfo. For rewards [silver, treasure
        // A, treasure B], t is B and n is 2.
        Treasure t = null;
        int n = 0;
        if (response.ret == 0)
        {
            foreach(var one in response.rewards)
            {
                var reward = mUserModule.ProceeOneRewardInfo(one);
                if(reward.mResourceType == ResourceType.RT_Terasure)
                {
                    t = mTreasureModule.GetTreasureById(reward.mId);
                    n += 1;
                }
            }

            // 设置对应碎片的信息
            foreach (var one in response.chips)
                SetChipInfo(one);
        }
        else if(response.ret == 2211)
        {
            foreach (var one in response.chips)
                SetChipInfo(one);
        }


        if (mOnComposeTreasureCB!= null)
            mOnComposeTreasureCB(response.ret,t,n);
    }

    // 发送开始巡宝战斗消息
    public void SendStartSnatchTreasureRequest(int formula_id,int chip_id,SnatchTreasureTargetType type,long target_id)
    {
        TreasureChipRob_StartChipRobRequest req = new TreasureChipRob_StartChipRobRequest();
        req.formula_id = formula_id;
        req.chip_id = chip_id;
        req.type = (int)type;
        // robbed_id is the target's id from the target list; the server echoes it back in the
        // start reply.
        req.robbed_id = target_id;

        SendRequest(req);
    }

    // 接收开始巡宝战斗消息的服务器回复
    private void ProcessStartSnatchTreasureResponse(int retCode, IExtensible retMsg)
    {
        TreasureChipRob_StartChipRobResponse response = retMsg as TreasureChipRob_StartChipRobResponse;
        // param stays null on every failure path, and each path invokes the start callback once,
        // either before its early return or at the end.
        MatchStateParam param = null;

        if(response.ret == 0)
        {
            TreasureItem it = GetTreasureItem(response.chip_id);
            if (it == null)
            {
                LogWrapper.LogError(" server send client don't treasure chip  : " + response.chip_id);
                if (mOnStartSnatchTreasureChallengeCB != null)
                    mOnStartSnatchTreasureChallengeCB(response.ret, param);
                return;
            }
            // Endurance and the avoid-war time are applied before the target lookup, so they take
            // effect even if the lookup below fails.
            mUserModule.SetEnduranceInfo(response.endurance, response.update_endurance_time);
            mAvoidWarEndTime = response.time;

            // The target kind is inferred from the reply: full user info present means a player,
            // otherwise an NPC. The target must already be in mTargets from an earlier target
            // query or a 2212 refresh.
            SnatchTreasureTargetType type = SnatchTreasureTargetType.STTT_Npc;
            if (response.user_all_info != null)
            {
                type = SnatchTreasureTargetType.STTT_User;
            }

            var target = it.GetTarget(type, response.robbed_id);
            if (target == null)
            {
                LogWrapper.LogError(" server send client don't snatch target  : " + response.robbed_id);
                if (mOnStartSnatchTreasureChallengeCB != null)
                    mOnStartSnatchTreasureChallengeCB(response.ret, param);
                return;
            }

            if(type == SnatchTreasureTargetType.STTT_User)
            {
                // The full player built from user_all_info is needed later by GetMatchParam for
                // the target's name, power and away team.
                target.mUserInfo = mArenaModule.CreateOtherPlayer(response.user_all_info);
            }


            param = GetMatchParam(response.formula_id, response.chip_id, target);
        }
        else if(response.ret == 2212)
        {
            // With ret 2212 the chip's target list is replaced from the reply and param stays
            // null.
            var item = GetTreasureItem(response.chip_id);
            if(item == null)
            {

                LogWrapper.LogError(" server send client don't treasure chip  : " + response.chip_id);
            }
            else
            {
                SetFormulaTargetInfo(item, response.robbed_user_info, response.npc_ids);
            }
        }

        if (mOnStartSnatchTreasureChallengeCB != null)
            mOnStartSnatchTreasureChallengeCB(response.ret, param);
    }

    // 构造匹配的必要信息
    private MatchStateParam GetMatchParam(int formula_id, int chip_id,SnatchTreasureTarget snatchTarget)
    {
        // The home team always comes from the current player. For a player target the timeout is
        // 60 and the away team is built from the target player. For an NPC target the timeout,
        // music and away team come from the NPC's PVE level, which replaces the default battle
        // music set below.
        MatchStateParam param = null;
        if (snatchTarget.mType == SnatchTreasureTargetType.STTT_User)
        {
            param = new MatchStateParam(MatchType.MT_SnatchTreasure_User);
        }
        else
        {
            param = new MatchStateParam(MatchType.MT_SnatchTreasure_Npc);
        }

        // The seed comes from Environment.TickCount, so each fight gets a new random sequence.
        param.mSeed = Environment.TickCount;
        // The battle system hands otherParam back to OnSnatchTreasureMatchEnd, which needs
        // formula, chip, target and type to build the finish request.
        param.mCallback = OnSnatchTreasureMatchEnd;
        param.mUserName = mUserModule.mUserInfo.mName;
        param.mPower = mUserModule.GetPower();
        param.mUserId = mUserModule.mUserInfo.mId;
        param.mBGM = BGM.Battle_rexue_1.ToString();

        SnatchTreasureMatchParam otherParam = new SnatchTreasureMatchParam();
        otherParam.mFormulaId = formula_id;
        otherParam.mChipId = chip_id;
        otherParam.mTargetId = snatchTarget.mId;
        otherParam.mType = snatchTarget.mType;
        param.mOtherParam = otherParam;
        
        mPveModule.GenerateUserMatchPlayerInfo(param.mHomeTeam);
        param.SceneName = "huoyanshan";

        if (snatchTarget.mType == SnatchTreasureTargetType.STTT_User)
        {
            param.mTargetId = snatchTarget.mId;
            param.mTimeOut = 60;
            // The home side moves first when the player's power is at least the target's; at 5000
            // against 5000 the home side moves first.
            param.mIsHomeFirst = mUserModule.GetPower() >= snatchTarget.mUserInfo.GetPower() ? true : false;
            param.mTargetName = snatchTarget.mUserInfo.mName;
            param.mTargetPower = snatchTarget.mUserInfo.GetPower();
            mArenaModule.GeneratePvpTargetAwayMatchPlayerInfo(snatchTarget.mUserInfo, param);
        }
        else
        {
            param.mTargetName = snatchTarget.mNpc.mName;
            param.mTargetPower = snatchTarget.mNpc.mShowFightPower;
            param.mLevelId = snatchTarget.mNpc.mLevelId;
            // NPC targets added by SetFormulaTargetInfo have already passed this same level
            // lookup.
            PveLevelTemplate level = mPveModule.GetPveLevelTemplate(snatchTarget.mNpc.mLevelId);
            param.mTimeOut = level.mTimeOut;
            param.mBGM = level.mBGM;

            mPveModule.GeneratePveLevelMatchPlayerInfo(level, param.mAwayTeam, true, -1, PlayerDropType.PDT_Card);
        }

        return param;
    }

    // 接收挑战某个其他玩家或Npc结束的回复
    private void OnSnatchTreasureMatchEnd(MatchReturnResult res, Match_Result result, object otherParam)
    {
        // The replay is kept for PlayReplay, serialized with protobuf-net's non-generic
        // Serializer, then GZip-compressed before sending.
        mFightReplay = res.mReplay;
        // 发送结束巡宝条碎片消息
        SnatchTreasureMatchParam matchParam = otherParam as SnatchTreasureMatchParam;
        MemoryStream ms = new MemoryStream();
        Serializer.NonGeneric.Serialize(ms, res.mReplay);
        byte[] arr = ms.ToArray();

        MemoryStream stream = new MemoryStream();
        GZipOutputStream gstream = new GZipOutputStream(stream);
        gstream.Write(arr, 0, arr.Length);
        // Closing flushes the GZip trailer into the memory stream; ToArray still works on a closed
        // MemoryStream, so the bytes read after this are the complete archive.
        gstream.Close();
        byte[] zarr = stream.ToArray();

        SendFinishSnatchTreasureRequest(matchParam.mFormulaId,matchParam.mChipId,matchParam.mType,matchParam.mTargetId,result,zarr);
    }

    // 发送挑战某个玩家或者Npc胜利消息
    public void SendFinishSnatchTreasureRequest(int formula_id, int chip_id, SnatchTreasureTargetType type, long target_id, Match_Result result, Byte[] replay)
    {
        TreasureChipRob_EndChipRobRequest req = new TreasureChipRob_EndChipRobRequest();

        // Only home_win equal to 1 counts as a win; any other value is a loss.
        mWin = result.home_win == 1 ? true : false;

        req.formula_id = formula_id;
        req.chip_id = chip_id;
        req.type = (int)type;
        req.robbed_id = target_id;
        req.replay = replay;
        req.result = result;
        SendRequest(req);
    }

    // 接收挑战某个玩家或Npc胜利的服务器回复
    private void ProcessFinishSnatchTreasureResponse(int retCode, IExtensible retMsg)
    {
        TreasureChipRob_EndChipRobResponse response = retMsg as TreasureChipRob_EndChipRobResponse;
        SnatchTreasureTarget target = null;
        MatchOnceAddInfo onceAttr = null;
        ResourceRewardInfo snatchTreasureInfo = null;
        List<ResourceRewardInfo> missInfo = null;
        LevelUpShowInfo levelInfo = null;
        TreasureItem item = null;
        // Every output keeps its null or -1 default on failure, so the callback can be called the
        // same way on every path.
        long replay_id = -1;

        if (response.ret == 0)
        {
            TreasureItem it = GetTreasureItem(response.chip_id);
            if (it == null)
            {
                LogWrapper.LogError(" server send client don't treasure chip  : " + response.chip_id);
            }
            else
            {
                // A missing target is logged, but rewards are still applied and the callback
                // receives a null target.
                target = it.GetTarget((SnatchTreasureTargetType)response.type, response.robbed_id);
                if (target == null)
                {
                    LogWrapper.LogError("snatchTreasure target don't exist  res.robbed_id : " + response.robbed_id + " res.type:" + response.type);
                }

                // Level, experience and max-in-battle are recorded before any reward is applied,
                // so LevelUpShowInfo can compare before and after; for example, lvBefore 20 and
                // lvAfter 21 after a level-up.
                int lvBefore = (int)mUserModule.mUserInfo.mLevel;
                int expBefore = (int)mUserModule.mUserInfo.mExp;
                int maxInBattleBefore = mUserModule.GetMaxInBattle();

                onceAttr = new MatchOnceAddInfo();
                GetOnceAddAttr(response.rewards, onceAttr);
                // Each draw reward is applied; only the last non-null result is kept for display.
                foreach (var one in response.draw_rewards)
                {
                    var tmp = mUserModule.ProceeOneRewardInfo(one);
                    if (tmp != null)
                    {
                        snatchTreasureInfo = tmp;
                    }   
                }

                // Missed rewards are only converted for display and are not applied to the user.
                missInfo = new List<ResourceRewardInfo>();
                foreach (var one in response.miss_reward)
                {
                    var tmp = new ResourceRewardInfo();

                    tmp.mResourceType = (ResourceType)one.type;
                    tmp.mTemplateId = one.id;
                    tmp.mCount = one.count;

                    missInfo.Add(tmp);
                }

                if(response.chip != null)
                {
                    item = GetTreasureItem(response.chip.chip_id);
                    if (item == null)
                    {
                        LogWrapper.LogError("server send treasure chip id : " + response.chip.chip_id + " don't exist ");
                        
                    }
                    else
                    {
                        // Sets the shared TreasureItem count, which the same object passes to the
                        // callback.
                        item.mCount = response.chip.num;
                    }
                }


                // Level-up rewards are applied after the first record and before the second, so
                // their effect shows in the after values.
                mUserModule.ProceeRewardInfo(response.levelup_rewards);


                int lvAfter = (int)mUserModule.mUserInfo.mLevel;
                int expAfter = (int)mUserModule.mUserInfo.mExp;
                int maxInBattleAfter = mUserModule.GetMaxInBattle();

                levelInfo = new LevelUpShowInfo(lvBefore, lvAfter, expBefore, expAfter, maxInBattleBefore, maxInBattleAfter, 0);
                replay_id = response.replay_id;
            }
        }

        if (mOnFinishSnatchTreasureChallengeCB != null)
            mOnFinishSnatchTreasureChallengeCB(response.ret, response.formula_id, response.chip_id, target, mWin, onceAttr, snatchTreasureInfo, missInfo, levelInfo, item, replay_id);
    }

    private void GetOnceAddAttr(List<Common_RewardInfo> rds, MatchOnceAddInfo onceAttr)
    {
        // Begin values are read before any reward is applied. The experience portion is current
        // experience over the current level's upgrade experience, for example 300 / 1000 = 0.3.
        onceAttr.mBeginExpPort = (float)mUserModule.mUserInfo.mExp / mUserModule.GetUserLevelUpgradeExp();
        onceAttr.mBeginLevel = (int)mUserModule.mUserInfo.mLevel;
        // mAddSilver first holds the starting money and becomes a difference below.
        onceAttr.mAddSilver = (int)mUserModule.mUserInfo.mMoney;
        foreach (var one in rds)
        {
            // Each reward is applied to the user; mAddExp keeps the count of the last
            // user-experience reward.
            mUserModule.ProceeOneRewardInfo(one);
            if (one.reward_type == (int)ResourceType.RT_USER_EXP)
            {
                onceAttr.mAddExp = one.reward_count;
            }
        }
        // Money after minus money before. Starting at 1000, if the rewards raise money to 1300,
        // mAddSilver is 300.
        onceAttr.mAddSilver = (int)mUserModule.mUserInfo.mMoney - onceAttr.mAddSilver;
        onceAttr.mEndExpPort = (float)mUserModule.mUserInfo.mExp / mUserModule.GetUserLevelUpgradeExp();
        onceAttr.mEndExp = (int)mUserModule.mUserInfo.mExp;
        // End values are read after every reward, so a level-up shows as mEndLevel above
        // mBeginLevel with the new level's upgrade experience.
        onceAttr.mEndUpgradeExp = mUserModule.GetUserLevelUpgradeExp();
        onceAttr.mEndLevel = (int)mUserModule.mUserInfo.mLevel;
    }

    // 发送多次巡宝信息
    public void SendMultiSnatchTreasureRequest(int formula_id, int chip_id, long target_id)
    {
        TreasureChipRob_RobTenTimesRequest req = new TreasureChipRob_RobTenTimesRequest();
        req.formula_id = formula_id;
        req.chip_id = chip_id;
        // The target id is narrowed to int to fit the request field.
        req.robbed_id = (int)target_id;
        SendRequest(req);
    }

    // 接收多次巡宝的回复
    private void ProcessMultiSnatchTreasureResponse(int retCode, IExtensible retMsg)
    {
        // Each entry in response.rewards is one battle and yields one MatchOnceAddInfo, applied in
        // reply order.
        TreasureChipRob_RobTenTimesResponse response = retMsg as TreasureChipRob_RobTenTimesResponse;
        List<MatchOnceAddInfo> onceAttr = null;
        List<ResourceRewardInfo> snatchTreasureInfo = null;
        TreasureItem treasureItem = null;
        LevelUpShowInfo levelInfo = null;

        if (response.ret == 0)
        {
            // Endurance is updated on success even when the chip id turns out to be unknown.
            mUserModule.SetEnduranceInfo(response.endurance, response.update_endurance_time);

            TreasureItem item = GetTreasureItem(response.chip_id);
            if (item == null)
            {
                LogWrapper.LogError(" server send client don't treasure chip  : " + response.chip_id);
            }
            else
            {
                int lvBefore = (int)mUserModule.mUserInfo.mLevel;
                int expBefore = (int)mUserModule.mUserInfo.mExp;
                int maxInBattleBefore = mUserModule.GetMaxInBattle();

                onceAttr = new List<MatchOnceAddInfo>();

                foreach (var one in response.rewards)
                {
                    var info = new MatchOnceAddInfo();
                    GetOnceAddAttr(one.rewards, info);
                    onceAttr.Add(info);
                }

                // treasureItem is passed to the callback only when the reply carries a chip
                // update.
                if(response.chip != null)
                {
                    treasureItem = item;
                    item.mCount = response.chip.num;
                }
               
                snatchTreasureInfo = new List<ResourceRewardInfo>();
                // One entry per draw reward, in reply order, each applied as it is added.
                foreach (var one in response.draw_rewards)
                {
                    snatchTreasureInfo.Add(mUserModule.ProceeOneRewardInfo(one));
                }

                mUserModule.ProceeRewardInfo(response.levelup_rewards);

                int lvAfter = (int)mUserModule.mUserInfo.mLevel;
                int expAfter = (int)mUserModule.mUserInfo.mExp;
                int maxInBattleAfter = mUserModule.GetMaxInBattle();

                levelInfo = new LevelUpShowInfo(lvBefore, lvAfter, expBefore, expAfter, maxInBattleBefore, maxInBattleAfter, 0);
            }
        }

        if (mOnMultiSnatchTreasureCB != null)
            mOnMultiSnatchTreasureCB(response.ret, onceAttr, snatchTreasureInfo, treasureItem, levelInfo);
    }

    public void SendAvoidWarRequest(int item_id = 0)
    {
        TreasureChipRob_AvoidRobbedRequest req = new TreasureChipRob_AvoidRobbedRequest();
        // 0 means pay with diamonds; any other value is sent as the id of the item to spend.
        req.cost_type = item_id;
        SendRequest(req);
    }

    private void ProcessAvoidWarResponse(int retCode, IExtensible retMsg)
    {
        TreasureChipRob_AvoidRobbedResponse response = retMsg as TreasureChipRob_AvoidRobbedResponse;
        if (response.ret == 0)
        {
            // For diamond payment left_res is the new diamond total. For item payment it is the
            // item's remaining count, and the item is removed when that count is at or below 0.
            if(response.cost_type == 0)
            {
                mUserModule.SetCurrency(CurrencyType.CT_Diamond, response.left_res);
            }
            else
            {
                if(response.left_res <= 0)
                {
                    mItemModule.RemoveItemById(response.cost_type);
                }
                else
                {
                    var item = mItemModule.GetItemById(response.cost_type);
                    if(item != null)
                    {
                        item.mCount = response.left_res;
                    }
                }
            }

            // The new protection end time is stored only on success.
            mAvoidWarEndTime = response.avoid_robbed_time;
        }

        if (mOnAvoidWarCb != null)
            mOnAvoidWarCb(response.ret);
    }

    public void SendQueryLogRequest()
    {
        TreasureChipRob_GetRobbedReplayRequest req = new TreasureChipRob_GetRobbedReplayRequest();
        // Tells the server how many log entries the client already holds.
        req.has_info = mLogs.Count;
        SendRequest(req);
    }

    private void ProcessQueryLogResponse(int retCode, IExtensible retMsg)
    {
        TreasureChipRob_GetRobbedReplayResponse response = retMsg as TreasureChipRob_GetRobbedReplayResponse;

        if(response.ret == 0)
        {
            // On failure the list is left as it was, and the callback still receives it.
            mLogs.Clear();
            foreach(var one in response.replays)
            {
                // result 0 means a loss and any other value a win. A treasure_piece_temid of -1
                // means no piece was taken and yields a null template.
                mLogs.Add(new SnatchTreasureLogInfo
                {
                    mUserId = one.robber_id,
                    mFightTime = TimeUtil.ConvertServerTime(one.create_time),
                    mName = one.robber_name,
                    mWin = one.result == 0 ? false : true,
                    mMainTemplate = mGeneralsModule.GetGeneralsTemplate(one.main_general_temid),
                    mLevel = one.robber_level,
                    mSnatchTreasure = one.treasure_piece_temid != -1 ? mItemModule.GetItemTemplate(one.treasure_piece_temid) : null,
                    mReplayId = one.replay_id,
                    mVipLevel = one.robber_vip
                });
            }

        }

        if (mOnQueryLogCB != null)
            mOnQueryLogCB(response.ret, mLogs);
    }

    // 发送播放回放消息
    public void SendStartReplayRequest(long replay_id)
    {
        // A cached replay plays at once; no request is sent and no reply handler runs.
        if(mReplays.ContainsKey(replay_id))
        {
            PlayReplay(mReplays[replay_id], MatchType.MT_ReplaySnatchTreasureLog);
            return;
        }

        TreasureChipRob_GetOneRobbedReplayRequest req = new TreasureChipRob_GetOneRobbedReplayRequest();
        req.replay_id = replay_id;
        req.user_id = mUserModule.mUserInfo.mId;
        SendRequest(req);
    }

    // 接收播放回放消息的服务器回复
    private void ProcessStartReplayResponse(int retCode, IExtensible retMsg)
    {
        TreasureChipRob_GetOneRobbedReplayResponse response = retMsg as TreasureChipRob_GetOneRobbedReplayResponse;

        if(response.ret == 0)
        {
            // The server's replay bytes are turned into a Match_Replay by the replay module.
            Match_Replay replay = mReplayModule.DeserializeMatchReplay(response.replay);
            // If this id is already cached, for example when two requests for the same
            // replay were sent before either reply came back, the entry is replaced.
            mReplays[response.replay_id] = replay;
            // Later requests for this id are served from mReplays without a server round trip.
            PlayReplay(replay, MatchType.MT_ReplaySnatchTreasureLog);
        }
        else
        {
            // Failure is reported through the replay-end callback with the server ret code and
            // fixed filler values (win true, qualities 1, empty names, powers 0), so listeners
            // must check ret first.
            if (mOnReplayEndCB != null)
                mOnReplayEndCB(response.ret, true, 1, string.Empty, 0, 1, string.Empty, 0);
        }
    }
    #endregion

    /// <summary>
    /// Unknown ids yield null, and every caller in this class logs and skips in that case.
    /// </summary>
    public TreasureItem GetTreasureItem(int id)
    {
        if(mTreasureItem.ContainsKey(id))
        {
            return mTreasureItem[id];
        }

        return null;
    }
}
