/*
 * One day of the open-server event. The day number is read from the template, the open flag starts
 * false, and the commodity, quest and welfare lists start empty for callers to fill.
 */
using UnityEngine;
using System.Collections.Generic;

public class DayOpenServer
{
    public DayOpenServer(DayOpenServerTemplate t)
    {
        mTemplate = t;
        mHasOpen = false;
    }
    
    public bool mHasOpen{ get; set;}
    public int mDay
    {
        get
        {
            return mTemplate.mDay;
        }
    }
    public List<DayOpenServerHalfCommodity> mHalfCommoditys = new List<DayOpenServerHalfCommodity>();
    public List<DayOpenServerQuest> mQuests = new List<DayOpenServerQuest>();
    public List<DayOpenServerWelfare> mWelfares = new List<DayOpenServerWelfare>();
    
    DayOpenServerTemplate mTemplate;
}
