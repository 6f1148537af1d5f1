/*
 * Tracks accumulated-recharge activities as a list of TotalRechargeDaysData. Entries are created
 * or refreshed from status lists, filled with time data, given their tiers from info replies, and
 * marked when a reward is taken. Start must run first, since it creates the list and registers
 * both reply handlers. Every later step finds its entry by activity id, so an id must already be
 * in the list before its time data or replies arrive.
 */
using System.Collections.Generic;
using System;
using message;
using UnityEngine;

internal class TotalRechargeDaysModule : GameModule, ITotalRechargeDays
{
    public List<TotalRechargeDaysData> mTotalRechargeDaysDatas { get; set; }
    public bool mAllActivityHasCanRevicedReward { get; set; }

    private IUser mUserModule;

    public OnQueryTotalRechargeDaysCb mOnTotalRechargeDaysReponseCb
    {
        get;
        set;
    }

    public OnQueryGetRewardsCb mOnTotalRechargeDaysRewardsReponseCb
    {
        get;
        set;
    }

    public TotalRechargeDaysModule(GameModuleManager modmgr)
        : base(modmgr)
    {
    }

    public override void Start()
    {
        mUserModule = GetModule<IUser>();
        mTotalRechargeDaysDatas = new List<TotalRechargeDaysData>();
        RegisterMessage(typeof(message.AccuCharge_GetInfoRequest), typeof(message.AccuCharge_GetInfoResponse), "AccuCharge.getChargeInfo", ProcessTotalRechargeDaysResponse);

        RegisterMessage(typeof(message.AccuCharge_TakeRewardRequest), typeof(message.AccuCharge_TakeRewardResponse), "AccuCharge.takeChargeReward", ProcessTotalRechargeDaysRewardsResponse);
    }


    public override void UpdateModule()
    {
    }

    /// <summary>
    /// 设置活动ID和是否有可以领取奖励的数据
    /// </summary>
    /// <param name="idRewards"></param>
    public void SetActivityIDAndHaveReward(List<Common_ActStatus> idRewards)
    {
        int count = idRewards.Count;
        TotalRechargeDaysData totalRechargeDaysData = null;
        for (int i = 0; i < count; i++)
        {
            // A linear search by activity id, once for each incoming status.
            totalRechargeDaysData = mTotalRechargeDaysDatas.Find(delegate(TotalRechargeDaysData item)
            {
                return item.mId == idRewards[i].act_id;
            }
                );
            // Unknown ids are appended and known ones are updated in place. Entries missing from
            // idRewards stay in the list unchanged.
            if (null == totalRechargeDaysData)   //没有此活动的数据就得创建添加
            {
                totalRechargeDaysData = new TotalRechargeDaysData();
                totalRechargeDaysData.SetValue(idRewards[i]);
                mTotalRechargeDaysDatas.Add(totalRechargeDaysData);
            }
            else
            {
                totalRechargeDaysData.SetValue(idRewards[i]);
            }
        }
        // Checks the whole input list. For example, statuses [0, 2, 1] give true, and an empty
        // list gives false.
        mAllActivityHasCanRevicedReward = null != idRewards.Find(item => item.status == 1);   //只要有返回的数据里状态为1，则有可以领取的奖励
    }

    /// <summary>
    /// 设置活动时间信息
    /// </summary>
    /// <param name="responseData"></param>
    public void SetActivityTimeAndHaveReward(List<LimitRefresh_welfare> responseData)
    {
        int count = responseData.Count;
        // Only the counts are compared, not the ids. For example, 3 stored entries against 2
        // received entries logs a message and returns without updating anything.
        if (count != mTotalRechargeDaysDatas.Count)
        {
            LogWrapper.LogInfo("服务器两次活动数据不一致");
            return;
        }
        TotalRechargeDaysData totalRechargeDaysData = null;
        for (int i = 0; i < count; i++)
        {
            // Every activity_id must already have an entry here, because the result of Find is
            // used without a null check.
            totalRechargeDaysData = mTotalRechargeDaysDatas.Find(delegate(TotalRechargeDaysData item)
            {
                return item.mId == responseData[i].activity_id;
            }
                );
            totalRechargeDaysData.SetValue(responseData[i]);
        }
    }

    public void SendTotalRechargeDaysRequest(long id)
    {
        AccuCharge_GetInfoRequest req = new AccuCharge_GetInfoRequest();
        req.activity_id = id;
        SendRequest(req);
    }

    private void ProcessTotalRechargeDaysResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        AccuCharge_GetInfoResponse infoRes = retMsg as AccuCharge_GetInfoResponse;
        // Tiers are applied only when ret is 0, but the callback below still runs with the ret
        // code and the activity id.
        if (infoRes.ret == 0)
        {
            TotalRechargeDaysData totalRechargeDaysData = null;
            totalRechargeDaysData = mTotalRechargeDaysDatas.Find(delegate(TotalRechargeDaysData item)
            {
                return item.mId == infoRes.activity_id;
            }
                );
            totalRechargeDaysData.SetValue(infoRes.rewards);
        }

        if (null != mOnTotalRechargeDaysReponseCb)
            mOnTotalRechargeDaysReponseCb((int)infoRes.ret, (long)infoRes.activity_id);
    }

    public void SendTotalRechargeDaysRewardsRequest(int which, long id)
    {
        AccuCharge_TakeRewardRequest req = new AccuCharge_TakeRewardRequest();
        req.reward_day = which;
        req.activity_id = id;
        SendRequest(req);
    }

    private void ProcessTotalRechargeDaysRewardsResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        // When ret is 0, the reward is first handed to the user module, and then the entry's
        // UpdateValue receives the claimed reward_day.
        AccuCharge_TakeRewardResponse rep = retMsg as AccuCharge_TakeRewardResponse;
        if ((int)rep.ret == 0)
        {
            mUserModule.ProceeRewardInfo(rep.rewards, null);
            TotalRechargeDaysData totalRechargeDaysData = null;
            totalRechargeDaysData = mTotalRechargeDaysDatas.Find(delegate(TotalRechargeDaysData item)
            {
                return item.mId == rep.activity_id;
            }
                );
            totalRechargeDaysData.UpdateValue(rep.reward_day);
        }

        // The callback reports the ret code whether or not the claim succeeded.
        if (null != mOnTotalRechargeDaysRewardsReponseCb)
            mOnTotalRechargeDaysRewardsReponseCb((int)rep.ret);
    }
}
