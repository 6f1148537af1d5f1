/*
 * Keeps the client-side state of charge-reward activities: each activity's time window, its
 * display status and the reward tiers for the current day. The module creates activity entries on
 * demand from two server feeds, a status list and a time list, and keeps each one in a dictionary
 * by id and in a list in first-seen order. A query request's response fills the activity's tiers
 * through SetDayRewardInfo, which then recomputes the activity's display status. A take-reward
 * response marks the matching tier as received, reloads the tiers if the server day changed, and
 * recomputes the status before calling the registered callback. Start must run before any response
 * arrives, because it registers both handlers and caches the user module.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ProtoBuf;
using Spark;

public class ChargeRewardActivity
{
    public ChargeRewardActivity(long activityId)
    {
        mActivityId = activityId;
        mCurChargeInfos = new List<ChargeRewardProcess>();
    }

    public int mCurDay { get; set; }
    public long mActivityId { get; set; }
    public int mBeginTime { get; set; }
    public int mEndTime { get; set; }
    public WelfareShowStatus mStatus { get; set; }
    public List<ChargeRewardProcess> mCurChargeInfos { get; private set; }

    public bool mOpenActivity
    {
        get { return OpenActivity(); }
    }


    /// <summary>
    /// True when server time lies within mBeginTime..mEndTime, both ends included: with begin 100
    /// and end 200, a time of 200 is open and 201 is closed.
    /// </summary>
    private bool OpenActivity()
    {
        var nowTime = TimeUtil.GetServerNowUnixTicks();
        if (nowTime > mEndTime || nowTime < mBeginTime)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Rebuilds the tier list from scratch for the given day, with each server entry becoming one
    /// ChargeRewardProcess. Reward types are cast directly to ResourceType, so the server's
    /// numbering must match that enum.
    /// </summary>
    public void SetDayRewardInfo(List<message.ChargeReward_Info> info, int curDay)
    {
        mCurDay = curDay;
        mCurChargeInfos.Clear();

        foreach (var item in info)
        {
            List<DailyQuestResourceReward> rds = new List<DailyQuestResourceReward>();

            foreach (var reward in item.rewards)
            {
                var rd = new DailyQuestResourceReward();
                rd.mRewardType = (ResourceType)reward.type;
                rd.mRewardId = reward.id;
                rd.mRewardCount = reward.count;

                rds.Add(rd);
            }

            ChargeRewardProcess process = new ChargeRewardProcess(mActivityId, item.need_charge, rds);
            // Taken code 0 means not yet reached and 1 means claimable. Any other value, for
            // example 2, counts as already claimed. This overwrites the constructor's default
            // status.
            if (item.taken == 0)
            {
                process.mStatus = ChargeRewardStatus.CRS_CannotRecive;
            }
            else if (item.taken == 1)
            {
                process.mStatus = ChargeRewardStatus.CRS_CanRecive;
            }
            else
            {
                process.mStatus = ChargeRewardStatus.CRS_HasRecied;
            }

            mCurChargeInfos.Add(process);
        }

        // Recomputes the activity status from the new tiers, replacing any status that
        // FreshChargeRewardsStatus set earlier.
        CheckCanReciveStatus();
    }

    /// <summary>
    /// A claimable tier wins at once. Otherwise any unreached tier gives NotFinish, and if there
    /// are none (all claimed, or an empty list) the status is NotShow. Example: tiers [claimed,
    /// unreached] give NotFinish.
    /// </summary>
    public void CheckCanReciveStatus()
    {
        bool bFind = false;
        foreach (var item in mCurChargeInfos)
        {
            if (item.mStatus == ChargeRewardStatus.CRS_CanRecive)
            {
                mStatus = WelfareShowStatus.WSS_HasCanReciveReward;
                return;
            }
            else if (item.mStatus == ChargeRewardStatus.CRS_CannotRecive)
            {
                bFind = true;
            }
        }

        if (bFind)
        {
            mStatus = WelfareShowStatus.WSS_NotFinish;
        }
        else
        {
            mStatus = WelfareShowStatus.WSS_NotShow;
        }
    }
}

public class ChargeRewardProcess
{
    public ChargeRewardProcess(long activityId, int need_process, List<DailyQuestResourceReward> rds)
    {
        mStatus = ChargeRewardStatus.CRS_CannotRecive;
        mActivityId = activityId;
        mNeedProcess = need_process;
        mRewards = rds;
    }

    public long mActivityId { get; private set; }
    public int mNeedProcess { get; private set; }
    public ChargeRewardStatus mStatus { get; set; }
    public List<DailyQuestResourceReward> mRewards { get; private set; }

    /// <summary>
    /// Sort key that puts claimable tiers (0) before unreached ones (1) and claimed ones (2) when
    /// sorted in ascending order.
    /// </summary>
    public int mSortId
    {
        get
        {
            if (mStatus == ChargeRewardStatus.CRS_CanRecive)
            {
                return 0;
            }
            else if (mStatus == ChargeRewardStatus.CRS_CannotRecive)
            {
                return 1;
            }
            else
            {
                return 2;
            }
        }
    }
}

public class ChargeRewardsModule : GameModule, IChargeRewards
{
    public ChargeRewardsModule(GameModuleManager modmgr) : base(modmgr)
    {
        // Both collections hold the same activity objects. Every add and every clear touches both,
        // so the list keeps first-seen order and matches the dictionary.
        activitys = new Dictionary<long, ChargeRewardActivity>();
        activitysList = new List<ChargeRewardActivity>();
    }

    public override void UpdateModule()
    {
    }

    public override void Start()
    {
        // Cached for granting rewards in ProcessTakeChargeRewardsResponse.
        mUserModule = GetModule<IUser>();

		RegisterMessage(typeof(message.ChargeReward_GetInfoRequest), typeof(message.ChargeReward_GetInfoResponse), "ChargeReward.getChargeRewardInfo", new ReplayCallback(ProcessQueryChargeRewardsInfoResponse));
        RegisterMessage(typeof(message.ChargeReward_TakeRewardRequest), typeof(message.ChargeReward_TakeRewardResponse), "ChargeReward.takeChargeReward", new ReplayCallback(ProcessTakeChargeRewardsResponse));
    }

    /// <summary>
    /// A null or empty status list drops every activity, including its time data. An existing entry
    /// only gets its status updated. A new entry starts with begin and end times of 0 until
    /// SetChargeRewardActivitysTime fills them.
    /// </summary>
    public void FreshChargeRewardsStatus(List<message.Common_ActStatus> actStatus)
    {
        if (null == actStatus || 0 == actStatus.Count)
        {
            activitys.Clear();
            activitysList.Clear();
            return;
        }

        foreach (var item in actStatus)
        {
            var rewardActivity = GetChargeRewardActivityById(item.act_id);
            if (null != rewardActivity)
            {
                rewardActivity.mStatus = (WelfareShowStatus)item.status;
                continue;
            }

            rewardActivity = new ChargeRewardActivity(item.act_id);
            rewardActivity.mStatus = (WelfareShowStatus)item.status;

            activitys.Add(rewardActivity.mActivityId, rewardActivity);
            activitysList.Add(rewardActivity);
        }
    }

    /// <summary>
    /// Same merge pattern as FreshChargeRewardsStatus, so either feed can create an entry. An
    /// activity may therefore have only a status or only times until the other feed arrives.
    /// </summary>
    public void SetChargeRewardActivitysTime(List<message.LimitRefresh_welfare> activityTimes)
    {
        if (null == activityTimes || 0 == activityTimes.Count)
        {
            activitys.Clear();
            activitysList.Clear();
            return;
        }

        foreach (var item in activityTimes)
        {
            var rewardActivity = GetChargeRewardActivityById(item.activity_id);
            if (null != rewardActivity)
            {
                rewardActivity.mBeginTime = item.start_time;
                rewardActivity.mEndTime = item.end_time;
                continue;
            }

            rewardActivity = new ChargeRewardActivity(item.activity_id);
            rewardActivity.mBeginTime = item.start_time;
            rewardActivity.mEndTime = item.end_time;

            activitys.Add(rewardActivity.mActivityId, rewardActivity);
            activitysList.Add(rewardActivity);
        }
    }


    public List<ChargeRewardActivity> mChargeRewardActivitys
    {
        get { return activitysList; }
    }

    /// <summary>
    /// Returns null for an unknown id instead of throwing.
    /// </summary>
    public ChargeRewardActivity GetChargeRewardActivityById(long activityId)
    {
        ChargeRewardActivity wa;
        if (activitys.TryGetValue(activityId, out wa))
        {
            return wa;
        }

        return null;
    }


    public void SendQueryChargeRewardsInfoRequest(long activityId) //查询信息
    {
        var request = new message.ChargeReward_GetInfoRequest();
        request.activity_id = activityId;
        SendRequest(request);
    }

    /// <summary>
    /// A zero ret loads the tiers and any other value hides the activity. The callback runs in
    /// every case with the ret and the id, even when the id is unknown locally.
    /// </summary>
    void ProcessQueryChargeRewardsInfoResponse(int retCode, IExtensible retMsg)
    {
        var response = retMsg as message.ChargeReward_GetInfoResponse;
        var info = GetChargeRewardActivityById(response.activity_id);
        if (response.ret == 0)
        {
            if (null != info)
            {
                info.mCurDay = response.cur_day;
                info.SetDayRewardInfo(response.rewards, response.cur_day);
            }
            else
            {
                LogWrapper.LogError("activity_id:" + response.activity_id + " not exist!");
            }
        }
        else
        {
            if (null != info)
            {
                info.mStatus = WelfareShowStatus.WSS_NotShow;
            }
            else
            {
                LogWrapper.LogError("activity_id:" + response.activity_id + " not exist!");
            }
        }

        if (null != mOnQueryChargeRewardsInfoCb)
        {
            mOnQueryChargeRewardsInfoCb(response.ret, response.activity_id);
        }
    }

    public OnQueryChargeRewardsInfoCb mOnQueryChargeRewardsInfoCb { get; set; }
    

    /// <summary>
    /// The activity must already exist, because its looked-up entry is dereferenced to send the
    /// stored current day along with the charge threshold that identifies the tier.
    /// </summary>
    public void SendTakeChargeRewardsRequest(long activity_id, int need_process)
    {
        message.ChargeReward_TakeRewardRequest request = new message.ChargeReward_TakeRewardRequest();
        request.cur_day = GetChargeRewardActivityById(activity_id).mCurDay;
        request.charge = need_process;
        request.activity_id = activity_id;
        SendRequest(request);
    }

    /// <summary>
    /// For an unknown activity this only logs and returns, so the take callback is not invoked.
    /// </summary>
    void ProcessTakeChargeRewardsResponse(int retCode, IExtensible retMsg)
    {
        var response = retMsg as message.ChargeReward_TakeRewardResponse;

        var info = GetChargeRewardActivityById(response.activity_id);
        if (null == info)
        {
            LogWrapper.LogError("takeChargeRewards activity_id:" + response.activity_id + " not exist!");
            return;
        }

        if (response.ret == 0)
        {
            // Rewards are handed to the user module only on success.
            mUserModule.ProceeRewardInfo(response.rewards, null);

            foreach (var item in info.mCurChargeInfos)
            {
                // The tier is found by its charge threshold, and only the first match is marked as
                // received.
                if (item.mNeedProcess == response.charge)
                {
                    item.mStatus = ChargeRewardStatus.CRS_HasRecied;
                    break;
                }
            }
        }

        // When the server day differs from the stored one, the tier list is replaced from
        // day_rewards. This discards the mark set just above.
        if (info.mCurDay != response.cur_day)
        {
            info.SetDayRewardInfo(response.day_rewards, response.cur_day);
        }

        // Runs whatever the ret value, so the display status always matches the tiers after a take
        // response.
        info.CheckCanReciveStatus();

        if (null != mOnTakeChargeRewardsCb)
        {
            mOnTakeChargeRewardsCb(response.ret);
        }
    }

    public OnTakeChargeRewardsCb mOnTakeChargeRewardsCb { get; set; }

    #region private
    /// <summary>
    /// Lookup by activity id. It holds the same objects as activitysList.
    /// </summary>
    private Dictionary<long, ChargeRewardActivity> activitys;
    private List<ChargeRewardActivity> activitysList;
    private IUser mUserModule;
    #endregion
}
