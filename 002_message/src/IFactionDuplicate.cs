/*
 * Guild instance state and actions. It has opening rules by hall level and time window, per-player
 * attempts with a gold price for more, and scores, progress and rank. Requests query, start,
 * finish and buy challenges, read rankings and view a ranked player's details.
 */
using message;

public interface IFactionDuplicate
{
    bool IsOpen();                                                                       //门派副本是否开始
    int GetOpenNeedHallLevel();                                                          //开始门派副本需要的门派大厅等级
    /// <summary>
    /// Returns both ends of the opening window in one call through two out ints.
    /// </summary>
    void GetOpenTime(out int beginTime, out int endTime);                                //开启时间
    int GetBuyChallengeNeedGold();                                                       //购买副本挑战需要消耗的元宝
    int GetMaxCanBuyCount();                                                             //得到最多能够购买的数量
    #region 门派副本属性
    int mLevel { get; }                                                                  //当前关卡
    string mLevelDesc { get; }                                                           //当前关卡描述
    int mUpgradeNeedBuild { get; }                                                       //提升到下一个关卡需要的贡献
    int mRemainChallengeCount { get; }                                                   //剩余的挑战次数
    int mHasBuyChallengeCount { get; }                                                   //已经购买的挑战次数
    int mFactionTodayScore { get; }                                                      //门派今日积分
    int mPersonScore { get; }                                                            //个人积分
    int mDuplicateProcess { get; }                                                        //门派本次进度
    int mRank { get; }                                                                   //门派本次排名
    /// <summary>
    /// Carries the instance record as a whole object, alongside the scalar fields above.
    /// </summary>
    FactionDuplicate mCurDuplicate { get; }                                              //门派副本信息
    #endregion
    #region 获取信息
    void SendQueryFactionDuplicateInfoRequest();
    OnQueryFactionDuplicateInfoCb mOnQueryFactionDuplicateInfoCb { get; set; }
    #endregion
    #region 开始挑战
    void SendStartChallengeRequest(int duplicate_id, int level_id);
    OnStartChallengeCb mOnStartChallengeCb { get; set; }
    #endregion
    #region 完成挑战
    /// <summary>
    /// Repeats the duolicate_id and level_id pair given at start and adds the fight's Match_Result.
    /// </summary>
    void SendFinishChallengeRequest(int duolicate_id, int level_id, Match_Result result);
    OnFinishChallengeCb mOnFinishChallengeCb { get; set; }
    #endregion
    #region 购买挑战
    void SendBuyChallengeRequest();
    OnBuyChallengeCb mOnBuyChallengeCb { get; set; }
    #endregion
    #region 得到排名信息
    void SendQueryRankInfoRequest();
    OnQueryRankInfoCb mOnQueryRankInfoCb { get; set; }
    #endregion
    #region 得到排名玩家详细信息
    void SendQueryPlayerDetailInfoRequest(long id);
    OnQueryUserDetialInfoCB mOnQueryUserDetialInfoCB { get; set; }
    #endregion
}
