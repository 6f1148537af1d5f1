/*
 * ScriptableObject asset that holds the arena rank rewards, first-rank gold ranges and robots;
 * ArenaConfig reads these lists into its lookups.
 */
using UnityEngine;
using System.Collections.Generic;

public class SerializeArenaRankRewardTemplate : ScriptableObject {
    public List<ArenaRankReward>        mRewards = new List<ArenaRankReward>();
    public List<ArenaFirstRankRewardTemplate> mFirstRewards = new List<ArenaFirstRankRewardTemplate>();
    public List<ArenaRobotTemplate>     mArenaRobot = new List<ArenaRobotTemplate>();
} 
