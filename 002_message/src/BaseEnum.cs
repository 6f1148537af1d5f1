using UnityEngine;

/// <summary>
/// 竞技场对手类型
/// </summary>
public enum ArenaTargetType
{
    /// <summary>
    /// Implicit values: ATT_User is 0 and also the default.
    /// </summary>
    ATT_User,
    ATT_Robot,
};

/// <summary>
/// 合击辅助技能选择目标类型
/// </summary>
public enum AssistSelectTargetType
{
    /// <summary>
    /// Named values jump from -1 to 1, so the default 0 is not a named member; the rest follow as
    /// 2, 3 and 4.
    /// </summary>
    ASST_NoType = -1,        //无类型
    ASTT_EnemyFrontRand = 1,//敌方前排随即攻击
    ASTT_EnemyBackRand, //敌方后排随即攻击
    ASTT_EnemyAllRand,  //敌方全员随即攻击
    ASTT_SelfMain,      //攻击方目标
};

/// <summary>
/// 星宿命运
/// </summary>
public enum AstrologyStarRewardStatus
{
    /// <summary>
    /// Explicit numbers; keep them when adding or reordering states.
    /// </summary>
    ASRS_CannotReceive = 0,       //永远那都到不了
    ASRS_CanReceive = 1,          //可以领取啦，快领取吧
    ASRS_HasRecived = 2,          //已经被领取
};

/// <summary>
/// 攻击计算方式
/// </summary>
public enum AttackCalcType
{
    /// <summary>
    /// Implicit values 0 and 1; the ACT_ prefix is also used in AdvancedCostResourceType without
    /// clashing.
    /// </summary>
    ACT_Phy,        //物理
    ACT_Magic,      //魔法 
};

/// <summary>
/// 觉醒装备类型(要和AwakeInfo.EquipItem的Key一致）
/// </summary>
public enum AwakeEquipType
{
    /// <summary>
    /// Knife through Bracelet are 0 to 5, so AET_Count is 6 and loops run 0 to AET_Count - 1; add
    /// new types above AET_Count.
    /// </summary>
    AET_Knife,              //刀
    AET_Aword,              //剑
    AET_Helmet,             //头
    AET_Armor,              //身
    AET_Necklace,           //项
    AET_Bracelet,           //符

    AET_Count               //不要使用，这个只是装备类型数量，用于一个行为循环要用
};

/// <summary>
///觉醒商店刷新类型 
/// </summary>
public enum AwakeShopRefreshType
{
    /// <summary>
    /// Implicit values 0, 1 and 2; ASRT_Free is the default.
    /// </summary>
    ASRT_Free,      //免费
    ASRT_Item,      //道具
    ASRT_Diamond,   //钻石
};

/// <summary>
/// 觉醒消耗类型
/// </summary>
public enum AwakeStuffType
{
    AST_General,    //武将抽卡碎片
    AST_Item,       //道具
};

/// <summary>
/// 基本装备类型
/// </summary>
public enum BaseEquipType
{
    /// <summary>
    /// Explicit 0 to 3; keep these numbers when reordering.
    /// </summary>
    BET_Equip = 0,            //装备
    BET_Treasure = 1,         //宝物
    BET_FightSpirit = 2,      //战斗魂
    BET_MagiceWeapon = 3,     //法宝
};

/// <summary>
/// 战斗播放速度
/// </summary>
public enum BattlePlaySpeed
{
    /// <summary>
    /// The numbers are indices, not multipliers: Speed_3x is 2.
    /// </summary>
    Speed_1x = 0,
    Speed_2x = 1,
    Speed_3x = 2,
    Speed_boost = 3,
};

/// <summary>
/// 挑战关卡错误码
/// </summary>
public enum CanChallengLevelErrorCode
{
    /// <summary>
    /// Success is 0, which is also the default value, so an unset code reads as success.
    /// </summary>
    CCLEC_BUG = -1,                      //不可能出现的BUG，不要设置为0
    CCLEC_Sucess = 0,
    CCLEC_SectionLocked = 1,             //章节没解锁
    CCLEC_NpcLocked = 2,                 //难度没解锁
    CCLEC_NpcChallengeNotCount = 3,      //难度没挑战次数
    CCLEC_NpcChallengeNotEnergy = 4,     //难度没体力
    CCLEC_LevelLocked = 5,               //关卡没解锁
};

