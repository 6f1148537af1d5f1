/*
 * Serializable data for catastrophe stages: per-stage costs, stat effects and extra rewards, held
 * in a Unity ScriptableObject asset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class OtherReward
{
    public CatastropheOtherReward mType;
    public List<int> mParam = new List<int>();
}

[Serializable]
public class CatastropheTemplate
{
    public int mTemplateId;
    public string mName;
    public int mCostStar;
    public int mCostMoney;
    public List<GeneralsEffect> mEffects = new List<GeneralsEffect>();
    public List<OtherReward> mOtherReward = new List<OtherReward>();
}

public class SerializeCatastropheTemplate : ScriptableObject
{
    public List<CatastropheTemplate> mTemplates = new List<CatastropheTemplate>();
}
