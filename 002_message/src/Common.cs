using UnityEngine;
using System;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.GZip;
using message;
using System.Text.RegularExpressions;

/// <summary>
/// Values start at 1, so default(CultivationLevelType), which is 0, matches no named level and can
/// act as "not set".
/// </summary>
public enum CultivationLevelType
{
    CT_CultivationLevel1 = 1,
    CT_CultivationLevel2 = 2,
    CT_CultivationLevel3 = 3,
    CT_CultivationLevel4 = 4,
    CT_CultivationLevel5 = 5,
}

/// <summary>
/// The values are explicit, 0 through 5. Keep them fixed when adding currencies, because reordering
/// would not renumber existing members.
/// </summary>
public enum CurrencyType
{
    /// <summary>
    /// 金币
    /// </summary>
    CT_Money = 0,
    /// <summary>
    /// 钻石
    /// </summary>
    CT_Diamond = 1,
    /// <summary>
    /// 历练值
    /// </summary>
    CT_SoulRade = 2,
    /// <summary>
    /// 荣誉
    /// </summary>
    CT_Honor = 3,
    /// <summary>
    /// 宗门贡献
    /// </summary>
    CT_FactionContribute = 4,
    /// <summary>
    /// 神魂
    /// </summary>
    CT_GodSoul = 5

}

/// <summary>
/// The members are implicit 0, 1, 2, so the declaration order is the value. Insert new states only
/// at the end.
/// </summary>
public enum DailyQuestRewardStatus
{
    DQRS_CanntRecive,
    DQRS_CanRecive,
    DQRS_Recived
}
public enum DailyQuestStatus
{
    DQS_Open,
    DQS_Finish,          
}
/// <summary>
/// Conditions are numbered 1 to 21 with no 0, so a zero or unknown number maps to no named
/// condition.
/// </summary>
public enum DayOpenServerQuestCondType{

    DOSQCT_PassPveNpc = 1,
    DOSQCT_ReachUserLevel = 2,
    DOSQCT_GetStarEquip = 3,
    DOSQCT_StrengthEquipLevel = 4,
    DOSQCT_OnQuaGeneral = 5,
    DOSQCT_ReachArenaRank = 6,
    DOSQCT_ComposeStarTreasure = 7,
    DOSQCT_MagicWeaponCatchBlame = 8,
    DOSQCT_PassCatastrope = 9,
    DOSQCT_StrengthTreasureLevel = 10,
    DOSQCT_GetStarTreasure = 11,
    DOSQCT_ReachMagicWeaponDuplicateRank = 12,
    DOSQCT_StrengthMagicWeaponLevel = 13,
    DOSQCT_GetStarFightSpirit = 14,
    DOSQCT_StrengthFightSpiritLevel = 15,
    DOSQCT_RefreshMysticShop = 16,
    DOSQCT_BuyMysticShop = 17,
    DOSQCT_PassMagicWeaponDuplicate = 18,
    DOSQCT_TowerHistoryMaxFloor = 19,
    DOSQCT_ReachFamousGeneralLevel = 20,
    DOSQCT_ReachPower = 21
}
/// <summary>
/// Numbering starts at 1, so 0 is not a valid open-server entry type.
/// </summary>
public enum DayOpenServerType
{
    DOST_Welfares = 1,
    DOST_Quest = 2,
    DOST_HalfCommodity =3
}
/// <summary>
/// Numbering starts at 1, and DOSWT_NoCond is 1, not 0.
/// </summary>
public enum DayOpenServerWelfareType{

    DOSWT_NoCond=1,
    DOSWT_BuyGold=2,
    DOSWT_ConsumeGold=3,
    DOSWT_ReachVipLevel=4
}
/// <summary>
/// The members are implicit 0, 1, 2, so a default value reads as DOS_CanRecive.
/// </summary>
public enum DayOpenStatus
{
    DOS_CanRecive,
    DOS_NotFinish,
    DOS_HasRecive
}
public enum DragContainerState { 
    normal,
    isDragging,
    returnToNormal
}
public enum DragState
{
    normal,
    drag
}
/// <summary>
/// normal, canAccept and canotAccept (0 to 2) are hint states. drag and tween (3 and 4) are drag
/// states. Insert new hint states before drag, or the two groups stop being contiguous.
/// </summary>
public enum DropState
{
    //提示状态
    normal,
    canAccept,
    canotAccept,
    //拖拽状态
    drag,
    tween,
}
public enum EquipCardInfoState
{
    EquipPriceInfoMuti_State,
    EquipPriceInfoSingle_State,
    EquipPriceInfo_SaleState,

