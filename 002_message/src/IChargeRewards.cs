/*
 * Tracks milestone charge-reward activities. Activity times and status lists are pushed in through
 * the two setters, and activities are looked up by long id. Query and claim requests report back
 * through their callbacks.
 */
using System.Collections.Generic;
using message;

public interface IChargeRewards
{
    void SetChargeRewardActivitysTime(List<LimitRefresh_welfare> activityTimes);

    //根据里程碑活动状态信息刷新活动状态
    void FreshChargeRewardsStatus(List<Common_ActStatus> actStatus);

    //活动列表
    List<ChargeRewardActivity> mChargeRewardActivitys { get; }
    //获取对应的活动
    ChargeRewardActivity GetChargeRewardActivityById(long activityId);

    #region 获取某个活动信息
    void SendQueryChargeRewardsInfoRequest(long activityId);
    OnQueryChargeRewardsInfoCb mOnQueryChargeRewardsInfoCb { get; set; }
    #endregion

    void SendTakeChargeRewardsRequest(long activity_id, int need_process);
    OnTakeChargeRewardsCb mOnTakeChargeRewardsCb { get; set; }

}
