/*
 * Holds per-general damage entries for the local side and the opposing side of a match. Each entry
 * is fixed at construction, since its setters are private.
 */
using UnityEngine;
using System.Collections.Generic;

public class MatchPlayerDamage
{
    public MatchPlayerDamage(string name,int damage,GeneralsTemplate g,int awakeAdvancedLevel)
    {
        mName = name;
        mDamage = damage;
        mGenerals = g;
        mAwakeAdvancedLevel = awakeAdvancedLevel;
    }

    public int mAwakeAdvancedLevel { get; private set; }

    public string mName
    {
        get;
        private set;
    }
    public int mDamage
    {
        get;
        private set;
    }
    public GeneralsTemplate mGenerals
    {
        get;
        private set;
    }
}

public class MatchDamageInfo
{
    public List<MatchPlayerDamage> mSelfDamage = new List<MatchPlayerDamage>();
    public List<MatchPlayerDamage> mTargetDamage = new List<MatchPlayerDamage>();
}