    EquipCardInfoSingle_State,
    EquipCardInfo_DropState,
    EquipCompose_State,
}
/// <summary>
/// ET_Helmet through ET_Armor are 0 to 3, the same values as GEPT_Helmet through GEPT_Armor. A cast
/// between the two enums holds only while both keep this order.
/// </summary>
public enum EquipType
{
    ET_Helmet,
    ET_Necklace,
    ET_Weapon,
    ET_Armor
};

/// <summary>
/// EWT_Sum (3) stays last and equals the number of wash types before it.
/// </summary>
public enum EquipWashType
{
    EWT_Item,
    EWT_Sliver,
    EWT_Diamond,
    EWT_Sum
}

/// <summary>
/// The six icon members share values 0 to 5 with the first six ExploringCaveType members. A cast
/// between them holds only for those six.
/// </summary>
public enum ExploringCaveIconType{
		HillCaveIcon,
        MosterCaveIcon,
        GodCaveIcon,
        FiveBlessCaveIcon,
        ColorfulCaveIcon,
        TimeCaveIcon,
}
/// <summary>
/// HillCave1, MosterCave2 and GodCave3 (6 to 8) have no icon counterpart in ExploringCaveIconType,
/// so casting them gives an unnamed icon value.
/// </summary>
public enum ExploringCaveType{
    HillCave,
    MosterCave,
    GodCave,
    FiveBlessCave,
    ColorfulCave,
    TimeCave,
    HillCave1,
    MosterCave2,
    GodCave3,
}
public enum ExploringFightErrorType{
    none,
    limitTime,
    cannotGetSerInfo,
}
/// <summary>
/// none is 0. The explore results take 1 to 5 and the rob results take 6 to 9. Add to the end of a
/// group only by appending at the bottom, or the later values shift.
/// </summary>
public enum ExploringReportType
        {
            none,
            //我方探险成功
            selfGetWin,
            otherGetWin,
            selfGetFail,
            otherGetFail,
            overExploring,

            //抢遍后的报告
            selfRobWin,
            otherRobWin,
            selfRobFail,
            otherRobFail,
        }
/// <summary>
/// The colours are implicit 0 to 4 in rising order. Comparisons such as "at least Blue" depend on
/// this order.
/// </summary>
public enum ExploringType
{
    White,
    Green,
    Blue,
    Purple,
    Orange,
}
/// <summary>
/// Starts at 1, so 0 is no cost type.
/// </summary>
public enum FactionBuildCostType
{
    FBCT_Silver = 1,
    FBCT_Gold = 2,
}
/// <summary>
/// Starts at 1, so 0 is no building type.
/// </summary>
public enum FactionBuildType {
    FBT_Hall = 1,
    FBT_Shop = 2,
    FBT_Respect = 3,
    FBT_Virtual = 4,
}
/// <summary>
/// The values 1 to 5 equal the digit in each name, so the integer can be used directly as the level
/// gap.
/// </summary>
public enum FactionDuplicateLevelDiffType{
    FDLDT_1 = 1,
    FDLDT_2 = 2,
    FDLDT_3 = 3,
    FDLDT_4 = 4,
    FDLDT_5 = 5,
}
public enum FactionDuplicateRandInfoType{
    FDRIT_Score,
    FDRIT_Item,
}
public enum FactionDuplicateStatus
{
    FDS_Locked,
    FDS_UnLock,
    FDS_Passed,
}
/// <summary>
/// Starts at 1. The values are explicit so that reordering the lines does not renumber them.
/// </summary>
public enum FactionDynamicInfoType {
    FDIT_BuildFaction = 1,
    FDIT_AddMember = 2, 
    FDIT_LeaveFaction = 3,
    FDIT_KickMember = 4,
    FDIT_NewViceLeader= 5,
    FDIT_BuildUpgrade = 6,
    FDIT_NewLeader = 7,
}
/// <summary>
/// Leader is 1 and Normal is 3. default(FactionPosition), which is 0, is not a position.
/// </summary>
public enum FactionPosition {
    FP_Leader = 1,
    FP_ViceLeader = 2,
    FP_Normal = 3
}

/// <summary>
/// The values are explicit, 0 to 2.
/// </summary>
public enum FetterFinishCond {
    FFC_InWithGenerals = 0,
    FFC_WearEquip = 1,
    FFC_WearTreasure = 2
};

/// <summary>
/// FST_Exp is 0 and the bonus kinds follow as implicit 1 to 6. Append new kinds at the end to keep
/// stored values stable.
/// </summary>
public enum FightSpiritType {
    ///<summary>
    ///经验
    ///</summary>
    FST_Exp,
    
