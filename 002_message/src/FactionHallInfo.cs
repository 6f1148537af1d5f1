/*
 * Tracks the faction hall: level data read through the parent's base info, building states, recent
 * member contributions, the member roster and join applications. Members are stored both in a list
 * and in a dictionary keyed by user id, and the two must change together. SortMemberContributeRank
 * derives contribution ranks from historical contribution, and RemoveMember reruns it after each
 * removal.
 */
using UnityEngine;
using System.Collections.Generic;

public class FactionHallInfo 
{
    public int mLevel
    {
        get
        {
            return mParent.mBaseInfo.mFactionLevel;
        }
    }

    public string mLevelDesc
    {
        get
        {
            return mParent.mBaseInfo.mFactionModule.GetFactionLevelTemplate(mLevel).mFactionLevelDesc;
        }
    }

    public int mUpgradeNeedBuild
    {
        get
        {
            return mParent.mBaseInfo.mFactionModule.GetFactionLevelTemplate(mLevel).mUpgradeNeedBuild;
        }
    }

    public bool mHasBuild { get; set; }

    public List<FactionBuildInfo> mFactionBuildInfos = new List<FactionBuildInfo>();

    /// <summary>
    /// Sets every building's flag to true, the same state that new FactionBuildInfo objects start
    /// in.
    /// </summary>
    public void ClearBuildInfo()
    {
        foreach (var t in mFactionBuildInfos)
        {
            t.mHasBuild = true;
        }
    }
    
    /// <summary>
    /// Fetched from the faction module on each read. The constructor uses it to build one
    /// FactionBuildInfo per template.
    /// </summary>
    public List<FactionBuildTemplate> mBuildings 
    {
        get
        {
            return mParent.mBaseInfo.mFactionModule.GetFactionBuildTemplate();
        }
    }

    public List<FactionMemberContributeInfo> mMemberContribute { get; private set; }

    /// <summary>
    /// Keeps only the newest four entries. Adding a fifth gives Count - 4 = 1, so the oldest entry,
    /// at index 0, is dropped.
    /// </summary>
    public void AddMemberContribute(FactionMemberContributeInfo t)
    {
        mMemberContribute.Add(t);
        if(mMemberContribute.Count > 4)
        {
            int count = mMemberContribute.Count - 4;
            mMemberContribute.RemoveRange(0, count);
        }
    }

    private MyFactionInfo mParent;
    public int mLastQueryHallInfoTime { get; set; }

    public int mLastQueryMemberTime { get; set; }

    public List<FactionMemberInfo> mMemberInfos { get; private set; }

    private Dictionary<long, FactionMemberInfo> mDicMembers;

    public void ClearMembers()
    {
        mDicMembers.Clear();
        mMemberInfos.Clear();
    }

    /// <summary>
    /// If the user id is already present, Dictionary.Add throws after the list add has already run,
    /// leaving the list one entry longer than the dictionary.
    /// </summary>
    public void AddMembers(FactionMemberInfo info)
    {
        mMemberInfos.Add(info);
        mDicMembers.Add(info.mUserId, info);
    }

    /// <summary>
    /// Returns right after removing, so the list is never enumerated again after it changes. An
    /// unknown id does nothing.
    /// </summary>
    public void RemoveMember(long id)
    {
        foreach (var t in mMemberInfos)
        {
            if(t.mUserId == id)
            {
                mMemberInfos.Remove(t);
                mDicMembers.Remove(id);
                SortMemberContributeRank();
                return;
            }
        }
    }

    public FactionMemberInfo GetFactionMemberInfo(long id)
    {
        if(mDicMembers.ContainsKey(id))
        {
            return mDicMembers[id];
        }
        return null;
    }

    class sortClass
    {
        public long id;
        public int contribute;
    }

    /// <summary>
    /// Ranks members by mHistoryContribute, highest first, starting at 1. For example,
    /// contributions 300, 500 and 100 give ranks 2, 1 and 3. Equal contributions compare as 0 and
    /// List.Sort is unstable, so ties get no fixed order.
    /// </summary>
    public void SortMemberContributeRank()
    {
        List<sortClass> sort = new List<sortClass>();
        foreach (var t in mMemberInfos)
        {
            sortClass s = new sortClass();
            s.id = t.mUserId;
            s.contribute = t.mHistoryContribute;
            sort.Add(s);
        }
        sort.Sort(
            delegate (sortClass x, sortClass y)
            {
                if (x.contribute != y.contribute)
                    return y.contribute.CompareTo(x.contribute);

                return 0;
            });
        for(int i = 0; i < sort.Count; ++i)
        {
            var t = sort[i];
            mDicMembers[t.id].mContributeRank = i + 1;
        }
    }

    public bool mHasApplyInfo { get; set; }

    public bool mHasStopApply { get; set; }

    public List<FactionApplyInfo> mApplays { get; private set;}

    public void AddApplays(FactionApplyInfo info)
    {
        mApplays.Add(info);
    }
    /// <summary>
    /// Removes only the first application with this user id; if none matches, nothing changes.
    /// </summary>
    public void RemoveApplays(long id)
    {
        foreach (var t in mApplays)
        {
            if(t.mUserId == id)
            {
                mApplays.Remove(t);
                return;
            }
        }
    }

    public FactionHallInfo(MyFactionInfo parent)
    {
        mParent = parent;
        mMemberContribute = new List<FactionMemberContributeInfo>();
        mDicMembers = new Dictionary<long, FactionMemberInfo>();
        mMemberInfos = new List<FactionMemberInfo>();
        mApplays = new List<FactionApplyInfo>();
        // mBuildings reads through mParent, so mParent must be assigned before this loop.
        foreach (var t in mBuildings)
        {
            FactionBuildInfo info = new FactionBuildInfo(t);
            mFactionBuildInfos.Add(info);
        }
    }
}
