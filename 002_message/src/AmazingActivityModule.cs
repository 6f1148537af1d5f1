/*
 * Keeps the client-side state for three reward features: a claimable energy refill, rewards
 * unlocked by player level, and a purchasable growth plan that pays out at set levels. The
 * constructor loads the config, and Start builds the reward lists from it and registers one
 * response handler per request type. Each Send method only sends a request. The matching Process
 * handler updates the user module and the local status lists when the reply's ret is 0, then calls
 * the optional UI callback with ret either way. Statuses move from locked to claimable in the
 * Check methods as the player's level rises, and become claimed only from server data.
 */
using System.Collections.Generic;
using UnityEngine;
using Spark;
using message;
using ProtoBuf;


public class AmazingActivityModule : GameModule, IAmazingActivity
{
    /// <summary>
    /// Looked up in Start, so any call that reads user level or currency before Start runs has
    /// nothing to read.
    /// </summary>
    private IUser mUserModule;
    /// <summary>
    /// Set in the constructor, so Start can build the reward lists from it straight away.
    /// </summary>
    private AmazingActivityConfig mConfig;

    public AmazingActivityModule(GameModuleManager modmgr,GameConfigData config):base(modmgr)
    {
        ReadConfig(config);
    }

    private void ReadConfig( GameConfigData config)
    {
        mConfig = new AmazingActivityConfig();
        mConfig.Init(config);
    }

    public override void UpdateModule()
    {

    }

	public override void Start()
    {
        // Must run before any handler or status check, because every one of them iterates
        // mLevelRewards or mGrowPlans.
        InitByConfig();
        mUserModule = GetModule<IUser>();
        RegisterMessage(
            typeof(Activity_getEnergyRequest),
            typeof(Activity_getEnergyResponse),
            "Activity.getEnergy",
            new ReplayCallback(ProcessEatChickenResponse));
        RegisterMessage(
            typeof(Activity_takeLevelRewardRequest),
            typeof(Activity_takeLevelRewardResponse),
            "Activity.takeLevelReward",
            new ReplayCallback(ProcessTakeLevelRewardResponse));

        RegisterMessage(
         typeof(UserMiscellany_buyGrowPlanRequest),
            typeof(UserMiscellany_buyGrowPlanResponse),
            "UserMiscellany.buyGrowPlan",
            new ReplayCallback(ProcessBuyGrowPlanResponse));

        RegisterMessage(
            typeof(UserMiscellany_getGrowPlanRewardRequest),
            typeof(UserMiscellany_getGrowPlanRewardResponse), 
            "UserMiscellany.getGrowPlanReward",
            new ReplayCallback(ProcessTakeGrowPlanResponse));
    }

    /// <summary>
    /// Builds one runtime LevelReward or VipGrowPlan for each template, in config order, so lookups
    /// by level find the first entry with a matching need level.
    /// </summary>
    private void InitByConfig()
    {
        mLevelRewards = new List<LevelReward>();
        foreach (LevelRewardTemplate t in mConfig.mLevelRewards)
        {
            LevelReward reward = new LevelReward(t);
            mLevelRewards.Add(reward);
        }

        mGrowPlans = new List<VipGrowPlan>();
        foreach (VipGrowPlanTemplate t in mConfig.mGrows)
        {
            VipGrowPlan grow = new VipGrowPlan(t);
            mGrowPlans.Add(grow);
        }
    }

    #region eat chicken

    public void SendEatChickenRequest()
    {
        Activity_getEnergyRequest msg = new Activity_getEnergyRequest();
        this.SendRequest(msg);
    }

    /// <summary>
    /// The retCode argument is not used; success is taken from rsp.ret. Energy and the last-eat
    /// time change only when ret is 0, but the callback gets ret and add_energy in every case.
    /// </summary>
    private void ProcessEatChickenResponse(int retCode, IExtensible retMsg)
    {
        Activity_getEnergyResponse rsp = retMsg as Activity_getEnergyResponse;
        if (rsp.ret == 0)
        {
            mUserModule.SetEnergyInfo(rsp.energy, rsp.last_get_energy_time,true);
			mLastEatChickenTime = rsp.last_eat_time;
        }
        if (mOnEatChickenCB != null)
        {
            mOnEatChickenCB(rsp.ret, rsp.add_energy);
        }

    }

    #endregion
   

    #region LevelReward

