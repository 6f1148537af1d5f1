/*
 * Keeps the client-side state of a floor-climbing tower mode and runs its request/response
 * exchange with the server. The constructor reads the configuration. Start resolves the sibling
 * modules, builds a linked chain of normal floors with their rewards, and registers one response
 * handler per request route. Each Send method builds a protobuf request. Its Process handler
 * updates the cached floors, counters, currency and sweep state, then invokes an optional callback
 * property so the UI can react. Floor challenges build a MatchStateParam whose end callback,
 * OnTowerMatchEnd, decides whether a finish request is sent. Start must run before any other call,
 * because it creates the floor list and the module references that everything else reads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TowerModule : GameModule, ITower
{
    //Data
    private List<TowerFloorRank> mTowerFloorRankInfo; //虚拟历史排行数据
    /// <summary>
    /// Filled by ReadConfig in the constructor and consumed once by InitByConfig during Start.
    /// </summary>
    private TowerConfig mConfig;
    //module
    private IPve mPveModule;
    private IGenerals mGeneralModule;
    private IUser mUserModule;
    private IArena mArenaModule;
    private ICommon mCommonModule;

    /// <summary>
    /// Configuration is read here, but the floor objects are built later in Start, because they
    /// need templates from other modules that are only reachable then. mRank starts at -1 to mean
    /// "not on the ranking".
    /// </summary>
    public TowerModule(GameModuleManager modmgr, GameConfigData config)
        : base(modmgr)
    {
        ReadConfig(config);
        mTowerFloorRankInfo = new List<TowerFloorRank>();
        mRankList = new List<TowerFloorRank>();
        mRank = -1;
    }

    #region configParam
    private void ReadConfig(GameConfigData config)
    {
        mConfig = new TowerConfig();
        mConfig.Init(config);
    }
    #endregion

    public override void UpdateModule()
    {
    }

    public override void Start()
    {
        // These lookups must come before InitByConfig, which asks mPveModule and mGeneralModule
        // for the level and boss templates of every floor.
        mPveModule = GetModule<IPve>();
        mGeneralModule = GetModule<IGenerals>();
        mUserModule = GetModule<IUser>();
        mArenaModule = GetModule<IArena>();
        mCommonModule = GetModule<ICommon>();
        InitByConfig();

        // Each registration binds a request type, its response type and a route string to a
        // handler. The handler later receives the response as ProtoBuf.IExtensible and casts it
        // back to the concrete response type.
        RegisterMessage(typeof(message.Tower_GetTowerInfoRequest), typeof(message.Tower_GetTowerInfoResponse), "Tower.getTowerInfo",
                        ProcessQueryTowerInfoResponse);
        RegisterMessage(typeof(message.Tower_StartNormalLevelRequest), typeof(message.Tower_StartNormalLevelResponse), "Tower.startNormalLevel",
                        ProcessStartChallengeNormalFloorResponse);
        RegisterMessage(typeof(message.Tower_FinishNormalLevelRequest), typeof(message.Tower_FinishNormalLevelResponse), "Tower.finishNormalLevel",
                        ProcessFinishChallengeNormalFloorResponse);
        RegisterMessage(typeof(message.Tower_BuyNormalStartRequest), typeof(message.Tower_BuyNormalStartResponse), "Tower.buyNormal",
                        ProcessBuyNormalFloorChallengeCountResponse);
        RegisterMessage(typeof(message.Tower_ResetRequest), typeof(message.Tower_ResetResponse), "Tower.resetTower",
                        ProcessResetTowerResponse);
        RegisterMessage(typeof(message.Tower_GoldResetRequest), typeof(message.Tower_GoldResetResponse), "Tower.buyReset",
                        ProcessGoldTowerResetResponse);
        RegisterMessage(typeof(message.Tower_StartMultiLevelRequest), typeof(message.Tower_StartMultiLevelResponse), "Tower.startMultiLevel",
                        ProcessStartSweepResponse);
        RegisterMessage(typeof(message.Tower_StopMultiLevelRequest), typeof(message.Tower_StopMultiLevelResponse), "Tower.stopMultiLevel",
                        ProcessFinishSweepResponse);
        RegisterMessage(typeof(message.Tower_PayMultiLevelRequest), typeof(message.Tower_PayMultiLevelResponse), "Tower.payMultiLevel",
                        ProcessPayFinishSweepResponse);

        RegisterMessage(typeof(message.Tower_StartMysticLevelRequest), typeof(message.Tower_StartMysticLevelResponse), "Tower.startMysticLevel",
                        ProcessStartChallengeMysticResponse);
        RegisterMessage(typeof(message.Tower_FinishMysticLevelRequest), typeof(message.Tower_FinishMysticLevelResponse), "Tower.finishMysticLevel",
                        ProcessFinishMysticResponse);
        RegisterMessage(typeof(message.Tower_BuyMysticLevelRequest), typeof(message.Tower_BuyMysticLevelResponse), "Tower.buyMysticLevel",
                        ProcessBuyMysticResponse);
        RegisterMessage(typeof(message.Tower_GetRankRequest), typeof(message.Tower_GetRankResponse), "Tower.getTowerRank",
                        ProcessGetTowerRankInfoResponse);
        RegisterMessage(typeof(message.Tower_GetRankUserRequest), typeof(message.Tower_GetRankUserResponse), "Tower.getTowerRankPlayer",
                        ProcessQueryUserDetialInfoResponse);
    }

    /// <summary>
    /// Builds the reward list before the floors, because each floor's constructor receives
    /// GetRewardByFloor's result, and that method searches mTowerRewardList.
    /// </summary>
    private void InitByConfig()
    {
        mTowerRewardList = new List<TowerFloorReward>();
        foreach (TowerRewardTemplate tVariable in mConfig.mTowerRewards)
        {
            TowerFloorReward tFloorReward =
                new TowerFloorReward(tVariable);
            mTowerRewardList.Add(tFloorReward);
        }

        mTowerFloorList = new List<TowerFloor>();
        // tPreFloor trails one floor behind the loop, which gives a doubly linked chain in
        // configuration order. For config floors 1, 2, 3: floor 2 gets mPreFloor = floor 1, and
        // floor 1 gets mNextFloor = floor 2.
        TowerFloor tPreFloor = null;

        foreach (TowerFloorTemplate floorT in mConfig.mTowerfloors)
        {
            PveLevelTemplate pve_level = mPveModule.GetPveLevelTemplate(floorT.mLevelId);
            GeneralsTemplate general = mGeneralModule.GetGeneralsTemplate(floorT.mBossTemplateId);
            TowerFloor floor = new TowerFloor(floorT, pve_level, this,
                general, GetRewardByFloor(floorT.mFloorId), tPreFloor);
            floor.mPreFloor = tPreFloor;
            if (tPreFloor != null)
            {
                tPreFloor.mNextFloor = floor;
            }
            tPreFloor = floor;
            mTowerFloorList.Add(floor);
        }

        // The first configured floor is the default current floor until a server response replaces
        // it. With an empty configuration mCurFloor stays null.
        if (mTowerFloorList.Count > 0)
        {
            mCurFloor = mTowerFloorList[0];
        }
    }

    /// <summary>
    /// Linear search that returns the first floor whose mFloorId matches, or null. Most handlers
    /// pass server-supplied ids here, so their results can be null.
    /// </summary>
    private TowerFloor GetTowerFloorById(int id)
    {
        foreach (TowerFloor tFloor in mTowerFloorList)
        {
            if (tFloor.mFloorId == id)
            {
                return tFloor;
            }
        }

        return null;
    }

    //query
    private TowerFloorReward GetRewardByFloor(int floor_id)
    {
        // Returns the first reward whose mNeedFloor equals the floor id. Floors without a matching
        // reward get null passed to their constructor.
        foreach (TowerFloorReward v_r in mTowerRewardList)
        {
            if (v_r.mNeedFloor == floor_id)
            {
                return v_r;
            }
        }
        return null;
    }

    private TowerMysticFloor GetTowerMysticFloorById(int id)
    {
        // mMysticTowerList is first created in ProcessQueryTowerInfoResponse, so this search, and
        // CreateAndAddTowerMysticFloor which calls it, expects that response to have been handled
        // already.
        foreach (TowerMysticFloor tFloor in mMysticTowerList)
        {
            if (tFloor.mId == id)
            {
                return tFloor;
            }
        }

        return null;
    }

    //level
    public TowerFloor mCurFloor { get; set; }
    /// <summary>
    /// Holds the locally converted sweep end time. The finish and pay-finish sweep handlers reset
    /// it to 0 together with mSweepTargetFloor.
    /// </summary>
    public int mSweepEndTime { get; private set; }
    public TowerFloor mSweepTargetFloor { get; private set; }
    /// <summary>
    /// Server-reported count, overwritten by the info query and by every reset response, whether or
    /// not that reset succeeded.
    /// </summary>
    public int mRemainResetCount { get; private set; }
    #region read from config
    /// <summary>
    /// This getter and the config-based ones below fall back to 1 when the constant or the VIP info
    /// is missing, so callers always get a positive number.
    /// </summary>
    public int GetTowerOpenLevel()
    {
        ConstConfig const_config = mUserModule.GetConstConfig(ConstType.CT_TowerOpenLevel);
        if (const_config == null)
        {
            return 1;
        }
        else
        {
            return const_config.mValue;
        }
    }

    public int GetTowerNormalFloorOneDayCanBuyCount()
    {
        VipInfo v_info = mUserModule.GetVipLevelInfo();
        if (v_info == null)
        {
            return 1;
        }
        else
        {
            return v_info.mTowerFloorBuyCount;
        }
    }

    public int GetTowerMysticFloorOneDayCanBuyCount()
    {
        VipInfo v_info = mUserModule.GetVipLevelInfo();
        if (v_info == null)
        {
            return 1;
        }
        else
        {
            return v_info.mTowerMysticBuyCount;
        }
    }

    public int GetTowerResetOneDayCanBuyCount()
    {
        VipInfo v_info = mUserModule.GetVipLevelInfo();
        if (v_info == null)
        {
            return 1;
        }
        else
        {
            return v_info.mTowerResetBuyCount;
        }
    }

    /// <summary>
    /// Set from the info query and from the gold-reset response, even when that response reports
    /// failure.
    /// </summary>
    public int mTowerHasBuyResetCount { get; private set; }
    public int GetTowerResetNeedGold()
    {
        ConstConfig const_config = mUserModule.GetConstConfig(ConstType.CT_TowerResetMoney);
        if (const_config == null)
        {
            return 1;
        }
        else
        {
            return const_config.mValue;
        }
    }

    public int GetTowerNormalFloorBuyNeedGold()
    {
        ConstConfig const_config = mUserModule.GetConstConfig(ConstType.CT_TowerFloorChallengeBuyMoney);
        if (const_config == null)
        {
            return 1;
        }
        else
        {
            return const_config.mValue;
        }
    }

    public int GetTowerSweepNeedGold()
    {
        ConstConfig const_config = mUserModule.GetConstConfig(ConstType.CT_TowerSweep);
        if (const_config == null)
        {
            return 1;
        }
        else
        {
            return const_config.mValue;
        }
    }

    /// <summary>
    /// Drives GetMysticBuyNeedGold. It is refreshed from the info query and from every buy-mystic
    /// response.
    /// </summary>
    public int mMysticHasBuyCount { get; private set; }
    /// <summary>
    /// The price rises linearly with purchases already made. With a base of 20 and
    /// mMysticHasBuyCount = 2, the next purchase costs (2 + 1) * 20 = 60. Without the constant the
    /// base stays 1.
    /// </summary>
    public int GetMysticBuyNeedGold()
    {
        int _base = 1;
        ConstConfig const_config = mUserModule.GetConstConfig(ConstType.CT_TowerMysticBuyMoney);
        if (const_config != null)
        {
            _base = const_config.mValue;
        }

        return (mMysticHasBuyCount + 1) * _base;
    }
    #endregion
    /// <summary>
    /// Built once in InitByConfig. Server handlers change the TowerFloor objects inside it but
    /// never replace or reorder the list.
    /// </summary>
    public List<TowerFloor> mTowerFloorList { get; private set; } //data for UI
    public List<TowerFloorReward> mTowerRewardList { get; private set; }
    public List<TowerMysticFloor> mMysticTowerList { get; private set; }

    //历史章节
    public int mHistoryFloorNum { get; private set; }

    //排行榜
    public int mRank { get; private set; }       //玩家自己的排名

    /// <summary>
    /// The only request that takes no state from the caller. Its response resets mMysticTowerList
    /// and fills most of the counters the other handlers read.
    /// </summary>
    public void SendQueryTowerInfoRequest()
    {
        message.Tower_GetTowerInfoRequest tRequest = new message.Tower_GetTowerInfoRequest();
        SendRequest(tRequest);
    }

    private void ProcessQueryTowerInfoResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Tower_GetTowerInfoResponse tResponse = (message.Tower_GetTowerInfoResponse)retMsg;
        // On a nonzero ret none of the cached state changes, but the callback below still receives
        // the code.
        if (tResponse.ret == 0)
        {
            // Challenge counts from the response are written onto the floor for current_level.
            // mCurFloor is then assigned even if that id is unknown, so it can become null here.
            TowerFloor tFloor = GetTowerFloorById(tResponse.current_level);
            if (tFloor != null)
            {
                tFloor.mHasBuyChallengeCount = tResponse.buy_challenge_times;
                tFloor.mRemainChallengeCount = tResponse.left_cur_level_times;
            }
            mCurFloor = tFloor;
            mRemainResetCount = tResponse.left_reset_times;
            mTowerHasBuyResetCount = tResponse.buy_reset_times;
            mHistoryFloorNum = tResponse.max_level;
            mMysticHasBuyCount = tResponse.buy_mystic_times;

            //sweep
            if (tResponse.multi_end_time != (int)0)
            {
                // Sweep state is only touched when multi_end_time is nonzero. An unknown
                // multi_level keeps the previous target floor, and a zero end time leaves both
                // sweep fields as they were.
                TowerFloor t_floor = GetTowerFloorById(tResponse.multi_level);
                if (t_floor != null)
                {
                    mSweepTargetFloor = t_floor;
                }
                mSweepEndTime = TimeUtil.ConvertServerTime(tResponse.multi_end_time);

            }

            //mystic list
            mMysticTowerList = new List<TowerMysticFloor>();
            // The list was replaced just above, so duplicate detection in
            // CreateAndAddTowerMysticFloor only compares against entries from this same response.
            foreach (message.Tower_MysticLevelInfo t in tResponse.mystic_levels)
            {
                CreateAndAddTowerMysticFloor(t);
            }
        }

        // Every callback property is optional; each handler checks it for null before invoking.
        if (mOnQueryTowerInfoCb != null)
        {
            mOnQueryTowerInfoCb.Invoke(tResponse.ret);
        }
    }

    /// <summary>
    /// Adds a mystic floor built from the server info and returns it. If seq_id already exists, it
    /// logs an error and returns the existing floor unchanged, so the newer server data is dropped.
    /// </summary>
    private TowerMysticFloor CreateAndAddTowerMysticFloor(message.Tower_MysticLevelInfo t)
    {
        PveLevelTemplate pve_level = mPveModule.GetPveLevelTemplate(t.level_id);

        TowerMysticFloor mystic_floor = GetTowerMysticFloorById(t.seq_id);
        if (mystic_floor != null)
        {
            LogWrapper.LogError("bug duplicate tower mystic id : " + t.seq_id);
        }
        else
        {
            // end_time goes through TimeUtil.ConvertServerTime, the same conversion used for
            // mSweepEndTime, so the two time values share one base.
            mystic_floor = new TowerMysticFloor(t.seq_id, t.mystic_id, (TowerMysticFloorType)t.mystic_type, TimeUtil.ConvertServerTime(t.end_time), t.left_times,
                                                     pve_level);
            mMysticTowerList.Add(mystic_floor);
        }
        return mystic_floor;
    }

    public OnQueryTowerInfoCb mOnQueryTowerInfoCb { get; set; }

    /// <summary>
    /// Only sends the floor id. Counts and the match setup come back in
    /// ProcessStartChallengeNormalFloorResponse.
    /// </summary>
    public void SendStartChallengeNormalFloorRequest(int floor_id)
    {
        message.Tower_StartNormalLevelRequest tRequest = new message.Tower_StartNormalLevelRequest();
        tRequest.current_level = floor_id;
        SendRequest(tRequest);
    }

    private void ProcessStartChallengeNormalFloorResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Tower_StartNormalLevelResponse tResponse = (message.Tower_StartNormalLevelResponse)retMsg;
        // The floor is looked up before ret is checked, because left_times is applied to it even
        // when the start fails.
        TowerFloor tFloor = GetTowerFloorById(tResponse.current_level);

        MatchStateParam match_param = null;
        if (tResponse.ret == 0 && tFloor != null)
        {
            // match_param stays null unless the start succeeded and the floor id is known, so the
            // callback must handle a null match.
            match_param = GetMatchParam(true, tFloor.mFloorId, tFloor.mChallengeLevel,  null);
        }
        if (tFloor != null)
        {
            tFloor.mRemainChallengeCount = tResponse.left_times;
        }
        if (mOnStartChallengeNormalFloorCb != null)
        {
            mOnStartChallengeNormalFloorCb(tResponse.ret, match_param);
        }
    }

    /// <summary>
    /// Builds the match description for both floor kinds. normal picks the match type and is stored
    /// with the id in a TowerMatchParam, which comes back unchanged as otherParam in
    /// OnTowerMatchEnd.
    /// </summary>
    private MatchStateParam  GetMatchParam(bool normal, int id, PveLevelTemplate level, message.Common_BattleDrop drop)
    {
        MatchStateParam match_param = null;
        if (normal)
        {
            match_param = new MatchStateParam(MatchType.MT_TowerNormal);
        }
        else
        {
            match_param = new MatchStateParam(MatchType.MT_TowerMystic);
        }

        // Seeds the match from Environment.TickCount, so two starts produce different seeds.
        match_param.mSeed = Environment.TickCount;
        match_param.mCallback = OnTowerMatchEnd;
        match_param.mUserName = mUserModule.mUserInfo.mName;
        match_param.mPower = mUserModule.GetPower();
        match_param.mUserId = mUserModule.mUserInfo.mId;
        match_param.mBGM = level.mBGM;
        match_param.mTimeOut = level.mTimeOut;

        TowerMatchParam param = new TowerMatchParam();
        param.mId = id;
        param.mNormal = normal;
        match_param.mOtherParam = param;

        // Scene
        match_param.SceneName = "huoyanshan";
        // The home team comes from the user's own lineup; the away team comes from the floor's
        // level template.
        mPveModule.GenerateUserMatchPlayerInfo(match_param.mHomeTeam);
        // Normal floors always pass null and take the second branch, with general id -1. Mystic
        // starts pass tResponse.drop, which uses the first branch only when the server included a
        // drop.
        if (drop != null)
        {
            mPveModule.GeneratePveLevelMatchPlayerInfo(level, match_param.mAwayTeam, true, drop.general_id, drop.drop_type == 0 ? Match.PlayerDropType.PDT_Card : Match.PlayerDropType.PDT_Card);
        }
        else //mystic
        {
            mPveModule.GeneratePveLevelMatchPlayerInfo(level, match_param.mAwayTeam, true, -1, Match.PlayerDropType.PDT_Card);
        }

        return match_param;
    }

    /// <summary>
    /// Called when a tower match ends. It reads the TowerMatchParam put in GetMatchParam to decide
    /// which finish request to send, or reports a local failure through the matching callback
    /// without contacting the server.
    /// </summary>
    private void OnTowerMatchEnd(MatchReturnResult res, message.Match_Result result, object otherParam)
    {
        TowerMatchParam param = otherParam as TowerMatchParam;
        if (param.mNormal)
        {
            //能请求则打赢了
            TowerFloor floor = GetTowerFloorById(param.mId);
            //计算目标达成条件
            bool targetsSuccess = CalcTargets(result, floor);
            //能请求不一定达成全部目标打赢,需要计算战斗结果
            if (targetsSuccess)
            {
                // Only a result that meets the floor's pass target is reported to the server.
                // Otherwise the callback receives ret 0, a false flag, the unchanged mCurFloor and
                // no rewards.
                SendFinishChallengeNormalFloorRequest(param.mId, result);
            }
            else
            {
                if (mOnFinishChallengeNormalFloorCb!= null)
                {
                    mOnFinishChallengeNormalFloorCb(0, false, mCurFloor, 0, 0,null,null);
                }
            }
        }
        else
        {
            TowerMysticFloor t_floor = GetTowerMysticFloorById(param.mId);
            // Mystic floors have no pass type, so only res.host_win decides whether a finish
            // request goes out.
            if (res.host_win)
            {
                if (res.mHasDrop)
                {
                    SendFinishMysticRequest(param.mId, res.mTemplateId, res.mUseCatchMagicWeapon, result);
                }
                else
                {
                    // drop_value -1 tells the finish request that no drop was won. Otherwise the
                    // won template id is sent.
                    SendFinishMysticRequest(param.mId, -1, res.mUseCatchMagicWeapon, result);
                }
               
            }
            else
            {
                if (mOnFinishMysticCb != null)
                {
                    mOnFinishMysticCb(0, false, t_floor,  0, 0,null,null);
                }
            }
        }
    }

    /// <summary>
    /// Returns true for pass types not listed in the switch, because ret starts true and the
    /// default case leaves it alone.
    /// </summary>
    private bool CalcTargets(message.Match_Result result, TowerFloor f)
    {
        bool ret = true;
        switch (f.mPassType)
        {
            case TowerFloorPassType.TFPT_AllKill:
                {
                    if (result.home_win == 1)
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }
                    break;
                }
            case TowerFloorPassType.TFPT_RemainHpMoreThan:
                {
                    if (result.home_win == 1)
                    {
                        // Integer percentage of remaining home HP. For 450 of 600 it gives 45000 /
                        // 600 = 75, which passes only if mPassParam is below 75, because the
                        // comparison is strict.
                        int remain_hp_percent = (result.home_remain_total_hp * 100) / result.home_total_hp;
                        if (remain_hp_percent > f.mPassParam)
                        {
                            ret = true;
                        }
                        else
                        {
                            ret = false;
                        }
                    }
                    else
                    {
                        ret = false;
                    }
                    break;
                }
            case TowerFloorPassType.TFPT_DeadPlayerLessThan:
                {
                    // Strict comparison: with mPassParam 2, one dead player passes and two fail.
                    if (result.home_win == 1 && result.home_dead_player_count < f.mPassParam)
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }
                    break;
                }
            case TowerFloorPassType.TFPT_FightTimeLessThan:
                {
                    // mPassParam is multiplied by 1000 before comparing. With mPassParam 60, a
                    // time of 59000 passes and 60000 fails.
                    if (result.home_win == 1 && result.time < f.mPassParam * 1000) //手动转化为秒传给服务器
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }
                    break;
                }
            default:
                break;
        }

        return ret;
    }

    public OnStartChallengeNormalFloorCb mOnStartChallengeNormalFloorCb { get; set; }

    /// <summary>
    /// Sent from OnTowerMatchEnd only after CalcTargets succeeded, carrying the full match result.
    /// </summary>
    public void SendFinishChallengeNormalFloorRequest(int floor_id,  message.Match_Result result)
    {
        message.Tower_FinishNormalLevelRequest tRequest = new message.Tower_FinishNormalLevelRequest();
        tRequest.current_level = floor_id;
        tRequest.result = result;
        SendRequest(tRequest);
    }

    private void ProcessFinishChallengeNormalFloorResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        // On success this collects the reward deltas, the new current floor and any mystic floor
        // unlocked, then hands them to the callback with the true flag that separates it from the
        // local failure call in OnTowerMatchEnd.
        message.Tower_FinishNormalLevelResponse tResponse = (message.Tower_FinishNormalLevelResponse)retMsg;

        //奖励信息
        TowerFloor f_floor = null;
        int gold_income = 0;
        int exp_gold_income = 0;
        TowerMysticFloor m_floor = null;
        LevelUpShowInfo level_info = null;
        if (tResponse.ret == 0)
        {
            // Level, exp and battle cap are captured before the currency updates, so
            // LevelUpShowInfo can show before-and-after values.
            int pre_level = mUserModule.mUserInfo.mLevel;
            int pre_exp = mUserModule.mUserInfo.mExp;
            int pre_max = mUserModule.GetMaxInBattle();
            //领取奖励
            f_floor = GetTowerFloorById(tResponse.finish_level);
            //设置最高层级
            if (mCurFloor != null && mCurFloor.mFloorId > mHistoryFloorNum)
            {
                // Compares the floor that was current before this response, because mCurFloor is
                // replaced on the next line.
                mHistoryFloorNum = mCurFloor.mFloorId;
            }
            // current_level is the floor the server moved the player to. Its remaining challenge
            // count comes in the same response.
            mCurFloor = GetTowerFloorById(tResponse.current_level);
            if (mCurFloor!= null)
            {
                mCurFloor.mRemainChallengeCount = tResponse.left_cur_level_times;
            }
            // The income is measured before SetCurrency overwrites the money. For silver 1500
            // against a cached 1200 it gives 300. Swapping the two lines would always yield 0.
            gold_income  = tResponse.silver - mUserModule.mUserInfo.mMoney;
            mUserModule.SetCurrency(CurrencyType.CT_Money, tResponse.silver);
            // The same before-and-after pattern for soul, which is assigned directly on mUserInfo
            // instead of through SetCurrency.
            exp_gold_income = tResponse.general_soul - mUserModule.mUserInfo.mSoul;
            mUserModule.mUserInfo.mSoul = tResponse.general_soul;
            if (tResponse.mystic_level != null)
            {
                m_floor = CreateAndAddTowerMysticFloor(tResponse.mystic_level);
            }

            int cur_level = mUserModule.mUserInfo.mLevel;
            int cur_exp = mUserModule.mUserInfo.mExp;
            int cur_max = mUserModule.GetMaxInBattle();
            // The exp gain argument is fixed at 0 here; only the mystic finish passes a summed
            // value.
            level_info = new LevelUpShowInfo(pre_level, cur_level, pre_exp, cur_exp, pre_max, cur_max, 0);
        }
        if (mOnFinishChallengeNormalFloorCb != null)
        {
            mOnFinishChallengeNormalFloorCb(tResponse.ret, true, f_floor, exp_gold_income, gold_income, level_info, m_floor);
        }
    }

    public OnFinishChallengeNormalFloorCb mOnFinishChallengeNormalFloorCb { get; set; }

    public void SendBuyNormalFloorChallengeCountRequest(int floor_id)
    {
        message.Tower_BuyNormalStartRequest tRequest = new message.Tower_BuyNormalStartRequest();
        tRequest.current_level = floor_id;
        SendRequest(tRequest);
    }

    private void ProcessBuyNormalFloorChallengeCountResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Tower_BuyNormalStartResponse tResponse = (message.Tower_BuyNormalStartResponse)retMsg;
        // Floor counts are applied regardless of ret, but diamonds are only updated on success.
        TowerFloor tFloor = GetTowerFloorById(tResponse.current_level);
        if (tFloor != null)
        {
            tFloor.mHasBuyChallengeCount = tResponse.buy_ctimes;
            tFloor.mRemainChallengeCount = tResponse.left_times;
        }
        if (tResponse.ret == 0)
        {
            mUserModule.SetCurrency(CurrencyType.CT_Diamond, tResponse.left_gold);
        }

        if (mOnBuyNormalFloorChallengeCountCb!= null)
        {
            mOnBuyNormalFloorChallengeCountCb(tResponse.ret);
        }
    }

    public OnBuyNormalFloorChallengeCountCb mOnBuyNormalFloorChallengeCountCb { get; set; }

    public void SendResetTowerRequest()
    {
        message.Tower_ResetRequest tRequest = new message.Tower_ResetRequest();
        SendRequest(tRequest);
    }

    private void ProcessResetTowerResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        //没有回应成功，则请求无效
        message.Tower_ResetResponse tResponse = (message.Tower_ResetResponse)retMsg;
        // The remaining reset count is taken from the response even when ret reports failure. The
        // current floor only moves on success.
        mRemainResetCount = tResponse.left_reset_times;
        if (tResponse.ret == 0)
        {
            mCurFloor = GetTowerFloorById(tResponse.current_level);
            if (mCurFloor == null)
            {
                LogWrapper.LogError(" tower reset server send client dont't exist floor : " + tResponse.current_level);
            }
            else
            {
                mCurFloor.mRemainChallengeCount = tResponse.left_times;
            }
        }
        if (mOnResetTowerCb != null)
        {
            mOnResetTowerCb.Invoke(tResponse.ret);
        }
    }

    public OnResetTowerCb mOnResetTowerCb { get; set; }

    public void SendGoldTowerResetRequest()
    {
        message.Tower_GoldResetRequest tRequest = new message.Tower_GoldResetRequest();
        SendRequest(tRequest);
    }

    private void ProcessGoldTowerResetResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Tower_GoldResetResponse tResponse = (message.Tower_GoldResetResponse)retMsg;
        // The purchase counter and the diamond balance are applied before ret is checked, so a
        // failed gold reset still overwrites both from the response.
        mTowerHasBuyResetCount = tResponse.buy_reset_times;
        mUserModule.SetCurrency(CurrencyType.CT_Diamond, tResponse.left_gold);
        if (tResponse.ret == 0)
        {
            mCurFloor = GetTowerFloorById(tResponse.current_level);
            if (mCurFloor == null)
            {
                LogWrapper.LogError(" tower reset server send client dont't exist floor : " + tResponse.current_level);
            }
            else
            {
                mCurFloor.mRemainChallengeCount = tResponse.left_times;
            }
        }

        if (mOnGoldTowerResetCb != null)
        {
            mOnGoldTowerResetCb.Invoke(tResponse.ret);
        }
    }

    public OnGoldTowerResetCb mOnGoldTowerResetCb { get; set; }

    /// <summary>
    /// des_level is the floor to sweep up to. The server returns the end time, which
    /// ProcessStartSweepResponse stores with the target floor.
    /// </summary>
    public void SendStartSweepRequest(int target_floor_id)
    {
        message.Tower_StartMultiLevelRequest tRequest = new message.Tower_StartMultiLevelRequest();
        tRequest.des_level = target_floor_id;

        SendRequest(tRequest);
    }

    private void ProcessStartSweepResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Tower_StartMultiLevelResponse tResponse = (message.Tower_StartMultiLevelResponse)retMsg;
        if (tResponse.ret == 0)
        {
            // The sweep is only recorded on success. A failure leaves any earlier sweep state in
            // place.
            mSweepEndTime = TimeUtil.ConvertServerTime(tResponse.end_time);
            mSweepTargetFloor = GetTowerFloorById(tResponse.des_level);
        }


        if (mOnStartSweepCb != null)
        {
            mOnStartSweepCb.Invoke(tResponse.ret);
        }
    }

    public OnStartSweepCb mOnStartSweepCb { get; set; }
    public void SendFinishSweepRequest()
    {
        message.Tower_StopMultiLevelRequest tRequest = new message.Tower_StopMultiLevelRequest();
        SendRequest(tRequest);
    }

    private void ProcessFinishSweepResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Tower_StopMultiLevelResponse tResponse = (message.Tower_StopMultiLevelResponse)retMsg;

        // Mystic floors unlocked during the sweep are added before ret is checked, so they appear
        // even when the stop itself fails.
        foreach (message.Tower_MysticLevelInfo t in tResponse.mystic_levels)
        {
            CreateAndAddTowerMysticFloor(t);
        }

        int pass_num = 0;
        // A 5610 code takes the same path as success: the current floor moves, the pass count is
        // reported and the sweep state is cleared.
        if (tResponse.ret == 0 || tResponse.ret == 5610)//当返回5610时，说明扫荡时已完结
        {
            mCurFloor = GetTowerFloorById(tResponse.current_level); 
            if (mCurFloor != null)
            {
                mCurFloor.mRemainChallengeCount = tResponse.left_cur_level_times;
            }
      
            pass_num = tResponse.level_count;
            mSweepEndTime = 0;
            mSweepTargetFloor = null;
        }

        if (mOnFinishSweepCb != null)
        {
            mOnFinishSweepCb.Invoke(tResponse.ret, pass_num);
        }
    }

    public OnFinishSweepCb mOnFinishSweepCb { get; set; }
    public void SendPayFinishSweepRequest()
    {
        message.Tower_PayMultiLevelRequest tRequest = new message.Tower_PayMultiLevelRequest();
        SendRequest(tRequest);
    }

    private void ProcessPayFinishSweepResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Tower_PayMultiLevelResponse tResponse = (message.Tower_PayMultiLevelResponse)retMsg;
        foreach (message.Tower_MysticLevelInfo t in tResponse.mystic_levels)
        {
            CreateAndAddTowerMysticFloor(t);
        }
        // The diamond balance is applied regardless of ret. Otherwise this handler mirrors
        // ProcessFinishSweepResponse for the paid early finish.
        mUserModule.SetCurrency(CurrencyType.CT_Diamond, tResponse.left_gold);

        int pass_num = 0;
        if (tResponse.ret == 0 || tResponse.ret == 5610)   //当返回5610时，说明扫荡时已完结
        {
            mCurFloor = GetTowerFloorById(tResponse.current_level);
            if (mCurFloor != null)
            {
                mCurFloor.mRemainChallengeCount = tResponse.left_cur_level_times;
            }
        
            pass_num = tResponse.level_count;
            mSweepEndTime = 0;
            mSweepTargetFloor = null;
        }

        if (mOnPayFinishSweepCb != null)
        {
            mOnPayFinishSweepCb.Invoke(tResponse.ret, pass_num);
        }
    }

    public OnPayFinishSweepCb mOnPayFinishSweepCb { get; set; }
    /// <summary>
    /// The argument is the mystic floor's seq_id, which is also the key GetTowerMysticFloorById
    /// searches.
    /// </summary>
    public void SendStartChallengeMysticRequest(int mystic_id)
    {
        message.Tower_StartMysticLevelRequest tRequest = new message.Tower_StartMysticLevelRequest();
        tRequest.seq_id = mystic_id;

        SendRequest(tRequest);
    }

    private void ProcessStartChallengeMysticResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Tower_StartMysticLevelResponse tResponse = (message.Tower_StartMysticLevelResponse)retMsg;

        //匹配参数信息
        MatchStateParam match_param = null;

        // The remaining count is applied before ret is checked, matching the normal start handler.
        TowerMysticFloor m_floor = GetTowerMysticFloorById(tResponse.seq_id);
        if (m_floor != null)
        {
            m_floor.mRemainChallengeCount = tResponse.left_times;
        }
        if (tResponse.ret == 0)
        {
            if (m_floor != null)
            {
                match_param = GetMatchParam(false, m_floor.mId, m_floor.mChallengeLevel, tResponse.drop);
            }
            // Energy is only updated on success; the final true argument is passed through to the
            // user module as given.
            mUserModule.SetEnergyInfo(tResponse.left_energy, tResponse.energy_time, true);
        }

        if (mOnStartChallengeMysticCb != null)
        {
            mOnStartChallengeMysticCb.Invoke(tResponse.ret, match_param);
        }
    }

    public OnStartChallengeMysticCb mOnStartChallengeMysticCb { get; set; }
    /// <summary>
    /// Called from OnTowerMatchEnd with the drop template id or -1. The bool is sent as 1 or 0.
    /// </summary>
    public void SendFinishMysticRequest(int mystic_id, int drop_value, bool useCatchMagicWeapon, message.Match_Result result)
    {
        message.Tower_FinishMysticLevelRequest tRequest = new message.Tower_FinishMysticLevelRequest();
        tRequest.seq_id = mystic_id;
        tRequest.drop_value = drop_value;
        tRequest.use_magic_weapon = useCatchMagicWeapon? 1:0; 
        tRequest.result = result;
        SendRequest(tRequest);
    }

    private void ProcessFinishMysticResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        // On success this marks the mystic floor passed, applies energy, currency and rewards,
        // then reports the deltas. The callback argument order differs from the normal finish
        // callback.
        message.Tower_FinishMysticLevelResponse tResponse = (message.Tower_FinishMysticLevelResponse)retMsg;

        //奖励信息
        TowerMysticFloor m_floor = null;
        int egg = 0;
        int money = 0;
        List<ResourceRewardInfo> rewards = null;
        LevelUpShowInfo level_info = null;
        if (tResponse.ret == 0)
        {
            //show
            int pre_level = mUserModule.mUserInfo.mLevel;
            int pre_exp = mUserModule.mUserInfo.mExp;
            int pre_max = mUserModule.GetMaxInBattle();
            //刷新数据
            m_floor = GetTowerMysticFloorById(tResponse.seq_id);
            if (m_floor != null)
            {
                // mHasPass is only set locally; an unknown seq_id skips it silently, while
                // currency and rewards are still applied.
                m_floor.mHasPass = true;
            }
            mUserModule.SetEnergyInfo(tResponse.left_energy, tResponse.energy_time, true);
            // Old money and soul are captured before every reward step, so the deltas below
            // include everything the response and the reward processing add.
            int _old_m = mUserModule.mUserInfo.mMoney;
            int _old_e = mUserModule.mUserInfo.mSoul;
            mUserModule.SetCurrency(CurrencyType.CT_Money, tResponse.silver);
            mUserModule.mUserInfo.mSoul = tResponse.general_soul;

            //奖励信息
            rewards = new List<ResourceRewardInfo>();
            int plus_exp = 0;
            // Exp rewards are summed from reward_count instead of being listed. Other rewards are
            // shown only if ModuleUtility accepts their type, and null results from
            // ProceeOneRewardInfo are skipped.
            foreach (message.Common_RewardInfo r_info in tResponse.rewards)
            {
                ResourceRewardInfo r = mUserModule.ProceeOneRewardInfo(r_info);
                if (r != null)
                {
                    //counting exp
                    if (r.mResourceType == ResourceType.RT_USER_EXP)
                    {
                        plus_exp += r_info.reward_count;
                    }
                    else if (ModuleUtility.IsPveRewardShowResourceType(r.mResourceType))
                    {
                        rewards.Add(r);
                    }
                }
            }
            // Hidden rewards are applied to the user but never added to the shown list.
            mUserModule.ProceeRewardInfo(tResponse.hidden, null);

            // Computed after the visible and hidden rewards were processed, so any money or soul
            // they granted is counted in the totals.
            money = mUserModule.mUserInfo.mMoney - _old_m;
            egg = mUserModule.mUserInfo.mSoul - _old_e;

            int cur_level = mUserModule.mUserInfo.mLevel;
            int cur_exp = mUserModule.mUserInfo.mExp;
            int cur_max = mUserModule.GetMaxInBattle();
            level_info = new LevelUpShowInfo(pre_level,  cur_level, pre_exp, cur_exp, pre_max, cur_max, plus_exp);
       
        }
        
        if (mOnFinishMysticCb != null)
        {
            mOnFinishMysticCb(tResponse.ret, true, m_floor, egg, money, rewards, level_info);
        }
    }

    public OnFinishMysticCb mOnFinishMysticCb { get; set; }

    public void SendBuyMysticRequest()
    {
        message.Tower_BuyMysticLevelRequest tRequest = new message.Tower_BuyMysticLevelRequest();
        SendRequest(tRequest);
    }

    private void ProcessBuyMysticResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        //没有回应成功，则请求无效
        message.Tower_BuyMysticLevelResponse tResponse = (message.Tower_BuyMysticLevelResponse)retMsg;
        // The counter and diamond balance are refreshed regardless of ret, so GetMysticBuyNeedGold
        // reflects the server even after a failed purchase.
        mMysticHasBuyCount = tResponse.buy_mystic_times;
        mUserModule.SetCurrency(CurrencyType.CT_Diamond, tResponse.left_gold);
        if (tResponse.ret == 0)
        {
            if (tResponse.mystic_info != null)
            {
                CreateAndAddTowerMysticFloor(tResponse.mystic_info);
            }
        }
        if (mOnBuyMysticCb != null)
        {
            mOnBuyMysticCb.Invoke(tResponse.ret);
        }
    }

    public OnBuyMysticCb mOnBuyMysticCb { get; set; }

    //rank info list
    public void SendGetTowerRankInfoRequest()
    {
        message.Tower_GetRankRequest tRequest = new message.Tower_GetRankRequest();

        SendRequest(tRequest);
    }

    private void ProcessGetTowerRankInfoResponse(int retCode, ProtoBuf.IExtensible retMsg)
    { 
        message.Tower_GetRankResponse tResponse = (message.Tower_GetRankResponse)retMsg;
        // The list is only rebuilt on success. On failure the callback receives the previous
        // contents.
        if (tResponse.ret == 0)
        {
            mRankList.Clear();
            // Ranks are 1-based positions in server order: the third entry gets 3. mRank stays -1
            // if the user's id never appears.
            int _number = 1;
            mRank = -1;
            foreach (message.Tower_RankInfo r in tResponse.ranks)
            {
                GeneralsTemplate g_template = mGeneralModule.GetGeneralsTemplate(r.template_id);
                TowerFloorRank t_r = new TowerFloorRank(r.user_id, r.user_name, g_template, _number,
                                    r.user_level, r.score, r.user_vip);
                if (r.user_id == mUserModule.mUserInfo.mId)
                {
                    mRank = _number;
                }
                mRankList.Add(t_r);
                _number++;
            }
        }
        if (mOnQueryTowerRankCb != null)
        {
            mOnQueryTowerRankCb(tResponse.ret, mRankList);
        }
    }
    /// <summary>
    /// One list instance is reused and cleared in place, so references a callback kept from an
    /// earlier call see the new contents.
    /// </summary>
    private List<TowerFloorRank> mRankList;
    public OnQueryTowerRankCb mOnQueryTowerRankCb { get; set; }

    public void SendQueryUserDetialInfoRequest(long user_id)
    {
       
        //本地没有缓存时向服务器发送请求
         PvpTargetUserInfo other_user = mCommonModule.GetCachePlayerInfo(user_id);
        // A cached entry answers at once, inside this call, with ret 0 and no request. Only a miss
        // goes to the server.
        if (other_user == null)
        {
            message.Tower_GetRankUserRequest tRequest = new message.Tower_GetRankUserRequest();
            tRequest.user_id = user_id;
            SendRequest(tRequest);
        }
        else
        {
            if (mOnQueryUserDetialInfoCB != null)
            {
                mOnQueryUserDetialInfoCB(0, other_user);
            }
        }
    }

    private void ProcessQueryUserDetialInfoResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
       message.Tower_GetRankUserResponse tResponse = (message.Tower_GetRankUserResponse)retMsg;

        PvpTargetUserInfo other_user = null;

       if (tResponse.ret == 0)
       {
           // The created player is cached under its own mUserId, so later calls to
           // SendQueryUserDetialInfoRequest for that id are answered without a request.
           other_user = mArenaModule.CreateOtherPlayer(tResponse.info);
            //加入缓存
            mCommonModule.SetCachePlayerInfo(other_user.mUserId, other_user);
       }
         
        if (mOnQueryUserDetialInfoCB != null)
        {
            mOnQueryUserDetialInfoCB(tResponse.ret, other_user);
        }
    }

    public OnQueryUserDetialInfoCB mOnQueryUserDetialInfoCB { get; set; }
}
