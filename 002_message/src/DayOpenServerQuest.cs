/*
 * Wraps a configured open-server quest with live progress and a claim status. The constructor
 * starts it as not finished, the read-only properties forward to the template, and the progress
 * setter decides when the quest becomes claimable and clamps the stored value to the template
 * target. DayOpenServerQuestTemplate holds the serialized per-quest data that OpenServerModule
 * turns into these objects.
 */
using UnityEngine;
using message;
using System.Collections.Generic;

public class DayOpenServerQuest : IBaseDayOpenServerInfo
{
    private int curProcess;

    private DayOpenServerQuestTemplate mTemplate;
    public DayOpenServerQuest(DayOpenServerQuestTemplate t)
    {
        mTemplate = t;
        mStatus = DayOpenStatus.DOS_NotFinish;
    }
    public DayOpenServerType mType {
        get {
            return DayOpenServerType.DOST_Quest;
        }
    }
    public DayOpenStatus mStatus{get;set;}
    public int mCurProcess {
        set
        {
            curProcess = value;
            //完成判断条件,可领取
            if(mStatus != DayOpenStatus.DOS_HasRecive)
            {
                // For condition types that ModuleUtility.IsSmallFinishTargetType accepts, the
                // target counts as reached at or below mProcess; for every other type, at or
                // above. Example: with target 5 and an ordinary type, a value of 7 sets
                // DOS_CanRecive. DOS_HasRecive is never overwritten, and the setter never moves a
                // status back to DOS_NotFinish.
                if(ModuleUtility.IsSmallFinishTargetType(mCondType))
                {
                    if(curProcess <= mProcess)
                    {
                        mStatus = DayOpenStatus.DOS_CanRecive;
                    }
                }
                else 
                {
                    if(curProcess >= mProcess)
                    {
                        mStatus = DayOpenStatus.DOS_CanRecive;
                    }
                }
            }
            //强制进度达到最大值
            if (ModuleUtility.IsSmallFinishTargetType(mCondType) && curProcess < mProcess) 
            {
                // The clamp runs after the status check, so the check sees the raw value. With
                // target 5, a small-target value of 3 is stored as 5 and an ordinary value of 7 is
                // stored as 5.
                curProcess = mProcess;
            }
            
            if (!ModuleUtility.IsSmallFinishTargetType(mCondType) && curProcess > mProcess) 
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
    public DayOpenServerQuestCondType mCondType {
        get {
            return mTemplate.mCondType;
        }
    }
    public int mProcess {
        get {
            return mTemplate.mProcess;
        }
    }
    public int mProcessParam {
        get {
            return mTemplate.mProcessParam;
        }
    }
    public List<DailyQuestResourceReward> mRewards {get{ return mTemplate.mRewards;}}

}
/// <summary>
/// Serialized per-quest data. mProcess is the target that the progress setter compares against, and
/// mProcessParam is the star threshold the module checks before counting a gained item.
/// </summary>
[System.Serializable]
public class DayOpenServerQuestTemplate
{
    public int mId;
    public string mDesc;
    public DayOpenServerQuestCondType mCondType;
    public int mProcess;
    public int mProcessParam = 0;
    public List<DailyQuestResourceReward> mRewards = new List<DailyQuestResourceReward>(); 
}