    /// <summary>
    /// 攻击加成
    /// </summary>
    FST_AttackAdd,
    /// <summary>
    /// 生命加成
    /// </summary>
    FST_HpAdd,
    /// <summary>
    /// 物防加成
    /// </summary>
    FST_PhyDefAdd,
    /// <summary>
    /// 法防加成
    /// </summary>
    FST_MagicDefAdd,
    /// <summary>
    /// 最终伤害加成
    /// </summary>
    FST_FinalDamageAdd,
    /// <summary>
    /// 最终减免伤害加成
    /// </summary>
    FST_FinalDamageAvoidAdd
};

public enum GameNoticeType
{
    GNT_Text = 1,
    GNT_Pic = 2
};
/// <summary>
/// InValid is -1 so that Entry stays 0 and the states run 0 to 5 in declaration order.
/// </summary>
public enum GameStateType
{
    //作为游戏的默认无效值
    InValid = -1,
    ///<summary>
    //入口
    ///</summary>
    Entry,

    ///<summary>
    //游戏大厅
    ///</summary>
    Lobby,

    ///<summary>
    ///装载游戏
    ///</summary>
    Loading,

    ///<summary>
    ///战斗过程
    ///</summary>
    Match,
    ///<summary>
    /// 总结界面
    ///</summary>
    Summary,

    ///<summary>
    //战斗模拟器状态
    ///</summary>
    BattleSimulator
};

/// <summary>
/// none is -1 and lobbyMain is 0. The unpinned members count up by one from the previous value.
/// </summary>
public enum GameViewTag
{
    none = -1,
     //下面是游戏的界面枚举值 在创建窗口的时候需要用到
    lobbyMain = 0,
    bag,
    bagCardInfo,
    formation,
    generalNormalInfo,
    selectGeneral,
    pveScene,
    pveStation,
    pveSelection,
    pveRewardBox,
    pveMultResult,
    pveMultResultInfo,
    containerConfirmBox,
    loading,
    battle,
    battleSummaryWin,
    battleSummaryFailed,
    messageTip,

    equipBag,
    equipCardInfo,
    equipReforce,

    lobbyUserInfo,

    lobbyMenu,

    saleGeneral,
    selectByStar,
    saleGeneralEquip,
    selectEquip,

    propItemBag,
    salePropItem,
    propItemShop,
    propUseConfirm,
    propBuyConfirm,
    propInfo,
    treasureReward,
    propNormalUseConfirm,

    generalReforce,
    generalAdvence,
    selectGeneralExp,
    generalAdvenceResult,

    treasureOperate,
    fightSpiritReforce,
    fightSpiritBag,
    treasureFetter,
    treasureInfo,
    fightSpiritInfo,
    selectTreasureExp,
    selectFightSpirit,

    magicWeaponReforce,
    magicWeaponInfo,

    disaster,
    generalFallInfo,
    equipFallInfo,
    disasterOtherReward,

    famousGeneralOperate,
    famousGeneralAchieve,
    famousGeneralDictionary,

    energyConfirmBox,
    levelUp,
    partner,

    mysteryShop,

    login,
    ActivityPVE,
    MoneyTreeInfo,
    MoneyTreeSummary,


    smeltingFurnace,
    selectMaterial,

    cardMap,
    rule,
    ArenaRanking,

    arena,

    ArenaReport,

    honorShop,

    actBattleSummaryWin,
    playerInfo,

    arenaNormalWin,
    arenaNormalFailed,
    battlePause,

    arenaReplayResult,

    CallGods,
    ///<summary>
    ///NormalResult窗口
    ///</summary>
    CallGodsResult,

    SpiritualityResult,
    SpiritualityGainPreview,
    spirituality,
    weaponCarbon,
    magicWeaponWinUI,
    weaponCarbonInfo,
    magicWeaponRanking,

    serverBuff,

    treasureCarbon,
    treasureCarbonReport,
    treasureCarbonWin,


    /// <summary>
    /// Pinned to 92. If members were added above this line so that the implicit count reached 92,
    /// C# would give two tags the same value without any error.
    /// </summary>
    treasureCarbonSnatch = 92,

    treasureCarbonRefuse,
    treasurePieceInfo,
    contiunuousSnatchResult,

    compoundTreasure,
    buySingleItem,

    treasureReplayResult,
    treasureCarbonFaile,
    treasureRefineSuccess,

    petBag,
    salePetBag,
    petNest,
    petInfo,
    petSkill,
    petAdvence,
    petAdvenceResult,

    petAdvenceMap,

    magicWeapoList,
    selectMagicWeapon,
    petMood,

    dropReward,
    lobbyEntrance,

    registerReward,
    awardCenter,

    gameBusy,
    gameCanotLoadConfirm,
    gameGuide,
    /// <summary>
    /// Pinned to 120. The same duplicate-value risk applies to members inserted between
    /// treasureCarbonSnatch and here.
    /// </summary>
    logInSelectServer = 120,
    logInServerList,

