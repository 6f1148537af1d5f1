/*
 * Gathers the shared enums and the callback delegate types that the module interfaces refer to,
 * with no logic of its own. The enums name item kinds, match kinds, mail kinds, activity kinds and
 * the states of magic-weapon duplicates and their levels. Most of them number their members from
 * zero, but MailType and LimitRefreshType start at one. The delegates fix the exact argument list
 * a result callback must have, and most lead with an int result or error code, so any method
 * assigned to one must match that list in order and type.
 */
using System.Collections.Generic;

/// <summary>
/// Values are explicit and run without gaps from 0 to 33, so each stored integer in that range maps
/// back to one member. An out-of-range integer still casts to ItemType without error but matches no
/// named member.
/// </summary>
public enum ItemType
{
    IT_GeneralsChip = 0,
    IT_EquipChip = 1,
    IT_Wash = 2,
    IT_AdvancedStone = 3,
    IT_TreasureBox = 4,
    IT_TreasureBoxKey = 5,
    IT_AddMoney = 6,
    IT_AddEnergy = 7,
    IT_AddEndurance = 8,
    IT_TreasureEssence = 9,
    IT_FamousGeneralReward = 10,
    IT_RefreshMoneySpinner = 11,
    IT_RefreshMysticShop = 12,
    IT_Dragon = 13,
    IT_MagicWeaponChip = 14,
    IT_TreasureChip = 15,
    IT_AvoidWar = 16,
    IT_PetMood = 17,
    IT_PetCommon = 18,
    IT_PetAdvancedStone = 19,
    IT_MagicWeaponChipCommon = 20,
    IT_RefreshGeneral = 21,
    IT_RandRewardBox = 22,
    IT_SelectRewardBox = 23,
    IT_AstrologyCall = 24,
    IT_CoupleTransfer = 25,
    IT_CoupleTrain = 26,
    IT_AwakeStone = 27,
    IT_AwakeRefreshStone = 28,
    IT_ChangeName = 29,
    IT_PetChangeSkillItem = 30,
    IT_PetWashItem = 31,
    IT_IllExterminate = 32,
    IT_SkillBookBreak = 33
}

/// <summary>
/// The numbering differs from ItemType: the treasure box is 0 here but 4 there, and its key is 1
/// here but 5 there. The two enums therefore cannot be converted into each other by a cast.
/// </summary>
public enum ItemUseType
{
    IUT_TreasureBox = 0,
    IUT_TreasureBoxKey = 1,
    IUT_AddResource = 2,
    IUT_NoUse = 3,
    IUT_SelectRewardBox = 4,
}


/// <summary>
/// Chinese_Simplified is the zero member, so it is what default(LanguageType) and any unset field
/// of this type hold.
/// </summary>
public enum LanguageType
{
    Chinese_Simplified = 0,
    Chinese_Traditional = 1,
    Korean = 2,
    Vietnamese = 3,
    Thai = 4,
    English = 5,
}

/// <summary>
/// Only the first member has an explicit value, so the rest count up from it. MT_ReplayArenaLog is
/// 8, MT_WorldBoss is 18 and MT_ExploringPVPReportReplay is 27. Inserting a member anywhere but the
/// end shifts every value after it.
/// </summary>
public enum MatchType { 
    MT_NormalPve =0,
    MT_MoneySpinner,
    MT_ExpPanda,
    MT_ExpTreasure,
    MT_Arena,
    MT_MagicWeaponDuplicate,
    MT_SnatchTreasure_User,
    MT_SnatchTreasure_Npc,
    MT_ReplayArenaLog,
    MT_ReplayArenaChallenge,
    MT_ReplaySnatchTreasureLog,
    MT_ReplaySnatchTreasureNpcChallenge,
    MT_ReplaySnatchTreasureUserChallenge,
    MT_BattleSimulator,
    MT_GuideShow,
    MT_ReplayShare,
    MT_TowerNormal,
    MT_TowerMystic,
    MT_WorldBoss,
    MT_FriendChallenge,
    MT_FactionDuplicate,
    MT_PetDuplicate,
    MT_CatchMonsterDuplicate,
    MT_ExploringPVP,
    MT_ExploringPVE,
    MT_ExploringPVPReply,
    MT_ExploringPVEReply,
    MT_ExploringPVPReportReplay
}

