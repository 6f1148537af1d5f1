/*
 * Fan event state and actions: daily worship and first-charge flags, the current score and the
 * score needed for the reward. Requests query the event, worship, buy out the remaining score with
 * gold and take the reward.
 */
using message;
public interface IFansActivity
{
    bool mTodayHasRespect { get; }                                             //今天是否膜拜 
    bool mTodayHasFirstCharge { get; }                                         //今天是否首充
    /// <summary>
    /// mHasCloesed is the only settable state here; every other property is read-only.
    /// </summary>
    bool mHasCloesed { get; set; }                                             //是否已经关闭了活动
    /// <summary>
    /// The score values for worship and first charge are getters, separate from the daily flags
    /// that say whether each was done.
    /// </summary>
    int GetRespectRewarScore();                                                //得到膜拜奖励的积分
    int GetFirstChargeRewardScore();                                           //得到首充奖励的积分
    int mCurScore { get; }                                                     //当前积分
    int GetNeedScore();                                                        //领取奖励需要的积分
    ItemTemplate GetRewardItem();                                              //得到奖励物品
    int GetBuyOutNeedGold();                                                   //得到购买剩余积分需要的元宝

    #region 得到信息
    void SendQueryFansActivityInfoRequest();
    OnQueryFansActivityInfoCb mOnQueryFansActivityInfoCbCb { get; set; }
    #endregion
    #region 膜拜操作
    void SendFansRespectRequest();
    OnFansRespectCb mOnFansRespectCb { get; set; }
    #endregion
    #region 一键购买
    void SendBuyOutRequest();
    OnBuyOutCb mOnBuyOutCb { get; set; }
    #endregion
    #region 领取奖励
    void SendTakeFansRewardRequest();
    OnTakeFansRewardCb mOnTakeFansRewardCb { get; set; }
    #endregion
}
