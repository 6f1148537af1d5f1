/*
 * Unity asset holding two serialized lists: the VIP daily rewards and the VIP box rewards.
 */
using System.Collections.Generic;
using UnityEngine;

public class SerializeVipTemplate : ScriptableObject
{
    public List<VipDailyRewardTemplate> mDailyRewards = new List<VipDailyRewardTemplate>();
    public List<VipBoxRewardTemplate> mBoxRewards = new List<VipBoxRewardTemplate>();
}
