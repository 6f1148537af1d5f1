/*
 * Runtime state of one score-reward tier: its threshold and contents come from the template, while
 * its status starts unclaimable and is changed by the daily quest module.
 */
using UnityEngine;
using System.Collections.Generic;

//────────────────────────────────────────
// 
// 功能描述：日常任务积分奖励
//
//────────────────────────────────────────
public class DailyQuestReward
{
    private
       DailyQuestRewardTemplate mTemplate;

    /// <summary>
    /// The template must not be null, since both getters read it.
    /// </summary>
    public DailyQuestReward(DailyQuestRewardTemplate t)
    {
        mTemplate = t;
        mStatus = DailyQuestRewardStatus.DQRS_CanntRecive;
    }

    /// <summary>
    /// 状态
    /// </summary>
    public DailyQuestRewardStatus mStatus { get; set; }

    /// <summary>
    /// 需要的积分
    /// </summary>
    public int mNeedScore { get { return mTemplate.mNeedScore; } }

    /// <summary>
    /// 可领取的内容
    /// </summary>
    public List<DailyQuestResourceReward> mRewards { get { return mTemplate.mRewards; } }
}
