/*
 * Unity ScriptableObject asset that stores world boss templates and rank reward tiers as editable
 * lists.
 */
using UnityEngine;
using System.Collections.Generic;


public class SerializeWorldBossTemplate : ScriptableObject
{
    public List<WorldBossTemplate> mWorldBoss = new List<WorldBossTemplate>();
    public List<WorldBossRankRewardTemplate> mWorldBossRankReward = new List<WorldBossRankRewardTemplate>();
}
