/*
 * Client side of the faction dungeon. The constructor builds a chain of dungeons from the config,
 * each linked to the one before and after it and holding the level templates that exist. Start
 * registers a response handler for each of the six GuildPve requests and fetches the user and PvE
 * modules. Each handler copies the server's state into the public properties only when ret is 0,
 * then calls its UI callback with ret either way. A started challenge becomes a match whose end
 * callback sends the finish request, and that reply updates the remaining challenges, score and
 * god soul.
 */
using System.Collections.Generic;
using ProtoBuf;
using Match;
using message;

/// <summary>
/// The faction dungeon: its stages, the daily challenges and their purchase, the fights and the
/// scores and ranking they give.
/// </summary>
public class FactionDuplicateModule : GameModule, IFactionDuplicate
{
    private FactionDuplicateConfig mConfig;
    /// <summary>
    /// Kept in config order; GetDuplicate searches it by id, so if two dungeons share an id the
    /// first one is found.
    /// </summary>
    private List<FactionDuplicate> mDuplicates;
    private IUser mUserModule;
    private IPve mPveModule;
    /// <summary>
    /// Replaced on each successful rank reply and left as it was on a failed one, so until the
    /// first success it is empty.
    /// </summary>
    private List<FactionDuplicateRank> mRanks = new List<FactionDuplicateRank>();

    public FactionDuplicateModule(GameModuleManager modmgr, GameConfigData config) : base(modmgr)
    {
        mConfig = new FactionDuplicateConfig();
        mConfig.Init(config);
        mDuplicates = new List<FactionDuplicate>();
        // pre links each dungeon to the one built before it: it is passed to the constructor and
        // then given the new one as mNextFactionDuplicate, so the first dungeon has no predecessor
        // and the last no next.
        FactionDuplicate pre = null;
        foreach (FactionDuplicateTemplate t in mConfig.mFactionDuplicates)
        {
            FactionDuplicate duplicate = new FactionDuplicate(t, pre);
            // Level ids with no template are skipped, so a dungeon's mLevels can be shorter than
            // its template's list.
            foreach (int id in t.mLevels)
            {
                FactionDuplicateLevelTemplate level = mConfig.GetFactionDuplicateLevelTemplate(id);
                if (level != null)
                {
                    duplicate.mLevels.Add(level);
                }
            }
            if (pre != null)
            {
                pre.mNextFactionDuplicate = duplicate;
            }
            mDuplicates.Add(duplicate);
            pre = duplicate;
        }
    }

    /// <summary>
    /// Nothing runs per frame: every state change arrives through a response handler.
    /// </summary>
    public override void UpdateModule()
    {
    }

    public override void Start()
    {
        // Each request type is paired with its response type and route name, and the handler runs
        // with the decoded reply.
        RegisterMessage(typeof(GuildPve_GetInfoRequest), typeof(GuildPve_GetInfoResponse), "GuildPve.getInfo", ProcessQueryFactionDuplicateInfoResponse);
        RegisterMessage(typeof(GuildPve_StartChallengeRequest), typeof(GuildPve_StartChallengeResponse), "GuildPve.startChallenge", ProcessStartChallengeResponse);
        RegisterMessage(typeof(GuildPve_FinishChallengeRequest), typeof(GuildPve_FinishChallengeResponse), "GuildPve.finishChallenge", ProcessFinishChallengeResponse);
        RegisterMessage(typeof(GuildPve_BuyChallengeRequest), typeof(GuildPve_BuyChallengeResponse), "GuildPve.buyChallenge", ProcessBuyChallengeResponse);
        RegisterMessage(typeof(GuildPve_GetRankRequest), typeof(GuildPve_GetRankResponse), "GuildPve.getRank", ProcessQueryRankInfoResponse);
        RegisterMessage(typeof(GuildPve_GetRankUserInfoRequest), typeof(GuildPve_GetRankUserInfoResponse), "GuildPve.getRankUserInfo", ProcessQueryPlayerDetailInfoResponse);
        // Fetched here, not in the constructor, so the config getters and the handlers must not be
        // used before Start.
        mUserModule = GetModule<IUser>();
        mPveModule = GetModule<IPve>();
    }

