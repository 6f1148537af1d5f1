using System.Collections.Generic;
using message;

/// <summary>
/// One accumulated-recharge-days activity: its id, show status, time window and daily rewards.
/// </summary>
public class TotalRechargeDaysData
{
    public TotalRechargeDaysData()
    {
        mInfos = new List<AccuCharge_Info>();
    }

    public long mId { get; private set; }
    public WelfareShowStatus mStatus { get; private set; }
    public int mBeginTime { get; private set; }
    public int mEndTime { get; private set; }
    public List<AccuCharge_Info> mInfos { get; private set; }

    public void SetValue(Common_ActStatus status)
    {
        mId = status.act_id;
        mStatus = (WelfareShowStatus)status.status;
    }

    public void SetValue(LimitRefresh_welfare info)
    {
        mId = info.activity_id;
        mBeginTime = info.start_time;
        mEndTime = info.end_time;
        mStatus = (WelfareShowStatus)info.has_reward;
    }

    public void SetValue(List<AccuCharge_Info> infos)
    {
        mInfos = infos;
    }

    /// <summary>
    /// Marks the day's reward taken; with every day taken the activity is no longer shown.
    /// </summary>
    public void UpdateValue(int reward_day)
    {
        bool left = false;
        foreach (AccuCharge_Info info in mInfos)
        {
            if (info.day == reward_day)
            {
                info.taken = (int)GetOrNot.haveGet;
            }
            if (info.taken != (int)GetOrNot.haveGet)
            {
                left = true;
            }
        }
        mStatus = left ? WelfareShowStatus.WSS_NotFinish : WelfareShowStatus.WSS_NotShow;
    }
}
