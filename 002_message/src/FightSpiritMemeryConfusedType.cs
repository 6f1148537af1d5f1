/// <summary>
/// FMCT_Level is 0 and FMCT_Count 1, both numbered by declaration order.
/// </summary>
public enum FightSpiritMemeryConfusedType
{
    FMCT_Level,
    FMCT_Count,
}
