/*
 * Holds the current online reward set from a server Common_OnlineReward, and a take request by id
 * with its callback.
 */
using message;

public interface IOnLineReward
{
    void SetOnLineRewardInfo(Common_OnlineReward info);

    OnLineReward mCurOnLineReward { get; }

    void SendTakeOnLineRewardRequest(int id);

    OnTakeOnLineRewardCB mOnTakeOnLineRewardCB { get; set; }
}
