using System.Collections.Generic;

/// <summary>
/// One step of a welfare event: reached once the current progress meets mNeedProcess; a step
/// already received keeps that status.
/// </summary>
public class WelfareProcessBaseInfo
{
    private int mCurProcess_;

    public WelfareProcessBaseInfo(int id, int need_process, List<DailyQuestResourceReward> rewards)
    {
        mId = id;
        mNeedProcess = need_process;
        mRewards = rewards;
        mStatus = WelfareStatus.WS_CannotRecive;
    }

    public int mId { get; private set; }
    public int mNeedProcess { get; private set; }
    public List<DailyQuestResourceReward> mRewards { get; private set; }
    public WelfareStatus mStatus { get; set; }

    public int mCurProcess
    {
        get { return mCurProcess_; }
        set
        {
            mCurProcess_ = value;
            if (mStatus != WelfareStatus.WS_HasRecived)
            {
                mStatus = IsReached() ? WelfareStatus.WS_CanRecive : WelfareStatus.WS_CannotRecive;
            }
        }
    }

    protected virtual bool IsReached()
    {
        return mCurProcess_ >= mNeedProcess;
    }
}
