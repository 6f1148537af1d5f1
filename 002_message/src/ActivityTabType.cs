public enum ActivityDupliacteType
{
    /// <summary>
    /// Numbering starts at 1, so ADT_ExpTreasure is 2 and ADT_MoneySpinner is 3; 0 is not a named
    /// value.
    /// </summary>
    ADT_ExpPanda = 1, 
    ADT_ExpTreasure,  
    ADT_MoneySpinner
};


/// <summary>
///  活动Tab类型(对应策划文档）
/// </summary>
public enum ActivityTabType
{
    /// <summary>
    /// 限时活动
    /// </summary>
    limitActivity = 0,
    /// <summary>
    /// 等级礼包
    /// </summary>
    levelAwards = 1,

    /// <summary>
    /// 限时抽卡
    /// </summary>
    limitRefreshGeneral = 2 ,

    /// <summary>
    /// 限时商店
    /// </summary>
    limitShop = 3 ,

    /// <summary>
    /// 累进充值奖励
    /// </summary>
    loadRewards = 4,

    /// <summary>
    /// 当日累充重置
    /// </summary>
    payRewards = 5,

    /// <summary>
    /// 单笔充值奖励
    /// </summary>
    payOnceRewards = 6,

    /// <summary>
    /// 累积消费奖励
    /// </summary>
    costRewards = 7,

    /// <summary>
    /// 每日任务奖励
    /// </summary>
    taskRewards = 8,

    /// <summary>
    /// 成长计划
    /// </summary>
    growPlan = 9 ,

    /// <summary>
    /// 全名奖励
    /// </summary>
    allPeopleRewards = 10,

    /// <summary>
    /// 特权月卡
    /// </summary>
    seasonCard = 11,

    /// <summary>
    /// 吃蟠桃赚钱
    /// </summary>
    eatPeach = 12,

    /// <summary>
    /// 福利一条龙
    /// </summary>
    fansCorps = 13,

    /// <summary>
    /// 累计充值天数
    /// </summary>
    totalRechargeDays = 14,

};

/// <summary>
/// 进阶资源类型
/// </summary>
public enum AdvancedCostResourceType
{
    /// <summary>
    /// Implicit values 0, 1 and 2; ACT_Treasure keeps value 2 despite its different prefix.
    /// </summary>
    ACRT_General,
    ACRT_Item,
    ACT_Treasure,
}
