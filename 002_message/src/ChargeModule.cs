/*
 * Tracks the player's purchase state: gold boxes and their buy counts, the month card, and the
 * first-charge flag. All of it comes from server responses. Start wraps the config templates in
 * GoldBox and MonthCard objects, then registers the handlers. Each handler updates these objects
 * and the user's diamonds and VIP level, then invokes an optional callback. GetGoldBoxGiveGold
 * combines the shared first-charge flag with a box's buy count to give the gold a purchase grants.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;
using message;

public class ChargeModule : GameModule, ICharge
{
    private bool mIsFirst;

    private ChargeConfig mConfig;
    private IUser mUserModule;
    private IGooglePlayAchieve mGooglePlayAchieveModule;
    
    public ChargeModule(GameModuleManager modmgr, GameConfigData config)
        : base(modmgr)
    {
        ReadConfig(config);
        // Runs before Start, while mGooglePlayAchieveModule is still null, so this assignment
        // sends no achievement event.
        mHasFirstCharge = false;
    }

    private void ReadConfig(GameConfigData config)
    {
        mConfig = new ChargeConfig();
        mConfig.Init(config);
    }

    public override void UpdateModule()
    {
    }

    public override void Start()
    {
        mUserModule = GetModule<IUser>();
        mGooglePlayAchieveModule = GetModule<IGooglePlayAchieve>();
        InitByConfig();
        RegisterPushMessage(PushType.PT_Charge, typeof(Push_Charge), ProrcessPushCharge);
        
        RegisterMessage(typeof(Charge_getChargeInfoRequest), typeof(Charge_getChargeInfoResponse), "Charge.getChargeInfo", ProcessGetChargeInfoResponse);
        RegisterMessage(typeof(Charge_getMonthInfoRequest), typeof(Charge_getMonthInfoResponse), "Charge.getMonthInfo", ProcessGetMonthCardInfoResponse);
        RegisterMessage(typeof(Charge_takeMonthCardRewardRequest), typeof(Charge_takeMonthCardRewardResponse), "Charge.takeMonthCardReward", ProcessTakeMonthCardRewardResponse);

        //charge success
        RegisterMessage(typeof(Charge_queryChargeResultRequest), typeof(Charge_queryChargeResultResponse), "Charge.queryVouchInfo", ProrcessQueryChargeInfoResponse);


    }

    private void InitByConfig()
    {
        mGoldBox = new List<GoldBox>();
        foreach (GoldBoxTemplate t in mConfig.mGolds)
        {
            GoldBox box = new GoldBox(t);
            mGoldBox.Add(box);
        }

        mMonthCard = new MonthCard(mConfig.mMonth);
    }

    private void ProrcessPushCharge(IExtensible retMsg)
    {

    }

    //充值成功查询
    public void SendQueryChargeInfoRequest(int charge_id)
    {
        Charge_queryChargeResultRequest req = new Charge_queryChargeResultRequest();
        req.charge_id = charge_id;
        SendRequest(req);
    }


    /// <summary>
    /// A charge_id that matches a gold box updates that box's buy count and is reported as type 1.
    /// Any other id is treated as the month card: charge_count becomes its end time and the type is
    /// 2. On failure the callback gets false, false, 0, 0, false.
    /// </summary>
    private void ProrcessQueryChargeInfoResponse(int retCode, IExtensible retMsg)
    {
        Charge_queryChargeResultResponse response = retMsg as Charge_queryChargeResultResponse;

        LogWrapper.LogCritical("recive charge info : " + response.charge_id + " charge count : " + response.charge_count + " left gold : " + response.left_gold + " cur gold : " + mUserModule.mUserInfo.mDiamond);
        bool cslt = false;
        bool first = false;
        int chargeType = 0;
        int chargegold = 0;
        bool addJJ = false;


        if (response.ret == 0)
        {
            cslt = true;
            chargeType = 1;

            GoldBox box = GetGoldBox(response.charge_id);
            if (box != null)
            {
                box.mHasBuyCount = response.charge_count;
                mHasFirstCharge = true;
                chargeType = 1;
            }
            else
            {
                mMonthCard.mEndTime = response.charge_count;
                chargeType = 2;
            }

            first = response.is_first == 1 ? true : false;
            addJJ = response.is_month_add == 1 ? true : false;

            // Computed before SetCurrency overwrites the balance. For example, 300 diamonds held
            // and a left_gold of 900 gives 600.
            chargegold = response.left_gold - (int)mUserModule.mUserInfo.mDiamond;
            mUserModule.SetCurrency(CurrencyType.CT_Diamond, response.left_gold);

            mUserModule.SetVipLevelInfo(response.vip_lev, response.vip_exp);
        }

        if (mOnQueryChargeInfoCb != null)
        {
            mOnQueryChargeInfoCb(cslt, first, chargeType, chargegold, addJJ);
        }
    }

    public OnQueryChargeInfoCb mOnQueryChargeInfoCb { get; set; }
    public OnChargeCb mOnChargeCb { get; set; }

    //获得充值信息
    public void SendGetChargeInfoRequest()
    {
        Charge_getChargeInfoRequest req = new Charge_getChargeInfoRequest();
        SendRequest(req);
    }

    private void ProcessGetChargeInfoResponse(int retCode, IExtensible retMsg)
    {
        Charge_getChargeInfoResponse response = retMsg as Charge_getChargeInfoResponse;
        if (response.ret == 0)
        {
            // Ids with no matching GoldBox are ignored.
            foreach (Charge_GoldBuyInfo info in response.golds_info)
            {
                GoldBox box = GetGoldBox(info.id);
                if (box != null)
                {
                    box.mHasBuyCount = info.has_buy_count;
                }
            }
            mUserModule.SetCurrency(CurrencyType.CT_Diamond, response.left_gold);

            mHasFirstCharge = response.has_first_charge == 1 ? true : false;

            mUserModule.SetVipLevelInfo(response.vip_level, response.vip_exp);
        }
        if (mOnGetChargeInfoCb != null)
        {
            mOnGetChargeInfoCb(response.ret);
        }
    }

    /// <summary>
    /// Maps the server's quarter info onto the month card; a null info leaves the card unchanged.
    /// </summary>
    private void SetMonthCardInfo(Charge_QuarterInfo info)
    {
        if (info == null)
        {
            return;
        }

        mMonthCard.mTodayHasRecived = info.has_receive_today_quarter_reward == 1 ? true : false;
        mMonthCard.mEndTime = info.quarter_end_time;

        
    }

    public OnGetChargeInfoCb mOnGetChargeInfoCb { get; set; }
    public void SendGetMonthCardInfoRequest()
    {
        Charge_getMonthInfoRequest req = new Charge_getMonthInfoRequest();
        SendRequest(req);
    }

    private void ProcessGetMonthCardInfoResponse(int retCode, IExtensible retMsg)
    {
        Charge_getMonthInfoResponse response = retMsg as Charge_getMonthInfoResponse;
        if (response.ret == 0)
        {
            SetMonthCardInfo(response.quarter_info);
            mMonthCard.mProcess = response.month_process;
        }

        if (mOnGetMonthCardInfoCb != null)
        {
            mOnGetMonthCardInfoCb(response.ret);
        }
    }

    public OnGetMonthCardInfoCb mOnGetMonthCardInfoCb { get; set; }

    public void SendTakeMonthCardRewardRequest()
    {
        Charge_takeMonthCardRewardRequest req = new Charge_takeMonthCardRewardRequest();
        SendRequest(req);
    }

    private void ProcessTakeMonthCardRewardResponse(int retCode, IExtensible retMsg)
    {
        Charge_takeMonthCardRewardResponse response = retMsg as Charge_takeMonthCardRewardResponse;
        if (response.ret == 0)
        {
            mUserModule.ProceeRewardInfo(response.rewards, null);
            mMonthCard.mTodayHasRecived = true;
        }

        if (mOnTakeMonthCardRewardCb != null)
        {
            mOnTakeMonthCardRewardCb(response.ret);
        }
    }

    public OnTakeMonthCardRewardCb mOnTakeMonthCardRewardCb { get; set; }



    /// <summary>
    /// Adds up the base gold, the first-charge bonus and a cash bonus. For example, with mGold 60,
    /// multiplier 1, no first charge yet and mIsFirst true, the total is 60 + 60 = 120. Adding a
    /// mFirstCash of 10, for a box never bought, gives 130; once the box has been bought,
    /// mOtherCash is added instead.
    /// </summary>
    public int GetGoldBoxGiveGold(GoldBox box)
    {
        int num = box.mGold;
        if (!mHasFirstCharge && box.mIsFirst)
        {
            num += box.mGold * mConfig.mFirstChargeMoreGive;
        }

        if (box.mHasBuyCount == 0)
        {
            num += box.mFirstCash;
        }
        else
        {
            num += box.mOtherCash;
        }

        return num;
    }

    /// <summary>
    /// Linear search that returns the first box with a matching id, or null when none matches.
    /// </summary>
    private GoldBox GetGoldBox(int id)
    {
        foreach (GoldBox box in mGoldBox)
        {
            if (box.mId == id)
            {
                return box;
            }
        }
        return null;
    }

    public List<GoldBox> mGoldBox { get; private set; }

    public MonthCard mMonthCard { get; private set; }

    /// <summary>
    /// Returns the config's list itself, so changes made through it change the config too.
    /// </summary>
    public List<DailyQuestResourceReward> mFirstChargeReward
    {
        get
        {
            return mConfig.mFirstChargeReward;
        }
    }

    /// <summary>
    /// Every assignment, including the same value again, sends GPAT_Charge with 1 or 0 to the
    /// achievement module once that module is set.
    /// </summary>
    private bool mHasFirstCharge
    {
        get
        {
            return mIsFirst;
        }
        set
        {
            mIsFirst = value;

            if (mGooglePlayAchieveModule != null)
            {
                mGooglePlayAchieveModule.OnEvent(GooglePlayAchieveType.GPAT_Charge, mIsFirst ? 1 : 0);
            }
        }
    }
}
