/*
 * Keeps the client-side state of the activity dungeons and handles five server exchanges: info
 * query, challenge-count purchase, level start, level finish and the money spinner draw. Each Send
 * method builds a request, and the Process method bound to it in Start handles the reply. On
 * success the reply is applied to the ActivityDuplicate list, the currency or the items, and then
 * the caller's optional callback gets the return code. Start has to run before any request, since
 * it fetches the user, PvE and item modules and builds the dungeon list from config. A successful
 * start reply is turned into match parameters, and when the match ends its callback sends the
 * finish request.
 */
using System.Collections.Generic;
using UnityEngine;

public class ActivityDuplicateModule : GameModule , IActivityDuplicate
{
    /// <summary>
    /// Config is read at construction, but the dungeon list is only built later, in Start.
    /// </summary>
    public ActivityDuplicateModule(GameModuleManager modmgr, GameConfigData config)
        : base(modmgr)
    {
        ReadConfig(config);
    }

    void ReadConfig(GameConfigData config)
    {
        mConfig = new ActivityDuplicateConfig();
        mConfig.Init(config);
    }

    /// <summary>
    /// Builds one ActivityDuplicate per config template, in template order, and replaces the list
    /// the field initializer created.
    /// </summary>
    void InitByConfig()
    {
        mDuplicates = new List<ActivityDuplicate>();

        foreach (var tmp in mConfig.mDuplicateTemplates)
        {
            ActivityDuplicate tmpduplicte = new ActivityDuplicate(tmp);
            mDuplicates.Add(tmpduplicte);
        }
    }

    public override void UpdateModule()
    {

    }

    public override void Start()
    {
        mUserModule = this.GetModule<IUser>();
        mPveModule = this.GetModule<IPve>();
        mItemModule = this.GetModule<IItem>();

        InitByConfig();

        // Each registration pairs a request type with its response type, the server method name
        // and the handler for the reply.
        RegisterMessage(typeof(message.ActivityDungeon_GetInfoRequest), typeof(message.ActivityDungeon_GetInfoResponse),
            "ActivityDungeon.getActivityDungeonInfo", new ReplayCallback(ProcessQueryActivityDuplicateResponse));
        RegisterMessage(typeof(message.ActivityDungeon_BuyChallengeCountRequest), typeof(message.ActivityDungeon_BuyChallengeCountResponse),
            "ActivityDungeon.buyActivityDungeonChallengeCount", new ReplayCallback(ProcessBuyChallengeCountResponse));
        RegisterMessage(typeof(message.ActivityDungeon_StartLevelRequest), typeof(message.ActivityDungeon_StartLevelResponse),
            "ActivityDungeon.startChallengeActivityDungeon", new ReplayCallback(ProcessStartChallengeResponse));
        RegisterMessage(typeof(message.ActivityDungeon_FinishLevelRequest), typeof(message.ActivityDungeon_FinishLevelResponse),
            "ActivityDungeon.finishChallengeActivityDungeon", new ReplayCallback(ProcessFinishChallengeResponse));
        RegisterMessage(typeof(message.ActivityDungeon_MoneySpinnerRequest), typeof(message.ActivityDungeon_MoneySpinnerResponse),
            "ActivityDungeon.moneySpinnerActivityDungeon", new ReplayCallback(ProcessGetMoneyTreeResponse));
    }

    #region 查询活动副本开启状态

    public void SendQueryActivityDuplicateRequest()
    {
        message.ActivityDungeon_GetInfoRequest req = new message.ActivityDungeon_GetInfoRequest();

        SendRequest(req);
    }

    /// <summary>
    /// Server state is applied only when ret is 0, but the callback gets ret either way, so
    /// listeners must check it.
    /// </summary>
    void ProcessQueryActivityDuplicateResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        var replay = retMsg as message.ActivityDungeon_GetInfoResponse;

        if (replay.ret == 0)
        {
            foreach (var tmp in replay.dungeon_infos)
                SetActivityDuplicateInfoByServer(tmp);
        }

