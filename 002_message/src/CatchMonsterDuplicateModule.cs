/*
 * Runs the client side of the monster-catching dungeon: it builds the dungeon list from config,
 * tracks remaining and bought challenge counts, and exchanges four request/response pairs with the
 * server. Start must run first, because it fetches the other modules that every later step uses
 * and registers the handlers. A challenge goes from SendStartChallengeCatchMonsterDuplicateRequest
 * to a MatchStateParam, then to OnCatchMonsterDuplicateMatchEnd when the match ends, then to
 * SendFinishCatchMonsterDuplicateRequest and the finish handler. Each response handler refreshes
 * the counts, recomputes which dungeons are open today, and then invokes its optional callback.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using ProtoBuf;
using message;

public class CatchMonsterDuplicateModule : GameModule, ICatchMonsterDuplicate
{
    /// <summary>
    /// Dungeon templates read once in the constructor; InitByConfig later turns them into
    /// mDuplicates.
    /// </summary>
    private CatchMonsterDuplicateConfig mConfig;
    private IItem mItemModule;
    private IUser mUserModule;
    private IPve mPveModule;
    private ICommon mCommonModule;

    public CatchMonsterDuplicateModule(GameModuleManager modmgr, GameConfigData config)
        : base(modmgr)
    {
        ReadConfig(config);
    }

    private void ReadConfig(GameConfigData config)
    {
        mConfig = new CatchMonsterDuplicateConfig();
        mConfig.Init(config);
    }

    public override void UpdateModule()
    {
    }

    public override void Start()
    {
        // The modules are fetched before InitByConfig because it calls mItemModule, which is null
        // until this point.
        mUserModule = GetModule<IUser>();
        mPveModule = GetModule<IPve>();
        mItemModule = GetModule<IItem>();
        mCommonModule = GetModule<ICommon>();
        InitByConfig();

        RegisterMessage(typeof(Catch_GetInfoRequest), typeof(Catch_GetInfoResponse), "CatchDungeon.getInfo", ProcessQueryCatchMonsterDuplicateInfoResponse);
        RegisterMessage(typeof(Catch_StartChallengeRequest), typeof(Catch_StartChallengeResponse), "CatchDungeon.startChallenge", ProcessStartChallengeCatchMonsterDuplicateResponse);
        RegisterMessage(typeof(Catch_FinishChallengeRequest), typeof(Catch_FinishChallengeResponse), "CatchDungeon.finishChallenge", ProcessFinishCatchMonsterDuplicateResponse);
        RegisterMessage(typeof(Catch_BuyCountRequest), typeof(Catch_BuyCountResponse), "CatchDungeon.buyCount", ProcessBuyCatchMonsterDuplicateChallengeCountResponse);
      
    }

    /// <summary>
    /// Builds one CatchMonsterDuplicate per template, but skips any template whose show item id has
    /// no ItemTemplate, so mDuplicates can be shorter than the config list.
    /// </summary>
    private void InitByConfig()
    {
        mDuplicates = new List<CatchMonsterDuplicate>();
        foreach (CatchMonsterDuplicateTemplate t in mConfig.mCatchs)
        {
            ItemTemplate showItem = mItemModule.GetItemTemplate(t.mShowItem);
            if (showItem != null)
            {
                CatchMonsterDuplicate duplicate = new CatchMonsterDuplicate(t,showItem);
                mDuplicates.Add(duplicate);
            }
        }
        CheckDuplicateOpen();
    }

    /// <summary>
    /// Opens a dungeon only when today's weekday appears in its mWeekOpenDay; every other dungeon
    /// is reset to closed first. Each response handler calls this again, so a day change is picked
    /// up on the next server reply.
    /// </summary>
    private void CheckDuplicateOpen()
    {
        int weekDay = TimeUtil.GetTodayDayOfWeek();
        foreach (CatchMonsterDuplicate dup in mDuplicates)
        {
            dup.mOpen = false;
            foreach (int d in dup.mWeekOpenDay)
            {
                if (d == weekDay)
                {
                    dup.mOpen = true;
                    break;
                }
            }
        }
    }

    public bool IsOpen()
    {
        return mCommonModule.IsSystemOpen(SystemType.ST_CatchMonsterDuplicate);
    }

    /// <summary>
    /// Falls back to level 10 when the const config entry is missing.
    /// </summary>
    public int GetOpenLevel()
    {
        ConstConfig config = mUserModule.GetConstConfig(ConstType.CT_CatchMonsterDuplicateOpenLevel);
        if (config != null)
        {
            return config.mValue;
        }

        return 10;
    }

    /// <summary>
    /// Both counts are overwritten from server responses; nothing in this class changes them
    /// locally.
    /// </summary>
    public int mRemainChallengeCount { get; private set; }
    public int mHasBuyChallengeCount { get; private set; }

    /// <summary>
    /// The buy limit comes from the VIP level info, or 1 when there is none.
    /// </summary>
    public int GetMaxCanBuyChallengeCount()
    {
        VipInfo info = mUserModule.GetVipLevelInfo();
        if (info != null)
        {
            return info.mCatchMonsterDuplicateChallengeBuyCount;
        }

        return 1;
    }

    //购买挑战次数
    public int GetBuyChallengeNeedGold()
    {
        // The price grows linearly with purchases and is then capped. For example, with base 20,
        // add 10 and 3 purchases the price is 20 + 3*10 = 50; with a max of 40 it returns 40.
        // Without the base config the price stays at 10 and is still capped.
        ConstConfig baseAndAddConfig = mUserModule.GetConstConfig(ConstType.CT_CatchMonsterBuyChallengeBaseAndAddGold);
        ConstConfig maxConfig = mUserModule.GetConstConfig(ConstType.CT_CatchMonsterBuyChallengeMaxGold);

        int val = 10;
        if (baseAndAddConfig != null)
        {
            val = baseAndAddConfig.mValue + mHasBuyChallengeCount * baseAndAddConfig.mValue1;
        }
        if (maxConfig != null && maxConfig.mValue < val)
        {
            val = maxConfig.mValue;
        }

        return val;
    }

    /// <summary>
    /// Linear search that returns the first dungeon with a matching id, or null when none matches.
    /// </summary>
    private CatchMonsterDuplicate GetCatchMonsterDuplicate(int id)
    {
        foreach (CatchMonsterDuplicate dup in mDuplicates)
        {
            if (dup.mDuplicateId == id)
                return dup;
        }
        return null;
    }

    public List<CatchMonsterDuplicate> mDuplicates { get; private set; }

    //查询
    public void SendQueryCatchMonsterDuplicateInfoRequest()
    {
        Catch_GetInfoRequest req = new Catch_GetInfoRequest();
        SendRequest(req);
    }

    private void ProcessQueryCatchMonsterDuplicateInfoResponse(int retCode, IExtensible retMsg)
    {
        Catch_GetInfoResponse response = retMsg as Catch_GetInfoResponse;
        // The counts are taken only on success, but the open-day check and the callback run in
        // either case, and the callback receives ret.
        if (response.ret == 0)
        {
            mRemainChallengeCount = response.avail_count;
            mHasBuyChallengeCount = response.buy_count;
        }
        CheckDuplicateOpen();
        if (mOnQueryCatchMonsterDuplicateInfoCb != null)
        {
            mOnQueryCatchMonsterDuplicateInfoCb(response.ret);
        }
    }

    public OnQueryCatchMonsterDuplicateInfoCb mOnQueryCatchMonsterDuplicateInfoCb { get; set; }

    //开始挑战
    public void SendStartChallengeCatchMonsterDuplicateRequest(int duplicate_id)
    {
        Catch_StartChallengeRequest req = new Catch_StartChallengeRequest();
        req.dungeon_id = duplicate_id;
        SendRequest(req);
    }

    private void ProcessStartChallengeCatchMonsterDuplicateResponse(int retCode, IExtensible retMsg)
    {
        Catch_StartChallengeResponse response = retMsg as Catch_StartChallengeResponse;

        // Stays null unless ret is 0 and both the dungeon and the level template resolve, so the
        // callback must handle a null parameter.
        MatchStateParam matchParam = null;
        if (response.ret == 0)
        {
            CatchMonsterDuplicate duplicate = GetCatchMonsterDuplicate(response.dungeon_id);
            PveLevelTemplate levelTemplate = mPveModule.GetPveLevelTemplate(response.level_id);
            if (duplicate != null && levelTemplate != null)
            {
                matchParam = GetMatchParam(duplicate, levelTemplate, response.drop);
            }

            mUserModule.SetEnergyInfo((int)response.left_energy, (int)response.last_gain_energy, false);
        }

        // Unlike the query handler, this one copies the counts whatever ret is.
        mRemainChallengeCount = response.left_count;
        mHasBuyChallengeCount = response.buy_count;

        CheckDuplicateOpen();
        if (mOnStartChallengeCatchMonsterDuplicateCb != null)
        {
            mOnStartChallengeCatchMonsterDuplicateCb(response.ret, matchParam);
        }
    }

    /// <summary>
    /// Builds the match setup. dupParam carries the dungeon id through the match, so that
    /// OnCatchMonsterDuplicateMatchEnd can report it back to the server.
    /// </summary>
    private MatchStateParam GetMatchParam(CatchMonsterDuplicate duplicate, PveLevelTemplate levelTmplate, Common_BattleDrop drop)
    {
        MatchStateParam param = new MatchStateParam(MatchType.MT_CatchMonsterDuplicate);
        param.mTimeOut = levelTmplate.mTimeOut;
        param.mBGM = levelTmplate.mBGM;
        param.mLevelId = levelTmplate.mLevelId;
        // The seed is the machine's tick count, so each match gets a different seed.
        param.mSeed = System.Environment.TickCount;
        param.mCallback = OnCatchMonsterDuplicateMatchEnd;
        CatchMonsterDuplicateMatchParam dupParam = new CatchMonsterDuplicateMatchParam();
        dupParam.mDuplicateId = duplicate.mDuplicateId;
        param.mOtherParam = dupParam;
        param.SceneName = duplicate.mFightScene;
        param.mBuffType = duplicate.mSceneBuff;

        param.loadingBg = "juexing";

        mPveModule.GenerateUserMatchPlayerInfo(param.mHomeTeam);
        // Without a server drop, the away team is generated with general id -1 and the card drop
        // type. Otherwise drop_type 0 selects a card drop and any other value selects a chip drop.
        if (drop == null)
        {
            mPveModule.GeneratePveLevelMatchPlayerInfo(levelTmplate, param.mAwayTeam, true, -1, Match.PlayerDropType.PDT_Card);
        }
        else
        {
            mPveModule.GeneratePveLevelMatchPlayerInfo(levelTmplate, param.mAwayTeam, true, drop.general_id, drop.drop_type == 0 ? Match.PlayerDropType.PDT_Card : Match.PlayerDropType.PDT_Chip);
        }

        return param;
    }

    /// <summary>
    /// A win sends the finish request, with the dropped template id or -1 when nothing dropped. A
    /// loss makes no server call: it calls the finish callback at once with ret 0, false, zero
    /// gains and null lists.
    /// </summary>
    private void OnCatchMonsterDuplicateMatchEnd(MatchReturnResult res, Match_Result result, object otherParam)
    {        
        CatchMonsterDuplicateMatchParam pveParam = otherParam as CatchMonsterDuplicateMatchParam;

        if (res.host_win)
        {
            if (res.mHasDrop)
            {
                SendFinishCatchMonsterDuplicateRequest(pveParam.mDuplicateId, res.mTemplateId, res.mUseCatchMagicWeapon,result);
            }
            else
            {
                SendFinishCatchMonsterDuplicateRequest(pveParam.mDuplicateId, -1, res.mUseCatchMagicWeapon, result);
            }
        }
        else
        {
            if (mOnFinishCatchMonsterDuplicateCb != null)
            {
                mOnFinishCatchMonsterDuplicateCb(0, false, pveParam.mDuplicateId, 0, 0, 0, null, null);
            }
        }
    }

    public OnStartChallengeCatchMonsterDuplicateCb mOnStartChallengeCatchMonsterDuplicateCb { get; set; }

    //通关
    public void SendFinishCatchMonsterDuplicateRequest(int duplicate_id, int drop_value, bool useCatchMagicWeapon,Match_Result result)
    {
        Catch_FinishChallengeRequest req = new Catch_FinishChallengeRequest();
        req.dungeon_id = duplicate_id;
        req.result = result;
        req.drop_value = drop_value;
        // The flag is sent as an int, 1 or 0.
        req.use_magic_weapon = useCatchMagicWeapon ? 1 : 0;
        SendRequest(req);
    }

    /// <summary>
    /// On success, money, soul and god soul are sampled before and after the rewards are applied,
    /// and the callback gets the differences. For example, 1000 money before and 1250 after gives a
    /// moneyAdd of 250. On failure the gains stay 0, reslist stays empty and info stays null.
    /// </summary>
    private void ProcessFinishCatchMonsterDuplicateResponse(int retCode, IExtensible retMsg)
    {
        Catch_FinishChallengeResponse response = retMsg as Catch_FinishChallengeResponse;
        LevelUpShowInfo info = null;
        int duplicateId = response.dungeon_id;
        int moneyAdd = 0;
        int soulAdd = 0;
        int godSoulAdd = 0;
        List<ResourceRewardInfo> reslist = new List<ResourceRewardInfo>();
        if (response.ret == 0)
        {
            int expAdd = 0;
            int lastLev = mUserModule.mUserInfo.mLevel;
            int lastExp = mUserModule.mUserInfo.mExp;
            int lastMax = mUserModule.GetMaxInBattle();

            // moneyAdd, soulAdd and godSoulAdd hold the old totals for now; the subtraction below
            // turns them into deltas.
            moneyAdd = mUserModule.mUserInfo.mMoney;
            soulAdd = mUserModule.mUserInfo.mSoul;
            godSoulAdd = mUserModule.mUserInfo.mGodSoul;

            mUserModule.SetEnergyInfo((int)response.left_energy, (int)response.last_gain_energy, true);

            // Only rewards whose type passes IsPveRewardShowResourceType go into reslist. expAdd
            // sums the raw reward_count of every user-exp reward.
            foreach (Common_RewardInfo r in response.rewards)
            {
                ResourceRewardInfo rinfo = mUserModule.ProceeOneRewardInfo(r);
                if (rinfo != null)
                {
                    if (ModuleUtility.IsPveRewardShowResourceType(rinfo.mResourceType))
                    {
                        reslist.Add(rinfo);
                    }
                }

                if (rinfo != null && rinfo.mResourceType == ResourceType.RT_USER_EXP)
                {
                    expAdd += r.reward_count;
                }
            }

            // Hidden rewards are applied to the user but are not added to reslist, so they do not
            // appear in the result display.
            mUserModule.ProceeRewardInfo(response.hidden, null);
            // God soul is set to the server's total instead of being added, so godSoulAdd is that
            // total minus the earlier value.
            mUserModule.mUserInfo.mGodSoul = response.god_soul;

            moneyAdd = mUserModule.mUserInfo.mMoney - moneyAdd;
            soulAdd = mUserModule.mUserInfo.mSoul - soulAdd;
            godSoulAdd = mUserModule.mUserInfo.mGodSoul - godSoulAdd;
            int curLev = mUserModule.mUserInfo.mLevel;
            int curExp = mUserModule.mUserInfo.mExp;
            int curMax = mUserModule.GetMaxInBattle();

            info = new LevelUpShowInfo(lastLev, curLev, lastExp, curExp, lastMax, curMax,expAdd);
        }


        mRemainChallengeCount = response.avail_count;
        mHasBuyChallengeCount = response.buy_count;
        CheckDuplicateOpen();
        if (mOnFinishCatchMonsterDuplicateCb != null)
        {
            // The true argument marks a server-confirmed finish, as opposed to the false sent on a
            // lost match.
            mOnFinishCatchMonsterDuplicateCb(response.ret, true, duplicateId, moneyAdd, soulAdd, godSoulAdd, reslist, info);
        }
    }

    public OnFinishCatchMonsterDuplicateCb mOnFinishCatchMonsterDuplicateCb { get; set; }

    //购买挑战次数
    public void SendBuyCatchMonsterDuplicateChallengeCountRequest()
    {
        Catch_BuyCountRequest req = new Catch_BuyCountRequest();
        SendRequest(req);
    }

    private void ProcessBuyCatchMonsterDuplicateChallengeCountResponse(int retCode, IExtensible retMsg)
    {
        Catch_BuyCountResponse response = retMsg as Catch_BuyCountResponse;
        // The diamond balance and the counts are taken from the response whatever ret is.
        mUserModule.SetCurrency(CurrencyType.CT_Diamond, (int)response.left_gold);

        mRemainChallengeCount = response.left_count;
        mHasBuyChallengeCount = response.buy_count;

        CheckDuplicateOpen();
        if (OnBuyCatchMonsterDuplicateChallengeCountCb != null)
        {
            OnBuyCatchMonsterDuplicateChallengeCountCb(response.ret);
        }
    }

    public OnBuyCatchMonsterDuplicateChallengeCountCb OnBuyCatchMonsterDuplicateChallengeCountCb { get; set; }


}