/// <summary>
/// Values start at 1, so default(MailType), which is 0, is not a named member, and an unset field
/// of this type holds that unnamed 0.
/// </summary>
public enum MailType
{
    MT_TYPE_APPLICATION = 1,
    MT__TYPE_RESPONSE   = 2,
    MT__TYPE_MESSAGE  = 3,
    MT__TYPE_MESSAGE_RESPONSE = 4,
    MT__TYPE_PVP = 5,
    MT__TYPE_CONTEST = 6,
    MT__TYPE_GMT = 7,
    MT__TYPE_GUILD = 8,
    MT__TYPE_USERNAME = 9
}

/// <summary>
/// MRT_ also prefixes the members of MysticRefreshType, but the two are separate types, and a value
/// of one needs a cast to become the other.
/// </summary>
public enum MatchResultType
{
    MRT_HomeWin = 0,
    MRT_AwayWin,
    MRT_TimeOut
}

/// <summary>
/// The first four members describe the home side and the next four the away side in the same order,
/// so each away member is its home counterpart plus 4. For example, MLCT_HomeTotalPhyDamage is 1
/// and MLCT_AwayTotalPhyDamage is 5. MLCT_Count is 8, the number of members above it, and a member
/// added after it would not be counted in that value.
/// </summary>
public enum MatchLogicConfusedType
{
    MLCT_HomeTotalDamage = 0,
    MLCT_HomeTotalPhyDamage,
    MLCT_HomeTotalMagicDamage,
    MLCT_HomeDeadPlayerCount,
    MLCT_AwayTotalDamage,
    MLCT_AwayTotalPhyDamage,
    MLCT_AwayTotalMagicDamage,
    MLCT_AwayDeadPlayerCount,
    MLCT_Count,
}

public enum MagicWeaponDuplicateStatus
{
    MWDS_Locked = 0,
    MWDS_Open,
    MWDS_Passed,
}

/// <summary>
/// Like MailType this starts at 1, so 0 is not a named member.
/// </summary>
public enum LimitRefreshType
{
    LRT_Free = 1,
    LRT_GoldAndScore = 2,
    LRT_Multi = 3,
}

/// <summary>
/// Member names mix lower and upper initial letters, so a lookup by name such as Enum.Parse without
/// ignoreCase must match that casing exactly.
/// </summary>
public enum LobbyActivityType
{
    onLineReward = 0,
    pay = 1,
    openServer = 2,
    fansActivity = 3,
    sign = 4,
    limitRefreshGeneral = 5,
    limitShop = 6,
    payReward = 7,
    onePayReward = 8,
    costReward = 9,
    taskReward = 10,
    LoadReward = 11,
    arenaDouble = 12,
    magicWeaponDouble = 13,
    totalRechargeDays = 14,
}

public enum LevelRewardStatus
{
    LRS_CanntRecive = 0,
    LRS_CanRecive = 1,
    LRS_Recived = 2
}

public enum MysticRefreshType
{
    MRT_Free = 0,
    MRT_Item,
    MRT_Diamond,
}


public enum MagicWeaponDuplicateType
{
    MWDT_Normal = 0,
    MWDT_Rand_Day,
    MWDT_Rand_Night,
}

public enum MagicWeaponInfoState
{
    NormalInfo_State = 0,
    DropInfo_State = 1,
}


