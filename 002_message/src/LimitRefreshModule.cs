/*
 * Handles the client side of the limited-time activities. The constructor parses the config, and
 * Start registers five request/reply routes and builds one LimitRefreshGeneral per configured
 * refresh id. The activity reply chooses mCurRefreshGeneral and passes the time windows of the
 * other activities to the modules that own them. The info, refresh and rank requests all need
 * mCurRefreshGeneral, so the activity query must be answered first. Each reply handler changes
 * state only when ret is 0, then calls its callback with ret whether the call worked or not.
 */
using System.Collections.Generic;
using ProtoBuf;
using message;

/// <summary>
/// The limited-time activities: which are open now (the general refresh event, the welfare and
/// double-reward events), and the draws, score board and ranked players of the general refresh.
/// </summary>
public class LimitRefreshModule : GameModule, ILimitRefresh
{
    /// <summary>
    /// Parsed in the constructor; Start reads its event list and the rank and score reward
    /// templates from it.
    /// </summary>
    private LimitRefreshGeneralConfig mConfig;
    /// <summary>
    /// Keyed by refresh id and filled once in Start. mCurRefreshGeneral points at one of these same
    /// objects, so times and scores written through it stay in this map.
    /// </summary>
    private Dictionary<int, LimitRefreshGeneral> mRefreshGenerals;
    private IUser mUserModule;
    /// <summary>
    /// Replaced by a new list on each successful rank reply; after a failed reply the callback gets
    /// the previous list again.
    /// </summary>
    private List<LimitRefreshScoreRank> mRanks = new List<LimitRefreshScoreRank>();

    /// <summary>
    /// The config is parsed here, before Start, so the templates exist when Start builds the
    /// events.
    /// </summary>
    public LimitRefreshModule(GameModuleManager modmgr, GameConfigData config) : base(modmgr)
    {
        mConfig = new LimitRefreshGeneralConfig();
        mConfig.Init(config);
    }

    public override void UpdateModule()
    {
    }

    public override void Start()
    {
        RegisterMessage(typeof(LimitRefresh_getActivitysRequest), typeof(LimitRefresh_getActivitysResponse), "LimitRefresh.getActivitys", ProcessQueryTimeActivityInfoResponse);
        RegisterMessage(typeof(LimitRefresh_getInfoRequest), typeof(LimitRefresh_getInfoResponse), "LimitRefresh.getInfo", ProcessQueryLimitRefreshInfoResponse);
        RegisterMessage(typeof(LimitRefresh_refreshRequest), typeof(LimitRefresh_refreshResponse), "LimitRefresh.refresh", ProcessRefreshGeneralResponse);
        RegisterMessage(typeof(LimitRefresh_getScoreRankRequest), typeof(LimitRefresh_getScoreRankResponse), "LimitRefresh.getScoreRank", ProcessQueryRefreshRankInfoResponse);
        RegisterMessage(typeof(LimitRefresh_getRankUserInfoRequest), typeof(LimitRefresh_getRankUserInfoResponse), "LimitRefresh.getRankUserInfo", ProcessQueryRankPlayerInfoResponse);
        mUserModule = GetModule<IUser>();

        // Each shown general id is turned into its template through the generals module, which
        // therefore has to be registered by the time Start runs.
        IGenerals generals = GetModule<IGenerals>();
        mRefreshGenerals = new Dictionary<int, LimitRefreshGeneral>();
        foreach (LimitRefreshGeneralTemplate t in mConfig.mLimitRefreshGenerals)
        {
            List<GeneralsTemplate> show = new List<GeneralsTemplate>();
            foreach (int id in t.mShowGenerals)
            {
                show.Add(generals.GetGeneralsTemplate(id));
            }
            // Dictionary.Add throws on a repeated key, so each refresh id may appear only once in
            // the config.
            mRefreshGenerals.Add(t.mRefreshId, new LimitRefreshGeneral(t, show, mConfig.GetLimitRefreshRankRewardTemplate(t.mRefreshId), mConfig.GetLimitRefreshScoreRewardTemplate(t.mRefreshId)));
        }
    }

    /// <summary>
    /// Set by the activity reply: true only when it named a configured refresh event.
    /// </summary>
    public bool mIsLoobbyShow { get; set; }
    /// <summary>
    /// Null until an activity reply names a configured refresh id; while it is null, the info,
    /// refresh and rank send methods log an error and send nothing.
    /// </summary>
    public LimitRefreshGeneral mCurRefreshGeneral { get; private set; }
    public OnQueryTimeActivityCb mOnQueryTimeActivityCb { get; set; }
    public OnQueryLimitRefreshInfoCb mOnQueryLimitRefreshInfoCb { get; set; }
    public OnRefreshGeneralCb mOnRefreshGeneralCb { get; set; }
    public OnQueryRefreshRankInfoCb mOnQueryRefreshRankInfoCb { get; set; }
    public OnQueryUserDetialInfoCB mOnQueryUserDetialInfoCB { get; set; }