    logInCreatePlayer,
    ChooseAvatarCutscene,
    pveCustoms,
    spine,
    dailyQuest,
    download,
    dailyMsgBox,
    mail,
    tower,
    towerRanking,
    towerBoxAward,
    towerMysticFloor,
    towerSweepFloor,
    leaveMessage,
    skyTreasureReward,
    onlineAwards,
    refreshGeneralPreview,
    refreshGeneralResult,
    refreshGeneralResultEffect,
    refreshGeneralMultResult,
    refreshGeneralSelect,
    refreshGeneral,
    damageStats,
    gameAnnouncement,
    matchStory,
    chat,
    activateAccount,
    chatReplay,
    towerMysticFloorWin,
    towerMysticFloorFailed,
    towerNormalFloorPass,
    towerNormalFloorFailed,
    boss,
    bossAward,
    bossRank,
    bossAwardPreview,
    bossBattleSum,
    gameExit,
    gameSetting,
    propGiftBox,
    pveSceneSpine,
    openServerCarnival,
    generalPreview,

    friend,
    friendMenu,
    friendSearchPlayer,
    friendChallengeSure,
    friendChallengeResult,

    vipBox,
    vipBoxBuy,

    factionVisitAwards,
    factionEventLog,
    factionVisit,
    factionShop,
    factionHall,
    factionMenu,
    factionRank,
    factionMain,
    factionInfoEditor,
    factionSearch,
    factionList,
    factionNote,

    charge,
    vip,
    factionPve,
    factionPveLevels,
    factionPveReward,
    factionPveRank,
    factionPveSum,
    factionPveRandomEvent,
    factionPropBuyConfirm,
    astrology,
    astrologyReward,

    chatDialog,
    limitRGRewardPreview,
    limitRefreshGeneralRank,

    limitRefreshGeneral,

    activityMainMenu,
    eatPeach,
    pveRank,
    loadRewards,
    payRewards,
    costRewards,
    taskRewards,
    activityLevelGift,
    limitRefreshGeneralSelect,
    limitrefreshGeneralResult,
    limitrefreshGeneralMultResult,
    grownPlan,
    mailInfor,
    limitActivity,
    seasonCard,
    petPve,
    petPveSweep,
    petPveSummary,

    coupleTrain,
    catchMonster,
    theBestRecord,
    fansActivity,
    catchMonsterWin,
    chargeSeasonCardDialog,
    chargeMonthCardDialog,
    payOnceRewards,
    checkMagWeaponInfo,
    cardAwake,
    cardAwakeBag,
    cardAwakeAdvence,
    cardAwakeEquipDetail,
    awakeShop,
    logInSelectServerYYB,
    treasureFallInfo,
    magicWeaponFallInfo,
    changeName,
    awakeEquipDecompose,
    awakeEquipCompose,
    limitShop,
    chargeAddMonthCardDialog,
    allPeopleRewards,
    fansCorps,
    petChangeSkill,
    petChangeHero,
    petWashAttri,
    petWashAttriUpLimit,

    exploring,
    exploringCave,
    exploringRobeReward,
    exploringFightResult,
    exploringReport,
    activityTotalRechargeDays,
    /// <summary>
    /// The implicit members after logInSelectServer keep counting from 121. They must stay below
    /// 1001, or one of them would share a value with bagLogic.
    /// </summary>
    selectLanguage,
    skillBookBreak,
    //下面是界面逻辑模块枚举
    bagLogic = 1001,
    cardLogic = 1002,
    shopLogic = 1003,
    testUI = 10001
}



/// <summary>
/// Starts at 1, so 0 is not an assist type.
/// </summary>
public enum GeneralAssistType
{
    GAT_Normal = 1,
    GAT_Monster = 2,
}




public enum GeneralNormalInfoState
{
    general,
    unHaveGeneral,
    chips,
    unHaveChips,
    inceptGeneral,
    cardMapInfo,
}
public enum GeneralPositionType
{
    GPT_Front,
    GPT_Mid,
    GPT_Back
}