    /// <summary>
    /// Only moves entries from not-claimable to claimable and never the other way, so claimed
    /// rewards stay claimed. For example, at player level 10 an entry needing level 10 becomes
    /// claimable, while one needing 15 stays locked. Growth-plan entries are checked only once the
    /// plan is open.
    /// </summary>
    public void CheckLevelRewardStatus()
    {
        foreach (LevelReward l in mLevelRewards)
        {
            if (l.mStatus == LevelRewardStatus.LRS_CanntRecive && mUserModule.mUserInfo.mLevel >= l.mNeedLevel)
            {
                l.mStatus = LevelRewardStatus.LRS_CanRecive;
            }
        }

        if (mGrowPlanHasOpen)
        {
            CheckVipGrowPlan();
        }

    }

    /// <summary>
    /// Uses the same level test as the level rewards. It is also called after a purchase and at
    /// init, so bought plans unlock right away.
    /// </summary>
    void CheckVipGrowPlan()
    {
        foreach (VipGrowPlan l in mGrowPlans)
        {
            if (l.mStatus == VipGrowPlanStatus.VGPS_CanntRecive && mUserModule.mUserInfo.mLevel >= l.mNeedLevel)
            {
                l.mStatus = VipGrowPlanStatus.VGPS_CanRecive;
            }
        }
    }


    /// <summary>
    /// The level is sent as the reward's id; the reply's level is matched against mNeedLevel to
    /// find the entry to mark.
    /// </summary>
    public void SendTakeLevelRewardRequest(int lev)
    {
        Activity_takeLevelRewardRequest msg = new Activity_takeLevelRewardRequest();
        msg.level = lev;
        this.SendRequest(msg);
    }

    private void ProcessTakeLevelRewardResponse(int retCode, IExtensible retMsg)
    {
        Activity_takeLevelRewardResponse rsp = retMsg as Activity_takeLevelRewardResponse;
        if (rsp.ret == 0)
        {
            // The rewards are applied through the user module before the entry is marked claimed;
            // a reply level with no matching entry still grants the rewards.
            mUserModule.ProceeRewardInfo(rsp.rewards, null);
            LevelReward r = GetLevelReward(rsp.level);
            if (r != null)
            {
                r.mStatus = LevelRewardStatus.LRS_Recived;
            }
        }
        if (mOnTakeLevelRewardCB != null)
        {
            mOnTakeLevelRewardCB(rsp.ret);
        }
    }

    /// <summary>
    /// Marks the levels the server reports as already claimed. Unknown levels are skipped.
    /// </summary>
    public void InitLevelRewardInfo(List<int> take_rewards)
    {
        foreach (int i in take_rewards)
        {
            LevelReward r = GetLevelReward(i);
            if (r != null)
            {
                r.mStatus = LevelRewardStatus.LRS_Recived;

            }
        }
    }

    /// <summary>
    /// Linear search by need level that returns the first match, or null when none exists.
    /// </summary>
    private LevelReward GetLevelReward(int lev)
    {
        foreach (LevelReward i in mLevelRewards)
        {
            if (i.mNeedLevel == lev)
            {
                return i;
            }
        }
        return null;
    }


    /// <summary>
    /// True as soon as any level reward is claimable; it only reflects what the latest
    /// CheckLevelRewardStatus or response set.
    /// </summary>
    public bool mCanReciveLevelReward
    {
        get
        {
            foreach (LevelReward i in mLevelRewards)
            {
                if (i.mStatus == LevelRewardStatus.LRS_CanRecive)
                {
                    return true;
                }
            }
            return false;

        }
    
    }
    #endregion

    public OnTakeLevelRewardCB mOnTakeLevelRewardCB
    {
        get;
        set;
    }

    public OnEatChickenCB mOnEatChickenCB
    {
        get;
        set;
    }

    public int mLastEatChickenTime
    {
        get;
        set;
    }

    public bool mCanReciveChicken
    {
        get;
        set;
    }


    #region grow plan
    /// <summary>
    /// The unlock check runs first and may mark already-claimed plans as claimable. The loop below
    /// then overwrites them to claimed, so the end state still matches the server.
    /// </summary>
    public void InitVipGrowPlan(bool hasOpen, List<int> take_rewards)
    {
        mGrowPlanHasOpen = hasOpen;
        if (mGrowPlanHasOpen)
        {
            CheckVipGrowPlan();
        }

        foreach (int i in take_rewards)
        {
            VipGrowPlan r = GetVipGrowPlan(i);
            if (r != null)
            {
                r.mStatus = VipGrowPlanStatus.VGPS_Recived;

            }
        }
    }

