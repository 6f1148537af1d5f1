/// <summary>
/// One call result of cultivation: the level called, the spirit it gave and any extra spirit.
/// </summary>
public class CallCultivationInfo
{
    public CultivationTemplate mCallCultivation { get; set; }
    public FightSpirit mReward { get; set; }
    public FightSpirit mExteraReward { get; set; }
}