public enum GeneralsAddExpType
{
    /// <summary>
    /// 武将卡类型
    /// </summary>
    GAET_Card,
    /// <summary>
    /// 武将卡碎片类型
    /// </summary>
    GAET_Soul
};
/// <summary>
/// GET_Invalid is -1 so that GET_AddHp is 0. All real effects are contiguous from 0, so GET_Count
/// (the last member) equals their number.
/// </summary>
public enum GeneralsEffectType
{
    GET_Invalid = -1,
    GET_AddHp = 0,
    /// <summary>
    /// 增加攻击力
    /// </summary>
    GET_AddAttack,
    /// <summary>
    /// 增加物防
    /// </summary>
    GET_AddPhyDef,
    /// <summary>
    /// 增加法防
    /// </summary>
    GET_AddMagicDef,
    /// <summary>
    /// 增加暴击
    /// </summary>
    GET_AddCrit,
    /// <summary>
    /// 增加免暴
    /// </summary>
    GET_AddAvoidCrit,
    /// <summary>
    /// 增加格挡
    /// </summary>
    GET_AddParry,
    /// <summary>
    /// 增加免闪
    /// </summary>
    GET_AddMiss,
    /// <summary>
    /// 增加伤害提升
    /// </summary>
    GET_AddFinalDamage,
    /// <summary>
    /// 增加伤害减免
    /// </summary>
    GET_AddAvoidFinalDamage,
    /// <summary>
    /// 武将生命百分比加成
    /// </summary>
    GET_AddHpPercent,
    /// <summary>
    /// 武将攻击百分比加成
    /// </summary>
    GET_AddAttackPercent,
    /// <summary>
    /// 武将物防百分比加成
    /// </summary>
    GET_AddPhyDefPercent,
    /// <summary>
    /// 武将法防百分比加成
    /// </summary>
    GET_AddMagicDefPercent,
    /// <summary>
    /// 武将法术加成
    /// </summary>
    GET_AddMagicValue,
    /// <summary>
    /// The four per-race members follow the GeneralsRace order (Monster, God, Buddha, Neutral).
    /// GET_AddMonsterAddDamage + (int)race lands on the matching member. For example, God is 1, and
    /// 15 + 1 = 16, which is GET_AddGodAddDamage.
    /// </summary>
    GET_AddMonsterAddDamage,
    GET_AddGodAddDamage,
    GET_AddBuddhaAddDamage,
    GET_AddNeutralAddDamage,
    /// <summary>
    /// The reduce-damage group follows the same race order, from 19 (Monster) to 22 (Neutral).
    /// </summary>
    GET_AddMonsterReduceDamage,
    GET_AddGodReduceDamage,
    GET_AddBuddhaReduceDamage,
    GET_AddNeutralReduceDamage,
    GET_AddPhyAddDamage,
    GET_AddMagicAddDamage,
    GET_AddPhyReduceDamage,
    GET_AddMagicReduceDamage,
    GET_AddAddDamage,
    GET_AddReduceDamage,
    GET_AddDefPercent,
    GET_AddCaptain,
    GET_AddForce,
    GET_AddMagic,
    GET_AddHit,
    GET_AddRoundHp,
    GET_KillAddHp,
    GET_HpAddDamage,
    GET_HpReduceDamage,
    GET_LowHpAddDamage,
    GET_HighHpAddDamage,
    GET_LowHpReduceDamage,
    GET_HighHpReduceDamage,
    GET_UseSkillAddBuff,
    GET_FightAddBuff,
    GET_DamageToHp,
    GET_BeAttackLowHpAddDamage,
    GET_OnDeadDamage,
    GET_OnDeadAddHp,
    /// <summary>
    /// GET_Count must stay last. An effect appended after it would fall outside the counted range.
    /// </summary>
    GET_Count
};

/// <summary>
/// GEPT_None is -1. The real slots run from 0 (Helmet) to 16 (FightSpirit8), and GEPT_Count is 17.
/// </summary>
public enum GeneralsEquipPosType
{
    GEPT_None = -1,
    GEPT_Helmet,
    GEPT_Necklace,
    GEPT_Weapon,
    GEPT_Armor,
    GEPT_Book,
    GEPT_Horse,
    GEPT_MagicWeapon_God,
    GEPT_MagicWeapon_Buddha,
    GEPT_MagicWeapon_Monster,
    /// <summary>
    /// The eight fight spirit slots are contiguous, 9 to 16, so slot n is GEPT_FightSpirit1 + (n -
    /// 1). For example, slot 3 is 9 + 2 = 11.
    /// </summary>
    GEPT_FightSpirit1,
    GEPT_FightSpirit2,
    GEPT_FightSpirit3,
    GEPT_FightSpirit4,
    GEPT_FightSpirit5,
    GEPT_FightSpirit6,
    GEPT_FightSpirit7,
    GEPT_FightSpirit8,
    GEPT_Count,
    /// <summary>
    /// GEPT_PET is pinned at 999, beyond GEPT_Count. A loop from 0 to GEPT_Count never reaches it.
    /// </summary>
    GEPT_PET = 999
};

/// <summary>
/// Races are implicit 0 to 3. The per-race damage members in GeneralsEffectType rely on this order.
/// </summary>
public enum GeneralsRace
{
    /// <summary>
    /// 魔族
    /// </summary>
    GR_Monster,
    /// <summary>
    ///仙族
    /// </summary>
    GR_God,
    /// <summary>
    /// 佛族
    /// </summary>
    GR_Buddha,
    /// <summary>
    /// 中立
    /// </summary>
    GR_Neutral
};