    /// <summary>
    /// Snapshot of the last successful info reply; mRemainChallengeCount and mPersonScore are also
    /// refreshed by the finish reply, mRemainChallengeCount and mHasBuyChallengeCount by the buy
    /// reply, and mRank by the rank reply.
    /// </summary>
    public int mLevel { get; private set; }
    public string mLevelDesc { get; private set; }
    public int mUpgradeNeedBuild { get; private set; }
    public int mRemainChallengeCount { get; private set; }
    public int mHasBuyChallengeCount { get; private set; }
    public int mFactionTodayScore { get; private set; }
    public int mPersonScore { get; private set; }
    public int mDuplicateProcess { get; private set; }
    public int mRank { get; private set; }
    /// <summary>
    /// Null when the server's duplicate_id matches no configured dungeon.
    /// </summary>
    public FactionDuplicate mCurDuplicate { get; private set; }

    /// <summary>
    /// Optional: each handler skips its callback when it is null and otherwise passes the server's
    /// ret.
    /// </summary>
    public OnQueryFactionDuplicateInfoCb mOnQueryFactionDuplicateInfoCb { get; set; }
    public OnStartChallengeCb mOnStartChallengeCb { get; set; }
    public OnFinishChallengeCb mOnFinishChallengeCb { get; set; }
    public OnBuyChallengeCb mOnBuyChallengeCb { get; set; }
    public OnQueryRankInfoCb mOnQueryRankInfoCb { get; set; }
    public OnQueryUserDetialInfoCB mOnQueryUserDetialInfoCB { get; set; }

    /// <summary>
    /// Open between the two times of day (in seconds) that the constant table gives.
    /// </summary>
    public bool IsOpen()
    {
        int beginTime;
        int endTime;
        GetOpenTime(out beginTime, out endTime);
        int now = TimeUtil.GetServerTodaySeconds();
        // Inclusive at both ends: with a window of 36000 to 72000 seconds, both 10:00:00 and
        // 20:00:00 server time count as open. If begin is later than end, no time of day satisfies
        // both tests.
        return now >= beginTime && now <= endTime;
    }

    public int GetOpenNeedHallLevel()
    {
        return mUserModule.GetConstConfig(ConstType.CT_FactionDuplicateOpenNeedHallLevel).mValue;
    }

    public void GetOpenTime(out int beginTime, out int endTime)
    {
        ConstConfig cfg = mUserModule.GetConstConfig(ConstType.CT_FactionDuplicateOpenTime);
        // mValue is the start and mValue1 the end, both in seconds into the server's day, as
        // IsOpen compares them.
        beginTime = cfg.mValue;
        endTime = cfg.mValue1;
    }

    public int GetBuyChallengeNeedGold()
    {
        return mUserModule.GetConstConfig(ConstType.CT_FactionDuplicateBuyChallengeNeedGold).mValue;
    }

    public int GetMaxCanBuyCount()
    {
        VipInfo info = mUserModule.GetVipLevelInfo();
        // The purchase limit comes from the player's VIP level row; with no row the player may buy
        // none.
        return info != null ? info.mFactionDuplicateChallengeBuyCount : 0;
    }

    private FactionDuplicate GetDuplicate(int duplicate_id)
    {
        // Linear search; returns null when no dungeon has the id.
        return mDuplicates.Find(delegate(FactionDuplicate d) { return d.mDuplicateId == duplicate_id; });
    }

    #region info
    public void SendQueryFactionDuplicateInfoRequest()
    {
        SendRequest(new GuildPve_GetInfoRequest());
    }

    private void ProcessQueryFactionDuplicateInfoResponse(int retCode, IExtensible retMsg)
    {
        GuildPve_GetInfoResponse response = retMsg as GuildPve_GetInfoResponse;
        if (response.ret == 0)
        {
            mLevel = response.level;
            mLevelDesc = response.level_desc;
            mUpgradeNeedBuild = response.upgrade_need_build;
            mRemainChallengeCount = response.remain_count;
            mHasBuyChallengeCount = response.buy_count;
            mFactionTodayScore = response.today_score;
            mPersonScore = response.person_score;
            mDuplicateProcess = response.process;
            mRank = response.rank;
            mCurDuplicate = GetDuplicate(response.duplicate_id);
            // Status is rebuilt for every dungeon on each success. Passed is checked first, so the
            // current dungeon shows Passed if its id is also in passed_ids. Example: dungeons 1, 2
            // and 3, passed_ids {1}, duplicate_id 2 gives 1 Passed, 2 UnLock and 3 Locked. If the
            // current id is unknown, mCurDuplicate is null and no dungeon is unlocked.
            foreach (FactionDuplicate d in mDuplicates)
            {
                if (response.passed_ids.Contains(d.mDuplicateId))
                {
                    d.mStatus = FactionDuplicateStatus.FDS_Passed;
                }
                else if (d == mCurDuplicate)
                {
                    d.mStatus = FactionDuplicateStatus.FDS_UnLock;
                }
                else
                {
                    d.mStatus = FactionDuplicateStatus.FDS_Locked;
                }
            }
        }
        // Called on failure too, with the properties left as they were.
        if (mOnQueryFactionDuplicateInfoCb != null)
        {
            mOnQueryFactionDuplicateInfoCb(response.ret);
        }
    }
    #endregion

