/*
 * Daily quest list and activity-score rewards. A query request and a score-reward claim each
 * report through a callback. mHasCanReceiveReward and mTotalScore have public setters, and
 * OnSignReturn handles sign-in completion.
 */
using System.Collections.Generic;
using message;

public interface IDailyQuest
{
    int GetOpenLevel();
    List<DailyQuest> mDailyQuests { get; }                                            //任务列表
    List<DailyQuestReward> mRewards { get; }                                          //活跃度奖励相关信息
    bool mHasCanReceiveReward { get; set; }                                           //是否有可领取的活跃度奖励
    int mTotalScore { get; set; }                                                     //得到具体分数
    void SendQueryDailyQuestInfoRequest();
    OnQueryDailyQuestInfoCb mOnQueryDailyQuestInfoCb { get; set; }
    void SendTakeScoreRewardRequest(int score);
    OnTakeScoreRewardCB mOnTakeScoreRewardCB { get; set; }
    #region 签到完成
    void OnSignReturn();
    int mLastOpenScore { get; }
    #endregion
}
