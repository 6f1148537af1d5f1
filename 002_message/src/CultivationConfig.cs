/*
 * Loads the cultivation templates from GameConfigData and sums their mNeedSilver into mTotalSilver
 * once, at Init.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[Serializable]
public class CultivationTemplate
{
    public CultivationLevelType mCultivationLevel;
    public string mName;
    public string mDesc;
    public int mNeedSilver;
    public List<int> mDrops = new List<int>();
}

public class CultivationConfig
{
    private List<CultivationTemplate> mTemplates = new List<CultivationTemplate>();
  
    public CultivationConfig() { }

    public void Init(GameConfigData config)
    {
        mTemplates = config.cultivation_template.mTemplates;
        // Reset before summing so a second Init doesn't add onto the old total. Example: templates
        // needing 100 and 200 give 300.
        mTotalSilver = 0;
        foreach (CultivationTemplate temp in mTemplates)
        {
            mTotalSilver += temp.mNeedSilver;
        }
        LogWrapper.LogInfo("read cultivation count : " + mTemplates.Count);
    }

    public List<CultivationTemplate> mCultivationConds { get { return mTemplates; } }
    public int mTotalSilver { get; private set; }
}