public enum GeneralsSex
{
    /// <summary>
    /// 男性
    /// </summary>
    GS_Male,
    /// <summary>
    /// 女性
    /// </summary>
    GS_Female,
    /// <summary>
    /// 成对的宠物
    /// </summary>
    GS_Mix
}

public enum GeneralsType
{
    GT_Main,
    GT_Normal,
    GT_NormalAssist,
    GT_MonsterAssist,
    GT_CoupleNormal,
    CT_CoupleIdol
};


public enum GetOrNot
{
    canNotGet,
    canGet,
    haveGet,
}

public enum GooglePlayAchieveType
{
    GPAT_Level,
    GPAT_Power,
    GPAT_Charge,
    GPAT_Silver,
    GPAT_InMatch
}

/// <summary>
/// Maps a card to an integer index. The meaning of the index is decided by whoever supplies the
/// delegate.
/// </summary>
public delegate int GetGeneralIndex(GeneralsCard cd);


/// <summary>
/// none is -1 and randenggufotu takes 0 implicitly. The next two are pinned at 2 and 3, so 1 has no
/// name.
/// </summary>
public enum GuideDialogueNpc
{
    none = -1,
    randenggufotu,
    sunwukong = 2,
    nanzhujue = 3,
}

public enum GuideMaskDialogueType
{
    left,
    right
};
/// <summary>
/// The values are explicit, 0 to 8, so guide events keep their numbers when lines are moved.
/// </summary>
public enum GuideNotifyEventType
{
    magicCanClick = 0,
    battleEnd = 1,
    roundThreeShowMagic = 2,
    roundThreeTwiceMagic = 3,
    backToPveStation = 4,
    fightPetCanClick = 5,
    enterToLobby = 6,
    generalGetAniComplete = 7,
    completeStationAnicomplete = 8,

};

public enum GuideAnchorSide
{
    left,
    right,
    center,
}

/// <summary>
/// Receives the stage id, the round number and whether the call comes before reinforcements arrive.
/// onGuideFinished is passed in so the handler can signal when its guide step has ended.
/// </summary>
public delegate void GuideOnRoundStart(int matchStageId, int round, bool beforeReinforce, System.Action onGuideFinished);

/// <summary>
/// Explicit values from 0 to 13. none (0) is the default and means no handler.
/// </summary>
public enum GuideStepHandlerFuncType
{
    none = 0,
    moveStage = 1,//去关卡界面 
    movePveScene = 2,
    pauseBattle = 3,
    resumeBattle = 4,
    waitToNextShowMagicWeapon = 5,
    formationSelectAllIndex = 6,
    forceOpenBottomMenu = 7,
    returnToLobby = 8,
    returnToScene = 9,
    goToAdvenceAvatar = 10,
    forceOpenRightMenu = 11,
    forceSortGeneral = 12,
    reShowActivityIcon = 13,
};


public enum GuideStepType
{
    dialogue = 0,
    maskToClick = 1,
}
public enum GuideType
{
    gameGuide = 0,
    gameNewFun = 1,
}
/// <summary>
/// Each Send...Request method here has a callback property with a matching feature name. That
/// property should be assigned before the request goes out.
/// </summary>
public interface IActivityDuplicate
{
    int GetActivityDuplicateOpenLevel();
    System.Collections.Generic.List<ActivityDuplicate> mActivityDuplicateList { get; }
    System.Collections.Generic.List<MoneySpinnerDamageReward> mMoneySpinner { get; }
    int GetCanBuyActivityDuplicateChallengeCount(ActivityDupliacteType t);
    void SendQueryActivityDuplicateRequest();

    void SendBuyChallengeCountRequest(ActivityDupliacteType t);

    void SendStartChallengeRequest(ActivityDupliacteType t, int item_id);

    /// <summary>
    /// Carries the damage dealt and the match result along with the level, so the finish report
    /// holds the full outcome of the challenge.
    /// </summary>
    void SendFinishChallengeRequest(ActivityDupliacteType t, int item_id, int level_id, int damage, message.Match_Result result);

    void SendGetMoneyTreeRequest(int item_id);

    OnQueryActivityDuplicateCB mOnQueryActivityDuplicateCB { get; set; }


    OnBuyChallengeCB mOnBuyChallengeCB { get; set; }
    OnStartActivityDuplicateCB mOnStartActivityDuplicateCB { get; set; }
    OnFinishActivityDuplicateCB mOnFinishActivityDuplicateCB { get; set; }