        if (mOnQueryActivityDuplicateCB != null)
            mOnQueryActivityDuplicateCB(replay.ret);
    }

    /// <summary>
    /// The entry is found by casting dungeon_id to the enum. An id with no client entry is logged
    /// and ignored. Otherwise the server's bought count, open flag and remaining challenges
    /// overwrite the local values.
    /// </summary>
    void SetActivityDuplicateInfoByServer(message.ActivityDungeon_Info tmp)
    {
        ActivityDuplicate temp =
            GetActivityDuplicateByType((ActivityDupliacteType)tmp.dungeon_id);

        if (temp == null)
        {
            LogWrapper.LogError("server 发送的活动副本: " + tmp.dungeon_id + " 客户端不存在！");
            return;
        }

        temp.mHasBuyCount = tmp.today_purchase_count;
        // Only a value of exactly 1 counts as open; any other value marks the dungeon closed.
        temp.mIsOpen = (tmp.is_dungeon_open == 1 ? true : false);
        temp.mRemainCount = tmp.challenge_count;
    } 

    public OnQueryActivityDuplicateCB mOnQueryActivityDuplicateCB
    {
        get;
        set;
    }

    #endregion

    #region 挑战次数购买

    public void SendBuyChallengeCountRequest(ActivityDupliacteType t)
    {
        message.ActivityDungeon_BuyChallengeCountRequest req = new message.ActivityDungeon_BuyChallengeCountRequest();

        req.dungeon_id = (int)t;

        SendRequest(req);
    }

    void ProcessBuyChallengeCountResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        var replay = retMsg as message.ActivityDungeon_BuyChallengeCountResponse;

        if (replay.ret == 0)
        {
            SetActivityDuplicateInfoByServer(replay.dungeon_info);
            // The diamond balance is set to the reply's left_gold rather than adjusted by a cost.
            mUserModule.SetCurrency(CurrencyType.CT_Diamond, replay.left_gold);
        }

        if (mOnBuyChallengeCB != null)
            mOnBuyChallengeCB(replay.ret, (ActivityDupliacteType)replay.dungeon_info.dungeon_id);
    }

    public OnBuyChallengeCB mOnBuyChallengeCB
    {
        get;
        set;
    }

    #endregion

    #region 开始活动副本挑战

    /// <summary>
    /// The consumed item id is kept in mUseItemId so that GetMatchParam can copy it into the match
    /// parameters when the start reply arrives.
    /// </summary>
    public void SendStartChallengeRequest(ActivityDupliacteType t, int item_id)
    {
        message.ActivityDungeon_StartLevelRequest req = new message.ActivityDungeon_StartLevelRequest();
        req.dungeon_id = (int)t;
        req.comsume_item_id = item_id;

        mUseItemId = item_id;

        SendRequest(req);
    }

    void ProcessStartChallengeResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        var response = retMsg as message.ActivityDungeon_StartLevelResponse;
        MatchStateParam param = null;

        if (response.ret == 0)
        {
            LogWrapper.LogInfo("server return activity level id : "
                + response.dungeon_info.dungeon_level_id
                + " activity duplicate type : "
                + response.dungeon_info.dungeon_id);

            PveLevelTemplate l = mPveModule.GetPveLevelTemplate(response.dungeon_info.dungeon_level_id);
            // If the server's level id has no PvE template, the callback gets -1 and null, and the
            // early return also skips the dungeon state update below.
            if (l == null)
            {
                LogWrapper.LogError("server return level id : "
                    + response.dungeon_info.dungeon_level_id
                    + " don't exist");

                mOnStartActivityDuplicateCB(-1, null);
                return;
            }

            ActivityDuplicate t = GetActivityDuplicateByType((ActivityDupliacteType)response.dungeon_info.dungeon_id);
            // GetMatchParam reads mUseItemId, so it must run before the reset to -1 below.
            param = GetMatchParam(l, t);
        }
        else
        {
            LogWrapper.LogError(" activity duplicate start challenge error : " + response.ret);
        }

        mUseItemId = -1;
        // This also runs for failure replies, so the dungeon info in the reply is applied whatever
        // ret is.
        SetActivityDuplicateInfoByServer(response.dungeon_info);

        if (mOnStartActivityDuplicateCB != null)
            mOnStartActivityDuplicateCB(response.ret, param);
    }

    /// <summary>
    /// The match type comes from the dungeon type: MoneySpinner, ExpPanda and ExpTreasure each get
    /// their own, and every other type plays as normal PvE. Timeout, music and level id are copied
    /// from the level template. An ActivityDuplicateMatchParam carries the item, dungeon and level
    /// through the match so that the end callback can build the finish request.
    /// </summary>
    MatchStateParam GetMatchParam(PveLevelTemplate l,ActivityDuplicate t)
    {
        MatchType matchType = MatchType.MT_NormalPve;
        if (t.mDuplicateId == ActivityDupliacteType.ADT_MoneySpinner)
        {
            matchType = MatchType.MT_MoneySpinner;
        }
        else if (t.mDuplicateId == ActivityDupliacteType.ADT_ExpPanda)
        {
            matchType = MatchType.MT_ExpPanda;
        }
        else if (t.mDuplicateId == ActivityDupliacteType.ADT_ExpTreasure)
        {
            matchType = MatchType.MT_ExpTreasure;
        }

        MatchStateParam param = new MatchStateParam(matchType);
        param.mTimeOut = l.mTimeOut;
        param.mBGM = l.mBGM;
        param.mLevelId = l.mLevelId;
        // The seed comes from the tick count, so each start gets a different seed.
        param.mSeed = System.Environment.TickCount;
        param.mHomeTeam = new Match.MatchInputHomeTeam();
        param.mAwayTeam = new Match.MatchInputAwayTeam();
        param.mCallback = this.OnActivityDuplicateMatchEnd;

        ActivityDuplicateMatchParam actparam = new ActivityDuplicateMatchParam();
        actparam.mItemId = mUseItemId;
        actparam.mActivityDuplicate = t.mDuplicateId;
        actparam.mLevelId = l.mLevelId;
        param.mOtherParam = actparam;

        param.SceneName = t.mFightScene;
        // The home team is filled from the user's data, and the away team from the level template
        // with card drops.
        mPveModule.GenerateUserMatchPlayerInfo(param.mHomeTeam);
        mPveModule.GeneratePveLevelMatchPlayerInfo(l, param.mAwayTeam, true, -1, Match.PlayerDropType.PDT_Card);
        return param;
    }

    /// <summary>
    /// A win, or any money spinner result whether won or lost, is reported to the server with the
    /// home team's total damage. A loss in any other dungeon never reaches the server: the finish
    /// callback is called directly with ret 0, false, zero damage, zero silver and null rewards and
    /// level info.
    /// </summary>
    void OnActivityDuplicateMatchEnd(MatchReturnResult res, message.Match_Result result, object otherParam)
    {
        ActivityDuplicateMatchParam info = otherParam as ActivityDuplicateMatchParam;

        if (res.host_win || info.mActivityDuplicate == ActivityDupliacteType.ADT_MoneySpinner)
        {
            SendFinishChallengeRequest(info.mActivityDuplicate, info.mItemId, info.mLevelId, res.mHomeTotalDamage, result);
        }
        else
        {
            if (mOnFinishActivityDuplicateCB != null)
                mOnFinishActivityDuplicateCB(0, false, info.mActivityDuplicate, 0, 0, null, null);
        }
    }

    public OnStartActivityDuplicateCB mOnStartActivityDuplicateCB
    {
        get;
        set;
    }

    #endregion

    #region 活动副本挑战结束

    public void SendFinishChallengeRequest(ActivityDupliacteType t,
        int item_id, int level_id,int damage, message.Match_Result result)
    {
        message.ActivityDungeon_FinishLevelRequest req = new message.ActivityDungeon_FinishLevelRequest();

        req.dungeon_id = (int)t;
        req.consume_item_id = item_id;
        req.dungeon_level_id = level_id;
        req.damage = damage;
        req.result = result;

        SendRequest(req);
    }

    void ProcessFinishChallengeResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        var response = retMsg as message.ActivityDungeon_FinishLevelResponse;
        List<ResourceRewardInfo> rewards = null;
        LevelUpShowInfo showinfo = null;
        
        int addSilver = 0;
        if (response.ret == 0)
        {
            // Level, exp and battle capacity are captured before the rewards are applied, so that
            // the level-up display can compare before and after.
            int oldlevel = (int)mUserModule.mUserInfo.mLevel;
            int oldexp = (int)mUserModule.mUserInfo.mExp;
            int oldMaxCountInBattle = mUserModule.GetMaxInBattle();

            rewards = new List<ResourceRewardInfo>();
            addSilver = (int)mUserModule.mUserInfo.mMoney;

            mUserModule.ProceeRewardInfo(response.rewards, rewards);

            // Silver gained is the money difference around reward processing. For example, 1000
            // before and 1250 after gives 250.
            addSilver = (int)mUserModule.mUserInfo.mMoney - addSilver;

            Item item = mItemModule.GetItemById(response.consume_item_id);
            if (item != null)
            {
                // A remaining count of 0 or less removes the item; otherwise the server's count
                // replaces the local one. An item not found locally is left alone.
                if (response.left_item_count <= 0)
                    mItemModule.RemoveItem(item);
                else
                    item.mCount = response.left_item_count;
            }

            SetActivityDuplicateInfoByServer(response.dungeon_info);

            int curlevel = (int)mUserModule.mUserInfo.mLevel;
            int curexp = (int)mUserModule.mUserInfo.mExp;
            int curMaxCountInBattle = mUserModule.GetMaxInBattle();
            showinfo = new LevelUpShowInfo(oldlevel, curlevel,
                oldexp, curexp, oldMaxCountInBattle, curMaxCountInBattle, 0);
        }

        if (mOnFinishActivityDuplicateCB != null)
            mOnFinishActivityDuplicateCB(response.ret, true, 
                (ActivityDupliacteType)response.dungeon_info.dungeon_id,response.damage, addSilver, rewards, showinfo);
    }

    public OnFinishActivityDuplicateCB mOnFinishActivityDuplicateCB
    {
        get;
        set;
    }

    #endregion

    #region 请求金钱树随机

    public void SendGetMoneyTreeRequest(int item_id)
    {
        message.ActivityDungeon_MoneySpinnerRequest req = new message.ActivityDungeon_MoneySpinnerRequest();

        req.consume_item_id = item_id;

        SendRequest(req);
    }

    void ProcessGetMoneyTreeResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        var response = retMsg as message.ActivityDungeon_MoneySpinnerResponse;

        int addSilver = 0;

        if (response.ret == 0)
        {
            addSilver = (int)mUserModule.mUserInfo.mMoney;
            // The money balance is set to the reply's silver value, and the gain is again taken as
            // the before/after difference.
            mUserModule.SetCurrency(CurrencyType.CT_Money, response.silver);
            addSilver = (int)mUserModule.mUserInfo.mMoney - addSilver;

            Item item = mItemModule.GetItemById(response.consume_item_id);
            if (item != null)
            {
                if (response.left_item_count <= 0)
                    mItemModule.RemoveItem(item);
                else
                    item.mCount = response.left_item_count;
            }

            SetActivityDuplicateInfoByServer(response.dungeon_info);
        }

        if (mOnGetMoneyTree != null)
            mOnGetMoneyTree(response.ret, addSilver);
    }

    public OnGetMoneyTree mOnGetMoneyTree
    {
        get;
        set;
    }

    /// <summary>
    /// The money spinner damage reward table, passed straight through from config.
    /// </summary>
    public List<MoneySpinnerDamageReward> mMoneySpinner
    {
        get
        {
            return mConfig.mMoneySpinner;
        }
    }

    #endregion

    public List<ActivityDuplicate> mActivityDuplicateList
    {
        get
        {
            return mDuplicates;
        }
    }
   
    /// <summary>
    /// Returns the smallest mNeedLevel among the dungeons, capped at 100. Needs of 15 and 30 give
    /// 15, while an empty list, or a list where every need is above 100, gives 100.
    /// </summary>
    public int GetActivityDuplicateOpenLevel()
    {
        int minopenlevel = 100;

        foreach (var tmp in mDuplicates)
        {
            if (tmp.mNeedLevel <= minopenlevel)
            {
                minopenlevel = tmp.mNeedLevel;
            }
        }

        return minopenlevel;
    }

    /// <summary>
    /// Linear search that returns the first entry of the given type, or null when there is none.
    /// </summary>
    ActivityDuplicate GetActivityDuplicateByType(ActivityDupliacteType t)
    {
        foreach (var tmp in mDuplicates)
            if (tmp.mDuplicateId == t)
                return tmp;

        return null;
    }

    /// <summary>
    /// Returns -1 when there is no VIP info or when the type is neither ExpTreasure nor
    /// MoneySpinner; otherwise returns the VIP level's cap for that type.
    /// </summary>
    public int GetCanBuyActivityDuplicateChallengeCount(ActivityDupliacteType t)
    {
        VipInfo info = mUserModule.GetVipLevelInfo();
        if (info == null)
        {
            return -1;
        }

        if (t == ActivityDupliacteType.ADT_ExpTreasure)
        {
            return info.mExpTreasureMaxCount;
        }
        
        if (t == ActivityDupliacteType.ADT_MoneySpinner)
        {
            return info.mMoneySpinnerMaxCount;
        }

        return -1;
    }

    ActivityDuplicateConfig mConfig;
    /// <summary>
    /// Item id of the pending start request. It is read by GetMatchParam and set to -1 once the
    /// start reply has been handled.
    /// </summary>
    int mUseItemId;
    List<ActivityDuplicate> mDuplicates = new List<ActivityDuplicate>();
    IUser mUserModule;
    IPve mPveModule;
    IItem mItemModule;
}
