/*
 * Keeps the client's view of VIP daily rewards and gift boxes. The constructor wraps each
 * configured template, and Start registers the three server exchanges and fetches the user module.
 * The send methods issue requests, and their response handlers update a list of claimed daily
 * levels and a list of bought box levels. Every update ends in OnVipLevelChange, which recomputes
 * each reward's status and the two summary flags from those lists and the player's current VIP
 * level. Each handler invokes its optional callback with the server's return code, whether the
 * request succeeded or not.
 */
using System.Collections.Generic;
using ProtoBuf;
using message;

/// <summary>
/// VIP privileges: the daily reward of each VIP level and the gift boxes each level can buy.
/// </summary>
public class VipModule : GameModule, IVip
{
    /// <summary>
    /// Fetched in Start, so the gold, description and status methods need Start to have run first.
    /// </summary>
    private IUser mUserModule;
    /// <summary>
    /// Levels whose daily reward is recorded as claimed; SetVipDailyRewardInfo adds a level only if
    /// it is not already there.
    /// </summary>
    private List<int> mTakenDailyLevels = new List<int>();
    /// <summary>
    /// Levels of bought boxes; a box-info response replaces the whole list and a buy response adds
    /// one level to it.
    /// </summary>
    private List<int> mBoughtBoxLevels = new List<int>();
    /// <summary>
    /// Level of the last daily claim sent; a later send overwrites it, and the response handler
    /// records the claim against whatever level it holds then.
    /// </summary>
    private int mPendingDailyLevel;

    public VipModule(GameModuleManager modmgr, GameConfigData config) : base(modmgr)
    {
        mVipDailyRewards = new List<VipDailyReward>();
        foreach (VipDailyRewardTemplate t in config.vip_reward.mDailyRewards)
        {
            mVipDailyRewards.Add(new VipDailyReward(t));
        }
        mVipBoxRewards = new List<VipBoxReward>();
        foreach (VipBoxRewardTemplate t in config.vip_reward.mBoxRewards)
        {
            mVipBoxRewards.Add(new VipBoxReward(t));
        }
    }

    public override void UpdateModule()
    {
    }

    public override void Start()
    {
        // Each registration ties a request type, its response type and a route name to the handler
        // that is called with the reply.
        RegisterMessage(typeof(Vip_takeDailyRewardRequest), typeof(Vip_takeDailyRewardResponse), "Vip.takeDailyReward", ProcessTakeDailyRewardResponse);
        RegisterMessage(typeof(Vip_getVipBoxInfoRequest), typeof(Vip_getVipBoxInfoResponse), "Vip.getVipBoxInfo", ProcessQueryVipboxRewardResponse);
        RegisterMessage(typeof(Vip_buyVipBoxRequest), typeof(Vip_buyVipBoxResponse), "Vip.buyVipBox", ProcessBuyVipBoxRewardResponse);
        mUserModule = GetModule<IUser>();
    }

    public List<VipDailyReward> mVipDailyRewards { get; private set; }
    public List<VipBoxReward> mVipBoxRewards { get; private set; }
    public bool mHasCanBuyBox { get; set; }
    public bool mHasCanReciveDailyReward { get; set; }
    public OnTakeDailyRewardCb mOnTakeDailyRewardCb { get; set; }
    public OnQueryVipboxRewardCb mOnQueryVipboxRewardCb { get; set; }
    public OnBuyVipBoxRewardCb mOnBuyVipBoxRewardCb { get; set; }

    public int GetCurVipLevelUpgradeNeedGold()
    {
        // Example: if the next level needs 500 exp and the player has 320, this returns 180.
        return mUserModule.GetVipLevelUpgradeExp() - mUserModule.mUserInfo.mVipExp;
    }

    /// <summary>
    /// The gold recharged in all, counted from level 0, that reaches vip_lev.
    /// </summary>
    public int GetVipLevelNeedGold(int vip_lev)
    {
        int gold = 0;
        // Adds each level's need from 0 up to vip_lev - 1. For example, needs of 10 and 90 at
        // levels 0 and 1 give 100 for vip_lev 2, and vip_lev 0 or below gives 0.
        for (int lev = 0; lev < vip_lev; ++lev)
        {
            gold += mUserModule.GetSpecialVipLevelNeedExp(lev);
        }
        return gold;
    }

    public string GetVipDesc(int vip_lev)
    {
        VipInfo info = mUserModule.GetSpecialVipLevelInfo(vip_lev);
        return info != null ? info.mDesc : string.Empty;
    }

