/// <summary>
/// One star-count reward tier: its threshold is fixed at construction, it starts unreceivable, and
/// its contents are assigned later.
/// </summary>
public class AstrologyStarReward
{
	public AstrologyStarReward(int count)
	{
		mStarCount = count;
		mStatus = AstrologyStarRewardStatus.ASRS_CannotReceive;
	}
	
	public int mStarCount { get; private set; }
	public AstrologyStarRewardStatus mStatus { get; set; }
	public DailyQuestResourceReward mReward { get; set; }
}