/// <summary>
/// 卡牌类型
/// </summary>
public enum CardType
{
    /// <summary>
    /// CT_None is 8, not 0, so the default CardType is CT_General.
    /// </summary>
    CT_General = 0,             //武将
    CT_GeneralChip = 1,         //武将碎片(兑换武将)
    CT_Equip = 2,               //装备
    CT_EquipChip = 3,           //装备碎片(兑换装备)
    CT_Treasure = 4,            //宝物
    CT_MagicWeapon = 5,         //法宝
    CT_MagicWeaponChip = 6,     //法宝碎片(兑换法宝)
    CT_FightSpirit = 7,         //战魂
    CT_None = 8,         //无类型
};

/// <summary>
/// 卡牌view类型（碎片使用不同的卡牌view）
/// </summary>
public enum CardViewType
{
    /// <summary>
    /// Starts at 1, so the default 0 is not a named view; chip card types have no entry.
    /// </summary>
    CVT_General = 1,
    CVT_Equip = 2,
    CVT_Treasure = 3,
    CVT_MagicWeapon = 4,
};

/// <summary>
/// 灾厄完成可以额外获得的奖励，现在就2个
/// </summary>
public enum CatastropheOtherReward
{
    /// <summary>
    /// Two rewards, 0 and 1.
    /// </summary>
    COTR_NewCard = 0,       //额外第一次武将奖励
    COTR_Fatter = 1,         //额外体力奖励
};

/// <summary>
/// 灾厄状态
/// </summary>
public enum CatastropheStatus
{
    /// <summary>
    /// Explicit 0 to 2 in unlock order.
    /// </summary>
    CS_Lock = 0,        //锁住
    CS_Open = 1,        //打开，可以挑战
    CS_Pass = 2,        //已经通过
};

/// <summary>
/// 降妖副本附属场景类型
/// </summary>
public enum CatchMonsterDuplicateSceneType
{
    /// <summary>
    /// -1 marks no scene; real scenes start at 0.
    /// </summary>
    CMDST_None = -1,            //无类型（方便代码错误
    CMDST_God = 0,              //神
    CMDST_Buhhda = 1,           //佛
    CMDST_Monster = 2,          //妖 

};


/// <summary>
/// 计费点平台版本
/// </summary>
public enum ChargePlatformType
{
    /// <summary>
    /// Starts at 1; 0 is not a named platform.
    /// </summary>
    CPT_All = 1,         //通用
    CPT_Andriod = 2,     //安卓
    CPT_Ios = 3,         //苹果
};

/// <summary>
/// 计费点奖励领取类型
/// </summary>
public enum ChargeRewardStatus
{
    /// <summary>
    /// Explicit 0 to 2; CRS_CannotRecive is the default.
    /// </summary>
    CRS_CannotRecive = 0,   //无法领取
    CRS_CanRecive = 1,      //可以领取
    CRS_HasRecied = 2,      //已经领取
};


/// <summary>
///  聊天频道
/// </summary>
public enum ChatChannel
{
    /// <summary>
    /// Real channels are 0 to 2, so CC_Count equals their number; a new channel must go before it
    /// with CC_Count raised.
    /// </summary>
    CC_Unkonw = -1,     //不要使用这个，这个只起错误检查用的,放其他地方不适合
    CC_World = 0,       //世界（全服）
    CC_Private = 1,     //密聊
    CC_Faction = 2,     //战盟
    CC_Count = 3,       //只是会话总数
};

/// <summary>
/// 聊天信息基础类型
/// </summary>
public enum ChatMessageBaseType
{
    /// <summary>
    /// Implicit values 0 to 5; inserting a member shifts every later value.
    /// </summary>
    CMBT_System,               //系统消息
    CMBT_PrivateRecive,        //私人对话,自己收到的(包括系统发的, 系统需加前缀，然后保存到PrivateRecivedMessageNode)
    CMBT_PrivateSend,          //私人对话,自己发出的(包括系统发的, 系统需加前缀)
    CMBT_FightShare,           //战斗分享
    CMBT_Publish,              //发布时间
    CMBT_Faction,              //战盟发言类型

};

/// <summary>
/// 武将碎片合成类型
/// </summary>
public enum ChipComposeType
{
    /// <summary>
    /// Explicit 0 and 1; CCT_GeneralChip is the default.
    /// </summary>
    CCT_GeneralChip = 0,    //武将
    CCT_EquipChip = 1,      //装备
};

