/*
 * Runs the client side of the pet duplicate mode. It builds the playable duplicate list, prices
 * and limits challenge purchases, and sends five requests. Each response refreshes the bought and
 * remaining challenge counts, then fires a public callback with the server's result code. The
 * constructor loads the templates, and Start must resolve the user, PVE and pet modules before
 * InitByConfig, which needs the PVE module. A challenge runs as a start request, then a local
 * match built by GetMatchParam, then a finish request, which is sent only after a win.
 */
using System.Collections.Generic;
using System;
using message;
using Match;
using Spark;

public class PetDuplicateModule : GameModule, IPetDuplicate
{
    private IUser mUserModule;
    private IPve mPveModule;
    private IPet mPetModule;

    private PetDuplicateConfig mConfig;

    public PetDuplicateModule(GameModuleManager modmgr, GameConfigData config) 
        :base(modmgr)
    {
        // Only the template list is loaded here; building PetDuplicate objects waits until Start,
        // when mPveModule is set.
        InitConfig(config);
    }

    public override void UpdateModule()
    {
    }
    public override void Start()
    {
        mUserModule = this.GetModule<IUser>();
        mPveModule = this.GetModule<IPve>();
        mPetModule = this.GetModule<IPet>();

        // Must come after the GetModule calls, because it reads mPveModule.
        InitByConfig();

		// Each registration binds a request type, its response type and a server route to the
		// handler that processes the reply.
		RegisterMessage (typeof(message.PetDuplicate_GetInfoRequest), typeof(message.PetDuplicate_GetInfoResponse)
            , "PetDuplicate.getPetDuplicateInfo", ProcessQueryPetDuplicateInfoResponse);

		RegisterMessage( typeof(message.PetDuplicate_BuyChallengeCountRequest), typeof(message.PetDuplicate_BuyChallengeCountResponse)
            , "PetDuplicate.buyPetDuplicateChallengeCount", ProcessBuyPetDuplicateChallengeCountResponse);

		RegisterMessage(typeof(message.PetDuplicate_StartLevelRequest), typeof(message.PetDuplicate_StartLevelResponse)
            , "PetDuplicate.startChallengePetDuplicate", ProcessStartChallengeDuplicateResponse);

		RegisterMessage( typeof(message.PetDuplicate_FinishLevelRequest), typeof(message.PetDuplicate_FinishLevelResponse)
            , "PetDuplicate.finishChallengePetDuplicate", ProcessFinishChallengeResponse);

		RegisterMessage(typeof(message.PetDuplicate_SweapRequest), typeof(message.PetDuplicate_SweapResponse)
            , "PetDuplicate.sweapPetDuplicate", ProcessSweapResponse);
    }

    #region config
    private void InitConfig(GameConfigData config)
    {
        mConfig = new PetDuplicateConfig();
        mConfig.Init(config);
    }

    private void InitByConfig()
    {
        mDuplicates = new List<PetDuplicate>();
        foreach (var d in mConfig.mDuplicates)
        {
            PveLevelTemplate levelTemplate = mPveModule.GetPveLevelTemplate(d.mPveLevel);
            // Templates whose PVE level is not found are dropped, so GetPetDuplicate returns null
            // for their ids.
            if (levelTemplate != null)
            {
                PetDuplicate t = new PetDuplicate(d, levelTemplate);
                mDuplicates.Add(t);
            }
        }
    }

    public int GetOpenLevel()
    {
        // Starting at 100 makes the result the lowest mNeedLevel, capped at 100, or 100 when the
        // list is empty. Need levels 15, 8 and 30 give 8.
        int curOpenLevel = 100;
        foreach (var d in mDuplicates)
        {
            if (d.mNeedLevel < curOpenLevel)
            {
                curOpenLevel = d.mNeedLevel;
            }
        }
        return curOpenLevel;
    }

    private PetDuplicate GetPetDuplicate(int id)
    {
        foreach (var d in mDuplicates)
        {
            if (d.mPetDuplicateId == id)
            {
                return d;
            }
        }
        return null;
    }
    #endregion

    #region 数据
    public List<PetDuplicate> mDuplicates { get; private set; }

    public int mHasBuyChallengeCount { get; private set; }
    public int mRemainChallengeCount { get; private set; }

    public int GetBuyChallengeNeedGold()
    {
        ConstConfig config = mUserModule.GetConstConfig(ConstType.CT_PetDuplicateChallengeBuyGold);
        if (config != null)
        {
            // The price grows with each purchase and is capped by mValue1. With mValue 50 and
            // mValue1 200, two earlier buys give 150, while five would give 300 and return 200.
            int g = config.mValue * (mHasBuyChallengeCount + 1);
            if (g > config.mValue1)
            {
                return config.mValue1;
            }
            return g;
        }
        // Fallback price when the constant row is missing.
        return 400;
    }

    public int GetMaxCanBuyChallengeCount()
    {
        VipInfo config = mUserModule.GetVipLevelInfo();
        if (config != null)
        {
            return config.mPetDuplicateChallengeCount;
        }
        // Fallback of one purchase when no VIP info is available.
        return 1;
    }

