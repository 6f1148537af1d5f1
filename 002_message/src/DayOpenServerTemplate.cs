/*
 * Serialized configuration for one event day, grouping that day's discount items, quests and
 * welfares by day number.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class DayOpenServerTemplate
{
    /// <summary>
    /// Compared with the server's open day; days numbered at or below it are opened.
    /// </summary>
    public int mDay;
    public List<DayOpenServerHalfCommodityTemplate> mHalfCommoditys = new List<DayOpenServerHalfCommodityTemplate> ();
    public List<DayOpenServerQuestTemplate> mQuests = new List<DayOpenServerQuestTemplate> ();
    public List<DayOpenServerWelfareTemplate> mWelfares = new List<DayOpenServerWelfareTemplate> ();
}
