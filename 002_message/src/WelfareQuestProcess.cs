using System.Collections.Generic;

/// <summary>
/// A quest step of a welfare event. For an arena rank quest the progress is the rank, reached
/// when it is at or above (numerically at most) the needed rank.
/// </summary>
public class WelfareQuestProcess : WelfareProcessBaseInfo
{
    public WelfareQuestProcess(int id, int need_process, List<DailyQuestResourceReward> rewards, WelfareQuestType type, int cond)
        : base(id, need_process, rewards)
    {
        mType = type;
        mCond = cond;
    }

    public WelfareQuestType mType { get; private set; }
    public int mCond { get; private set; }

    protected override bool IsReached()
    {
        if (mType == WelfareQuestType.WQT_ArenaRank)
        {
            return mCurProcess > 0 && mCurProcess <= mNeedProcess;
        }
        return base.IsReached();
    }
}
