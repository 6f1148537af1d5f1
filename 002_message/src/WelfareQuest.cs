using System.Collections.Generic;

/// <summary>
/// A quest welfare event and its quests.
/// </summary>
public class WelfareQuest
{
    public WelfareQuest()
    {
        mQuests = new List<WelfareQuestProcess>();
    }

    public long activityId { get; set; }
    public WelfareShowStatus mStatus { get; set; }
    public int mBeginTime { get; set; }
    public int mEndTime { get; set; }
    public List<WelfareQuestProcess> mQuests { get; private set; }
}
