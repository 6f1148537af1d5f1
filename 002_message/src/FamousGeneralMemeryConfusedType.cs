/// <summary>
/// FGMCT_Level is 0 and FGMCT_Count 1, both numbered by declaration order.
/// </summary>
public enum FamousGeneralMemeryConfusedType
{
    FGMCT_Level,
    FGMCT_Count,
}
