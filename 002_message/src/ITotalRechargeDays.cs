/*
 * Contract for a recharge-days module that takes activity status and time lists, tells whether any
 * activity has a reward, and sends two long-id requests with matching settable callbacks.
 */
using System.Collections.Generic;
using message;


public interface ITotalRechargeDays : ITemplateModule
{
    List<TotalRechargeDaysData> mTotalRechargeDaysDatas { get; }
    void SetActivityIDAndHaveReward(List<Common_ActStatus> idRewards);
    void SetActivityTimeAndHaveReward(List<LimitRefresh_welfare> responseData);
    bool mAllActivityHasCanRevicedReward { get; }
    void SendTotalRechargeDaysRequest(long id);
    OnQueryTotalRechargeDaysCb mOnTotalRechargeDaysReponseCb { get; set; }
    void SendTotalRechargeDaysRewardsRequest(int which, long id);
    OnQueryGetRewardsCb mOnTotalRechargeDaysRewardsReponseCb { get; set; }
}
