/*
 * Loads the treasure configuration from GameConfigData into lookup tables and answers queries from
 * them. Init must run before any getter. It indexes templates by template id and builds two
 * three-level dictionaries keyed by quality, then by treasure type cast to int, then by level: one
 * for upgrade exp info and one for refine info. When any key along the path is missing, the
 * getters return null instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

public class TreasureConfig
{
	/// <summary>
	/// Template id to template.
	/// </summary>
	Dictionary<int, TreasureTemplate> mTreasureTemplates;
	/// <summary>
	/// Keeps only the TreasureExpInfo part of each upgrade row.
	/// </summary>
	Dictionary<int/*qua*/, Dictionary<int/*treasureType*/, Dictionary<int/*level*/, TreasureExpInfo>>> mTreasureUpgradeInfo;
	/// <summary>
	/// Keeps whole refine rows, including their cost lists.
	/// </summary>
	Dictionary<int/*qua*/, Dictionary<int/*treasureType*/, Dictionary<int/*level*/, TreasureRefineInfo>>> mTreasureRefineInfo;

    /// <summary>
    /// Init builds fresh tables, so calling it again discards earlier data. Dictionary.Add throws
    /// on a duplicate template id or a duplicate quality, type and level row, so the config must
    /// keep these unique.
    /// </summary>
    public void Init(GameConfigData config)
	{
        mTreasureTemplates = new Dictionary<int, TreasureTemplate>();
        mTreasureUpgradeInfo = new Dictionary<int, Dictionary<int, Dictionary<int, TreasureExpInfo>>>();
        mTreasureRefineInfo = new Dictionary<int, Dictionary<int, Dictionary<int, TreasureRefineInfo>>>();

        foreach (var t in config.treasure_template.mTreasure)
        {
            mTreasureTemplates.Add(t.mTemplateId, t);
        }

        //upgrade
        Dictionary<int, TreasureExpInfo> dicLevel;

        // Each row goes under its quality and type, and the inner dictionaries are created the
        // first time that quality or type appears; rows (quality 3, type A, level 1) and (3, A, 2)
        // share one level dictionary.
        foreach (var info in config.treasure_upgrade.mTreasureExp)
        {
            if (mTreasureUpgradeInfo.ContainsKey(info.mQua))
            {                
                if (mTreasureUpgradeInfo[info.mQua].ContainsKey((int)info.mTreasureType))
                    mTreasureUpgradeInfo[info.mQua][(int)info.mTreasureType].Add(info.mLevel, info.mExpInfo);
                else
                {
                    dicLevel = new Dictionary<int, TreasureExpInfo>();
                    dicLevel.Add(info.mLevel, info.mExpInfo);
                    mTreasureUpgradeInfo[info.mQua].Add((int)info.mTreasureType, dicLevel);
                }
            }
            else
            {
                var dicTreasureType = new Dictionary<int, Dictionary<int, TreasureExpInfo>>();
                var dicLevel1 = new Dictionary<int, TreasureExpInfo>();
                dicLevel1.Add(info.mLevel, info.mExpInfo);
                dicTreasureType.Add((int)info.mTreasureType, dicLevel1);
                mTreasureUpgradeInfo.Add(info.mQua, dicTreasureType);
            }
        }

        //refine
        foreach (var info in config.treasure_upgrade.mTreasureRefine)
        {
            if (mTreasureRefineInfo.ContainsKey(info.mQua))
            {
                if (mTreasureRefineInfo[info.mQua].ContainsKey((int)info.mTreasureType))
                    mTreasureRefineInfo[info.mQua][(int)info.mTreasureType].Add(info.mLevel, info);
                else
                {
                    var dicLevel1 = new Dictionary<int, TreasureRefineInfo>();
                    dicLevel1.Add(info.mLevel, info);
                    mTreasureRefineInfo[info.mQua].Add((int)info.mTreasureType, dicLevel1);
                }
            }
            else
            {
                var dicTreasureType = new Dictionary<int, Dictionary<int, TreasureRefineInfo>>();
                var dicLevel1 = new Dictionary<int, TreasureRefineInfo>();
                dicLevel1.Add(info.mLevel, info);
                dicTreasureType.Add((int)info.mTreasureType, dicLevel1);
                mTreasureRefineInfo.Add(info.mQua, dicTreasureType);
            }
        }

        // The two nested counts are the number of distinct qualities, not the number of rows.
        LogWrapper.LogInfo("read treasure count : " + mTreasureTemplates.Count + " exp info count : " + mTreasureUpgradeInfo.Count + 
            " refine info count : " + mTreasureRefineInfo.Count);
    }

    /// <summary>
    /// Returns null for an unknown id.
    /// </summary>
    public TreasureTemplate GetTreasureTemplate(int template_id)
    {
        if (mTreasureTemplates.ContainsKey(template_id))
            return mTreasureTemplates[template_id];
        return null;
    }

    /// <summary>
    /// Null if the quality, the type or the level has no row.
    /// </summary>
    public TreasureExpInfo GetTreasureExpInfo(int qua, TreasureType type, int level)
    {
        if (mTreasureUpgradeInfo.ContainsKey(qua) &&
            mTreasureUpgradeInfo[qua].ContainsKey((int)type) &&
            mTreasureUpgradeInfo[qua][(int)type].ContainsKey(level))
            return mTreasureUpgradeInfo[qua][(int)type][level];
        return null;
    }

    public TreasureRefineInfo GetTreasureRefineInfo(int qua, TreasureType type, int level)
    {
        if (mTreasureRefineInfo.ContainsKey(qua) &&
            mTreasureRefineInfo[qua].ContainsKey((int)type) &&
            mTreasureRefineInfo[qua][(int)type].ContainsKey(level))
            return mTreasureRefineInfo[qua][(int)type][level];
        return null;
    }
}
