/*
 * Unity ScriptableObject asset that stores the faction configuration lists: level templates,
 * normal shop commodities, buildings and respect rewards. Each list starts empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class SerializeFactionTemplate : ScriptableObject
{
    public List<FactionLevelTemplate> mFactionLevels = new List<FactionLevelTemplate>();
    public List<FactionNormalCommodityTemplate> mNormalCommoditys = new List<FactionNormalCommodityTemplate>();
    public List<FactionBuildTemplate> mFactionBuilds = new List<FactionBuildTemplate>();

    public List<FactionRespectRewardTemplate> mFactionRespects = new List<FactionRespectRewardTemplate>();
}