    /// <summary>
    /// For each entry, a recorded level wins first, then a level at or below the player's, and
    /// otherwise the entry is locked. Example: a player at level 3 who has claimed level 1 gets
    /// level 1 received, levels 2 and 3 receivable, level 4 locked, and the flag set.
    /// </summary>
    public void OnVipLevelChange()
    {
        int vipLevel = mUserModule.mUserInfo.mVipLevel;
        // Clearing the flag first means it ends true only if some entry is receivable after this
        // pass.
        mHasCanReciveDailyReward = false;
        foreach (VipDailyReward reward in mVipDailyRewards)
        {
            if (mTakenDailyLevels.Contains(reward.mVipLevel))
            {
                reward.mStatus = VipDailyRewardStatus.VDRS_Recived;
            }
            else if (reward.mVipLevel <= vipLevel)
            {
                reward.mStatus = VipDailyRewardStatus.VDRS_CanRecive;
                mHasCanReciveDailyReward = true;
            }
            else
            {
                reward.mStatus = VipDailyRewardStatus.VDRS_CanntRecive;
            }
        }
        mHasCanBuyBox = false;
        foreach (VipBoxReward box in mVipBoxRewards)
        {
            if (mBoughtBoxLevels.Contains(box.mVipLevel))
            {
                box.mStatus = VipBoxRewardStatus.VBRS_Recived;
            }
            else if (box.mVipLevel <= vipLevel)
            {
                box.mStatus = VipBoxRewardStatus.VBRS_CanRecive;
                mHasCanBuyBox = true;
            }
            else
            {
                box.mStatus = VipBoxRewardStatus.VBRS_CanntRecive;
            }
        }
    }

    public void SetVipDailyRewardInfo(int take_lev)
    {
        if (!mTakenDailyLevels.Contains(take_lev))
        {
            mTakenDailyLevels.Add(take_lev);
        }
        // Statuses are refreshed even when the level was already recorded.
        OnVipLevelChange();
    }

    public void SendTakeDailyRewardRequest(int vip_lev)
    {
        Vip_takeDailyRewardRequest request = new Vip_takeDailyRewardRequest();
        request.vip_level = vip_lev;
        mPendingDailyLevel = vip_lev;
        SendRequest(request);
    }

    private void ProcessTakeDailyRewardResponse(int retCode, IExtensible retMsg)
    {
        Vip_takeDailyRewardResponse response = retMsg as Vip_takeDailyRewardResponse;
        if (response.ret == 0)
        {
            // Rewards are applied and the claim is recorded only when the return code is zero.
            mUserModule.ProceeRewardInfo(response.rewards, null);
            SetVipDailyRewardInfo(mPendingDailyLevel);
        }
        if (mOnTakeDailyRewardCb != null)
        {
            mOnTakeDailyRewardCb(response.ret);
        }
    }

    public void SendQueryVipboxRewardRequest()
    {
        SendRequest(new Vip_getVipBoxInfoRequest());
    }

    private void ProcessQueryVipboxRewardResponse(int retCode, IExtensible retMsg)
    {
        Vip_getVipBoxInfoResponse response = retMsg as Vip_getVipBoxInfoResponse;
        if (response.ret == 0)
        {
            // Clearing first makes the server's list replace the local one rather than merge with
            // it.
            mBoughtBoxLevels.Clear();
            mBoughtBoxLevels.AddRange(response.bought_box_ids);
            OnVipLevelChange();
        }
        if (mOnQueryVipboxRewardCb != null)
        {
            mOnQueryVipboxRewardCb(response.ret);
        }
    }

    public void SendBuyVipBoxRewardRequest(int lev)
    {
        Vip_buyVipBoxRequest request = new Vip_buyVipBoxRequest();
        // The box is named by its VIP level.
        request.box_id = lev;
        SendRequest(request);
    }

    private void ProcessBuyVipBoxRewardResponse(int retCode, IExtensible retMsg)
    {
        Vip_buyVipBoxResponse response = retMsg as Vip_buyVipBoxResponse;
        if (response.ret == 0)
        {
            // The response's gold value becomes the diamond total; nothing is subtracted on the
            // client.
            mUserModule.SetDiamond(response.gold);
            mUserModule.ProceeRewardInfo(response.rewards, null);
            if (!mBoughtBoxLevels.Contains(response.box_id))
            {
                mBoughtBoxLevels.Add(response.box_id);
            }
            OnVipLevelChange();
        }
        if (mOnBuyVipBoxRewardCb != null)
        {
            mOnBuyVipBoxRewardCb(response.ret);
        }
    }
}
