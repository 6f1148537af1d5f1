/*
 * Client side of the world boss feature. It reads tuning constants with fallback defaults, sends
 * Monster.* requests and handles their responses. Each handler updates shared state (current boss,
 * per-fight info, rank, fight status, last-kill info) and then invokes an optional UI callback
 * with the server's ret code. The constructor loads config. Start must then run, because it
 * resolves sibling modules, builds the kill reward and creates the state objects that every
 * handler uses. A challenge goes from startBattle to startAttack, which builds a match; the match
 * callback then sends endAttack. A finished status reverts to not fighting on a later day.
 */
using System;
using System.Collections.Generic;
using message;
using ProtoBuf;
using Match;

public class WorldBossModule:GameModule, IWorldBoss
{
    /// <summary>
    /// Backing field for mInFight; read it through the property so the day-rollover check applies.
    /// </summary>
    private WorldBossStatus inFightStatus;
    /// <summary>
    /// Time stamped by the mInFight setter whenever the status becomes BossFinished, and compared
    /// against today in the getter.
    /// </summary>
    private int mBossDeadTime;

    /// <summary>
    /// Latest damage time seen by generateDamageInfo, sent as start_time in info and refresh
    /// requests; starts at 0.
    /// </summary>
    private int mLastQueryInfoTime = 0;

    private WorldBossConfig mConfig = null;
    private IUser mUserModule = null;
    private ICommon mCommonModule = null;
    private IArena mArenaModule = null;
    private IGenerals mGeneralModule = null;
    private IPve mPveModule = null;

    public WorldBossModule(GameModuleManager modmgr, GameConfigData config)
        : base(modmgr)
    {
        // Config is loaded here, before Start, so the rank reward list and templates are available
        // as soon as the module exists.
        InitConfig(config);
        // Goes through the private setter, but NotFight does not stamp mBossDeadTime.
        mInFight = WorldBossStatus.WBS_NotFight;
        mIsAutoFight = false;
    }

    public override void UpdateModule()
    {
    }

    /// <summary>
    /// mUserModule must be resolved before InitKillRewardInfo, which reads constants through it.
    /// mInFighInfo and mEndInfo are created here, so a response handled before Start would find
    /// them null.
    /// </summary>
    public override void Start()
    {
        mUserModule = GetModule<IUser>();
        mCommonModule = GetModule<ICommon>();
        mArenaModule = GetModule<IArena>();
        mGeneralModule = GetModule<IGenerals>();
        mPveModule = GetModule<IPve>();

        InitKillRewardInfo();

        mInFighInfo = new WorldBossInFightInfo();
        mEndInfo = new WorldBossEndInfo();

        // Each registration pairs a request type, its response type and route name with the
        // handler that receives the response as IExtensible and casts it.
        RegisterMessage(typeof(Monster_getMonsterInfoRequest), typeof(Monster_getMonsterInfoResponse), "Monster.getMonsterInfo", ProcessQueryBossInfoResponse);
        RegisterMessage(typeof(Monster_startBattleRequest), typeof(Monster_startBattleResponse), "Monster.startBattle", ProcessStartWorldBossResponse);
        RegisterMessage(typeof(Monster_refreshMonsterInfoRequest), typeof(Monster_refreshMonsterInfoResponse), "Monster.refreshMonsterInfo", ProcessRefreshBossDamageResponse);
        RegisterMessage(typeof(Monster_elevateRequest), typeof(Monster_elevateResponse), "Monster.elevate", ProcessInspireResponse);
        RegisterMessage(typeof(Monster_startAttackRequest), typeof(Monster_startAttackResponse), "Monster.startAttack", ProcessStartChallengeBossResponse);
        RegisterMessage(typeof(Monster_endAttackRequest), typeof(Monster_endAttackResponse), "Monster.endAttack", ProcessFinishChallengeBossResponse);
        RegisterMessage(typeof(Monster_cancelReliveCdRequest), typeof(Monster_cancelReliveCdResponse), "Monster.cancelReliveCd", ProcessBuyChallengeCdResponse);
        RegisterMessage(typeof(Monster_getMonsterRankRequest), typeof(Monster_getMonsterRankResponse), "Monster.getMonsterRank", ProcessQueryBossRankInfoResponse);
        RegisterMessage(typeof(Monster_getUserInfoRequest), typeof(Monster_getUserInfoResponse), "Monster.getUserInfo", ProcessQueryUserDetialInfoResponse);
    }

