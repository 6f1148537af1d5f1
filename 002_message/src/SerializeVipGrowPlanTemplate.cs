/*
 * Defines the VIP grow plan template data and a ScriptableObject that stores a list of them for
 * Unity serialization.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class VipGrowPlanTemplate
{
    public int mNeedLevel;
    public int mRewardGold;
}

public class SerializeVipGrowPlanTemplate : ScriptableObject
{
    public List<VipGrowPlanTemplate> mGrowPlans = new List<VipGrowPlanTemplate>();
}
