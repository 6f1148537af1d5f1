/*
 * Keeps the daily sign-in rewards and spreads the server's game flags across the feature modules.
 * Start registers the two server messages and builds one RegisterRewardInfo per configured
 * template, so Start must run before the list is read. The flag query's response goes through
 * SetGameFlag, which sets each module's notice state and the sign-in statuses. Claiming a day
 * sends the sign request; its response marks that day as received. Each response then reports its
 * return code to the registered UI callback.
 */
using System.Collections.Generic;
using ProtoBuf;
using message;

/// <summary>
/// Daily sign-in rewards, and the game flags (the red-dot notice) that the server sends for every
/// feature, which this module hands to the modules that show them.
/// </summary>
public class RegisterRewardModule : GameModule, IRegisterReward
{
    private RegisterRewardConfig mConfig;
    private IUser mUserModule;
    /// <summary>
    /// Holds the day sent by SendTakeRegisterRewardRequest so its response knows which entry to
    /// mark, since the handler reads no day from the response.
    /// </summary>
    private int mPendingRegisterNum;

    public RegisterRewardModule(GameModuleManager modmgr, GameConfigData config) : base(modmgr)
    {
        mConfig = new RegisterRewardConfig();
        mConfig.Init(config);
        // Created in the constructor, so the property is an empty list rather than null before
        // Start fills it.
        mRegisterInfos = new List<RegisterRewardInfo>();
    }

    public override void UpdateModule()
    {
    }

    public override void Start()
    {
        RegisterMessage(typeof(UserMiscellany_signRequest), typeof(UserMiscellany_signResponse), "UserMiscellany.sign", ProcessTakeRegisterRewardResponse);
        RegisterMessage(typeof(UserMiscellany_getGameFlagRequest), typeof(UserMiscellany_getGameFlagResponse), "UserMiscellany.getGameFlag", ProcessQueryGameFlagResponse);
        mUserModule = GetModule<IUser>();

        ICreatePlayer createPlayer = GetModule<ICreatePlayer>();
        // One entry per configured template, kept in config order.
        foreach (RegisterRewardTemplate t in mConfig.mRegisters)
        {
            mRegisterInfos.Add(new RegisterRewardInfo(t, createPlayer));
        }
    }

    public List<RegisterRewardInfo> mRegisterInfos { get; private set; }
    public bool mCanReciveReward { get; set; }
    public OnTakeRegisterRewardCB mOnTakeRegisterRewardCB { get; set; }
    public OnQueryGameFlagCB mOnQueryGameFlagCB { get; set; }

    public int GetOpenLevel()
    {
        return mUserModule.GetConstConfig(ConstType.CT_RegisterOpenLevel).mValue;
    }

    public void SetGameFlag(Common_NewNotice notice)
    {
        // The sign and online_reward parts may be absent, so each is applied only when present.
        // Every other flag is read as nonzero meaning true and is overwritten on every call.
        if (notice.sign != null)
        {
            SetSignInfo(notice.sign.days, notice.sign.flag == 1);
        }
        GetModule<IRewardCenter>().mHasNewReward = notice.reward_center != 0;
        GetModule<IMail>().mHasNewMail = notice.new_mail != 0;
        GetModule<IAmazingActivity>().mCanReciveChicken = notice.eat_peach != 0;
        GetModule<IDailyQuest>().mHasCanReceiveReward = notice.daily_task != 0;
        if (notice.online_reward != null)
        {
            GetModule<IOnLineReward>().SetOnLineRewardInfo(notice.online_reward);
        }
        GetModule<IRefreshGeneral>().mHasCanFreeRefresh = notice.free_refresh_general != 0;
        // The raw number is cast straight to the enum, with no range check.
        GetModule<IOpenServer>().mStatus = (OpenServerStatus)notice.open_server_status;
        GetModule<IFriend>().mCanRecive = notice.friend_endurance != 0;
        IVip vip = GetModule<IVip>();
        vip.mHasCanReciveDailyReward = notice.vip_welfare != 0;
        vip.mHasCanBuyBox = notice.vip_box != 0;
        GetModule<IWelfare>().FreshWelfStatus(notice.welfare_login, notice.welfare_charge, notice.welfare_consume, notice.welfare_quest);
        GetModule<IFansActivity>().mHasCloesed = notice.fans_activity_close != 0;
        GetModule<ILimitRefresh>().mIsLoobbyShow = notice.limit_refresh != 0;
        GetModule<IHalfShop>().mHasCanBuyCommodity = notice.half_shop != 0;
        GetModule<IAllPeopleWelfare>().mHasCanRevicedReward = notice.grow_welfare != 0;
        GetModule<ITotalRechargeDays>().SetActivityIDAndHaveReward(notice.accu_charge);
        GetModule<IChargeRewards>().FreshChargeRewardsStatus(notice.charge_reward);
    }

    /// <summary>
    /// days sign-ins are done; with canSign the next one can be claimed today.
    /// </summary>
    private void SetSignInfo(int days, bool canSign)
    {
        foreach (RegisterRewardInfo info in mRegisterInfos)
        {
            // For example, days 3 with canSign true marks entries 1 to 3 as received, entry 4 as
            // claimable and the rest as not claimable. With canSign false, entry 4 is also not
            // claimable.
            if (info.mRegisterNum <= days)
            {
                info.mHasRecived = RegisterRewardStatus.RRS_HasRecive;
            }
            else if (info.mRegisterNum == days + 1 && canSign)
            {
                info.mHasRecived = RegisterRewardStatus.RRS_CanRecive;
            }
            else
            {
                info.mHasRecived = RegisterRewardStatus.RRS_CannotRecive;
            }
        }
        // Only one claimable day exists at a time, so this flag simply mirrors canSign.
        mCanReciveReward = canSign;
    }

    public void SendQueryGameFlagRequest()
    {
        SendRequest(new UserMiscellany_getGameFlagRequest());
    }

    private void ProcessQueryGameFlagResponse(int retCode, IExtensible retMsg)
    {
        UserMiscellany_getGameFlagResponse response = retMsg as UserMiscellany_getGameFlagResponse;
        // On a failed return code the flags keep their old values, but the callback below still
        // runs with that code.
        if (response.ret == 0 && response.notice != null)
        {
            SetGameFlag(response.notice);
        }
        if (mOnQueryGameFlagCB != null)
        {
            mOnQueryGameFlagCB(response.ret);
        }
    }

    public void SendTakeRegisterRewardRequest(int registerNum)
    {
        UserMiscellany_signRequest request = new UserMiscellany_signRequest();
        request.register_num = registerNum;
        mPendingRegisterNum = registerNum;
        SendRequest(request);
    }

    private void ProcessTakeRegisterRewardResponse(int retCode, IExtensible retMsg)
    {
        UserMiscellany_signResponse response = retMsg as UserMiscellany_signResponse;
        if (response.ret == 0)
        {
            // The rewards are handed to the user module to apply before the entry is marked
            // received.
            mUserModule.ProceeRewardInfo(response.rewards, null);
            foreach (RegisterRewardInfo info in mRegisterInfos)
            {
                if (info.mRegisterNum == mPendingRegisterNum)
                {
                    info.mHasRecived = RegisterRewardStatus.RRS_HasRecive;
                }
            }
            // A successful claim uses up today's sign-in.
            mCanReciveReward = false;
        }
        if (mOnTakeRegisterRewardCB != null)
        {
            mOnTakeRegisterRewardCB(response.ret);
        }
    }
}
