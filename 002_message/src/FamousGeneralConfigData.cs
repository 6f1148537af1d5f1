/*
 * Defines the serializable row shapes for famous general configuration. Upgrade rows are keyed by
 * quality and level and carry exp cost, port range and effects. Achievement rows are kept
 * alongside them, and a ScriptableObject type holds both lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class FamousGeneralLevelInfo
{
    public int mQua = 0;
    public int mLevel = 0;
    public int mExp = 0;
    public int mMinPort = 0;
    public int mMaxPort = 0;

    public List<GeneralsEffect> mEffect = new List<GeneralsEffect>(); 
};

[Serializable]
public class FamousGeneralAchievementInfo
{
    public int mId = 0;
    public int mNeedLevel = 0;
    public string mName;
    public int mEnduranceAdd = 0;
};

public class SerializeFamousGeneralTemplate : ScriptableObject
{
    public List<FamousGeneralLevelInfo> mUpgradeInfo = new List<FamousGeneralLevelInfo>();
    public List<FamousGeneralAchievementInfo> mAchievemnet = new List<FamousGeneralAchievementInfo>();
}
