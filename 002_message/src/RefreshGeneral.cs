/*
 * Runtime view of one draw mode. Its cost, name and reward values are read straight from the
 * template, alongside state set by the server (the free-draw time and mNextHighGeneral) and the
 * resolved list of generals to display.
 */
using UnityEngine;
using System.Collections.Generic;

public class RefreshGeneral
{
    private RefreshGeneralTemplate mTemplate;
    public RefreshGeneralType mType { get { return mTemplate.mType; } }
    public string mName { get { return mTemplate.mName; } }
    public string mDesc { get { return mTemplate.mDesc; } }
    public int mCostGold { get { return mTemplate.mCostGold; } }
    public bool mBCostItem { get { return mTemplate.mBCostItem; } }
    public int mMultiCostGold { get { return mTemplate.mMultiCostGold; } }
    public int mRewardSilver { get { return mTemplate.mRewardSilver; } }
    public int mFreeTime { get; set; }
    public int mNextHighGeneral { get; set; }
    public List<GeneralsTemplate> mShowGenerals { get; private set; } 

    public RefreshGeneral(RefreshGeneralTemplate t, List<GeneralsTemplate> show)
    {
        mTemplate = t;
        // Free time starts at 0 until a server response sets it.
        mFreeTime = 0;
        mShowGenerals = show;
    }
}