public enum MagicMagicWeaponDuplicateLevelType
{
    MWWDLT_Normal = 0,
    MWWDLT_Boss,
}
public enum MagicWeaponDuplicateLevelStatus
{
    MWDLS_Locked = 0,
    MWDLS_Open,
    MWDLS_Pass,
}
/// <summary>
/// The MWDLT_ prefix is also used by MagicWeaponDuplicateLockType, where MWDLT_UserLevel is
/// likewise 0. Members are written with their enum name, so the names never clash, but their
/// integer values overlap.
/// </summary>
public enum MagicWeaponDuplicateLevelTargetType
{
    MWDLT_Win = 0,
    MWDLT_DeadLess,
    MWDLT_TotalDamage,
    MWDLT_FightTimeLess,
    MWDLT_FightTimeGreat,
    MWDLT_TotalBeDamageGreat,
    MWDLT_TotalBeDamageLess,
    MWDLT_TotalMagicDamage,
    MWDLT_TotalPhyDamage,
}

public enum MagicWeaponDuplicateLockType
{
    MWDLT_UserLevel = 0,
    MWDLT_VipLevel,
    MWDLT_PveStar,
    MWDLT_GetMagicWeapon,
    MWDLT_PassMagicWeaponDuplicate,
}
public enum MagicWeaponType
{
    MWT_Main_God = 0,
    MWT_Main_Buddha,
    MWT_Main_Monster,
    MWT_Normal,
}
public enum MagicWeaponShowEffectType
{
    MWSET_Damage = 0,
    MWSET_Recover,
    MWSET_AvoidDamage,
    MWSET_Control,
    MWSET_Summon,
}
public enum MagicWeaponMemeryConfusedType
{
    MWMCT_Level = 0,
    MWMCT_Count,
}

public delegate void OnActivityAstrologyCb(int error_code);

public delegate void OnActiveSkillIsReady(bool isplayer,bool isHeroSkl,SkillType st,bool isReady);
public delegate void OnActiveSkillUsed(bool isplayer,SkillType st,int usedCnt);
public delegate void OnConterRequestCb(int error_code, ExploringArea ea, ExploringReportInfo info);
/// <summary>
/// The last two parameters are optional. An invocation that leaves them out passes -1 for sliver
/// and ExploringFightErrorType.none for errorType, because C# fills omitted delegate arguments from
/// this declaration.
/// </summary>
public delegate void OnExploringPlayEndCB(int ret_code, bool isSelfHost, MatchType type, bool isRob,
                                           bool win, 
                                          int homeQua, string homeName, int homePower,
                                           int awayQua, string awayName, int awayPower,
                                          bool isReport, ExploringReportType eType, ExploringCave c, int sliver = -1, ExploringFightErrorType errorType = ExploringFightErrorType.none);

public delegate void OnClickNextBtn();

public delegate void OnActivityAccountCb(int retCode, bool newPlayer);
public delegate void OnFansRespectCb(int error_code);
/// <summary>
/// A method assigned here must take all twelve parameters in this order. add_exp, add_silver,
/// add_honor, addRank and maxRankReward are all int, so the compiler cannot catch two of them
/// passed in swapped positions.
/// </summary>
public delegate void OnFinishArenaChallengeCB(int error_code
            , ArenaUserPreShowInfo opp
            , bool win
            , int add_exp
            , int add_silver
            , int add_honor
            , ResourceRewardInfo get_rewards
            , System.Collections.Generic.List<ResourceRewardInfo> show_rewards
            , LevelUpShowInfo levInfo
            , int addRank
            ,long shareReplayId
            , int maxRankReward);
/// <summary>
/// OnBuyChallengeCountCB and OnBuyChallengeCb have the same signature but are distinct delegate
/// types, so an instance of one cannot be assigned to a variable of the other without wrapping.
/// OnBuyChallengeCB and OnBuyChallengeCb differ only in letter case, which C# treats as different
/// names.
/// </summary>
public delegate void OnBuyChallengeCountCB(int error_code);
public delegate void OnBuyChallengeCB(int error_code, ActivityDupliacteType t);
public delegate void OnBuyChallengeCb(int error_code);
public delegate void OnAddGeneralExpCb(int retCode);
public delegate void OnChangeChangeEquipPosCb(int retCode);
public delegate void OnChangeChangeFightSpiritPosCb(int retCode);
public delegate void OnChargeCb(int error_code,
                                bool first,
                                 int type,
                                 int add_gold);