    void InitConfig(GameConfigData config)
    {
        mConfig = new WorldBossConfig();
        mConfig.Init(config);
    }

    /// <summary>
    /// Builds the kill reward list shared by every killed end account. The resource constant gives
    /// honor in mValue and silver in mValue1; the item constant gives the item id in mValue and the
    /// count in mValue1. A missing constant skips its entries, so the list can be empty but never
    /// null.
    /// </summary>
    void InitKillRewardInfo()
    {
        mKillReward = new List<DailyQuestResourceReward>();
        ConstConfig honeResource = mUserModule.GetConstConfig(ConstType.CT_WorldBossKillRewardResource);
        if(honeResource != null)
        {
            DailyQuestResourceReward honeReward = new DailyQuestResourceReward();
            honeReward.mRewardType = ResourceType.RT_HONER;
            honeReward.mRewardCount = honeResource.mValue;
            mKillReward.Add(honeReward);

            DailyQuestResourceReward silverReward = new DailyQuestResourceReward();
            silverReward.mRewardType = ResourceType.RT_Silver;
            silverReward.mRewardCount = honeResource.mValue1;
            mKillReward.Add(silverReward);
        }

        ConstConfig itemRes = mUserModule.GetConstConfig(ConstType.CT_WorldBossKillRewardItem);
        if(itemRes != null)
        {
            DailyQuestResourceReward item = new DailyQuestResourceReward();
            item.mRewardType = ResourceType.RT_Item;
            item.mRewardId = itemRes.mValue;
            item.mRewardCount = itemRes.mValue1;
            mKillReward.Add(item);
        }
    }

    /// <summary>
    /// Each of these getters reads its constant on every call, with no caching, and falls back to a
    /// fixed default when the constant is absent.
    /// </summary>
    public int GetOpenLevel()
    {
        ConstConfig res = mUserModule.GetConstConfig(ConstType.CT_WorldBossOpenLevel);
        if(res != null)
        {
            return res.mValue;
        }
        return 25;
    }

    /// <summary>
    /// Both fallbacks are hours times 3600: 21*3600 = 75600 and 23*3600 = 82800.
    /// </summary>
    public void GetOpenTime(out int beginTime, out int endTime)
    {
        ConstConfig res = mUserModule.GetConstConfig(ConstType.CT_WorldBossOpenTime);
        if(res != null)
        {
            beginTime = res.mValue;
            endTime = res.mValue1;
        }
        else
        {
            beginTime = 21 * 3600;
            endTime = 23 * 3600;
        }
    }

    /// <summary>
    /// Only mValue1 of this constant is used here; the default is 10.
    /// </summary>
    public int GetBuyAttackCdNeedGold()
    {
        ConstConfig res = mUserModule.GetConstConfig(ConstType.CT_WorldBossAttackCDAndBuyGold);
        if (res != null)
        {
            return res.mValue1;
        }
        return 10;
    }

    /// <summary>
    /// The gold inspire constant holds the cost in mValue (default 20) and the damage bonus in
    /// mValue1, which GetGoldInspireAddDamage reads (default 5).
    /// </summary>
    public int GetGoldInspireNeedGold()
    {
        ConstConfig res = mUserModule.GetConstConfig(ConstType.CT_WorldBossGoldInspire);
        if(res != null)
        {
            return res.mValue;
        }
        return 20;
    }

    public int GetGoldInspireAddDamage()
    {
        ConstConfig res = mUserModule.GetConstConfig(ConstType.CT_WorldBossGoldInspire);
        if(res != null)
        {
            return res.mValue1;
        }
        return 5;
    }

    /// <summary>
    /// The silver constant is split the same way: cost in mValue (default 1000) and bonus in
    /// mValue1 (default 5).
    /// </summary>
    public int GetSilverInspireNeelSilver()
    {
        ConstConfig res = mUserModule.GetConstConfig(ConstType.CT_WorldBossSilverInspireNeed);
        if(res != null)
        {
            return res.mValue;
        }
        return 1000;
    }

