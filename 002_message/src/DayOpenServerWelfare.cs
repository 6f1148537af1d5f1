/*
 * Wraps a configured open-server welfare entry with live progress, a claim status and an optional
 * special reward of general templates supplied by the module. Entries whose condition type is
 * DOSWT_NoCond start claimable, and all others start not finished until the progress setter sees
 * the target reached. The template class holds the serialized data, including the general template
 * ids the module resolves into the special reward.
 */
using UnityEngine;
using message;
using System.Collections.Generic;

public class DayOpenServerWelfare : IBaseDayOpenServerInfo
{
    private int curProcess;
    private DayOpenServerWelfareTemplate mTemplate;
    public DayOpenServerWelfare(DayOpenServerWelfareTemplate t,OpenServerSpecialReward special)
    {
        mTemplate = t;
        if(t.mCondType == DayOpenServerWelfareType.DOSWT_NoCond)
        {
            mStatus = DayOpenStatus.DOS_CanRecive;
        }
        else
        {
            mStatus = DayOpenStatus.DOS_NotFinish;
        }
        // Null when the template lists no general ids or none of them resolve.
        mSpecialRewards = special;
    }
    public DayOpenServerType mType {
        get {
            return DayOpenServerType.DOST_Welfares;
        }
    }
    public DayOpenStatus mStatus{get;set;}
    public int mCurProcess {
        set
        {
            curProcess = value;
            // Unlike quests, welfare progress only completes upward. With target 3, a value of 5
            // sets DOS_CanRecive unless the entry was already received, and is then stored as 3.
            // Values below the target are stored unchanged and leave the status alone.
            if(curProcess >= mProcess)
            {
                if(mStatus != DayOpenStatus.DOS_HasRecive)
                {
                    mStatus = DayOpenStatus.DOS_CanRecive;
                }
            }
            //强制进度达到最大值
            if (curProcess >= mProcess) 
            {
                curProcess = mProcess;
            }
        }
        get{
            return curProcess;
        }
    }
    public int mId {
        get {
            return mTemplate.mId;
        }
    }
    public string mDesc {
        get {
            return mTemplate.mDesc;
        }
    }
    public DayOpenServerWelfareType mCondType {
        get {
            return mTemplate.mCondType;
        }
    }
    public int mProcess {
        get {
            return mTemplate.mProcess;
        }
    }

    public List<DailyQuestResourceReward> mRewards {get{ return mTemplate.mRewards;}}
    public OpenServerSpecialReward mSpecialRewards{get;private set;}
}
[System.Serializable]
public class DayOpenServerWelfareTemplate
{
    public int mId;
    public string mDesc;
    public DayOpenServerWelfareType mCondType;
    public int mProcess;
    public List<DailyQuestResourceReward> mRewards = new List<DailyQuestResourceReward>(); 
    /// <summary>
    /// General template ids. Ids the generals module cannot resolve are dropped, and if none
    /// resolve, the welfare gets no special reward.
    /// </summary>
    public List<int> mRandTemplates = new List<int>();
}
