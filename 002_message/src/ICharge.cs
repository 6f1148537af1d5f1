/*
 * Groups payment data: monthly-card and gold-box state and the first-charge reward list. It also
 * has request/callback pairs to fetch charge info, fetch monthly-card info, claim the monthly-card
 * reward and query one charge by id. Every Send method returns void, so results come back only
 * through the settable callback properties.
 */
using System.Collections.Generic;
using message;
public interface ICharge
{
    #region 得到属性
    MonthCard mMonthCard { get; }                                                                                //月卡
    List<GoldBox> mGoldBox { get; }                                                                              //黄金宝箱
    int GetGoldBoxGiveGold(GoldBox box);                                                                         //得到宝箱额外获得的元宝
    List<DailyQuestResourceReward> mFirstChargeReward { get; }                                                   //得到首充奖励
    #endregion
    #region 充值信息
    void SendGetChargeInfoRequest();
    OnGetChargeInfoCb mOnGetChargeInfoCb { get; set; }
    #endregion
    #region 月卡信息
    void SendGetMonthCardInfoRequest();
    OnGetMonthCardInfoCb mOnGetMonthCardInfoCb { get; set; }
    #endregion
    #region 领取月卡奖励
    void SendTakeMonthCardRewardRequest();
    OnTakeMonthCardRewardCb mOnTakeMonthCardRewardCb { get; set; }
    #endregion
    #region 渠道充值
    /// <summary>
    /// Channel charging has only a callback property here, and no request method in this interface
    /// pairs with it.
    /// </summary>
    OnChargeCb mOnChargeCb { get; set; }
    #endregion
    #region 查询渠道充值信息
    void SendQueryChargeInfoRequest(int charge_id);
    OnQueryChargeInfoCb mOnQueryChargeInfoCb { get; set; }
    #endregion
}