/// <summary>
/// Every constant has an explicit, unique number from 1 to 92 with no 0; add new ones with the next
/// number instead of renumbering.
/// </summary>
public enum ConstType
{
//////  INT ////////
    CT_RefineLevel=1,  //洗炼开放等级
    CT_MysticShopLevel=2,  //奇门开放等级

/////// ITEM INT ////////
    CT_PurpleExpTreasureBookTemplateId=3,  //紫色图鉴经验
    CT_BuleExpTreasureBookTemplateId=4, //蓝色图鉴经验
    CT_PurpleExpTreasureHorseTemplateId=5,  //紫色战马经验
    CT_BuleExpTreasureHorseTemplateId=6,  //蓝色战马经验

//////  INT_PAIR ////////
    CT_ArenaReward=7,   //竞技场真实玩家排行榜与奖励

//////  INT_LIST ////////
    CT_ArenaOpenLevel=8,  //竞技场开放等级

///// CULTIVAT //////
    CT_CultivationOpenLevel=9,  //历练开放等级
    CT_CultivationBigExpFightSpiritId =10,  //历练大量战魂作为升级游湖
    CT_CultivationNormalExpFightSpiritId=11, //中量
    CT_CultivationSmallExpFightSpiritId=12,  //小量
    CT_CultivationCond10=13,  //历练现间隔
    CT_CultivationCond50=14,  //历练长间隔
    CT_CultivationCallComuse=15,  //历练传唤一次花费

//// DUPLI_MAGIC /////
    CT_MagicWeaponDuplicateChallengeInitCount=16,  //法宝副本最少挑战次数
    CT_MagicWeaponDuplicateChallengeTimeAddCount=17,  //法宝副本每次恢复增加挑战次数
    CT_MagicWeaponDuplicateBossLevelChallengeCount=18,  //法宝副本boss挑战次数减少
    CT_MagicWeaponDuplicateOpenLevel=19,  //法宝副本开放等级
    CT_MagicWeaponDuplicateBuyPriceBase=20,  //法宝副本购买次数
    CT_MagicWeaponDuplicateRandPort=21,
    