    public int GetSweepNeedVipLevel()
    {
        ConstConfig config = mUserModule.GetConstConfig(ConstType.CT_PetResetChallengeCountAndSweepNeedVipLevel);
        if (config != null)
        {
            return config.mValue1;
        }
        // Fallback VIP level when the constant row is missing.
        return 5;
    }
    #endregion



    #region QueryPetDuplicateInfo
    public void SendQueryPetDuplicateInfoRequest()
    {
        var req = new message.PetDuplicate_GetInfoRequest();
        SendRequest(req);
    }

    void ProcessQueryPetDuplicateInfoResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        var msg = retMsg as message.PetDuplicate_GetInfoResponse;
        // Here the counts are updated only on success, while the other handlers apply info
        // whatever the result. The callback fires in both cases.
        if (msg.ret == (int)PET_DUPLICATE_ERROR_CODE.PDEC_RESULT_OK)
        {
            SetBaseInfo(msg.info);
        }

        if (mOnQueryPetDuplicateInfoCb != null)
        {
            mOnQueryPetDuplicateInfoCb(msg.ret);
        }
    }

    private void SetBaseInfo(message.PetDuplicate_Info info)
    {
        // A null info leaves both counts unchanged.
        if (info != null)
        {
            mHasBuyChallengeCount = info.today_purchase_count;
            mRemainChallengeCount = info.challenge_count;
        }
    }

    public  OnQueryPetDuplicateInfoCb mOnQueryPetDuplicateInfoCb { get; set; }

    #endregion

    #region BuyPetDuplicateChallengeCount
    public void SendBuyPetDuplicateChallengeCountRequest()
    {
        var req = new message.PetDuplicate_BuyChallengeCountRequest();
        SendRequest(req);
    }

    void ProcessBuyPetDuplicateChallengeCountResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        var msg = retMsg as message.PetDuplicate_BuyChallengeCountResponse;
        SetBaseInfo(msg.info);

        if (msg.ret == (int)PET_DUPLICATE_ERROR_CODE.PDEC_RESULT_OK)
        {
            // On success the diamond balance is replaced by the server's left_gold value, not
            // adjusted locally.
            mUserModule.SetCurrency(CurrencyType.CT_Diamond, msg.left_gold);
        }

        if (mOnBuyPetDuplicateChallengeCountCb != null)
        {
            mOnBuyPetDuplicateChallengeCountCb(msg.ret);
        }
    }

   public OnBuyPetDuplicateChallengeCountCb mOnBuyPetDuplicateChallengeCountCb { get; set; }
    
    #endregion

    #region StartChallengeDuplicate
    public void SendStartChallengeDuplicateRequest(int duplicate_id)
    {
        var req = new message.PetDuplicate_StartLevelRequest();
        req.duplicate_id = duplicate_id;
        SendRequest(req);
    }

    void ProcessStartChallengeDuplicateResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        var msg = retMsg as message.PetDuplicate_StartLevelResponse;
        SetBaseInfo(msg.info);

        MatchStateParam param = null;
        if (msg.ret == (int)PET_DUPLICATE_ERROR_CODE.PDEC_RESULT_OK)
        {
            // The id comes from the response, and GetMatchParam dereferences the result, so the id
            // must be one kept in mDuplicates.
            PetDuplicate t = GetPetDuplicate(msg.duplicate_id);
            param = GetMatchParam(t);
        }

        if (mOnStartChallengeDuplicateCb != null)
        {
            // param stays null when the server refuses the start.
            mOnStartChallengeDuplicateCb(msg.ret, param);
        }
    }

    private MatchStateParam GetMatchParam(PetDuplicate t)
    {
        MatchStateParam param = new MatchStateParam(MatchType.MT_PetDuplicate);
        param.mTimeOut = t.mLevelTemplate.mTimeOut;
        param.mBGM = t.mLevelTemplate.mBGM;
        param.mLevelId = t.mLevelTemplate.mLevelId;
        // Seeding from Environment.TickCount gives each run a different seed.
        param.mSeed = Environment.TickCount;

        param.mHomeTeam = new MatchInputHomeTeam();
        param.mAwayTeam = new MatchInputAwayTeam();

        // The match calls this when it ends, and mOtherParam carries the duplicate id back to it.
        param.mCallback = OnPetDuplicateMatchEnd;

        PetDuplicateMatchParam otherParam = new PetDuplicateMatchParam();
        otherParam.mDuplicateId = t.mPetDuplicateId;
        param.mOtherParam = otherParam;

        param.SceneName = t.mFightScene;

        //生成匹配数据
        mPveModule.GenerateUserMatchPlayerInfo(param.mHomeTeam);
        // The home team is filled from the player's data and the away team from the PVE level's
        // players, with card drops.
        mPveModule.GeneratePveLevelMatchPlayerInfo(t.mLevelTemplate, param.mAwayTeam, true, -1, PlayerDropType.PDT_Card);

        return param;
    }

    void OnPetDuplicateMatchEnd(MatchReturnResult res, Match_Result result, object otherParam)
    {
        PetDuplicateMatchParam param = otherParam as PetDuplicateMatchParam;
        // Only a win reaches the server. A loss goes straight to the finish callback as a success
        // with no win and zero exp.
        if (res.host_win)
        {
            SendFinishChallengeRequest(param.mDuplicateId, result);
        }
        else
        {
            if (mOnFinishPetDuplicateChallengeCb != null)
            {
                mOnFinishPetDuplicateChallengeCb((int)PET_DUPLICATE_ERROR_CODE.PDEC_RESULT_OK, false, 0);
            }
        }
    }

    public OnStartChallengeDuplicateCb mOnStartChallengeDuplicateCb { get; set; }
    
    #endregion

    #region FinishChallengeDuplicate
    public void SendFinishChallengeRequest(int duplicate_id, Match_Result result)
    {
        var req = new message.PetDuplicate_FinishLevelRequest();
        req.duplicate_id = duplicate_id;
        SendRequest(req);
    }

    void ProcessFinishChallengeResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        var msg = retMsg as message.PetDuplicate_FinishLevelResponse;
        SetBaseInfo(msg.info);

        int addExp = 0;
        if (msg.ret == (int)PET_DUPLICATE_ERROR_CODE.PDEC_RESULT_OK)
        {
            PetDuplicate t = GetPetDuplicate(msg.duplicate_id);
            // The level is read before SetFightPetExp below, so the level-20 cap uses the pet's
            // level from before this reward and shows 0 exp at 20 or above.
            if (mPetModule.mFightPet.mLevel >= 20)
            {
                addExp = 0;
            }
            else
            {
                addExp = t.mRewardExp;
            }
            
            
            //更新上阵宠物信息
            
            mPetModule.SetFightPetExp(msg.pet_exp, msg.pet_level, msg.pet_update_exp_time);
        }

        if (mOnFinishPetDuplicateChallengeCb != null)
        {
            // This path reports a win, because a loss never sends the finish request.
            mOnFinishPetDuplicateChallengeCb(msg.ret, true, addExp);
        }
    }

    public OnFinishPetDuplicateChallengeCb mOnFinishPetDuplicateChallengeCb { get; set; }
    #endregion

    #region
    public void SendSweapRequest(int duplicate_id)
    {
        var req = new message.PetDuplicate_SweapRequest();
        req.duplicate_id = duplicate_id;
        SendRequest(req);
    }

    void ProcessSweapResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        var msg = retMsg as message.PetDuplicate_SweapResponse;
        SetBaseInfo(msg.info);

        // list stays null when the sweep fails.
        List<SweapOneInfo> list = null;
        if (msg.ret == (int)PET_DUPLICATE_ERROR_CODE.PDEC_RESULT_OK) 
        {
            list = new List<SweapOneInfo>();
            PetDuplicate t = GetPetDuplicate(msg.duplicate_id);
            // curExp and curLevel simulate the gains locally and carry across sweeps, so each
            // entry shows the level reached after that many sweeps.
            int curExp = mPetModule.mFightPet.mExp;
            int curLevel = mPetModule.mFightPet.mLevel;
            for (int i = 0; i < msg.sweap_count; ++i)
            {
                SweapOneInfo data = new SweapOneInfo();
                // This check uses the fight pet's real level, not the simulated curLevel, so every
                // entry in one response gets the same mAddExp.
                if (mPetModule.mFightPet.mLevel >= 20)
                {
                    data.mAddExp = 0;
                }
                else
                {
                    data.mAddExp = t.mRewardExp;
                }
                
                
                //计算经验加成
                if (curLevel < 20)
                {
                    int restExp = t.mRewardExp;
                    // Each pass spends the exp still needed for the next level and then levels up,
                    // and any exp left once level 20 is reached is dropped. For example, level 5
                    // with 80 exp, a need of 100 and a reward of 50 gives 130, leaving 30 at level
                    // 6 with 0 exp. If level 6 needs 120, exp becomes 30 and the loop stops.
                    while (restExp > 0 && curLevel < 20)
                    {
                        // Looks up the threshold for the simulated level at the pet's current
                        // advanced level.
                        PetExpTemplate expTemplate = mPetModule.GetPetExpTemplate(mPetModule.mFightPet.mAdvancedLevel, curLevel);
                        if ((curExp + restExp) >= expTemplate.mNeedExp)
                        {
                            restExp -= expTemplate.mNeedExp - curExp;
                            curExp = 0; 
                            curLevel++;    
                        }
                        else
                        {
                            //没有升级
                            curExp += restExp;
                            break;
                        }
                    }
                }

                data.mLevel = curLevel;

                list.Add(data);
            }

            // The server's values replace the pet's exp and level only after the preview list is
            // built from the old ones.
            mPetModule.SetFightPetExp(msg.pet_exp, msg.pet_level, msg.pet_update_exp_time);
        }

        if (mOnSweapCb != null)
        {
            mOnSweapCb(msg.ret, list);
        }
    }

    public OnSweapCb mOnSweapCb { get; set; }
   
    #endregion
}
