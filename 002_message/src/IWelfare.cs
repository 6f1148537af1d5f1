/*
 * Contract for a welfare module covering four categories, login, charge, consume and quest. Each
 * category has its own list, its own query request taking a long activity id, and its own settable
 * callback.
 */
using System.Collections.Generic;
using message;


public interface IWelfare : ITemplateModule
{
    /// <summary>
    /// Both setters take four lists of the same element type in login, charge, consume, quest
    /// order, so swapped arguments compile without error.
    /// </summary>
    void SetWelfareOpenInfo(List<LimitRefresh_welfare> login, List<LimitRefresh_welfare> charge, List<LimitRefresh_welfare> consume, List<LimitRefresh_welfare> quest);
    void FreshWelfStatus(List<Common_ActStatus> loginStatus, List<Common_ActStatus> chargeStatus, List<Common_ActStatus> consumeStatus, List<Common_ActStatus> questStatus);

    List<WelfareConsume> mConsumeWelfare { get; }
    List<WelfareCharge> mChargeWelfare { get; }
    List<WelfareLogin> mLoginWelfare { get; }
    List<WelfareQuest> mQuestWelfare { get; }

    void SendQueryWelfareLoginRequest(long activityId);
    OnQueryWelfareLoginCb mOnQueryWelfareLoginCb { get; set; }
    void SendQueryWelfareChargeRequest(long activityId);
    OnQueryWelfareChargeCb mOnQueryWelfareChargeCb { get; set; }
    void SendQueryWelfareConmuseRequest(long activityId);
    OnQueryWelfareConmuseCb mOnQueryWelfareConmuseCb { get; set; }
    void SendQueryWelfareQuestRequest(long activityId);
    OnQueryWelfareQuestCb mOnQueryWelfareQuestCb { get; set; }
    void SendTakeWelfareRewardRequest(WelfareRewardType type, long activityId, int id);
    OnTakeWelfareRewardCb mOnTakeWelfareRewardCb { get; set; }


}