    /// <summary>
    /// Reads the server constant's mValue directly, with no default value.
    /// </summary>
    public int GetOpenLevel()
    {
        return mUserModule.GetConstConfig(ConstType.CT_LimitRefreshGeneralOpenLevel).mValue;
    }

    /// <summary>
    /// The only request here that does not need a current refresh event; it carries the player's
    /// own user id.
    /// </summary>
    public void SendQueryTimeActivityInfoRequest()
    {
        LimitRefresh_getActivitysRequest request = new LimitRefresh_getActivitysRequest();
        request.user_id = mUserModule.mUserInfo.mId;
        SendRequest(request);
    }

    /// <summary>
    /// Hands every open activity's time window to the module that runs it.
    /// </summary>
    private void ProcessQueryTimeActivityInfoResponse(int retCode, IExtensible retMsg)
    {
        LimitRefresh_getActivitysResponse response = retMsg as LimitRefresh_getActivitysResponse;
        if (response.ret == 0)
        {
            // Cleared before the reply is read, so a closed event or one whose id is not in the
            // config leaves no old current event behind.
            mCurRefreshGeneral = null;
            if (response.refresh_general != null)
            {
                LimitRefreshGeneral general;
                // A refresh id that is not in the config is skipped, so mCurRefreshGeneral stays
                // null and the lobby flag becomes false.
                if (mRefreshGenerals.TryGetValue(response.refresh_general.refresh_id, out general))
                {
                    general.mBeginTime = response.refresh_general.start_time;
                    general.mEndTime = response.refresh_general.end_time;
                    mCurRefreshGeneral = general;
                }
            }
            mIsLoobbyShow = mCurRefreshGeneral != null;
            // The welfare, charge reward and accumulated recharge data are always passed on, while
            // arena, magic weapon and half shop are updated only when their field is present, so a
            // missing field keeps their earlier times.
            GetModule<IWelfare>().SetWelfareOpenInfo(response.welfare_login, response.welfare_vouch, response.welfare_consume, response.welfare_task);
            GetModule<IChargeRewards>().SetChargeRewardActivitysTime(response.charge_reward);
            GetModule<ITotalRechargeDays>().SetActivityTimeAndHaveReward(response.accu_charge);
            if (response.arena_double != null)
            {
                IArena arena = GetModule<IArena>();
                arena.mDoubleBeginTime = response.arena_double.start_time;
                arena.mDoubleEndTime = response.arena_double.end_time;
            }
            if (response.magic_double != null)
            {
                IMagicWeaponDuplicate magic = GetModule<IMagicWeaponDuplicate>();
                magic.mDoubleBeginTime = response.magic_double.start_time;
                magic.mDoubleEndTime = response.magic_double.end_time;
            }
            if (response.half_shop != null)
            {
                IHalfShop halfShop = GetModule<IHalfShop>();
                // Any nonzero has_reward counts as true.
                halfShop.mHasCanBuyCommodity = response.half_shop.has_reward != 0;
                halfShop.mBeginTime = response.half_shop.start_time;
                halfShop.mEndTime = response.half_shop.end_time;
            }
        }
        // Called even when ret is nonzero, so the screen always hears back.
        if (mOnQueryTimeActivityCb != null)
        {
            mOnQueryTimeActivityCb(response.ret);
        }
    }

    public void SendQueryLimitRefreshInfoRequest()
    {
        if (mCurRefreshGeneral == null)
        {
            LogWrapper.LogError("no limit refresh general is open");
            return;
        }
        LimitRefresh_getInfoRequest request = new LimitRefresh_getInfoRequest();
        request.refresh_id = mCurRefreshGeneral.mRefreshId;
        SendRequest(request);
    }

    private void ProcessQueryLimitRefreshInfoResponse(int retCode, IExtensible retMsg)
    {
        LimitRefresh_getInfoResponse response = retMsg as LimitRefresh_getInfoResponse;
        if (response.ret == 0)
        {
            SetRefreshInfo(response.info);
        }
        if (mOnQueryLimitRefreshInfoCb != null)
        {
            mOnQueryLimitRefreshInfoCb(response.ret);
        }
    }

    private void SetRefreshInfo(LimitRefresh_OneRefreshGeneral info)
    {
        // Ignores data for another event; for example, info for refresh id 3 while the current
        // event is 5 changes nothing.
        if (info == null || mCurRefreshGeneral == null || info.refresh_id != mCurRefreshGeneral.mRefreshId)
        {
            return;
        }
        mCurRefreshGeneral.mScore = info.score;
        mCurRefreshGeneral.mCanScoreRefresh = info.can_score_refresh;
        mCurRefreshGeneral.mFreeTime = info.free_refresh_time;
        mCurRefreshGeneral.mNextHighGeneral = info.next_high_general;
    }