    public int GetSilverInspireAddDamage()
    {
        ConstConfig res = mUserModule.GetConstConfig(ConstType.CT_WorldBossSilverInspireNeed);
        if(res != null)
        {
            return res.mValue1;
        }
        return 5;
    }

    public int GetInspireMaxAdd()
    {
        ConstConfig res = mUserModule.GetConstConfig(ConstType.CT_WorldBossInspireMax);
        if(res != null)
        {
            return res.mValue;
        }
        return 100;
    }

    public int GetAutoFightNeedVipLevel()
    {
        ConstConfig res = mUserModule.GetConstConfig(ConstType.CT_WorldBossAutoFightNeedVip);
        if(res != null)
        {
            return res.mValue;
        }
        return 5;
    }

    //发送查看世界boss信息请求
    public void SendQueryBossInfoRequest()
    {
        Monster_getMonsterInfoRequest req = new Monster_getMonsterInfoRequest();
        // Passes the latest damage time seen so far, which is 0 on the first query.
        req.start_time = mLastQueryInfoTime;
        SendRequest(req);
    }

    //查看世界boss信息回复
    private void ProcessQueryBossInfoResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        Monster_getMonsterInfoResponse getRes = retMsg as Monster_getMonsterInfoResponse;
        List<WorldBossPlayerDamageInfo> damageInfo = null;
        if (getRes.ret == (int)ErrorCode.OperateSucess)
        {
            mRank = getRes.rank;
            // NOT_FIGHT maps to NotFight and FIGHT to Fight. Any other value means BossFinished,
            // which also stamps mBossDeadTime.
            if (getRes.participate == (int)FightStatus.NOT_FIGHT)
            {
                mInFight = WorldBossStatus.WBS_NotFight;
            }
            else if (getRes.participate == (int)FightStatus.FIGHT)
            {
                mInFight = WorldBossStatus.WBS_Fight;
            }
            else
            {
                mInFight = WorldBossStatus.WBS_BossFinished;
            }

            // Must precede the participateInfo block, because Init reads mCurWorldBoss.mBossHp. An
            // unknown id only logs, leaving mCurWorldBoss unchanged.
            SetCurWorldBoss(getRes.monster_id);
            if(getRes.lastKillInfo != null)
            {
                SetLastKillInfo(getRes.lastKillInfo);
            }

            if(getRes.participateInfo != null)
            {
                // Init resets everything first; the following lines then copy in the server's
                // counters, with both time fields converted through TimeUtil.ConvertServerTime.
                mInFighInfo.Init(mCurWorldBoss.mBossHp);
                mInFighInfo.mHasAttackCount = getRes.participateInfo.attack_times;
                mInFighInfo.mTotalDamage = getRes.participateInfo.total_damage;
                mInFighInfo.mAttackAdd = getRes.participateInfo.add;
                mInFighInfo.mNextCanSilverInspireTime = TimeUtil.ConvertServerTime(getRes.participateInfo.silver_cd);
                mInFighInfo.mNextCanFightTime = TimeUtil.ConvertServerTime(getRes.participateInfo.relive_time);
                mInFighInfo.mCurBossHp = getRes.participateInfo.surplus_blood;
                // The damage list stays null unless participateInfo is present.
                damageInfo = generateDamageInfo(getRes.participateInfo.damage_info);
            }
        }

