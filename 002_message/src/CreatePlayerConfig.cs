/*
 * Holds the character-creation data and the name-part lists read from GameConfigData, and builds
 * random names from them. Init must run before GetRandName or mInfo is read, since it sets the
 * random generator and every list. A name is one random prefix followed by one random first and
 * one random second part from the chosen gender's lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Serializable so Unity can store it inside the SerializeCreatePlayerInfo asset;
/// CreatePlayerModule reads the two Show* ids to look up the displayed role templates.
/// </summary>
[Serializable]
public class CreatePlayerInfo 
{ 
    public int mMaleTemplateId;
    public int mFemaleTemplateId;
    public int mSilver;
    public int mGold;
    public int mEnergy;
    public int mEndurance;
    public int mShowMaleTemplateId;
    public int mShowFemaleTemplateId;
    public List<int> mGenerals = new List<int>();
    public List<int> mEquips = new List<int>();
    public List<int> mItems = new List<int>();
    public List<int> mTreasures = new List<int>();
    public List<int> mMagicWeapons = new List<int>();
    public List<int> mPets = new List<int>();
}

public class CreatePlayerConfig
{
    public CreatePlayerInfo mInfo { get; private set; }
    private List<string> mPreNames;
    private List<string> mMaleFirstNames;
    private List<string> mMaleSecondNames;
    private List<string> mFemaleFirstNames;
    private List<string> mFemaleSecondNames;
    private System.Random mRand;

    public CreatePlayerConfig() { }
    
    public void Init(GameConfigData config)
    {
        // Seeded from the tick count, so separate runs usually give different name sequences.
        mRand = new System.Random(System.Environment.TickCount);
        mInfo = config.create_player_template.mInfo;
        mPreNames = config.rand_name.mPreNames;
        mMaleFirstNames = config.rand_name.mMaleFirstNames;
        mMaleSecondNames = config.rand_name.mMaleSecondNames;
        mFemaleFirstNames = config.rand_name.mFemaleFirstNames;
        mFemaleSecondNames = config.rand_name.mFemaleSecondNames;
        mPreDownInfo = config.pre_down_load.mPreDownInfo;
    }

    public string GetRandName(bool male)
    {
        // An empty list contributes an empty string; Next(0, Count) excludes Count, so the index
        // ranges from 0 to Count - 1.
        string pre = mPreNames.Count == 0 ? string.Empty : mPreNames[mRand.Next(0, mPreNames.Count)];
        string first;
        if (male)
        {
            first = mMaleFirstNames.Count == 0 ? string.Empty : mMaleFirstNames[mRand.Next(0, mMaleFirstNames.Count)];
        }
        else
        {
            first = mFemaleFirstNames.Count == 0 ? string.Empty : mFemaleFirstNames[mRand.Next(0, mFemaleFirstNames.Count)];
        }
        string second;
        if (male)
        {
            second = mMaleSecondNames.Count == 0 ? string.Empty : mMaleSecondNames[mRand.Next(0, mMaleSecondNames.Count)];
        }
        else
        {
            second = mFemaleSecondNames.Count == 0 ? string.Empty : mFemaleSecondNames[mRand.Next(0, mFemaleSecondNames.Count)];
        }
        
        // Example: prefix list empty, first part "A", second part "B" gives "AB".
        return pre + first + second;
    }

    public PreDownLoadDescInfo mPreDownInfo { get; private set; }
}