    OnGetMoneyTree mOnGetMoneyTree { get; set; }
}
/// <summary>
/// SetAllPeopleInfo takes the list of already-taken rewards. mHasCanRevicedReward is settable so
/// that callers can clear the flag.
/// </summary>
public interface IAllPeopleWelfare
{
    void SetAllPeopleInfo(List<int> takes);
    List<AllPeopleWelfare> mAllPeopleWelfares { get; }
    int mTotalBuyCount { get; }
    bool mHasCanRevicedReward { get; set; }
    void SendQueryAllPeopleWelfareRequest();
    OnQueryAllPeopleWelfareCb mOnQueryAllPeopleWelfareCb { get; set; }
    void SendTakeRewardRequest(int count);
    OnTakeAllPeopLeWelfareRewardCb mOnTakeAllPeopLeWelfareRewardCb { get; set; }
}

public interface IAmazingActivity
{
    bool mCanReciveChicken { get; set; }
    int mLastEatChickenTime { get; set; }
    void SendEatChickenRequest();
    OnEatChickenCB mOnEatChickenCB { get; set; }
    List<LevelReward> mLevelRewards { get; }
    void CheckLevelRewardStatus();
    bool mCanReciveLevelReward { get; }
    void InitLevelRewardInfo(List<int> take_rewards);
    void SendTakeLevelRewardRequest(int lev);
    OnTakeLevelRewardCB mOnTakeLevelRewardCB { get; set; }
    /// <summary>
    /// The grow plan state comes in two parts: whether the plan has been opened, and which levels
    /// have been taken.
    /// </summary>
    void InitVipGrowPlan(bool hasOpen, List<int> take_rewards);
    bool mGrowPlanHasOpen { get; }
    bool mCanReciveGrowPlanReward { get; }
    int GetGrowPlanOpenNeedVipLevel();
    int GetGrowPlanOpenNeedGold();
    int GetGrowPlanRewardGold();
    List<VipGrowPlan> mGrowPlans { get; }
    void SendBuyGrowPlanRequest();
    OnBuyGrowPlanCb mOnBuyGrowPlanCb { get; set; }
    void SendTakeGrowPlanRequest(int lev);
    OnTakeGrowPlanCb mOnTakeGrowPlanCb { get; set; }
}
/// <summary>
/// mDoubleBeginTime and mDoubleEndTime are a settable pair, so both should be updated together.
/// </summary>
public interface IArena
{
    bool mLobbyShow { get; set; }

    int mDoubleBeginTime { get; set; }
    int mDoubleEndTime { get; set; }

    List<ArenaUserPreShowInfo> mArenaRankMatchOppsList { get; }
    List<ArenaFirstRankRewardTemplate> mFirstRewards { get; }
    ArenaRobotTemplate GetArenaRobotTemplate(int id);
    int GetJumpNeedVipLevel();
    int GetArenaOpenLevel();
    int mRank { get; }
    int mHighestRank { get; }
    List<ArenaLogInfo> mArenaLogInfo { get; }
    ArenaRankReward GetArenaReward(int rank);
    PvpTargetUserInfo CreateSelfPlayer( );
    ArenaUserPreShowInfo CreateSelfArenaUserPreShowInfo();
    PvpTargetUserInfo CreateOtherPlayer(message.Common_PvpUserInfo t);

    void GeneratePvpTargetAwayMatchPlayerInfo(PvpTargetUserInfo info, MatchStateParam param);
    void PlayReplay();
    void SendQueryArenaMatchInfoRequest();
    void SendStartArenaChallengeRequest(ArenaUserPreShowInfo opp);
    /// <summary>
    /// Besides the opponent id and the match result, the finish request carries the recorded replay
    /// as raw bytes.
    /// </summary>
    void SendFinishArenaChallengeRequest(long oppId, message.Match_Result result,byte[] replay);
    void SendQueryArenaRankRequest();
    void SendQueryArenaLuckyRankRequest();
    void SendQueryArenaLogRequest();
    void SendStartPlayReplay(long replay_id);
    void SendQueryUserDetialInfoRequest(long user_id);
    OnQueryArenaMatchInfoCb mOnQueryArenaMatchInfoCb { get; set; }
    OnStartArenaChallengeCB mOnStartArenaChallengeCB { get; set; }
    OnFinishArenaChallengeCB mOnFinishArenaChallengeCB { get; set; }
    OnQueryArenaRankCB mOnQueryArenaRankCB { get; set; }
    OnQueryArenaLuckyRankCB mOnQueryArenaLuckyRankCB { get; set; }
    OnQueryArenaLogCB mOnQueryArenaLogCB { get; set; }
    OnReplayEndCB mOnReplayEndCB { get; set; }
    OnQueryUserDetialInfoCB mOnQueryUserDetialInfoCB { get; set; }
}
public interface IAstrology
{
    bool IsOpen();
    int GetOpenLevel();
    int GetOneDayCallCount();
    int GetGoldRefreshNeedGold();
    int GetRefreshRewardNeedGold();
    int GetActivityAstrologyRewardStar();
    int GetCurUpgradeRewardLevelNeedLevel();
    int GetOneKeyTakeRewardNeedLevel();
    List<TargetAstrology> mTargetAstrologys { get; }
    List<SelectAstrology> mSelectAstrologys { get; }
    List<AstrologyStarReward> mAstrologyStarRewards { get; }
    int mStarCount { get; }
    int mRemainCallCount { get; }
    int mRemainRefreshCount { get; }
    int mRemainGoldRefreshRewardCount { get; }
    int mCurRewardLevel { get; }

