/*
 * Records one faction event: the acting and affected users with their names, the time, the event
 * type and two integer parameters.
 */
using UnityEngine;

public class FactionDynamicInfo 
{
    public int mOperateTime { get; set; }

    public GeneralsTemplate mOperateUser { get; set; }

    public string mOperateName { get; set; }

    public FactionDynamicInfoType mType;

    public GeneralsTemplate mBeOperateUser { get; set; }

    public string mBeOperateName { get; set; }

    public int mParam1 { get; set; }

    public int mParam2 { get; set; }
}
