/*
 * Declares an open-server event with an end time in seconds, per-day info, a settable status, and
 * query and take-reward requests with callbacks.
 */
using System.Collections.Generic;

public interface IOpenServer
{
    int mEndSeconds { get; }

    List<DayOpenServer> mDayInfos { get; }

    OpenServerStatus mStatus { get; set; }

    void SendQueryInfoRequest();
    OnQueryInfoCb mOnQueryInfoCb { get; set; }

    void SendTakeRewardRequest(int id);
    OnTakeRewardCb mOnTakeRewardCb { get; set; }
}
