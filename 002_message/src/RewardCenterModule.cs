/*
 * Client module for the reward center. It sends list, take-one and take-all requests and handles
 * their replies through handlers registered in Start. It keeps a local reward list and a
 * new-reward flag. A successful reply (ret 0) updates local state: a listing replaces mRewards,
 * and a take-one removes that entry and passes the reward to the user module. Whatever the result,
 * the optional callback is then invoked with ret.
 */
using UnityEngine;
using message;
using System.Collections.Generic;

public class RewardCenterModule : GameModule, IRewardCenter
{
    #region interface IRewardCenter
    public List<RewardCenterInfo> mRewards { get; private set; }
    public bool mHasNewReward { get; set; }

    /// <summary>
    /// The server's reply is handled in ProcessTakeRewardResponse.
    /// </summary>
    public void SendTakeRewardRequest(long reward_id)
    {
        RewardCenter_takeOneRewardRequest req = new RewardCenter_takeOneRewardRequest();
        req.reward_id = reward_id;
        SendRequest(req);
    }

    public OnQueryRewardInfoCB mOnQueryRewardInfoCB { get; set; }
    public OnTakeOneRewardCB mOnTakeOneRewardCB { get; set; }
    public OnReciveRewardCB mOnReciveRewardCB { get; set; }

    public void SendQueryRewardInfo()
    {
        RewardCenter_listRewardsRequest req = new RewardCenter_listRewardsRequest();
        SendRequest(req);
    }

    public void SendReciveAllRewardRequest()
    {
        RewardCenter_TakeAllRewardsRequest req = new RewardCenter_TakeAllRewardsRequest();
        SendRequest(req);
    }
    #endregion

    public RewardCenterModule(GameModuleManager modmgr)
        : base(modmgr)
    {
        mRewards = new List<RewardCenterInfo>();
        mHasNewReward = false;
    }

    public override void Start()
    {
        // Start must run before any reply arrives, because every handler uses mUserModule and the
        // handlers only exist once registered below.
        mUserModule = this.GetModule<IUser>();

        // Each request type is bound to its response type, route name and handler. The take-all
        // reply goes to ProcessFinishPveChallengeResponse.
        RegisterMessage(typeof(RewardCenter_TakeAllRewardsRequest), typeof(RewardCenter_TakeAllRewardsResponse), "RewardCenter.takeAllRewards", new ReplayCallback(ProcessFinishPveChallengeResponse));
        RegisterMessage(typeof(RewardCenter_takeOneRewardRequest), typeof(RewardCenter_takeOneRewardResponse), "RewardCenter.takeOneReward", new ReplayCallback(ProcessTakeRewardResponse));
        RegisterMessage(typeof(RewardCenter_listRewardsRequest), typeof(RewardCenter_listRewardsResponse), "RewardCenter.listRewards", new ReplayCallback(ProcessQueryRewardInfoResponse));
    }

    /// <summary>
    /// Handles the take-all reply. On success the reward goes to the user module with a null list,
    /// so no detail list is collected, and mRewards and mHasNewReward are left as they are.
    /// </summary>
    private void ProcessFinishPveChallengeResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        RewardCenter_TakeAllRewardsResponse response = retMsg as RewardCenter_TakeAllRewardsResponse;

        if (response.ret == 0)
        {
            mUserModule.ProceeRewardInfo(response.reward, null);
        }

        if(mOnReciveRewardCB != null)
        {
            mOnReciveRewardCB.Invoke(response.ret);
        }
    }

    private IUser mUserModule;

    private void ProcessTakeRewardResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        RewardCenter_takeOneRewardResponse response = retMsg as RewardCenter_takeOneRewardResponse;
        // The list stays null when ret is nonzero, so the callback then gets the error code and
        // null.
        List<ResourceRewardInfo> rewards = null;
        if (response.ret == 0)
        {
            rewards = new List<ResourceRewardInfo>();
            // The user module fills rewards from the reply before the entry is removed from the
            // local list.
            mUserModule.ProceeRewardInfo(response.reward, rewards);
            RemoveReward(response.reward_id);
            // The new-reward flag is cleared only once no rewards remain locally.
            if (mRewards.Count <= 0)
            {
                mHasNewReward = false;
            }
        }
        if (mOnTakeOneRewardCB != null)
        {
            mOnTakeOneRewardCB.Invoke(response.ret, rewards);
        }
    }

    private void ProcessQueryRewardInfoResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        RewardCenter_listRewardsResponse response = retMsg as RewardCenter_listRewardsResponse;
        if (response.ret == 0)
        {
            // A successful listing replaces the whole local list. A failed one keeps the previous
            // list, yet still fires the callback.
            mRewards.Clear();
            foreach (RewardCenter_Info info in response.reward)
            {
                RewardCenterInfo rc_info = new RewardCenterInfo();
                rc_info.mId = info.reward_id;
                // reward_from is cast straight to RewardCenterType, and create_time is copied as
                // the generation time.
                rc_info.mRewardType = (RewardCenterType)info.reward_from;
                rc_info.mGenerateTime = info.create_time;
                foreach (Common_RewardShowInfo reward in info.infos)
                {
                    // Entries built here keep mId at -1 from the constructor. Only the template
                    // id, type and count come from the server.
                    ResourceRewardInfo ri = new ResourceRewardInfo();
                    ri.mResourceType = (ResourceType)reward.type;
                    ri.mTemplateId = reward.id;
                    ri.mCount = reward.count;
                    rc_info.mRewards.Add(ri);
                }
                mRewards.Add(rc_info);
            }
        }

        if (mOnQueryRewardInfoCB != null)
        {
            mOnQueryRewardInfoCB.Invoke(response.ret);
        }
    }

    /// <summary>
    /// Removes the local entries whose mId equals the given reward id. It does nothing when none
    /// match.
    /// </summary>
    private void RemoveReward(long id)
    {
        for (int i = 0; i < mRewards.Count; ++i)
        {
            if (mRewards[i].mId == id)
            {
                mRewards.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// This module has no per-frame work.
    /// </summary>
    public override void UpdateModule()
    {
    }
}