    #region fight
    public void SendStartChallengeRequest(int duplicate_id, int level_id)
    {
        GuildPve_StartChallengeRequest request = new GuildPve_StartChallengeRequest();
        request.duplicate_id = duplicate_id;
        request.level_id = level_id;
        SendRequest(request);
    }

    private void ProcessStartChallengeResponse(int retCode, IExtensible retMsg)
    {
        GuildPve_StartChallengeResponse response = retMsg as GuildPve_StartChallengeResponse;
        // param stays null on a non-zero ret and also when the reply names a dungeon or level the
        // config lacks, so a caller can get ret 0 with a null param and must check both.
        MatchStateParam param = null;
        if (response.ret == 0)
        {
            FactionDuplicate duplicate = GetDuplicate(response.duplicate_id);
            FactionDuplicateLevelTemplate level = duplicate != null ? duplicate.GetFactionDuplicateLevelTemplate(response.level_id) : null;
            if (level == null)
            {
                LogWrapper.LogError("server send don't exist faction duplicate level : " + response.duplicate_id + " " + response.level_id);
            }
            else
            {
                param = GetMatchParam(duplicate, level, response.seed);
            }
        }
        if (mOnStartChallengeCb != null)
        {
            mOnStartChallengeCb(response.ret, param);
        }
    }

    /// <summary>
    /// The match takes its time limit, music, level id and enemy team from the PvE level that the
    /// dungeon level points to, and its scene, target name and recommended power from the dungeon
    /// level itself. The seed from the server is passed through unchanged.
    /// </summary>
    private MatchStateParam GetMatchParam(FactionDuplicate duplicate, FactionDuplicateLevelTemplate level, int seed)
    {
        PveLevelTemplate pveLevel = mPveModule.GetPveLevelTemplate(level.mPveLevelId);
        MatchStateParam param = new MatchStateParam(MatchType.MT_FactionDuplicate);
        param.mTimeOut = pveLevel.mTimeOut;
        param.mBGM = pveLevel.mBGM;
        param.mLevelId = pveLevel.mLevelId;
        param.mSeed = seed;
        param.SceneName = level.mFightScene;
        param.mTargetName = level.mName;
        param.mTargetPower = level.mRecommentPower;
        param.mHomeTeam = new MatchInputHomeTeam();
        param.mAwayTeam = new MatchInputAwayTeam();
        param.mCallback = OnFactionDuplicateMatchEnd;

        // Carries the dungeon and level ids to OnFactionDuplicateMatchEnd, which receives this
        // object back as otherParam and reports the fight for that level.
        FactionDuplicateMatchParam otherParam = new FactionDuplicateMatchParam();
        otherParam.mDuplicateId = duplicate.mDuplicateId;
        otherParam.mLevelId = level.mLevelId;
        param.mOtherParam = otherParam;

        // The home team is the player's own lineup and the away team the PvE level's enemies.
        mPveModule.GenerateUserMatchPlayerInfo(param.mHomeTeam);
        mPveModule.GeneratePveLevelMatchPlayerInfo(pveLevel, param.mAwayTeam);
        return param;
    }

    /// <summary>
    /// Won or lost, the fight is reported: it uses up a challenge either way.
    /// </summary>
    private void OnFactionDuplicateMatchEnd(MatchReturnResult res, Match_Result result, object otherParam)
    {
        FactionDuplicateMatchParam param = otherParam as FactionDuplicateMatchParam;
        SendFinishChallengeRequest(param.mDuplicateId, param.mLevelId, result);
    }

    /// <summary>
    /// Changes no local state; the counts and score move only when the reply arrives.
    /// </summary>
    public void SendFinishChallengeRequest(int duolicate_id, int level_id, Match_Result result)
    {
        GuildPve_FinishChallengeRequest request = new GuildPve_FinishChallengeRequest();
        request.duplicate_id = duolicate_id;
        request.level_id = level_id;
        request.result = result;
        SendRequest(request);
    }

