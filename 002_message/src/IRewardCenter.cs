/*
 * Declares a reward center with a reward list and a new-reward flag. Take-all, take-one and query
 * requests have their own callbacks, and take-one uses OnTakeOneRewardCB.
 */
using System.Collections.Generic;

public interface IRewardCenter
{
    List<RewardCenterInfo> mRewards { get; }

    void SendReciveAllRewardRequest();

    bool mHasNewReward { get; set; }

    OnReciveRewardCB mOnReciveRewardCB { get; set; }

    /// <summary>
    /// Reward ids are long.
    /// </summary>
    void SendTakeRewardRequest(long reward_id);


    void SendQueryRewardInfo();

    OnQueryRewardInfoCB mOnQueryRewardInfoCB { get; set; }

    OnTakeOneRewardCB mOnTakeOneRewardCB { get; set; }

}