    void SendQueryAstrologyInfoRequest();
    OnQueryAstrologyInfoCb mOnQueryAstrologyInfoCb { get; set; }

    void SendCallAstrologyRequest();

    OnCallAstrologyCb mOnCallAstrologyCb { get; set; }

    void SendRefreshAstrologyRequest(int item_id);
    OnRefreshAstrologyCb mOnRefreshAstrologyCb { get; set; }

    void SendActivityAstrologyRequest(int astrology_id);
    OnActivityAstrologyCb mOnActivityAstrologyCb { get; set; }
    void SendTakeAstrologyRewardRequest(int star_count);
    OnTakeAstrologyRewardCb mOnTakeAstrologyRewardCb { get; set; }

    void SendRefreshAstrologyRewardRequest();
    OnRefreshAstrologyRewardCb mOnRefreshAstrologyRewardCb { get; set; }

    void SendUpgradeAstrologyRewardLevelRequest();
    OnUpgradeAstrologyRewardLevelCb mOnUpgradeAstrologyRewardLevelCb { get; set; }
}
/// <summary>
/// mStatus is the only settable member, so an entry's status can change while its type, id and
/// description stay fixed.
/// </summary>
public interface IBaseDayOpenServerInfo
{
    DayOpenServerType mType { get; }
    DayOpenStatus mStatus { get; set; }
    int mId { get; }
    string mDesc { get; }
}
/// <summary>
/// Every member is read-only except mIsNew, which callers set to clear or mark the new flag.
/// </summary>
public interface ICard
{
    int mId
    {
        get;
    }
    string mName
    {
        get;
    }
    int mStar
    {
        get;
    }
    int mLevel
    {
        get;
    }
    int mExp
    {
        get;
    }
    int GetMaxLevel();
    int GetLimitLevel();
    int GetLevelUpgradeExp();

    /// <summary>
    /// 品质
    /// </summary>
    int mQua { get; }
    //武将可以出售
    bool mCanSell { get; }
    //出售价格
    int mSellingPrice { get; }

    //头像图标
    string mHead
    {
        get;
    }
    //判断卡的类型，是否是新获得的试用的？
    bool mIsNew
    {
        get;
        set;
    }
    int GetPower();
    string mPreHead { get; }
    //检测是不是高品质
    bool IsHighQua { get; }
    //获取先把类型
    CardType mCardType { get; }
}
public interface ICardView
{
    List<CardViewGeneral> mGeneralsViewList { get; }
    List<CardViewEquip> mEquipViewList { get; }
    List<CardViewTreasure> mTreasureViewList { get; }
    List<CardViewMagicWeapon> mMagicWeaponViewList { get; }
    void SendQueryCardViewRequest();
    OnQueryCardViewCb mOnQueryCardViewCb { get; set; }
}
/// <summary>
/// GetNextSpecialRewardCatastrophe returns an entry and also reports a count through its out
/// parameter. Callers have to read both.
/// </summary>
public interface ICatastrophe
{
    int GetOpenLevel();
    int GetOneKeyNeedVipLevel();
    void InitCatastropheInfo(int curPassCatastrophe);
    void InitMainGeneralsCatastropheAttr(GeneralsCard card);
    Catastrophe GetCatastropheById(int catastrophe_id);
    List<Catastrophe> mCatastropheList { get; }
    List<CatastropheTemplate> mCatastropheTemplate { get; }
    /// <summary>
    /// effectShowAttr defaults to true. Pass false to apply the effect without the
    /// attribute-display handling.
    /// </summary>
    void AddCatastropheEffect(GeneralsCard card, CatastropheTemplate t, bool addFatter, bool effectShowAttr = true);
    List<AttrShowAddValue> mHasAddAttr { get; }
    Catastrophe GetNextSpecialRewardCatastrophe(out int count);
    void SendFinishCatastropheRequest(int catastrophe_id);
    OnFinishCatastropheCb mOnFinishCatastropheUICb { get; set; }
    void SendOneKeyCatastropheRequest();
    OnOneKeyCatastrophe mOnOneKeyCatastropheCb { get; set; }
}