        // The callback fires on failure too, carrying the error code and a null damage list.
        if (mOnQueryBossInfoCb != null)
        {
            mOnQueryBossInfoCb(getRes.ret, damageInfo);
        }
    }

    void SetLastKillInfo(message.Monster_lastKillInfo lastKillInfo)
    {
        // Reset runs first so that entries from an earlier response do not accumulate.
        mEndInfo.Reset();
        foreach (var info in lastKillInfo.three_name)
        {
            // A null entry in three_name becomes a null ShowUserInfo in the list.
            mEndInfo.mLastFightRankUser.Add(CreateShowUserInfo(info));
        }

        if (lastKillInfo.kill_name != null)
        {
            mEndInfo.mLastKillUser = CreateShowUserInfo(lastKillInfo.kill_name);
        }
    }

    /// <summary>
    /// The id is used as the boss level key of the config dictionary. Each call builds a new
    /// WorldBoss, so hit points are re-parsed from the template.
    /// </summary>
    void SetCurWorldBoss(int id)
    {
        WorldBossTemplate template = mConfig.GetWorldBossTempalte(id);
        if(template == null)
        {
            LogWrapper.LogError("unknow world boss info lev : " + id);
            return;
        }

        GeneralsTemplate generalTemplate = mGeneralModule.GetGeneralsTemplate(template.mBossGeneral);
        mCurWorldBoss = new WorldBoss(template, generalTemplate);
    }

    /// <summary>
    /// Converts server damage entries for display and raises mLastQueryInfoTime to the largest time
    /// seen; for example, times 100, 250 and 180 leave it at 250. The value only ever increases.
    /// </summary>
    List<WorldBossPlayerDamageInfo> generateDamageInfo(List<Monster_damageInfo> damages)
    {
        List<WorldBossPlayerDamageInfo> res = new List<WorldBossPlayerDamageInfo>();
        for(int i = 0; i < damages.Count; ++i)
        {
            ShowUserInfo user = CreateShowUserInfo(damages[i].name);
            WorldBossPlayerDamageInfo info = new WorldBossPlayerDamageInfo(user, damages[i].damage, damages[i].time);
            if(mLastQueryInfoTime < info.mDamageTime)
            {
                mLastQueryInfoTime = info.mDamageTime;
            }
            res.Add(info);
        }
        return res;
    }

    /// <summary>
    /// Takes the rank reward tier from GetRankReward, which may be null. Only a KILLED status
    /// attaches mKillReward, as the same list instance rather than a copy.
    /// </summary>
    WorldBossEndAccount generateWorldBossEndAccount(message.Monster_monsterReward info)
    {
        WorldBossEndAccount res = null;
        ShowUserInfo user = CreateShowUserInfo(info.name);
        WorldBossRankRewardTemplate rank = GetRankReward(info.rank);

        if (info.kill == (int)KillStatus.KILLED)
        {
            res = new WorldBossEndAccount(user, info.total_damage, info.rank, rank, mKillReward);
        }
        else
        {
            res = new WorldBossEndAccount(user, info.total_damage, info.rank, rank, null);
        }
        
        return res;
    }

    /// <summary>
    /// Returns the first tier, in config order, whose begin rank is at or below rank and whose end
    /// rank is at or above it or is -1. With tiers [1,1], [2,10], [11,-1], rank 5 gets the second
    /// tier and rank 500 the third. If tiers overlap, the first one wins; if none matches, the
    /// result is null.
    /// </summary>
    WorldBossRankRewardTemplate GetRankReward(int rank)
    {
        foreach(var template in mConfig.mWorldBossRankReward)
        {
            if(rank >= template.mBeginRank)
            {
                if(rank <= template.mEndRank || template.mEndRank == -1)
                {
                    return template;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// A null name entry maps to null, so callers can pass optional fields straight through.
    /// </summary>
    ShowUserInfo CreateShowUserInfo(message.Monster_userName info)
    {
        if (info == null)
        {
            return null;
        }

        GeneralsTemplate template = mGeneralModule.GetGeneralsTemplate(info.template_id);
        ShowUserInfo res = new ShowUserInfo(template, info.name);
        return res;
    }

    public OnQueryBossInfoCb mOnQueryBossInfoCb
    {
        get;
        set;
    }
    #region 开始攻击boss
    //开始战斗boss请求
    public void SendStartWorldBossRequest()
    {
        Monster_startBattleRequest req = new Monster_startBattleRequest();
        SendRequest(req);
    }

    //开始战斗boss回复
    private void ProcessStartWorldBossResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        Monster_startBattleResponse stRes = retMsg as Monster_startBattleResponse;
        List<WorldBossPlayerDamageInfo> damageInfo = null;
        if(stRes.ret == (int)ErrorCode.OperateSucess)
        {
            SetCurWorldBoss(stRes.monster_id);
            mRank = stRes.rank;

            // lastKillInfo present means the boss is already down: the status becomes
            // BossFinished, and mInFighInfo and the damage list are left untouched.
            if(stRes.lastKillInfo != null)
            {
                SetLastKillInfo(stRes.lastKillInfo);
                mInFight = WorldBossStatus.WBS_BossFinished;
            }
            else
            {
                mInFight = WorldBossStatus.WBS_Fight;
                damageInfo = generateDamageInfo(stRes.damages);
                // The fight info restarts at full hit points, then takes the server's remaining
                // hit points.
                mInFighInfo.Init(mCurWorldBoss.mBossHp);
                mInFighInfo.mCurBossHp = stRes.surplus_blood;
            }
        }

        if(mOnStartWorldBossCb != null)
        {
            mOnStartWorldBossCb(stRes.ret, damageInfo);
        }
    }

    public OnStartWorldBossCb mOnStartWorldBossCb
    {
        get;
        set;
    }
    #endregion

    #region 刷新boss伤害
    //刷新boss伤害请求
    public void SendRefreshBossDamageRequest()
    {
        Monster_refreshMonsterInfoRequest req = new Monster_refreshMonsterInfoRequest();
        // Sends the latest damage time, as the info query does.
        req.start_time = mLastQueryInfoTime;
        SendRequest(req);
    }

    //刷新boss伤害回复
    private void ProcessRefreshBossDamageResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        Monster_refreshMonsterInfoResponse res = retMsg as Monster_refreshMonsterInfoResponse;
        List<WorldBossPlayerDamageInfo> damageInfo = null;
        WorldBossEndAccount endAccount = null;
        if (res.ret == (int)ErrorCode.OperateSucess)
        {
            damageInfo = generateDamageInfo(res.monster_damage);
            // monster_status present signals that the fight is over: it yields an end account and
            // flips the status to BossFinished.
            if(res.monster_status != null)
            {
                endAccount = generateWorldBossEndAccount(res.monster_status);
                mInFight = WorldBossStatus.WBS_BossFinished;
            }

            // Remaining hit points and rank are updated whether or not the fight ended.
            mInFighInfo.mCurBossHp = res.surplus_blood;
            mRank = res.rank;

            if(res.lastKillInfo != null)
            {
                SetLastKillInfo(res.lastKillInfo);
            }
        }

        if (mOnRefreshBossDamageCb != null)
        {
            mOnRefreshBossDamageCb(res.ret, damageInfo, endAccount);
        }
    }

    public OnRefreshBossDamageCb mOnRefreshBossDamageCb
    {
        get;
        set;
    }
    #endregion

    //悍卫
    //发送悍卫请求
    public void SendInspireRequest(bool silver)
    {
        Monster_elevateRequest req = new Monster_elevateRequest();
        // true selects the silver inspire and false the gold one.
        req.type = silver ? (int)ElevateType.USE_SLIVER : (int)ElevateType.USE_GOLD;
        SendRequest(req);
    }

    //悍卫回复
    private void ProcessInspireResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        Monster_elevateResponse res = retMsg as Monster_elevateResponse;
        // On failure the callback receives these defaults: silver false and addDamageResult true.
        bool silver = false;
        bool addDamageResult = true;
        WorldBossEndAccount endAccount = null;
        if (res.ret == (int)ErrorCode.OperateSucess)
        {
            if (res.type == (int)ElevateType.USE_SLIVER)
            {
                // Silver spending is reflected by setting the money balance to the server's
                // remaining amount.
                mUserModule.SetCurrency(CurrencyType.CT_Money, res.remain_num);
                mInFighInfo.mNextCanSilverInspireTime = TimeUtil.ConvertServerTime(res.silver_cd);
                silver = true;
                // Compared before mAttackAdd is overwritten below; an unchanged total_add means
                // this silver inspire added no bonus.
                if(mInFighInfo.mAttackAdd == res.total_add)
                {
                    addDamageResult= false;
                }
            }
            else
            {
                // Gold spending sets the diamond balance instead. addDamageResult stays true on
                // this path.
                mUserModule.SetCurrency(CurrencyType.CT_Diamond, res.remain_num);
                silver = false;
            }
            // Replaced by the server total rather than incremented, so repeated responses cannot
            // double-count.
            mInFighInfo.mAttackAdd = res.total_add;

            if(res.monster_status != null)
            {
                endAccount = generateWorldBossEndAccount(res.monster_status);
                mInFight = WorldBossStatus.WBS_BossFinished;
            }

            if(res.lastKillInfo != null)
            {
                SetLastKillInfo(res.lastKillInfo);
            }
        }
        if(mOnInspireCb != null)
        {
            mOnInspireCb(res.ret, silver, addDamageResult, endAccount);
        }
    }

    public OnInspireCb mOnInspireCb
    {
        get;
        set;
    }
    
    //挑战boss
    //发送开始挑战boss请求
    public void SendStartChallengeBossRequest()
    {
        Monster_startAttackRequest req = new Monster_startAttackRequest();
        SendRequest(req);
    }

    //开始挑战boss回复
    private void ProcessStartChallengeBossResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        Monster_startAttackResponse res = retMsg as Monster_startAttackResponse;
        MatchStateParam param = null;
        WorldBossEndAccount endAccount = null;
        if(res.ret == (int)ErrorCode.OperateSucess)
        {
            mInFighInfo.mCurBossHp = res.surplus_blood;
            // Stores the next time the player may attack again, converted from server time.
            mInFighInfo.mNextCanFightTime = TimeUtil.ConvertServerTime(res.relive_cd);
            param = GetMatchParam();
        }
        else
        {
            if(res.monster_status != null)
            {
                endAccount = generateWorldBossEndAccount(res.monster_status);
                mInFight = WorldBossStatus.WBS_BossFinished;
            }

            if(res.lastKillInfo != null)
            {
                SetLastKillInfo(res.lastKillInfo);
            }
        }

        if(mOnStartChallengeBossCb != null)
        {
            mOnStartChallengeBossCb(res.ret, param, endAccount);
        }
    }

    /// <summary>
    /// Needs mCurWorldBoss and up-to-date mInFighInfo. The seed comes from Environment.TickCount,
    /// and the boss's scene, music, timeout and start stage are copied from the current boss.
    /// </summary>
    MatchStateParam GetMatchParam()
    {
        MatchStateParam param = new MatchStateParam(MatchType.MT_WorldBoss);
        param.mSeed = System.Environment.TickCount;
        param.mCallback = OnWorldBossMatchEnd;
        param.mUserName = mUserModule.mUserInfo.mName;
        param.mPower = mUserModule.GetPower();
        param.mUserId = mUserModule.mUserInfo.mId;

        param.mBGM = mCurWorldBoss.mBGM;
        param.mTimeOut = mCurWorldBoss.mTimeOut;
        param.mMatchStartAtStage = mCurWorldBoss.mBeginStage;

        WorldBossParam p = new WorldBossParam();
        param.mOtherParam = p;
        param.SceneName = mCurWorldBoss.mFightScene;

        // The home team is filled with the player's own lineup by the PvE module.
        mPveModule.GenerateUserMatchPlayerInfo(param.mHomeTeam);

        MatchInputRound round = new MatchInputRound();
        Match.PlayerInfo bossInfo = mPveModule.GeneratePlayerInfoByGeneralsTemplate(mCurWorldBoss.mBossGeneral, mCurWorldBoss.mBossPos, 1, -1, -1);
        // The boss enters at its remaining hit points, not full. For example, max 1,000,000 with
        // 400,000 left starts the match at 40 percent.
        bossInfo.mBaseAttr.mMaxHP = mInFighInfo.mMaxHp;
        bossInfo.mBaseAttr.mInitHp = mInFighInfo.mCurBossHp;
        round.mNormalPlayer.Add(bossInfo);

        // The away team has a single round containing only the boss.
        param.mAwayTeam.mRounds.Add(round);

        return param;
    }

    /// <summary>
    /// Match completion closes the loop: the result goes to the server whatever MatchReturnResult
    /// reports.
    /// </summary>
    void OnWorldBossMatchEnd(MatchReturnResult res, message.Match_Result result, object otherParam)
    {
        SendFinishChallengeBossRequest(result);
    }

    public OnStartChallengeBossCb mOnStartChallengeBossCb
    {
        get;
        set;
    }

    //发送挑战结束boss请求
    public void SendFinishChallengeBossRequest(message.Match_Result res)
    {
        Monster_endAttackRequest req = new Monster_endAttackRequest();
        req.result = res;
        SendRequest(req);
    }

    //挑战结束boss回复
    private void ProcessFinishChallengeBossResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        Monster_endAttackResponse res = retMsg as Monster_endAttackResponse;
         //计算的实际伤害
        int trueDamage = 0;
        //叠加
        int addDamage = 0;
        //声望
        int addRepu = 0;
        bool canAttack = false;
        WorldBossEndAccount endAccount = null;
        if(res.ret == (int)ErrorCode.OperateSucess)
        {
            // Computed before SetCurrency replaces the stored honor. For example, honor 1200 and
            // reputation 1350 give 150.
            addRepu = res.reputation - (int)mUserModule.mUserInfo.mHonor;
            mUserModule.SetCurrency(CurrencyType.CT_Honor, res.reputation);
   
            // The multiplication is done in long so that a large hit times the bonus cannot
            // overflow int before dividing by 100.
            long tmp = res.damage;
            tmp *= mInFighInfo.mAttackAdd;
            // mAttackAdd is read as a percentage and the result is truncated. For example, damage
            // 50,000 with add 30 gives 1,500,000 / 100 = 15,000 bonus, and trueDamage is 65,000.
            addDamage = (int)(tmp / 100);
            trueDamage = res.damage+ addDamage;
            // Total damage, hit points, attack count and rank come straight from the server, not
            // from the local sum.
            mInFighInfo.mTotalDamage = res.total_damage;
            mInFighInfo.mCurBossHp = res.surplus_blood;
            mInFighInfo.mHasAttackCount = res.attack_times;
            mRank = res.rank;

            if(res.monster_status != null)
            {
                mInFight = WorldBossStatus.WBS_BossFinished;
                endAccount = generateWorldBossEndAccount(res.monster_status);

                // canAttack becomes true only when an end status arrives that is not KILLED.
                // Without monster_status it stays false.
                if(res.monster_status.kill == (int)KillStatus.KILLED)
                {
                    canAttack = false;
                }
                else
                {
                    canAttack = true;
                }
            }

            if(res.lastKillInfo != null)
            {
                SetLastKillInfo(res.lastKillInfo);
            }
        }

        if(mOnFinishChallengeBossCb != null)
        {
            mOnFinishChallengeBossCb(res.ret, trueDamage, addDamage,addRepu, canAttack, endAccount);
        }
    }

    public OnFinishChallengeBossCb mOnFinishChallengeBossCb
    {
        get;
        set;
    }
    #region 购买冷却时间
    //冷却时间购买请求
    public void SendBuyChallengeCdRequest()
    {
        Monster_cancelReliveCdRequest req = new Monster_cancelReliveCdRequest();
        SendRequest(req);
    }

    //冷却时间购买回复
    private void ProcessBuyChallengeCdResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        Monster_cancelReliveCdResponse res = retMsg as Monster_cancelReliveCdResponse;
        WorldBossEndAccount account = null;
        if(res.ret == (int)ErrorCode.OperateSucess)
        {
            // Zero means the next attack is available immediately.
            mInFighInfo.mNextCanFightTime = 0;
            //购买CD
            mUserModule.SetCurrency(CurrencyType.CT_Diamond, res.left_gold);

            if(res.monster_status != null)
            {
                mInFight = WorldBossStatus.WBS_BossFinished;
                account = generateWorldBossEndAccount(res.monster_status);
            }

            if(res.lastKillInfo != null)
            {
                SetLastKillInfo(res.lastKillInfo);
            }
        }

        if(mOnBuyChallengeCdCb != null)
        {
            mOnBuyChallengeCdCb(res.ret, account);
        }
    }

    public OnBuyChallengeCdCb mOnBuyChallengeCdCb
    {
        get;
        set;
    }
    #endregion

    //查看排行信息
    public void SendQueryBossRankInfoRequest()
    {
        Monster_getMonsterRankRequest req = new Monster_getMonsterRankRequest();
        SendRequest(req);
    }

    //查看排行信息回复
    private void ProcessQueryBossRankInfoResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        Monster_getMonsterRankResponse res = retMsg as Monster_getMonsterRankResponse;
        List<WorldBossRank> rank = new List<WorldBossRank>();
        // The list is built only when a callback is set, so without one mRank is not updated here.
        // ret is not checked before reading ranks.
        if (mOnQueryBossRankInfoCb != null)
        {
            // Ranks are 1-based positions in the order the server sends them.
            int rankInt = 1;
            foreach (var info in res.ranks)
            {
                GeneralsTemplate t = mGeneralModule.GetGeneralsTemplate(info.template_id);
                WorldBossRank r = new WorldBossRank(info.user_id, info.user_name, t, rankInt, info.user_level, info.damage_value, info.user_vip);
                // Rows matching the current user's id update mRank to that position.
                if (info.user_id == mUserModule.mUserInfo.mId)
                {
                    mRank = rankInt;
                }
                rank.Add(r);
                ++rankInt;
            }
            mOnQueryBossRankInfoCb(res.ret, rank);
        }
    }

    public OnQueryBossRankInfoCb mOnQueryBossRankInfoCb
    {
        get;
        set;
    }

    //查看玩家详细信息请求
    public void SendQueryPlayerDetialInfoRequest(long user_id)
    {
        // A cache hit answers at once with success and sends no request; a miss asks the server.
        PvpTargetUserInfo target = (PvpTargetUserInfo)mCommonModule.GetCachePlayerInfo(user_id);
        if (target == null)
        {
            Monster_getUserInfoRequest req = new Monster_getUserInfoRequest();
            req.user_id = user_id;
            SendRequest(req);
        }
        else
        {
            if (mOnQueryUserDetialInfoCB != null)
            {
                mOnQueryUserDetialInfoCB.Invoke((int)ErrorCode.OperateSucess, target);
            }
        }
    }

    //查看玩家详细信息回复
    private void ProcessQueryUserDetialInfoResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        Monster_getUserInfoResponse res = retMsg as Monster_getUserInfoResponse;
        PvpTargetUserInfo target = null;
        if(res.ret == (int)ErrorCode.OperateSucess)
        {
            target = mArenaModule.CreateOtherPlayer(res.info);
            // Cached by user id, so the next query for this player is served from the cache.
            mCommonModule.SetCachePlayerInfo(target.mUserId, target);
        }

        if(mOnQueryUserDetialInfoCB != null)
        {
            mOnQueryUserDetialInfoCB(res.ret, target);
        }
    }

    public OnQueryUserDetialInfoCB mOnQueryUserDetialInfoCB
    {
        get;
        set;
    }

    #region 所有公开对外的接口
    /// <summary>
    /// Built once in Start and shared by every killed end account.
    /// </summary>
    public List<DailyQuestResourceReward> mKillReward
    {
        get;
        private set;
    }

    public List<WorldBossRankRewardTemplate> mWorldBossRankReward
    {
        get
        {
            return mConfig.mWorldBossRankReward;
        }
    }

    /// <summary>
    /// Null until the first response that names a known boss level.
    /// </summary>
    public WorldBoss mCurWorldBoss
    {
        get;
        private set;
    }

    public WorldBossStatus mInFight
    {
        get
        {
            //表示已经死亡了，检查是不是能够继续战斗了
            if (inFightStatus == WorldBossStatus.WBS_BossFinished &&
                TimeUtil.IsTodayTime(mBossDeadTime) == false)
            {
                inFightStatus = WorldBossStatus.WBS_NotFight;
            }
            return inFightStatus;
        }
        private set
        {
            inFightStatus = value;
            // Only BossFinished stamps the time that the getter later compares with today.
            if(inFightStatus == WorldBossStatus.WBS_BossFinished)
            {
                mBossDeadTime = TimeUtil.GetNowUnixTicks();
            }
        }
    }

    /// <summary>
    /// Updated by the info, start, refresh and finish responses and by the rank query.
    /// </summary>
    public int mRank
    {
        get;
        private set;
    }

    public WorldBossInFightInfo mInFighInfo
    {
        get;
        private set;
    }

    public WorldBossEndInfo mEndInfo
    {
        get;
        private set;
    }

    /// <summary>
    /// Only stored here; the constructor sets it to false.
    /// </summary>
    public bool mIsAutoFight
    {
        get;
        set;
    }
    #endregion
}
