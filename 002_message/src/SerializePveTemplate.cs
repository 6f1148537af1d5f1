/*
 * ScriptableObject asset that stores the five PVE template lists, matching the list names that
 * PveConfig.Init indexes by id.
 */
using System.Collections.Generic;
using UnityEngine;


public class SerializePveTemplate : ScriptableObject
{
    public List<PveSectionTemplate> mSections = new List<PveSectionTemplate>();
    public List<PveNpcTemplate> mNpcs = new List<PveNpcTemplate>();
    public List<PveLevelTemplate> mLevels = new List<PveLevelTemplate>();
    public List<PvePlayerTemplate> mPlayers = new List<PvePlayerTemplate>();
    public List<PveRewardTemplate> mRewards = new List<PveRewardTemplate>();
    
}
