/*
 * By order, GMCT_Count equals 3, the number of members before it.
 */
using UnityEngine;

public enum GeneralMemeryConfusedType
{
    GMCT_Level,
    GMCT_AdvancedLevel,
    GMCT_Qua,
    GMCT_Count,
}
