
/// <summary>
/// Client side of a score-based activity. It queries the current score and today's visit and charge
/// flags, and sends visit, buy-score and take-reward requests. Each response updates local state on
/// success and then calls its optional callback with the return code. Start must run first, because
/// it resolves the user and item modules and registers the four request/response pairs. Reward
/// scores, the needed score, the reward item and the buy cost come from const config entries, with
/// fallbacks when an entry is absent.
/// </summary>
public class FansActivityModule : GameModule, IFansActivity
{
    private IUser mUserModule;
    private IItem mItemModule;
    public FansActivityModule(GameModuleManager modmgr)
        : base(modmgr)
    {
    }

    public override void UpdateModule()
    {
    }

    public override void Start()
    {
        mUserModule = GetModule<IUser>();
        mItemModule = GetModule<IItem>();
        RegisterMessage(typeof(message.Couple_GetScoreInfoRequest), typeof(message.Couple_GetScoreInfoResponse),
            "CoupleActivity.getCoupleActivity", ProcessQueryFansActivityInfResponse);
        RegisterMessage(typeof(message.Couple_VisitRequest), typeof(message.Couple_VisitResponse),
            "CoupleActivity.visitCouple", ProcessFansRespectResponse);
        RegisterMessage(typeof(message.Couple_BuyScoreRequest), typeof(message.Couple_BuyScoreResponse),
            "CoupleActivity.buyCoupleScore", ProcessBuyOutResponse);
        RegisterMessage(typeof(message.Couple_TakeRewardRequest), typeof(message.Couple_TakeRewardResponse),
            "CoupleActivity.takeCoupleReward", ProcessTakeFansRewardResponse);
    }

    public bool mTodayHasRespect
    {
        get;
        private set;
    }

    public bool mTodayHasFirstCharge
    {
        get;
        private set;
    }

    /// <summary>
    /// Set true once the reward is taken successfully; it is also writable from outside.
    /// </summary>
    public bool mHasCloesed
    {
        get;
        set;
    }

    public int GetRespectRewarScore()
    {
        // Reads mValue of the same const entry whose mValue1 gives the first-charge score; falls
        // back to 1 without the entry.
        ConstConfig constConfig = mUserModule.GetConstConfig(ConstType.CT_FansRespectAndChargeRewardScore);
        if (constConfig != null)
        {
            return constConfig.mValue;
        }
        return 1;
    }

    public int GetFirstChargeRewardScore()
    {
        ConstConfig constConfig = mUserModule.GetConstConfig(ConstType.CT_FansRespectAndChargeRewardScore);
        if (constConfig != null)
        {
            return constConfig.mValue1;
        }
        return 1;
    }

    public int mCurScore
    {
        get;
        private set;
    }

    public int GetNeedScore()
    {
        ConstConfig constConfig = mUserModule.GetConstConfig(ConstType.CT_FansFinishNeedScore);
        if (constConfig != null)
        {
            return constConfig.mValue;
        }
        return 1;
    }

    public ItemTemplate GetRewardItem()
    {
        // mValue1 of this entry is the reward item template id, and mValue is the per-point buy
        // price used by GetBuyOutNeedGold.
        ConstConfig constConfig = mUserModule.GetConstConfig(ConstType.CT_FansScoreExchangeAndRewardItem);
        if (constConfig != null)
        {
            return mItemModule.GetItemTemplate(constConfig.mValue1);
        }
        return null;
    }

    /// <summary>
    /// Cost is the per-point price times the missing points. Example: price 20, needed 10, current
    /// 4 gives 20 * 6 = 120. Without the entry the price is 1.
    /// </summary>
    public int GetBuyOutNeedGold()
    {
        ConstConfig constConfig = mUserModule.GetConstConfig(ConstType.CT_FansScoreExchangeAndRewardItem);
        if (constConfig != null)
        {
            return constConfig.mValue * (GetNeedScore() - mCurScore);
        }
        return 1 * (GetNeedScore() - mCurScore);
    }

    public void SendQueryFansActivityInfoRequest()
    {
        message.Couple_GetScoreInfoRequest msg = new message.Couple_GetScoreInfoRequest();
        SendRequest(msg);
    }

    private void ProcessQueryFansActivityInfResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Couple_GetScoreInfoResponse msg = retMsg as message.Couple_GetScoreInfoResponse;
        // State changes only on success. A visit or charge flag is true only when the server sends
        // exactly 1.
        if (msg.ret == (int)message.ErrorCode.Success)
        {
            mCurScore = msg.score;
            mTodayHasRespect = (msg.has_visit == 1) ? true : false;
            mTodayHasFirstCharge = (msg.has_charge == 1) ? true : false;
        }
        if (mOnQueryFansActivityInfoCbCb != null)
        {
            mOnQueryFansActivityInfoCbCb(msg.ret);
        }
    }

    public OnQueryFansActivityInfoCb mOnQueryFansActivityInfoCbCb
    {
        get;
        set;
    }

    public void SendFansRespectRequest()
    {
        message.Couple_VisitRequest msg = new message.Couple_VisitRequest();
        SendRequest(msg);
    }

    private void ProcessFansRespectResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Couple_VisitResponse msg = retMsg as message.Couple_VisitResponse;
        if (msg.ret == (int)message.ErrorCode.Success)
        {
            // Takes the score reported by the server and marks today's visit as done.
            mCurScore = msg.score;
            mTodayHasRespect = true;
        }
        if (mOnFansRespectCb != null)
        {
            mOnFansRespectCb(msg.ret);
        }
    }

    public OnFansRespectCb mOnFansRespectCb
    {
        get;
        set;
    }

    public void SendBuyOutRequest()
    {
        message.Couple_BuyScoreRequest msg = new message.Couple_BuyScoreRequest();
        SendRequest(msg);
    }

    private void ProcessBuyOutResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Couple_BuyScoreResponse msg = retMsg as message.Couple_BuyScoreResponse;
        if (msg.ret == (int)message.ErrorCode.Success)
        {
            // Sets the score to the needed score locally rather than reading it from the response.
            mCurScore = GetNeedScore();
        }
        // The diamond balance is overwritten from left_gold whatever the return code is.
        mUserModule.SetCurrency(CurrencyType.CT_Diamond, msg.left_gold);
        
        if (mOnBuyOutCb != null)
        {
            mOnBuyOutCb(msg.ret);
        }
    }

    public OnBuyOutCb mOnBuyOutCb
    {
        get;
        set;
    }

    public void SendTakeFansRewardRequest()
    {
        message.Couple_TakeRewardRequest msg = new message.Couple_TakeRewardRequest();
        SendRequest(msg);
    }

    private void ProcessTakeFansRewardResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Couple_TakeRewardResponse msg = retMsg as message.Couple_TakeRewardResponse;
        if (msg.ret == (int)message.ErrorCode.Success)
        {
            // On success, marks the activity closed and creates the item with the id and count the
            // server returned.
            mHasCloesed = true;
            int pos;
            mItemModule.CreateItem(msg.item_id, msg.item_count, out pos, true);
        }
        if (mOnTakeFansRewardCb != null)
        {
            mOnTakeFansRewardCb(msg.ret);
        }
    }

    public OnTakeFansRewardCb mOnTakeFansRewardCb
    {
        get;
        set;
    }
}
