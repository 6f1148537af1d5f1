/*
 * Builds in-memory lookups from the couple rows in game config: experience rows by level, training
 * rows by train count, and general attribute rows nested by advanced level, then quality, then
 * assist type. Init must run before any getter. Each getter returns null for a missing key instead
 * of throwing.
 */
using UnityEngine;
using System.Collections.Generic;

public class CoupleConfig
{
    Dictionary<int, CoupleExpTemplate> mExps;

    Dictionary<int, CoupleTrainTemplate> mTrains;

    // 进阶次数，品质列表 < 类型列表(基础类型与攻击类型<列表和图鉴列表>)
    Dictionary<int, Dictionary<int, Dictionary<GeneralAssistType, CoupleNormalGeneralAttr>>> mAttrs;

    /// <summary>
    /// Highest level among the experience rows, or 0 when there are none.
    /// </summary>
    public int mMaxCoupleLevel
    {
        get;
        private set;
    }

    public CoupleConfig()
    {

    }

    public void Init(GameConfigData config)
    {
        mExps = new Dictionary<int, CoupleExpTemplate>();
        mMaxCoupleLevel = 0;
        // Dictionary.Add throws on a repeated level, so each level must appear once; the same
        // holds for train counts below.
        foreach (CoupleExpTemplate temp in config.couple.mExps)
        {
            mExps.Add(temp.mLevel, temp);
            if(temp.mLevel > mMaxCoupleLevel)
            {
                mMaxCoupleLevel = temp.mLevel;
            }
        }

        mTrains = new Dictionary<int, CoupleTrainTemplate>();
        foreach (CoupleTrainTemplate temp in config.couple.mTrains)
        {
            mTrains.Add(temp.mTrainCount, temp);
        }

        mAttrs = new Dictionary<int, Dictionary<int, Dictionary<GeneralAssistType, CoupleNormalGeneralAttr>>>();
        // Inner dictionaries are created the first time an advanced level or quality is seen.
        // Example: rows (1,3,A) and (1,3,B) share one map for level 1 and quality 3 that holds
        // both types, while a second (1,3,A) row throws.
        foreach (CoupleNormalGeneralAttr temp in config.couple.mAttrs)
        {
            if (mAttrs.ContainsKey(temp.mAdvancedLevel))
            {
                if (mAttrs[temp.mAdvancedLevel].ContainsKey(temp.mQua))
                {
                    mAttrs[temp.mAdvancedLevel][temp.mQua].Add(temp.mAssistType, temp);
                }
                else
                {
                    Dictionary<GeneralAssistType, CoupleNormalGeneralAttr> types = new Dictionary<GeneralAssistType, CoupleNormalGeneralAttr>();
                    types.Add(temp.mAssistType, temp);
                    mAttrs[temp.mAdvancedLevel].Add(temp.mQua, types);
                }
            }
            else
            {
                Dictionary<int, Dictionary<GeneralAssistType, CoupleNormalGeneralAttr>> qua = new Dictionary<int, Dictionary<GeneralAssistType, CoupleNormalGeneralAttr>>();
                Dictionary<GeneralAssistType, CoupleNormalGeneralAttr> types = new Dictionary<GeneralAssistType, CoupleNormalGeneralAttr>();
                types.Add(temp.mAssistType, temp);
                qua.Add(temp.mQua, types);
                mAttrs.Add(temp.mAdvancedLevel, qua);
            }
        }
    }

    public CoupleExpTemplate GetCoupleExpTemplate(int lev)
    {
        if (mExps.ContainsKey(lev))
        {
            return mExps[lev];
        }
        return null;
    }

    public CoupleTrainTemplate GetCoupleTrainTemplate(int count)
    {
        if (mTrains.ContainsKey(count))
        {
            return mTrains[count];
        }
        return null;
    }

    public CoupleNormalGeneralAttr GetCoupleNormalGeneralAttr(int advanced_lev, int qua, GeneralAssistType type)
    {
        // Each level is checked before indexing, so a partial match returns null.
        if (mAttrs.ContainsKey(advanced_lev) && mAttrs[advanced_lev].ContainsKey(qua) && mAttrs[advanced_lev][qua].ContainsKey(type))
        {
            return mAttrs[advanced_lev][qua][type];
        }
        return null;
    }

}
