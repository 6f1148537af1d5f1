/// <summary>
/// EMCT_Level is 0 and EMCT_Count 1, both numbered by declaration order.
/// </summary>
public enum EquipMemeryConfusedType
{
    EMCT_Level,
    EMCT_Count,
}