    private void ProcessFinishChallengeResponse(int retCode, IExtensible retMsg)
    {
        GuildPve_FinishChallengeResponse response = retMsg as GuildPve_FinishChallengeResponse;
        FactionDuplicateRandInfo rand = null;
        if (response.ret == 0)
        {
            mRemainChallengeCount = response.remain_count;
            mPersonScore = response.person_score;
            // God soul is added to the local total rather than set: 120 held plus add_god_soul 30
            // gives 150.
            mUserModule.mUserInfo.mGodSoul = mUserModule.mUserInfo.mGodSoul + response.add_god_soul;
            // A random bonus is built only when there is an item or a positive score; with
            // neither, rand stays null. Example: no item and rand_score 5 gives a bonus with score
            // 5 and no item. rand_type is cast straight to FactionDuplicateRandInfoType.
            if (response.rand_item != null || response.rand_score > 0)
            {
                rand = new FactionDuplicateRandInfo();
                rand.mRandType = (FactionDuplicateRandInfoType)response.rand_type;
                rand.mScore = response.rand_score;
                if (response.rand_item != null)
                {
                    rand.mItem = mUserModule.ProceeOneRewardInfo(response.rand_item);
                }
            }
        }
        if (mOnFinishChallengeCb != null)
        {
            // win is true only when the reply's win is 1. The added amounts are passed from the
            // reply even when ret is non-zero.
            mOnFinishChallengeCb(response.ret, response.win == 1, response.add_score, response.add_prestige, response.add_contribute, response.add_god_soul, rand);
        }
    }
    #endregion

    #region buy challenge
    public void SendBuyChallengeRequest()
    {
        SendRequest(new GuildPve_BuyChallengeRequest());
    }

    private void ProcessBuyChallengeResponse(int retCode, IExtensible retMsg)
    {
        GuildPve_BuyChallengeResponse response = retMsg as GuildPve_BuyChallengeResponse;
        if (response.ret == 0)
        {
            // The reply carries the new diamond total, which replaces the local one; no deduction
            // is made here.
            mUserModule.SetDiamond(response.gold);
            mRemainChallengeCount = response.remain_count;
            mHasBuyChallengeCount = response.buy_count;
        }
        if (mOnBuyChallengeCb != null)
        {
            mOnBuyChallengeCb(response.ret);
        }
    }
    #endregion

    #region rank
    public void SendQueryRankInfoRequest()
    {
        SendRequest(new GuildPve_GetRankRequest());
    }

    private void ProcessQueryRankInfoResponse(int retCode, IExtensible retMsg)
    {
        GuildPve_GetRankResponse response = retMsg as GuildPve_GetRankResponse;
        if (response.ret == 0)
        {
            IGenerals generals = GetModule<IGenerals>();
            // A new list on each success, so a list the UI kept from an earlier callback is not
            // changed by later replies.
            mRanks = new List<FactionDuplicateRank>();
            int rank = 1;
            foreach (GuildPve_RankInfo info in response.ranks)
            {
                FactionDuplicateRank r = new FactionDuplicateRank();
                // Ranks follow the order the server sends, from 1.
                r.mRank = rank++;
                r.mUserId = info.user_id;
                r.mUserName = info.name;
                r.mLevel = info.level;
                r.mVipLevel = info.vip;
                r.mScore = info.score;
                r.mPos = (FactionPosition)info.pos;
                r.mMainGeneralTemplate = generals.GetGeneralsTemplate(info.template_id);
                mRanks.Add(r);
            }
            // The player's own place comes from the server, not from the list, so it is set even
            // when the player is not among the entries.
            mRank = response.my_rank;
        }
        if (mOnQueryRankInfoCb != null)
        {
            // On failure the previous list, empty before any success, is passed with the error.
            mOnQueryRankInfoCb(response.ret, mRanks);
        }
    }

    public void SendQueryPlayerDetailInfoRequest(long id)
    {
        GuildPve_GetRankUserInfoRequest request = new GuildPve_GetRankUserInfoRequest();
        request.user_id = id;
        SendRequest(request);
    }

    private void ProcessQueryPlayerDetailInfoResponse(int retCode, IExtensible retMsg)
    {
        GuildPve_GetRankUserInfoResponse response = retMsg as GuildPve_GetRankUserInfoResponse;
        PvpTargetUserInfo info = null;
        // The player is built only when the reply carries info; otherwise the callback gets null,
        // even with ret 0.
        if (response.ret == 0 && response.info != null)
        {
            info = GetModule<IArena>().CreateOtherPlayer(response.info);
        }
        if (mOnQueryUserDetialInfoCB != null)
        {
            mOnQueryUserDetialInfoCB(response.ret, info);
        }
    }
    #endregion
}