public delegate void OnEquipStrenthCb(int retCode,System.Collections.Generic.List<EquipStrengthResult> info);
public delegate void OnEquipSellCb(int retCode);
public delegate void OnEquipWashCb(int retCode);
public delegate void OnFightSpiritUpgradeCb(int retCode, EquipStrengthResult info);

public delegate void OnFinishChallengeBoxStageCB(int error_code, bool win,System.Collections.Generic.List<ResourceRewardInfo> r_final);
public delegate void OnBuyOutCb(int error_code);

public delegate void OnQueryOtherUserInfoCB(int error, System.Collections.Generic.List<OtherUserSummaryInfo> ules, System.Collections.Generic.List<OtherGeneralInfo> gles);

public delegate void OnCreatePlayerCb(int retCode);

public delegate void OnCallCultivationCb(int retCode, int count, System.Collections.Generic.List<CallCultivationInfo> mRewards);

public delegate void OnCultivationCb(int retCode, int count, System.Collections.Generic.List<FightSpirit> mRewards);

public delegate void OnExchangeCodeCb(int ret, System.Collections.Generic.List<ResourceRewardInfo> infos);

public enum InputWindowType
{
    ActivateAccount = 0,
    ExchangeCode = 1,
}

public delegate void OnAddBlackCb(int error_code);

public delegate void OnFinishActivityDuplicateCB(int error_code
            , bool win
            ,ActivityDupliacteType t
            , int damage, int damage_money
            , System.Collections.Generic.List<ResourceRewardInfo> rewards
            , LevelUpShowInfo levInfo);
public delegate void OnEatChickenCB(int ret, int add_energy);
public delegate void OnFinishCatastropheCb(int retCode, System.Collections.Generic.List<AttrShowAddValue> info
        ,CatastropheSpecialRewardInfo spe_rd);

public delegate void OnBuildFactionCb(int error_code);
public delegate void OnChangeRecruitmentCb(int error_code);
public delegate void OnCreateFactionCb(int error_code);
public delegate void OnChangeFactionNameCb(int error_code);
public delegate void OnChangeFactionLeaderCb(int error_code);
public delegate void OnChangeFactionNoticeCb(int error_code);
public delegate void OnBuyGrowPlanCb(int ret);
public delegate void OnFindFactionByNameCb(int error_code, QueryFactionInfo info);

public delegate void OnQueryPublishInfo(int error_code);
public delegate void OnChangeSignatureCB(int error_code, MagicWeaponDuplicateBossLevel boss);
public delegate void OnBuyShopInfoCb(int error_code);
/// <summary>
/// This differs only in case from OnBuyCommodityCb further down, which takes just the result code,
/// so pick the one whose parameter list matches.
/// </summary>
public delegate void OnBuyCommodityCB(int error_code, ShopType type, int commodity_id);
public delegate void OnComposeChipCB(int error_code, MagicWeapon composeMagicWeapon);

public delegate void OnBuyAwakeShopCommodityCb(int error_code);
public delegate void OnComposeAwakeEquipCb(int error_code);
public delegate void OnDecomposeAwakeEquipCb(int error_code);

public delegate void OnCoupleTrainCb(int error_code, int addxp);
public delegate void OnCoupleTransferCb(int error_code);

public delegate void OnBuyCommodityCb(int ret);

public delegate void OnCallAstrologyCb(int error_code);

public delegate void OnBuyCatchMonsterDuplicateChallengeCountCb(int error_code);
public delegate void OnBuyPetDuplicateChallengeCountCb(int error_code);

public delegate void OnChangePetTrainStatusCB(int retCode);
public delegate void OnChangePetFightCB(int retCode);