    public void SendRefreshGeneralRequest(LimitRefreshType type)
    {
        if (mCurRefreshGeneral == null)
        {
            LogWrapper.LogError("no limit refresh general is open");
            return;
        }
        LimitRefresh_refreshRequest request = new LimitRefresh_refreshRequest();
        request.refresh_id = mCurRefreshGeneral.mRefreshId;
        request.type = (int)type;
        SendRequest(request);
    }

    private void ProcessRefreshGeneralResponse(int retCode, IExtensible retMsg)
    {
        LimitRefresh_refreshResponse response = retMsg as LimitRefresh_refreshResponse;
        // Read before ret is checked, so the callback gets the refresh type even for a failed
        // refresh.
        LimitRefreshType type = (LimitRefreshType)response.type;
        // Stays empty when the refresh fails.
        List<ResourceRewardInfo> draws = new List<ResourceRewardInfo>();
        if (response.ret == 0)
        {
            // Fills draws with the rewards decoded from the reply's draw list.
            mUserModule.ProceeRewardInfo(response.draws, draws);
            // Silver is added to the current money; for example, 1000 held plus reward_silver 200
            // gives 1200.
            mUserModule.SetMoney(mUserModule.mUserInfo.mMoney + response.reward_silver);
            // Paid refresh types set the diamond total to the reply's gold value; a free refresh
            // leaves diamonds untouched.
            if (type != LimitRefreshType.LRT_Free)
            {
                mUserModule.SetDiamond(response.gold);
            }
            // Uses the same id check as the info reply, so the score and free-refresh state follow
            // the current event only.
            SetRefreshInfo(response.info);
        }
        if (mOnRefreshGeneralCb != null)
        {
            mOnRefreshGeneralCb(response.ret, type, draws, response.reward_silver, response.reward_score);
        }
    }

    public void SendQueryRefreshRankInfoRequest()
    {
        if (mCurRefreshGeneral == null)
        {
            LogWrapper.LogError("no limit refresh general is open");
            return;
        }
        LimitRefresh_getScoreRankRequest request = new LimitRefresh_getScoreRankRequest();
        request.refresh_id = mCurRefreshGeneral.mRefreshId;
        SendRequest(request);
    }

    private void ProcessQueryRefreshRankInfoResponse(int retCode, IExtensible retMsg)
    {
        LimitRefresh_getScoreRankResponse response = retMsg as LimitRefresh_getScoreRankResponse;
        if (response.ret == 0)
        {
            IGenerals generals = GetModule<IGenerals>();
            mRanks = new List<LimitRefreshScoreRank>();
            // Rows are numbered in the order they arrive; for example, three entries get ranks 1,
            // 2 and 3.
            int rank = 1;
            foreach (LimitRefresh_ScoreRankInfo info in response.ranks)
            {
                LimitRefreshScoreRank r = new LimitRefreshScoreRank();
                // Ranks follow the order the server sends, from 1.
                r.mRank = rank++;
                r.mUserId = info.user_id;
                r.mUserName = info.name;
                r.mLevel = info.level;
                r.mVipLevel = info.vip;
                r.mScore = info.score;
                r.mMainGeneralTemplate = generals.GetGeneralsTemplate(info.template_id);
                mRanks.Add(r);
            }
            // The player's own rank and score come with the board and are stored on the current
            // event, if one is set.
            if (mCurRefreshGeneral != null)
            {
                mCurRefreshGeneral.mRank = response.my_rank;
                mCurRefreshGeneral.mScore = response.my_score;
            }
        }
        if (mOnQueryRefreshRankInfoCb != null)
        {
            mOnQueryRefreshRankInfoCb(response.ret, mRanks);
        }
    }

    /// <summary>
    /// Takes any player's id and does not need a current refresh event.
    /// </summary>
    public void SendQueryRankPlayerInfoRequest(long user_id)
    {
        LimitRefresh_getRankUserInfoRequest request = new LimitRefresh_getRankUserInfoRequest();
        request.user_id = user_id;
        SendRequest(request);
    }

    private void ProcessQueryRankPlayerInfoResponse(int retCode, IExtensible retMsg)
    {
        LimitRefresh_getRankUserInfoResponse response = retMsg as LimitRefresh_getRankUserInfoResponse;
        PvpTargetUserInfo info = null;
        // info stays null on failure or when the reply has no data, and the callback then gets
        // null.
        if (response.ret == 0 && response.info != null)
        {
            // The arena module turns the reply into the same player-detail type it uses for its
            // own opponents.
            info = GetModule<IArena>().CreateOtherPlayer(response.info);
        }
        if (mOnQueryUserDetialInfoCB != null)
        {
            mOnQueryUserDetialInfoCB(response.ret, info);
        }
    }
}