    CT_SnatchTreasureOpenLevel=22,   // 夺宝玩法开放的等级
    CT_SnatchTreasureAvoidWarCost=23, // 夺宝规避兵燹消耗
    CT_SnatchTreasureDrop=24, //夺宝战斗结束掉落

/////// DAILY ////////
    CT_DailyQuestOpenLevel=25,  //日常任务开放等级

///// TOWER ///////
    CT_TowerOpenLevel=26,  //封魔塔开放等级
    CT_TowerFloorChallengeBuyMoney=27, //封魔塔每层挑战收费
    CT_TowerResetMoney=28, //封魔塔重置收费
    CT_TowerSweep=29,//封魔塔扫荡

///// FAMOUS /////
    CT_FamousOpenLevel=30,    //名将开放等级

/////// PVE /////
    CT_PveNoCdVipLevel=31,    //vip等级免除pve战斗cd时间   
    CT_RefreshGeneralPassMultiPlayVipLevel=32,   //pass10轮假通关刷新武将


/////// TOWER_MYSTIC /////
    CT_TowerMysticBuyMoney = 33, //封魔塔奇门挑战次数收费

///// WORD BOSS ///////
    CT_WorldBossOpenLevel=34,   //世界boss开放等级
    CT_WorldBossOpenTime=35, //世界boss开放时间
    CT_WorldBossAttackCDAndBuyGold=36, //世界boss攻击CD时间和购买票单价
    CT_WorldBossGoldInspire = 37,  //世界boss钻石鼓舞
    CT_WorldBossSilverInspireNeed =38,  //银币鼓舞消耗铜钱
    CT_WorldBossSilverInspireSucessPort = 39,  //鼓舞成功几率
    CT_WorldBossInspireMax =40,   //世界boss鼓舞最大次数
    CT_WorldBossFightReward=41,   //世界boss战斗结束伤害奖励与boss血量比例
    CT_WorldBossKillRewardItem=42,  //世界boss击杀boss奖励的物品
    CT_WorldBossAutoFightNeedVip=43,  //自动战斗所需VIP等级
    CT_WorldBossKillRewardResource=44,  //世界boss击杀资源
    CT_WorldBossUnKillReduceLevelDays=45,  //世界boss未击杀boss等级递减天数

////// PET /////
    CT_PetOpenLevel=46,  //宠物开放等级

///// REGISTER /////
    CT_RegisterOpenLevel=47, //入伍考核开放

///// CATA /////
    CT_CatastropheOpenLevel=48,  //天灾开放等级

///// GROW ////
    CT_GrowPlanNeedVipLevelAndGold=49,

/////// FACOTION /////
    CT_FactionLevel=50,  //战盟开放等级
    CT_FactionCreateNeedGold=51,   //战盟创建花费
    CT_FactionMaxViceLeader=52,  //战盟副盟主数目
    CT_FactionRespectOpenTime=53, //膜拜开启时间
    CT_FactionRespectCost=54,    //膜拜花费
    CT_FactionDuplicateOpenNeedHallLevel=55,//战盟副本开放战盟大厅等级
    CT_FactionDuplicateOpenTime=56,//战盟副本开放时间
    CT_FactionDuplicateBuyChallengeNeedGold=57,  //战盟副本挑战扣费
    CT_FactionDuplicateChallengeCount=58,    //战盟副本每天挑战次数

//////// ASTROLOGY /////
    CT_AstrologyOpenLevel=59,  //星宿开放等级
    CT_AstrologyDayCount=60, //星宿每天无条件刷新次数
    CT_AstrologyRefreshNeedGold=61, //星宿刷新需要钻石
    CT_AstrologyRefreshRewardNeedGold=62,  //星宿奖励刷新需要钻石
    CT_AstrologyFirstAndSecondActivityRewardStar=63,  //星宿一二级活跃度需要的奖励星数
    CT_AstrologyThirdAndForthActivityRewardStar=64,  //星宿三四级活跃度需要的奖励星数
    CT_AstrologyUpgradeRewardLevelNeedUserLevel=65, //星宿每6级提升一级命格币，需要的使用等级
    CT_AstrologyReceiveAllRewardNeedLevel=66,     //星宿可以一键领取所有奖励的等级


/////// LIMIT_GENERAL /////
    CT_LimitRefreshGeneralOpenLevel=67,   //首发武将开放等级

//////// 发布时间 //////
    CT_SystemPubilshRefreshGeneral=68,  //系统公告武将抽卡开启等级
    CT_SystemPubilshGeneralAdvancedAndTowerPass=69, //系统公告武将进阶&封魔塔通关
    CT_SystemPubilshComposeMagicWeaponAndEquip=70, //系统公告法宝 & 装备合成
    CT_SystemPubilshCatasTrophe=71,   //系统公告灾厄等级

//////////// 降妖副本活动 ////////
    CT_PetDuplicateChallengeBuyGold=72,  // 购买宠物副本挑战所需钻石
    CT_PetResetChallengeCountAndSweepNeedVipLevel=73, // 宠物副本挑战按钮所需VIP等级

////// PICK /////
    CT_RefreshGeneralFirstTenDrawDropGroup=74,  //首抽武将刷新的掉落组ID

////// COUPLE /////
    CT_CoupleOpenLevel=75, //双人竞技开放等级

////// FANS /////
    CT_FansRespectAndChargeRewardScore=76, //粉丝膜拜每次加分
    CT_FansFinishNeedScore = 77, //完成任务所需要的积分
    CT_FansScoreExchangeAndRewardItem = 78,  //积分兑换有价值的东西

    CT_ChatChangeColorVipLevel = 79, //聊天面版文档颜色改变vip等级

    CT_CatchMonsterDuplicateOpenLevel = 80,  //降妖副本座位开放等级
    CT_CatchMonsterBuyChallengeBaseAndAddGold = 81, //降妖购买挑战次数基础与递增钻石
    CT_CatchMonsterBuyChallengeMaxGold = 82,   //降妖购买挑战次数封顶钻石

    CT_ChatAndLeaveNeedLevel = 83,   //聊天与惊喜分享开放(离开面版包含在聊天里面）

    CT_ArenaAndSnatchJumpNeedVipLevel = 84,//竞技场 & 1折抢购折扣价VIP等级
    CT_OneKeyCatastropheNeedVipLevel = 85,//一键灾厄VIP等级限制

    CT_AwakeOpenLevel = 86,    //觉醒开放等级
    CT_AwakeShopRefreshConsume = 87,    //觉醒商店刷新消耗

    CT_ExploringOpenLevelAndTime = 88,    //探索玩法开放等级
    CT_ExploringSliverRateAndCGRate = 89, //探索清扫所需铜币倍率，CG救助倍率
    CT_ExploringFactionBuffRateAndTime = 90, //探索清扫加速Buff倍率与时间        
    CT_ExploringCGCostCashAndLimit = 91,//探索参救费用
    CT_ExploringRobCDAndSubTime = 92,      //探索掠夺等级CD与时间缩短
    CT_LearnSkillOpenLevel = 93,    //学习技能开放等级
    CT_SkillBookBreakOpenLevel = 94,    //技能书分解开放等级
   

};
