/*
 * Runtime state for one daily quest: fixed data is read through its template, while progress and
 * status live here, with the progress setter keeping the status in step.
 */
using UnityEngine;
using ProtoBuf;

/// <summary>
/// 任务
/// </summary>
public class DailyQuest
{
    private int process;

    /// <summary>
    /// 构造函数
    /// </summary>
    public DailyQuest(DailyQuestTemplate t)
    {
        mTemplate = t;
        Init();
    }

    /// <summary>
    /// Resets progress to 0 and status to open; the module calls this before applying server
    /// progress.
    /// </summary>
    public void Init()
    {
        process = 0;
        mStatus = DailyQuestStatus.DQS_Open;
    }

    /// <summary>
    /// 进度
    /// </summary>
    public int mProgress
    {
        get
        {
            return process;
        }
        // Clamps to the target and derives status: with target 3, setting 5 stores 3 and marks
        // finished, while setting 2 marks open. Values below zero are stored as given.
        set
        {
            if(value > mTarget)
            {
                process = mTarget;
            }
            else
            {
                process = value;
            }
            if(process >= mTarget)
            {
                mStatus = DailyQuestStatus.DQS_Finish;
            }
            else
            {
                mStatus = DailyQuestStatus.DQS_Open;
            }
        }
    }

    /// <summary>
    /// 状态
    /// </summary>
    public DailyQuestStatus mStatus { get; set; }

    /// <summary>
    /// 任务ID
    /// </summary>
    public int mQuestId
    {
        // Every read-only property here passes through to the template, so the template must not
        // be null.
        get { return mTemplate.mQuestId; }
    }

    /// <summary>
    /// 排序标识
    /// </summary>
    public int mSortId
    {
        get { return mTemplate.mSortId; }
    }

    /// <summary>
    /// 任务名称
    /// </summary>
    public string mName
    {
        get { return mTemplate.mName; }
    }

    /// <summary>
    /// 描述
    /// </summary>
    public string mDesc
    {
        get { return mTemplate.mDesc; }
    }

    /// <summary>
    /// 目标类型
    /// </summary>
    public QuestTargetType mTargetType { get { return mTemplate.mTargetType; } }

    /// <summary>
    /// 目标
    /// </summary>
    public int mTarget { get { return mTemplate.mTarget; } }

    /// <summary>
    /// 完成后获得的积分
    /// </summary>
    public int mRewardScore { get { return mTemplate.mRewardScore; } }

    /// <summary>
    /// 任务配置
    /// </summary>
    private
        DailyQuestTemplate mTemplate;
}
