/*
 * A Unity asset that stores two serialized lists: the tower floor templates and the floor reward
 * templates.
 */
using System.Collections.Generic;
using UnityEngine;

public class SerializeTowerTemplate : ScriptableObject
{
    public List<TowerFloorTemplate> mTowerFloor = new List<TowerFloorTemplate>();

    public List<TowerRewardTemplate> mTowerReward = new List<TowerRewardTemplate>();
}