    private VipGrowPlan GetVipGrowPlan(int lev)
    {
        foreach (VipGrowPlan i in mGrowPlans)
        {
            if (i.mNeedLevel == lev)
            {
                return i;
            }
        }
        return null;
    }

    public bool mGrowPlanHasOpen
    {
        get;
        private set;

    }

    public bool mCanReciveGrowPlanReward {
        get
        {
            foreach (VipGrowPlan i in mGrowPlans)
            {
                if (i.mStatus == VipGrowPlanStatus.VGPS_CanRecive)
                {
                    return true;
                }
            }
            return false;

        }
    }

    /// <summary>
    /// Shares one constant entry with GetGrowPlanOpenNeedGold: mValue holds this number and mValue1
    /// holds the gold. Falls back to 2 when the entry is missing.
    /// </summary>
    public int GetGrowPlanOpenNeedVipLevel()
    {
        ConstConfig c = mUserModule.GetConstConfig(ConstType.CT_GrowPlanNeedVipLevelAndGold);
        if (c != null)
        {
            return c.mValue;
        }
        return 2;
    }

    /// <summary>
    /// Reads mValue1 of the same constant entry and falls back to 2000 when it is absent.
    /// </summary>
    public int GetGrowPlanOpenNeedGold()
    {
        ConstConfig c = mUserModule.GetConstConfig(ConstType.CT_GrowPlanNeedVipLevelAndGold);
        if (c != null)
        {
            return c.mValue1;
        }
        return 2000;
    }

    public int GetGrowPlanRewardGold()
    {
        return mConfig.mGrowPlanTotalreward;
    }


    public void SendBuyGrowPlanRequest()
    {
        UserMiscellany_buyGrowPlanRequest msg = new UserMiscellany_buyGrowPlanRequest();
        this.SendRequest(msg);
    }

    private void ProcessBuyGrowPlanResponse(int retCode, IExtensible retMsg)
    {
        UserMiscellany_buyGrowPlanResponse rsp = retMsg as UserMiscellany_buyGrowPlanResponse;
        if (rsp.ret == 0)
        {
            // Sets the diamond balance to the value in the reply rather than subtracting a cost
            // locally.
            mUserModule.SetCurrency(CurrencyType.CT_Diamond, rsp.gold);
            mGrowPlanHasOpen = true;
            CheckVipGrowPlan();
        }
        if (mOnBuyGrowPlanCb != null)
        {
            mOnBuyGrowPlanCb(rsp.ret);
        }
    }

    public OnBuyGrowPlanCb mOnBuyGrowPlanCb
    {
        get;
        set;
    }



    /// <summary>
    /// The plan is identified by its need level, which the reply returns as plan_id.
    /// </summary>
    public void SendTakeGrowPlanRequest(int lev)
    {
        UserMiscellany_getGrowPlanRewardRequest msg = new UserMiscellany_getGrowPlanRewardRequest();
        msg.plan_id = lev;
        this.SendRequest(msg);

    }

    void ProcessTakeGrowPlanResponse(int retCode, IExtensible retMsg)
    {
        UserMiscellany_getGrowPlanRewardResponse rsp = retMsg as UserMiscellany_getGrowPlanRewardResponse;
        if (rsp.ret== 0)
        {
            // Replaces the diamond balance with the server's value, then marks the matching plan
            // claimed if one exists.
            mUserModule.SetCurrency(CurrencyType.CT_Diamond, rsp.gold);
            VipGrowPlan r = GetVipGrowPlan(rsp.plan_id);
            if (r != null)
            {
                r.mStatus = VipGrowPlanStatus.VGPS_Recived;
            }
        }
        if (mOnTakeGrowPlanCb != null)
        {
            mOnTakeGrowPlanCb(rsp.ret);
        }
    }

    public OnTakeGrowPlanCb mOnTakeGrowPlanCb
    {
        get;
        set;
    }

    public List<VipGrowPlan> mGrowPlans
    {
        get;
        private set;
    }
    #endregion

    public List<LevelReward> mLevelRewards
    {
        get;
        private set;
    }


}
