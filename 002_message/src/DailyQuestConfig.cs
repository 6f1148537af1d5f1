/*
 * Data shapes for daily quests and score rewards, stored as serializable lists in a
 * ScriptableObject asset, plus a holder that exposes those lists from the loaded game config.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

#region 数据结构定义

/// <summary>
/// 任务
/// </summary>
[System.Serializable]
public class DailyQuestTemplate
{
    public int mQuestId = 0;                                                           //任务Id
    public int mSortId = 0;                                                            //排序标识
    public string mName;                                                               //任务名称
    public string mDesc;                                                               //描述
    public QuestTargetType mTargetType;                                                //目标类型
    /// <summary>
    /// Defaults to 1, so a template without a target finishes after one unit of progress.
    /// </summary>
    public int mTarget = 1;                                                            //目标数
    public int mRewardScore = 0;                                                       //完成后获得的积分
};

/// <summary>
/// 积分奖励资源
/// </summary>
[System.Serializable]
public class DailyQuestResourceReward
{
    public ResourceType mRewardType;                                            //奖励类型
    public int mRewardId = 0;                                                   //资源ID
    public int mRewardCount = 0;                                                //数量
}

/// <summary>
/// 积分奖励
/// </summary>
[System.Serializable]
public class DailyQuestRewardTemplate
{
    /// <summary>
    /// The module compares this threshold with the total score and also uses it as the reward's key
    /// in requests and responses.
    /// </summary>
    public int mNeedScore = 0;                                                          //需要的积分
    public List<DailyQuestResourceReward> mRewards = new List<DailyQuestResourceReward>();       //奖励内容
}

/// <summary>
/// 配置数据
/// </summary>
public class SerializeDailyQuestTemplate : ScriptableObject
{
    /// <summary>
    /// The Serializable attributes on the template classes let Unity store these lists in the
    /// asset.
    /// </summary>
    public List<DailyQuestTemplate> mDailyQuests = new List<DailyQuestTemplate>();                      // 任务模版
    public List<DailyQuestRewardTemplate> mDailyQuestRewards = new List<DailyQuestRewardTemplate>();    //积分奖励
}

#endregion

#region 接口实现

/// <summary>
/// 日常任务配置
/// </summary>
public class DailyQuestConfig
{
    public DailyQuestConfig()
    {
    }

    /// <summary>
    /// Assigns the asset's list references rather than copying them, so config and asset share the
    /// same list objects; config.daily_quest must be set before this runs.
    /// </summary>
    public void Init(GameConfigData config)
    {
        mDailyQuestRewards = config.daily_quest.mDailyQuestRewards;
        mDailyQuests = config.daily_quest.mDailyQuests;
    }

    /// <summary>
    /// 日常任务积分奖励配置表
    /// </summary>
    public List<DailyQuestRewardTemplate> mDailyQuestRewards { get; private set; }

    /// <summary>
    /// 日常任务配置表
    /// </summary>
    public List<DailyQuestTemplate> mDailyQuests { get; private set; }
};

#endregion
