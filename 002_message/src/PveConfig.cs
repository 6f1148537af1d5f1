/*
 * Holds the PVE configuration rows in lookup tables keyed by id. Init copies the section, NPC,
 * level, player and reward lists from the game config into five dictionaries, and the getters then
 * look rows up by id. Init must run before any getter, because the dictionaries are only created
 * there.
 */
using System.Collections.Generic;
using UnityEngine;
using System;


public class PveConfig
{
    Dictionary<int, PveSectionTemplate> mSections;
    Dictionary<int, PveNpcTemplate>     mNpcs;
    Dictionary<int, PveLevelTemplate>   mLevels;
    Dictionary<int, PvePlayerTemplate>  mPlayers;
    Dictionary<int, PveRewardTemplate> mRewards;

    /// <summary>
    /// Each call builds fresh dictionaries, so a second call replaces the earlier tables instead of
    /// merging with them. Dictionary.Add throws if two rows in one list share an id, so ids must be
    /// unique within each list.
    /// </summary>
    public void Init(GameConfigData config)
    {
        mSections = new Dictionary<int, PveSectionTemplate>();
        mNpcs = new Dictionary<int, PveNpcTemplate>();
        mLevels = new Dictionary<int, PveLevelTemplate>();
        mPlayers = new Dictionary<int, PvePlayerTemplate>();
        mRewards = new Dictionary<int, PveRewardTemplate>();

        foreach(PveSectionTemplate t in config.pve_template.mSections)
        {
            mSections.Add(t.mSectionId, t);
        }

        foreach(PveNpcTemplate t in config.pve_template.mNpcs)
        {
            mNpcs.Add(t.mNpcId, t);
        }

        foreach(PveLevelTemplate t in config.pve_template.mLevels)
        {
            mLevels.Add(t.mLevelId, t);
        }

        foreach(PvePlayerTemplate t in config.pve_template.mPlayers)
        {
            mPlayers.Add(t.mPlayerId, t);
        }

        foreach(PveRewardTemplate t in config.pve_template.mRewards)
        {
            mRewards.Add(t.mRewardId, t);
        }
        // The counts logged here are the numbers of distinct ids, which equal the list lengths
        // because any duplicate would already have thrown.
        LogWrapper.LogInfo("section count : " + mSections.Count +
            " npc count  : " + mNpcs.Count + " level count : " + mLevels.Count +
            " player count : " + mPlayers.Count +
            " reward count : " + mRewards.Count);
    }

    /// <summary>
    /// Returns the live dictionary, so changes a caller makes to it also change what
    /// GetPveSectionTemplateById finds.
    /// </summary>
    public Dictionary<int, PveSectionTemplate> mSectionsConfig
    {
        get
        {
            return mSections;
        }
    }

    /// <summary>
    /// This getter and the four after it return null for an unknown id instead of throwing.
    /// </summary>
    public PveSectionTemplate GetPveSectionTemplateById(int section_id)
    {
        PveSectionTemplate pst = null;
        if(mSections.TryGetValue(section_id, out pst))
        {
            return pst;
        }

        return null;
    }

    public PveNpcTemplate GetPveNpcTemplate(int npc_id)
    {
        PveNpcTemplate pnt = null;
        if (mNpcs.TryGetValue(npc_id, out pnt))
        {
            return pnt;
        }

        return null;
    }

    public PveLevelTemplate GetPveLevelTemplate(int level_id)
    {
        PveLevelTemplate plt = null;
        if (mLevels.TryGetValue(level_id, out plt))
        {
            return plt;
        }
        return null;
    }

    public PvePlayerTemplate GetPvePlayerTemplate(int player_id)
    {
        PvePlayerTemplate ppt = null;
        if (mPlayers.TryGetValue(player_id, out ppt))
        {
            return ppt; 
        }
        return null;
    }

    public PveRewardTemplate GetPveRewardTemplate(int reward_id)
    {
        PveRewardTemplate prt = null;
        if(mRewards.TryGetValue(reward_id, out prt))
        {
            return prt;
        }
        return null;
    }
    
	
}

public class PveRank
{


    public long mUserId
    {
        get;
        set;
    }

    public string mUserName
    {
        get;
        set;
    }

    public GeneralsTemplate mMainGeneralTemplate
    {
        get;
        set;
    }

    public int mRank
    {
        get;
        set;
    }

    public int mLevel
    {
        get;
        set;
    }

    public int mScore
    {
        get;
        set;
    }

    public int mVipLevel
    {
        get;
        set;
    }

    public PveSectionTemplate mSection
    {
        get;
        set;
    }
}
