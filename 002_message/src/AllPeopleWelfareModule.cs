/*
 * Tracks the all-people welfare rewards: one entry per config template, keyed by the total
 * purchase count it requires, along with the current total and whether any reward can be claimed.
 * Start builds the entries and binds the query and claim replies. On ret 0, both replies update
 * the total and the claimed flags and then recompute the claimable flag. The optional callback
 * gets ret in either case.
 */
using System.Collections.Generic;
using UnityEngine;

public class AllPeopleWelfareModule : GameModule , IAllPeopleWelfare
{
    public AllPeopleWelfareModule(GameModuleManager modmgr, GameConfigData config)
        : base(modmgr)
    {
        ReadConfig(config);
    }

    void ReadConfig(GameConfigData config)
    {
        mConfig = new AllPeopleWelfareConfig();
        mConfig.Init(config);
    }

    void InitByConfig()
    {
        mAllPeopleWelfares = new List<AllPeopleWelfare>();

        foreach (var tmp in mConfig.mAllPeopleWelfares)
        {
            AllPeopleWelfare tmpduplicte = new AllPeopleWelfare(tmp);
            mAllPeopleWelfares.Add(tmpduplicte);
        }
    }

    public override void UpdateModule()
    {

    }

    public override void Start()
    {
        mUserModule = this.GetModule<IUser>();

        InitByConfig();

        RegisterMessage(typeof(message.GrowWelfare_GetInfoRequest), typeof(message.GrowWelfare_GetInfoResponse),
            "GrowWelfare.getGrowWelfare", new ReplayCallback(ProcessQueryAllPeopleWelfareResponse));
        RegisterMessage(typeof(message.GrowWelfare_TakeRewardRequest), typeof(message.GrowWelfare_TakeRewardResponse),
            "GrowWelfare.takeGrowWelfareReward", new ReplayCallback(ProcessTakeRewardResponse));
    }

    public List<AllPeopleWelfare> mAllPeopleWelfares
    {
        get;
        private set;
    }

    /// <summary>
    /// Returns the first entry whose required count matches, or null if none does.
    /// </summary>
    AllPeopleWelfare GetAllPeopleWelfare(int count)
    {
        foreach (var all in mAllPeopleWelfares)
        {
            if (all.mNeedBuyCount == count)
            {
                return all;
            }
        }

        return null;
    }

    public int mTotalBuyCount
    {
        get;
        set;
    }

    public bool mHasCanRevicedReward
    {
        get;
        set;
    }

    /// <summary>
    /// True when any unclaimed entry needs no more than the current total. With a total of 30,
    /// entries needing 10 (claimed) and 50 give false, but an unclaimed entry needing 20 makes it
    /// true.
    /// </summary>
    void CheckCanRecivedStatus()
    {
        mHasCanRevicedReward = false;

        foreach (var all in mAllPeopleWelfares)
        {
            if (all.mHasRecived == false && all.mNeedBuyCount <= mTotalBuyCount)
            {
                mHasCanRevicedReward = true;
                break;
            }
        }
    }

    /// <summary>
    /// Only marks entries as claimed and never clears a flag. Counts with no matching entry are
    /// skipped.
    /// </summary>
    public void SetAllPeopleInfo(List<int> takes)
    {
        foreach (int have in takes)
        {
            AllPeopleWelfare welfare = GetAllPeopleWelfare(have);
            if (welfare != null)
            {
                welfare.mHasRecived = true;
            }
        }
    }

    #region 查询全民福利

    public void SendQueryAllPeopleWelfareRequest()
    {
        message.GrowWelfare_GetInfoRequest req = new message.GrowWelfare_GetInfoRequest();

        SendRequest(req);
    }

    void ProcessQueryAllPeopleWelfareResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        var replay = retMsg as message.GrowWelfare_GetInfoResponse;

        if (replay.ret == 0)
        {
            // The total and the claimed flags must both be updated before the claimable check,
            // which reads both of them.
            mTotalBuyCount = replay.cur_buy_count;

            SetAllPeopleInfo(replay.takens);

            CheckCanRecivedStatus();
        }

        if (mOnQueryAllPeopleWelfareCb != null)
            mOnQueryAllPeopleWelfareCb(replay.ret);
    }

    public OnQueryAllPeopleWelfareCb mOnQueryAllPeopleWelfareCb
    {
        get;
        set;
    }

    #endregion

    #region 领取全民福利奖励

    public void SendTakeRewardRequest(int count)
    {
        message.GrowWelfare_TakeRewardRequest req = new message.GrowWelfare_TakeRewardRequest();

        req.reward_need_count = count;

        SendRequest(req);
    }

    void ProcessTakeRewardResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        var replay = retMsg as message.GrowWelfare_TakeRewardResponse;

        if (replay.ret == 0)
        {
            // Rewards are applied with a null output list, so no list of granted items is
            // collected here.
            mUserModule.ProceeRewardInfo(replay.rewards,null);

            mTotalBuyCount = replay.cur_buy_count;

            AllPeopleWelfare cur = GetAllPeopleWelfare(replay.reward_need_count);
            if (cur != null)
            {
                cur.mHasRecived = true;
            }

            CheckCanRecivedStatus();
        }

        if (mOnTakeAllPeopLeWelfareRewardCb != null)
            mOnTakeAllPeopLeWelfareRewardCb(replay.ret);
    }

    public OnTakeAllPeopLeWelfareRewardCb mOnTakeAllPeopLeWelfareRewardCb
    {
        get;
        set;
    }

    #endregion

    AllPeopleWelfareConfig mConfig;
    IUser mUserModule;
}
