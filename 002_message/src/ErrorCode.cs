/// <summary>
/// Assigns fixed integer result codes, with zero for success and a positive number for each
/// failure, grouped by feature inside #region blocks. The constants are const, so every use site
/// compiles in the literal number, and the number, not the name, is what gets compared or switched
/// on. Most groups own a numeric block that starts at or just after a multiple of fifty or one
/// hundred, while the shared codes count downward from 9999. No value appears twice in the class,
/// so any set of these constants can serve together as switch case labels without a compile error.
/// </summary>
internal class ErrorCode
{
    /// <summary>
    /// Zero is the single success value and every other constant here is a positive number, so a
    /// result of 0 cannot be mistaken for any failure code defined in this class.
    /// </summary>
    public const int OperateSucess = 0;
    #region common
    /// <summary>
    /// Shared codes run downward one step at a time from 9999 to 9982, eighteen values in all; a
    /// new shared code would take 9981, which no other constant in the class uses.
    /// </summary>
    public const int BATTLE_RESULT_CHECK_FAILED = 9999;
    public const int WEB_CLOSED = 9998;
    /// <summary>
    /// VERSION_ERROR at 9997 is a separate value from APP_VERSION_LOWER (9983) and
    /// APP_VERSION_HIGHTER (9982), so a check against one of them does not match the others.
    /// </summary>
    public const int VERSION_ERROR = 9997;
    public const int PARAMS_ERROR = 9996;
    public const int KEY_EXPIRED = 9995;
    public const int INVALID_SIGN = 9994;
    /// <summary>
    /// INVALID_SIGN is 9994 and INVALID_SIGN2 is 9993, two separate values, so code that tests for
    /// only one of them does not react to the other.
    /// </summary>
    public const int INVALID_SIGN2 = 9993;
    public const int PACK_TYPE_ERROR = 9992;
    public const int NO_USER = 9991;//user not exist
    public const int USER_NOT_LOGIN = 9990;
    public const int IP_ERROR = 9989;
    public const int INIT_USER_FAILED = 9988;
    public const int DUPLICATE_LOGIN = 9987;
    public const int SYNC_FAILED = 9986;
    public const int LOCK_USER_FAILED = 9985;
    public const int KLSSO_CHECK_FAILED = 9984;
    /// <summary>
    /// The lower and higher app version codes sit on adjacent values, 9983 and 9982, at the bottom
    /// of the shared run.
    /// </summary>
    public const int APP_VERSION_LOWER = 9983;
    public const int APP_VERSION_HIGHTER = 9982;
    #endregion

    #region FormationCode
    /// <summary>
    /// Formation codes take the 1000 block, and their names use the long FormationError_ prefix
    /// rather than a short module prefix.
    /// </summary>
    public const int FormationError_NoGeneral = 1000;
    public const int FormationError_InPatner = 10001;
    public const int FormationError_TwoSameCard = 10002;
    public const int FormationError_NotMatchLoc = 1003;
    public const int FormationError_TwoSameLocation = 1004;
    public const int FormationError_LevelNotEnough = 1005;
    public const int FormationError_NumSurpassMax = 1006;
    public const int FormationError_InBattle = 1007;
    #endregion

    #region Treasure Code
    /// <summary>
    /// Treasure codes fill 1500 through 1523 without gaps, twenty-four values; the next free number
    /// after this run is 1524, since the magic weapon codes begin at 1560.
    /// </summary>
    public const int TREASURE_NOT_FOUND = 1500;
    public const int TREASURE_USER_NOT_FOUND = 1501;
    public const int TREASURE_EXP_NOT_FOUND = 1502;
    public const int TREASURE_USER_ON_GENERAl = 1503;
    public const int TREASURE_USER_TYPE_NOT_MATCH = 1504;
    public const int TREASURE_REFINE_NOT_FOUND = 1505;
    public const int TREASURE_STRENTHEN_REACH_LIMIT = 1506;
    public const int TREASURE_HAS_BEEN_STRENTHEN = 1507;//This treasure(equipment) has been strengthed successfully
    public const int TREASURE_NOT_ENOUGH = 1508;
    public const int TREASURE_FINE_NOT_ENOUGH = 1509;
    public const int TREASURE_TEMPLATEID_NOT_MATCH = 1510;
    /// <summary>
    /// TREASURE_HAS_BEEN_REFINED (1511) and TREASURE_HAS_BEEN_STRENTHEN (1507) are distinct values,
    /// as are the two REACH_LIMIT codes at 1506 and 1512.
    /// </summary>
    public const int TREASURE_HAS_BEEN_REFINED = 1511;
    public const int TREASURE_REFINE_REACH_LIMIT = 1512;
    public const int TREASURE_CAN_NOT_SELL = 1513;
    public const int TREASURE_SELL_TWO_SAME = 1514;
    public const int TREASURE_CONSUME_TWO_SAME = 1515;
    public const int TREASURE_REFINE_CONSUME_SELF = 1516;
    public const int TREASURE_STRENGTHEN_CONSUME_SELF = 1517;
    public const int TREASURE_REFINE_TYPE_NOT_MATCH = 1518;
    public const int TREASURE_STRENGTHEN_MATERIAL_NULL = 1519;
    public const int TREASURE_CANNOT_BE_REFINE = 1520;
    public const int TREASURE_CONSUME_NOT_REFINE = 1521;
    /// <summary>
    /// CONST_CONFIG_NOT_FOUND has no TREASURE_ prefix but takes 1522 inside the treasure run;
    /// callers match it by that number.
    /// </summary>
    public const int CONST_CONFIG_NOT_FOUND = 1522;
    public const int TREASURE_SELL_EXCESS_LIMIT = 1523;
    #endregion

    #region Magic Weapon Code
    /// <summary>
    /// Magic weapon codes take 1560 through 1564, five values, and are the last codes below the
    /// basic block at 2000.
    /// </summary>
    public const int MAGIC_WEAPON_USER_NOT_FOUND = 1560;
    public const int MAGIC_WEAPON_BASE_NOT_FOUND = 1561;
    public const int MAGIC_WEAPON_UPGRADE_NOT_FOUND = 1562;
    public const int MAGIC_WEAPON_LEVEL_REACH_MAX = 1563;
    public const int MAGIC_WEAPON_USER_EXIST = 1564;
    #endregion

    #region BasicCode
    /// <summary>
    /// The basic block runs without gaps from 2000 to 2037, thirty-eight values; the blank line
    /// before 2031 does not interrupt the numbering, since 2030 is followed directly by 2031.
    /// </summary>
    public const int ENERGY_NOT_ENOUGH = 2000;
    public const int BATTLETIMES_NOT_ENOUGH = 2001;
    /// <summary>
    /// SILER_NOT_ENOUGH is 2002, while GG_NotEnoughSilver (3511), FS_NotEnoughSilver (4316) and
    /// CA_NotEnoughSilver (4403) are separate values, so a check for 2002 does not catch the
    /// feature-specific silver codes.
    /// </summary>
    public const int SILER_NOT_ENOUGH = 2002;
    /// <summary>
    /// GOLD_NOT_ENOUGH (2003) is likewise distinct from FS_NotEnoughGold (4317) and from the many
    /// feature codes whose names mention gold.
    /// </summary>
    public const int GOLD_NOT_ENOUGH = 2003;
    /// <summary>
    /// UNSUPPORTED_CURRENCY_TYPE is 2004 while MS_UnsupportedCurrencyType in the mystic shop block
    /// is 3315; the similar names do not share a value.
    /// </summary>
    public const int UNSUPPORTED_CURRENCY_TYPE = 2004;
    public const int INVALID_CURRENCY_VALUE = 2005;
    /// <summary>
    /// PACKAGE_FULL at 2006 is followed by seven per-kind full codes from 2007 to 2013, one step
    /// apart in a fixed order of kinds.
    /// </summary>
    public const int PACKAGE_FULL = 2006;
    public const int PACKAGE_EQUIP_FULL = 2007;
    public const int PACKAGE_GENERAL_FULL = 2008;
    public const int PACKAGE_CONSUME_ITEM_FULL = 2009;
    public const int PACKAGE_MAGIC_WEAPON_FULL = 2010;
    public const int PACKAGE_TRESURE_FULL = 2011;
    public const int PACKAGE_BATTLE_SOUL_FULL = 2012;
    public const int PACAKGE_EQUIP_PIECE_FULL = 2013;
    public const int INVALID_PACKAGE_TYPE = 2014;
    public const int INVALID_USER_EXP_DELTA = 2015;
    public const int USER_EXP_CFG_NOT_EXIST = 2016;
    public const int PACKAGE_INFO_NOT_FOUND = 2017;
    public const int PACKAGE_INCREASE_REACH_LIMIT = 2018;
    /// <summary>
    /// Each MAX_FULL code sits exactly twelve above the FULL code of the same kind, in the same
    /// order: PACKAGE_EQUIP_FULL is 2007 and PACKAGE_EQUIP_MAX_FULL is 2007 + 12 = 2019, through
    /// PACAKGE_EQUIP_PIECE_FULL at 2013 and PACKAGE_EQUIP_PIECE_MAX_FULL at 2025.
    /// </summary>
    public const int PACKAGE_EQUIP_MAX_FULL = 2019;
    public const int PACKAGE_GENERAL_MAX_FULL = 2020;
    public const int PACKAGE_CONSUME_ITEM_MAX_FULL = 2021;
    public const int PACKAGE_MAGIC_WEAPON_MAX_FULL = 2022;
    public const int PACKAGE_TREASURE_MAX_FULL = 2023;
    public const int PACKAGE_BATTLE_SOUL_MAX_FULL = 2024;
    public const int PACKAGE_EQUIP_PIECE_MAX_FULL = 2025;
    public const int DECOMPOSED_SOUL_NOT_ENOUGH = 2026;
    /// <summary>
    /// USER_LEVEL_NOT_ENOUGH (2027) and USER_VIPLEVEL_NOT_ENOUGH (2028) differ from the sale table
    /// pair TCR_NOT_ENOUGH_LEVEL (2213) and TCR_NOT_ENOUGH_VIPLEVEL (2214).
    /// </summary>
    public const int USER_LEVEL_NOT_ENOUGH = 2027;
    public const int USER_VIPLEVEL_NOT_ENOUGH = 2028;
    /// <summary>
    /// The pet pair does not follow the offset of twelve used above: PACAKGE_PET_FULL is 2029 and
    /// PACKAGE_PET_MAX_FULL is the very next value, 2030.
    /// </summary>
    public const int PACAKGE_PET_FULL = 2029;
    public const int PACKAGE_PET_MAX_FULL = 2030;

    /// <summary>
    /// Name checks take 2031 to 2033 and user creation checks follow at 2034 to 2036, continuing
    /// the same run.
    /// </summary>
    public const int USER_NAME_DUPLICATED = 2031;
    public const int USER_NAME_TOO_LONG = 2032;
    public const int USER_NAME_ILLEGAL = 2033;
    public const int CREATE_NEW_USER_ONLY = 2034;
    public const int CREATE_USER_EXIST = 2035;
    public const int CREATE_USER_CFG_LOST = 2036;
    /// <summary>
    /// USER_NOT_FOUND (2037), NO_USER (9991) and CHAT_NO_USER (7001) are three separate values, so
    /// a test for one of them does not match the others.
    /// </summary>
    public const int USER_NOT_FOUND = 2037;
    #endregion

    #region magic pve activity
    /// <summary>
    /// The magic pve block starts at 2101 rather than 2100 and runs without gaps to 2118, eighteen
    /// values.
    /// </summary>
    public const int MAGIC_PVE_BASE_SEC_NOT_FOUND = 2101;
    public const int MAGIC_PVE_BASE_NPC_NOT_FOUND = 2102;
    public const int MAGIC_PVE_SEC_NOT_PASS = 2103;
    public const int MAGIC_PVE_NEEDSTAR_NOT_ENOUGH = 2104;
    public const int MAGIC_PVE_SEC_NOT_OPEN = 2105;
    public const int MAGIC_PVE_CHALLENGE_TIME_NOT_ENOUGH = 2106;
    public const int MAGIC_PVE_NPC_NOT_OPEN = 2107;
    public const int MAGIC_PVE_INVALID_BOSS = 2108;
    public const int MAGIC_PVE_RAND_TIME_NOT_MATCH = 2109;
    public const int MAGIC_PVE_BATTIMES_BUYNUM_NOT_ENOUGH = 2110;
    public const int MAGIC_PVE_BOSS_NPC_USER_NOT_FOUND = 2111;
    public const int MAGIC_PVE_RANK_USER_INFO_NOT_FOUND = 2112;
    public const int MAGIC_PVE_RANK_USER_TIME_OUTDATE = 2113;
    public const int MAGIC_PVE_BUFF_NOT_FOUND = 2114;
    public const int MAGIC_PVE_BUFF_ENABLED = 2115;
    public const int MAGIC_PVE_START_END_NOT_MATCH = 2116;
    /// <summary>
    /// SERVER_BUFF_LOCK_FAILED has no MAGIC_PVE_ prefix yet takes 2117 inside this run, between the
    /// buff and weapon codes.
    /// </summary>
    public const int SERVER_BUFF_LOCK_FAILED = 2117;
    public const int MAGIC_PVE_WEAPON_NOT_FOUND = 2118;
    #endregion

    #region sale table
    /// <summary>
    /// The sale table block runs from 2201 to 2216 and mixes STP_ and TCR_ prefixes; the numbering
    /// ignores the prefix change, for example STP_HaveTreasureChip is 2209, the two TCR_ codes take
    /// 2210 and 2211, and STP_InvalidRobbedUser comes back at 2212.
    /// </summary>
    public const int STP_AvoidRobbedNotEnoughMoney = 2201;
    public const int STP_AvoidRobbedNotEnoughItem = 2202;
    public const int STP_InvalidAvoidRobbedItem = 2203;
    public const int STP_RobbedReplayNotExist = 2204;
    public const int STP_RobbedUserNotMatch = 2205;
    public const int STP_FormulaNotFound = 2206;
    public const int STP_SystemAvoidTime = 2207;
    public const int STP_UserInAvoidTime = 2208;
    public const int STP_HaveTreasureChip = 2209;
    public const int TCR_NOT_FORMULA = 2210;
    public const int TCR_NOT_ENOUGH_CHIP = 2211;
    public const int STP_InvalidRobbedUser = 2212;

    /// <summary>
    /// After the blank line the TCR_ codes continue at 2213 to 2216, directly after 2212, so the
    /// blank line marks no numeric gap.
    /// </summary>
    public const int TCR_NOT_ENOUGH_LEVEL = 2213;
    public const int TCR_NOT_ENOUGH_VIPLEVEL = 2214;
    public const int TCR_END_START_NOT_MATCH = 2215;
    public const int TCR_MULTI_LEVEL = 2216;
    #endregion

    #region pve & elite copy
    /// <summary>
    /// The pve block spans 3001 to 3016 without gaps; three codes from 3011 to 3013 use the PCEEC_
    /// prefix and sit between PVEEC_ codes on both sides.
    /// </summary>
    public const int PVEEC_StaticDataError = 3001;
    public const int PVEEC_DBDataError = 3002;
    public const int PVEEC_InvalidLevel = 3003;
    /// <summary>
    /// PVEEC_PackageFull (3004) is not PACKAGE_FULL (2006); code that treats a full package in this
    /// feature has to match 3004.
    /// </summary>
    public const int PVEEC_PackageFull = 3004;
    /// <summary>
    /// Energy shortfall has several separate values across the class: ENERGY_NOT_ENOUGH 2000,
    /// PVEEC_NotEnoughEnergy 3005, TOWER_NOT_ENOUGH_ENERGY 5615, CD_NOT_ENOUGH_ENERGY 6452, and the
    /// cave pair 7213 and 7214.
    /// </summary>
    public const int PVEEC_NotEnoughEnergy = 3005;
    public const int PVEEC_InvalidCount = 3006;
    public const int PVEEC_InvalidMultiBattleCount = 3007;
    public const int PVEEC_LockDueUserLevel = 3008;
    public const int PVEEC_NotEnoughStar = 3009;
    public const int PVEEC_AlreadyTakenStarReward = 3010;
    public const int PCEEC_NotWinChallenge = 3011;
    public const int PCEEC_MultiBattleCoodDown = 3012;
    public const int PCEEC_REWARDNULL = 3013;
    public const int PVEEC_NotReachPveSecUnlockLevel = 3014;
    /// <summary>
    /// Start and finish mismatch checks also get one value per feature, among them
    /// MAGIC_PVE_START_END_NOT_MATCH 2116, TCR_END_START_NOT_MATCH 2215, this 3015,
    /// AR_FinishWithoutStart 3409, TOWER_FINISH_NOT_MATCH_START 5616, FRD_FINISH_NOT_MATCH_START
    /// 5819, GD_PVE_START_END_INFO_NOT_MATCH 5960 and CD_FINISH_NOT_MATCH_START 6458.
    /// </summary>
    public const int PVEEC_StartNotMatchFinish = 3015;
    public const int PVEEC_NoNeedToBuyChallengeCount = 3016;
    #endregion

    #region activity dungeon copy
    /// <summary>
    /// Activity dungeon codes fill 3201 to 3215, fifteen values, with the AD_ prefix.
    /// </summary>
    public const int AD_EmptyUserActivityDungeon = 3201;
    public const int AD_NotReachLevelLimit = 3202;
    public const int AD_DungeonNotInOpenTime = 3203;
    public const int AD_ConfigNotExist = 3204;
    public const int AD_InvalidVipLevel = 3205;
    public const int AD_ExpPandaCannotPurchase = 3206;
    public const int AD_InvalidDungeonType = 3207;
    /// <summary>
    /// Three buy-count refusals sit in order at 3208, 3209 and 3210; the fourth,
    /// AD_CannotBuyCountDueNotOpen, comes after AD_UserActivityDungeonRecLost at 3212 rather than
    /// next to them.
    /// </summary>
    public const int AD_CannotBuyCountDueAvailCount = 3208;
    public const int AD_CannotBuyCountDueMaxPurCount = 3209;
    public const int AD_CannotBuyCountDueNotEnoughMoney = 3210;
    public const int AD_UserActivityDungeonRecLost = 3211;
    public const int AD_CannotBuyCountDueNotOpen = 3212;
    public const int AD_NoAvailChallengeCount = 3213;
    public const int AD_WrongDungeonLevelID = 3214;
    public const int AD_WrongMoneyDungeonRefreshItem = 3215;
    #endregion

    #region mystic shop
    /// <summary>
    /// Mystic shop codes fill 3301 to 3316, sixteen values, with the MS_ prefix.
    /// </summary>
    public const int MS_NotReachUserLevelLimit = 3301;
    public const int MS_UserMysticShopInfoLost = 3302;
    public const int MS_InvalidRefreshType = 3303;
    public const int MS_NoFreeRefreshCount = 3304;
    public const int MS_CannotItemRefreshDueFreeCount = 3305;
    public const int MS_InvalidRefreshItem = 3306;
    public const int MS_NoRefreshItem = 3307;
    public const int MS_NoVipConfig = 3308;
    public const int MS_ReachGoldRefreshLimit = 3309;
    public const int MS_NotEnoughGoldForRefresh = 3310;
    public const int MS_WrongGoldRefreshPrice = 3311;
    public const int MS_CannotBuyDueCommRefresh = 3312;
    public const int MS_CommodityNotExist = 3313;
    public const int MS_CommodityAlreadyPurchased = 3314;
    public const int MS_UnsupportedCurrencyType = 3315;
    public const int MS_NotEnoughCurrency = 3316;
    #endregion

    #region Arena
    /// <summary>
    /// Arena codes run from 3401 to 3418 without gaps, eighteen values, with the AR_ prefix.
    /// </summary>
    public const int AR_NotReachArenaOpenLevel = 3401;
    public const int AR_UserArenaInfoNotExist = 3402;
    public const int AR_OpponentNotExist = 3403;
    /// <summary>
    /// AR_SelfWaitForChallengeTimeout (3404), AR_OppoWaitForChallengeTimeout (3405) and
    /// AR_ChallengeTimeout (3410) are three separate values.
    /// </summary>
    public const int AR_SelfWaitForChallengeTimeout = 3404;
    public const int AR_OppoWaitForChallengeTimeout = 3405;
    public const int AR_NotEnoughEndurance = 3406;
    public const int AR_RedisSetExpireKeyFailed = 3407;
    public const int AR_ArenaChalResultCheckFailed = 3408;
    public const int AR_FinishWithoutStart = 3409;
    public const int AR_ChallengeTimeout = 3410;
    public const int AR_InvalidCacheCheck = 3411;
    public const int AR_PVPUserInfoNotExist = 3412;
    public const int AR_ArenaReplayNotExist = 3413;
    public const int AR_OppoUserInfoNotExist = 3414;
    public const int AR_RewardConfigNotExist = 3415;
    public const int AR_OpponentNotInValidRange = 3416;
    public const int AR_RankCacheError = 3417;
    public const int AR_SelfRankChanged = 3418; 
    #endregion

    #region Gerenal Growth
    /// <summary>
    /// The general growth block runs from 3501 to 3536 without gaps, thirty-six values, with the
    /// GG_ prefix.
    /// </summary>
    public const int GG_NoGeneral = 3501;
    public const int GG_NoEquip = 3502;
    public const int GG_EquipInvalidLevel = 3503;
    public const int GG_CantSellMainGeneral = 3504;
    public const int GG_EquipByMoreThanOneGeneral = 3505;
    public const int GG_CantAddMainGeneralExp = 3506;
    public const int GG_CantUseMainGeneral = 3507;
    public const int GG_GeneralMaxLevel = 3508;
    public const int GG_NoAddExpConfig = 3509;
    public const int GG_DupGeneralId = 3510;
    public const int GG_NotEnoughSilver = 3511;
    public const int GG_InvalidAddExpType = 3512;
    public const int GG_InvalidAddExpCount = 3513;
    public const int GG_NotEnoughGeneralSoul = 3514;
    public const int GG_WrongSoulPrice = 3515;
    public const int GG_MaxAdvancedLevel = 3516;
    public const int GG_NotEnoughAdvResources = 3517;
    public const int GG_InvalidAdvResourceType = 3518;
    public const int GG_CantAdvanced = 3519;
    public const int GG_InvalidAdvLevel = 3520;
    public const int GG_NotEnoughGeneralLevel = 3521;
    public const int GG_AdvancedGeneralCantBeRes = 3522;
    public const int GG_NotMatchEquipPosAndType = 3523;
    public const int GG_MultiEquipsOnOnePosition = 3524;
    public const int GG_GeneralCantSell = 3525;
    /// <summary>
    /// The two sell refusals at 3526 and 3527 and the two eat refusals at 3535 and 3536 keep the
    /// same order, battle before partner, but do not share values.
    /// </summary>
    public const int GG_SellGeneralInBattle = 3526;
    public const int GG_SellGeneralInPartner = 3527;
    public const int GG_NoOfferingCards = 3528;
    public const int GG_InvalidAdvResourceCount = 3529;
    /// <summary>
    /// Codes about wearing magic weapons live here at 3530 to 3532 with the GG_ prefix rather than
    /// in the magic weapon block at 1560.
    /// </summary>
    public const int GG_WearMagicWeaponByNormalGeneral = 3530;
    public const int GG_MagicWeaponWeared = 3531;
    public const int GG_CannotWearNormalMagicWeapon = 3532;
    public const int GG_CannotUseSelfAsMaterialGeneral = 3533;
    public const int GG_AdvGeneralCannotBeExpMaterial = 3534;
    public const int GG_EatGeneralInBattle = 3535;
    public const int GG_EatGeneralInPartner = 3536;
    #endregion

    #region ImproveCenter
    /// <summary>
    /// ImproveCenter holds two runs: equipment codes from 4000 to 4015, then general, treasure and
    /// type codes from 4030 to 4041; no constant in the class uses 4016 to 4029.
    /// </summary>
    public const int EQUIP_BEYOND_MAX_LEVEL = 4000;
    public const int EQUIP_CANNOT_SELL = 4001;
    public const int EQUIP_NOT_FOUND = 4002;
    public const int EQUIP_BASE_NOT_FOUND = 4003;
    public const int EQUIP_UPGRADE_NOT_FOUND = 4004;
    public const int EQUIP_WASHINFO_NOT_FOUND = 4005;
    public const int EQUIP_CANNOT_BE_WASH = 4006;
    public const int WASH_NUM_NOT_DEFINED = 4007;
    public const int WASH_ALL_MAX_VALUE = 4008;
    public const int EQUIP_SELL_SAME_ID = 4009;
    public const int WASH_ADD_CAN_NOT_REPLACED = 4010;
    public const int WASH_CONSUME_TYPE_NOT_MATCH = 4011;
    public const int EQUIP_IN_USEING = 4012;
    public const int EQUIP_STAR_NOT_ENOUGH = 4013;
    public const int EQUIP_LEVEL_NOT_ENOUGH = 4014;
    public const int EQUIP_REFINE_SAME_ID = 4015;
    /// <summary>
    /// GENERAL_USER_NOT_FOUND opens the second ImproveCenter run at 4030 and is distinct from
    /// GG_NoGeneral at 3501.
    /// </summary>
    public const int GENERAL_USER_NOT_FOUND = 4030;
    public const int GENERAL_STAR_NOT_ENOUGH = 4031;
    public const int GENERAL_TYPE_MAIN = 4032;
    public const int GENERAL_TYPE_BEEN_ADVANCED = 4033;
    public const int GENERAL_NOTBEEN_ADV_STRENGTHEN = 4034;
    /// <summary>
    /// TREASURE_STAR_NOT_ENOUTH takes 4035 here, inside the ImproveCenter block rather than the
    /// treasure block at 1500.
    /// </summary>
    public const int TREASURE_STAR_NOT_ENOUTH = 4035;
    public const int TREASURE_NOTBEEN_REFINE_STRENGTHEN = 4036;
    public const int GENERAL_ADV_INFO_NOT_FOUND = 4037;
    public const int REFINE_TYPE_NOT_EXSIT = 4038;
    public const int REBITH_TYPE_NOT_EXSIT = 4039;
    /// <summary>
    /// TREASURE_CANNOT_BE_DECOMPOSE (4040) is separate from TREASURE_CANNOT_BE_REFINE (1520) and
    /// TREASURE_CAN_NOT_SELL (1513).
    /// </summary>
    public const int TREASURE_CANNOT_BE_DECOMPOSE = 4040;
    public const int EQUIP_TEMPLATE_CANNOT_SELL = 4041;
    #endregion

    #region fight spirit
    /// <summary>
    /// Fight spirit codes fill 4301 to 4324 without gaps, twenty-four values, with the FS_ prefix.
    /// </summary>
    public const int FS_NoGeneral = 4301;
    public const int FS_NoFightSpirit = 4302;
    public const int FS_NoFightSpiritConfig = 4303;
    public const int FS_FightSpiritCarried = 4304;
    public const int FS_InvalidFightSpiritPos = 4305;
    public const int FS_TooManyFightSpirits = 4306;
    public const int FS_FightSpiritConflict = 4307;
    public const int FS_CannotWearExpSpirit = 4308;
    public const int FS_CannotUpgradeExpSpirit = 4309;
    public const int FS_SpiritMaxLevel = 4310;
    public const int FS_CarriedFSCannotBeMaterial = 4311;
    public const int FS_NoFightSpiritExpConfig = 4312;
    public const int FS_MainFSCannotBeMaterial = 4313;
    public const int FS_NoMaterialFightSpirit = 4314;
    public const int FS_InvalidGetCount = 4315;
    public const int FS_NotEnoughSilver = 4316;
    public const int FS_NotEnoughGold = 4317;
    public const int FS_NotReachGetSpiritLevel = 4318;
    /// <summary>
    /// The ten and fifty condition codes are adjacent, 4319 and 4320.
    /// </summary>
    public const int FS_NotSatisfyTenCondition = 4319;
    public const int FS_NotSatisfyFiftyCondition = 4320;
    public const int FS_GetSpiritConfigError = 4321;
    public const int FS_GetConsumeItemTypeError = 4322;
    public const int FS_NoNeedToGetHighQua = 4323;
    public const int FS_WrongPoolConfig = 4324;
    #endregion

    #region catastrophe
    /// <summary>
    /// Catastrophe codes fill 4401 to 4408, eight values, with the CA_ prefix.
    /// </summary>
    public const int CA_InvalidLevelID = 4401;
    public const int CA_NotEnoughStar = 4402;
    public const int CA_NotEnoughSilver = 4403;
    public const int CA_NoCatastropheConfig = 4404;
    public const int CA_InvalidExtraRewardType = 4405;
    public const int CA_NoGeneral = 4406;
    public const int CA_WrongStarPrice = 4407;
    public const int CA_AwardTypeIsNotMainGeneral = 4408;
    #endregion

    #region LimitShop
    /// <summary>
    /// The LimitShop region holds SEC_ codes at 4501 to 4505, then unprefixed codes at 4510 to
    /// 4513; no constant uses 4506 to 4509.
    /// </summary>
    public const int SEC_InvaidShopType = 4501;
    public const int SEC_NoCommodityData = 4502;
    public const int SEC_MaxPurchaseCount = 4503;
    public const int SEC_NoPurchaseCntCfg = 4504;
    public const int SEC_InvalidPurchaseCount = 4505;
    public const int COMMODITY_INFO_NOT_FOUND = 4510;
    public const int TOTAL_BUY_TIMES_NOT_ENOUGH = 4511;
    public const int DAILY_BUY_TIMES_NOT_ENOUGH = 4512;
    /// <summary>
    /// HONER_NOT_ENOUGH takes 4513 directly after DAILY_BUY_TIMES_NOT_ENOUGH.
    /// </summary>
    public const int HONER_NOT_ENOUGH=4513;

    /// <summary>
    /// MAIL_ILLEGAL_WORD continues this region at 4514, and it is distinct from the other illegal
    /// text codes such as USER_NAME_ILLEGAL 2033, GD_GUILD_NAME_ILLEGAL 5854 and CHAT_ILLEGAL_WORD
    /// 7004.
    /// </summary>
    public const int MAIL_ILLEGAL_WORD = 4514;

    #endregion

    #region Famous General
    /// <summary>
    /// Famous general codes run from 4601 to 4605 and resume at 4607 up to 4612; no constant in the
    /// class uses 4606.
    /// </summary>
    public const int FG_NoUpgradeFamousGeneral = 4601;
    public const int FG_NotReachUpgradeQuality = 4602;
    public const int FG_CannotUpgradeMainGeneralTemplate = 4603;
    public const int FG_NotOwnUpgradeFamousGeneral = 4604;
    public const int FG_MaxUpgradeLevel = 4605;
    public const int FG_InvalidGiftCount = 4607;
    public const int FG_NoGiftConfig = 4608;
    public const int FG_UpgradeByNonGiftType = 4609;
    public const int FG_ReachMaxGiftCount = 4610;
    public const int FG_GiftNotExist = 4611;
    public const int FG_NoUpgradeExpCfg = 4612;
    #endregion

    #region Package Review
    /// <summary>
    /// Package review codes fill 5000 to 5013 without gaps; the blank line before 5011 does not
    /// interrupt the sequence.
    /// </summary>
    public const int ITEM_NUM_NOT_ENOUGH = 5000;
    public const int ITEM_CAN_NOT_SELL = 5001;
    public const int ITEM_BASE_NOT_FOUND = 5002;
    public const int ITEM_USER_NOT_FOUND = 5003;
    public const int ITEM_CAN_NOT_CONSUME = 5004;
    public const int ITEM_BOX_KEY_NOT_MATCH = 5005;
    public const int ITEM_CHIP_TYPE_ERROR = 5006;
    public const int ITEM_CHIP_COMPOSE_NOT_MATCH = 5007;
    public const int ITEM_CONSUME_NUM_ERROR= 5008;
    public const int ITEM_PET_MOOD_TYPE_ERROR = 5009;
    public const int ITEM_SELL_SUPLASS_MAX = 5010;

    /// <summary>
    /// The three magic strengthen codes continue the item run at 5011 to 5013 under the ITEM_
    /// prefix.
    /// </summary>
    public const int ITEM_MAGIC_STRENGTHEN_NOT_MATCH = 5011;
    public const int ITEM_MAGIC_STRENGTHEN_ERROR_CHIP = 5012;
    public const int ITEM_MAGIC_STRENGTHEN_NOT_ENOUGH = 5013;

    /// <summary>
    /// DROP_RECORD_NOT_FOUND stands alone at 5050, so no constant uses 5014 to 5049 and it sits at
    /// the boundary of the next fifty.
    /// </summary>
    public const int DROP_RECORD_NOT_FOUND = 5050;
    #endregion

    #region Pet Nest
    /// <summary>
    /// Pet nest codes fill 5200 to 5234 without gaps, thirty-five values, with the PN_ prefix.
    /// </summary>
    public const int PN_NestNotOpen = 5200;
    public const int PN_NestWrongLevel = 5201;
    public const int PN_PetsInFormation = 5202;
    public const int PN_PetNotInNest = 5203;
    public const int PN_PetNotExist = 5204;
    public const int PN_PetInMultiNest = 5205;
    public const int PN_PetAlreadyInThisNest = 5206;
    public const int PN_PetAlreadyOnFormation = 5207;
    public const int PN_PetNotOnFormation = 5208;
    public const int PN_InvalidPetLevel = 5209;
    /// <summary>
    /// The pet sell refusals run together from 5210 to 5215.
    /// </summary>
    public const int PN_CantSellPetOnFormation = 5210;
    public const int PN_CantSellPetInNest = 5211;
    public const int PN_CantSellPetWithAdvLevel = 5212;
    public const int PN_CantSellPetWithLevel = 5213;
    public const int PN_SellTooManyPets = 5214;
    public const int PN_CantSellDupPets = 5215;
    public const int PN_PetStaticDataErr = 5216;
    public const int PN_UserPetMaxAdLevel = 5217;
    public const int PN_UserPetNotReachMaxLevel = 5218;
    public const int PN_UserPetAdStoneNotEnough = 5219;
    public const int PN_UserPetItemNotEnough = 5220;
    public const int PN_UserPetNumNotEnough = 5221;
    public const int PN_UserPetHasBeenAd = 5222;
    public const int PN_UserPetHasBeenStrenghten = 5223;
    public const int PN_UserPetNestNoPet = 5224;
    public const int PN_UserPetEggNoExsit = 5225;
    public const int PN_UserPetNestNoExsit = 5226;
    public const int PN_PetReachMoodMax = 5227;
    public const int PN_PetAdBaseNotExsit = 5228;
    public const int PN_PetExpBaseNotExsit = 5229;
    public const int PN_PetBaseNotExsit = 5230;
    public const int PN_MaxNestLevel = 5231;
    public const int PN_PetAdUseNotSameTmpId = 5232;
    public const int PN_PETAdItemError = 5233;
    public const int PN_AdConsumeTradingPet = 5234;
    #endregion

    #region MISC
    /// <summary>
    /// The MISC region uses 5250 to 5253 as two pairs, the sign days pair first and the online
    /// reward pair after the blank line.
    /// </summary>
    public const int MISCE_UserSignDaysError = 5250;
    public const int MISCE_SignDaysRewardNotExsit = 5251;

    public const int MISCE_TakeWrongOnlineReward = 5252;
    public const int MISCE_NotReachOnlineRewardCD = 5253;
    #endregion

    #region RewardCenter
    /// <summary>
    /// Reward center codes take 5300 to 5302 with the RC_ prefix.
    /// </summary>
    public const int RC_RewardNotExist = 5300;
    public const int RC_RewardEmpty = 5301;
    public const int RC_RewardExpire = 5302;
    #endregion

    #region DailyQuest
    /// <summary>
    /// Daily quest codes take 5350 to 5353 with the DQ_ prefix.
    /// </summary>
    public const int DQ_QuestInfoNotExist = 5350;
    public const int DQ_NotEnoughScore = 5351;
    public const int DQ_AlreadyTakeReward = 5352;
    public const int DQ_InvalidRewardScore = 5353;
    #endregion

    #region Open Service Activity
    /// <summary>
    /// This open service activity region uses 5400 to 5402, apart from the Open Service region with
    /// OSA_ codes at 5700 to 5704.
    /// </summary>
    public const int ACTIVITY_TIME_NOT_REACH = 5400;
    public const int ACTIVITY_ENERGY_HAS_TAKEN = 5401;
    public const int ACTIVITY_LEVEL_REWARD_HAS_TAKEN = 5402;
    #endregion

    #region RandomGiftCenter
    /// <summary>
    /// Random gift codes take 5450 to 5455 with the RG_ prefix.
    /// </summary>
    public const int RG_ConfigError = 5450;
    public const int RG_UserDataError = 5451;
    public const int RG_WrongDrawType = 5452;
    public const int RG_WrongDrawItem = 5453;
    public const int RG_RefreshInCD = 5454;
    public const int RG_NotEnoughDrawItem = 5455;
    #endregion

    #region activity code
    /// <summary>
    /// Activity code codes take 5500 to 5502.
    /// </summary>
    public const int ACTIVITY_CODE_NOT_FOUND = 5500;
    public const int ACTIVITY_CODE_HAS_USED = 5501;
    public const int ACTIVITY_CODE_LOCK_FAILED = 5502;
    #endregion

    #region tower
    /// <summary>
    /// Tower codes fill 5600 to 5628 without gaps, twenty-nine values; the blank line before 5618
    /// does not break the numbering.
    /// </summary>
    public const int TOWER_CONFIG_ERROR = 5600;
    public const int TOWER_CHA_WRONG_NORMAL_LEVEL = 5601;
    public const int TOWER_CHA_NORMAL_NOT_ENOUGH_COUNT = 5602;
    public const int TOWER_CHA_NORMAL_NOT_IN_FAST_MODE = 5603;
    public const int TOWER_MAX_FLOOR = 5604;
    /// <summary>
    /// TOWER_FINISH_NORMAL_MISMATCH_START (5605) and TOWER_FINISH_NOT_MATCH_START (5616) are two
    /// separate values, so a check for one does not match the other.
    /// </summary>
    public const int TOWER_FINISH_NORMAL_MISMATCH_START = 5605;
    public const int TOWER_DUP_FAST = 5606;
    public const int TOWER_FAST_NOT_DOWN = 5607;
    public const int TOWER_FAST_NOT_UP_MAX = 5608;
    public const int TOWER_FAST_NEED_CHA_COUNT = 5609;
    public const int TOWER_FAST_NO_RECORD = 5610;
    public const int TOWER_NOT_REACH_LEVEL_LIMIT = 5611;
    public const int TOWER_MYSTIC_LEVEL_NOT_EXIST = 5612;
    public const int TOWER_MYSTIC_NOT_ENOUGH_COUNT = 5613;
    public const int TOWER_MYSTIC_OVERDUE = 5614;
    public const int TOWER_NOT_ENOUGH_ENERGY = 5615;
    public const int TOWER_FINISH_NOT_MATCH_START = 5616;
    public const int TOWER_USER_RECORD_LOST = 5617;

    public const int TOWER_CAN_NOT_BUY_NORMAL_IN_FAST_MODE = 5618;
    public const int TOWER_CAN_ONLY_BUY_CUR_FLOOR = 5619;
    public const int TOWER_CUR_FLOOR_HAD_COUNT = 5620;
    public const int TOWER_MAX_BUY_NORMAL_COUNT = 5621;
    public const int TOWER_CAN_NOT_RESET_IN_FAST_MODE = 5622;
    public const int TOWER_NO_NEED_RESET = 5623;
    public const int TOWER_NO_RESET_COUNT = 5624;
    public const int TOWER_NO_NEED_GOLD_RESET = 5625;
    public const int TOWER_MAX_BUY_RESET_COUNT = 5626;
    public const int TOWER_MAX_BUY_MYSTIC_COUNT = 5627;
    public const int TOWER_BUY_MYSTIC_FAILED = 5628;
    #endregion

    #region Open Service
    /// <summary>
    /// OSA_ codes take 5700 to 5704.
    /// </summary>
    public const int OSA_NOT_IN_VALID_TIME = 5700;
    public const int OSA_ALREADY_TAKEN = 5701;
    public const int OSA_INVALID_TAKEN_ID = 5702;
    public const int OSA_REWARD_NOT_OPEN = 5703;
    public const int OSA_NOT_REACH_REWARD_BOUND = 5704;
    #endregion

    #region Friend Module
    /// <summary>
    /// Friend codes run from 5800 to 5820 without gaps; the blank lines split them into runs of
    /// nine, eight and four, without gaps in the numbers.
    /// </summary>
    public const int FRD_SELF_FRIEND_FULL = 5800;
    public const int FRD_TARGET_FRIEND_FULL = 5801;
    public const int FRD_SELF_IN_TARGET_BLIST = 5802;
    public const int FRD_TARGET_IN_SELF_BLIST = 5803;
    public const int FRD_INVITE_HAD_SENDED = 5804;
    public const int FRD_ADD_FRIEND_DUPLICATED = 5805;
    public const int FRD_ADD_BLIST_DUPLICATED = 5806;
    public const int FRD_GET_LOCK_FAILED = 5807;
    public const int FRD_NOT_FRIEND = 5808;

    public const int FRD_DUP_SEND = 5809;
    public const int FRD_NO_AVAIL_ENDURANCE = 5810;
    public const int FRD_ENDURANCE_OUTDATED = 5811;
    public const int FRD_RECV_ENDURANCE_MAX = 5812;
    public const int FRD_MAX_ENDURANCE = 5813;
    public const int FRD_ALREADY_FRIEND = 5814;
    public const int FRD_NOT_FOUND_FRIEND_INFO = 5815;
    public const int FRD_NOT_FOUND_USER_BY_NAME = 5816;

    public const int FRD_CHALLENGE_COUNT_MAX = 5817;
    public const int FRD_CHALLENGE_SPEC_FRIEND_MAX = 5818;
    public const int FRD_FINISH_NOT_MATCH_START = 5819;
    public const int FRD_BLACK_LIST_FULL = 5820;
    #endregion

    #region Guild Module
    /// <summary>
    /// Guild codes take every value from 5850 to 5899, fifty in all, so this run is full; the next
    /// unused number after it is 5900, since guild pve starts at 5950.
    /// </summary>
    public const int GD_SERVER_DATA_ERROR = 5850;
    public const int GD_NOT_REACH_OPEN_LEVEL = 5851;
    public const int GD_ALREADY_IN_GUILD = 5852;
    public const int GD_USER_GUILD_LOCK_FAILD = 5853;
    public const int GD_GUILD_NAME_ILLEGAL = 5854;
    public const int GD_GUILD_NAME_TOO_LONG = 5855;
    public const int GD_GUILD_NAME_DUPLICATE = 5856;
    public const int GD_IN_JOIN_CD = 5857;
    public const int GD_APPLY_TOO_MUCH = 5858;
    public const int GD_GUILD_FULL = 5859;
    public const int GD_APPLY_GUILD_NOT_RECR = 5860;
    public const int GD_GUILD_APPLY_TOO_MUCH = 5861;
    public const int GD_ALREADY_APPLY = 5862;
    public const int GD_NOT_IN_GUILD = 5863;
    public const int GD_NO_PERMISSION = 5864;
    public const int GD_APPLY_TARGET_NOT_EXIST = 5865;
    public const int GD_APPLY_NOT_EXIST = 5866;
    public const int GD_MAX_VICE_CHIEF = 5867;
    public const int GD_ALREADY_VICE_CHIEF = 5868;
    public const int GD_TARGET_NOT_IN_SELF_GUILD = 5869;
    public const int GD_CAN_NOT_KICK_SELF = 5870;
    public const int GD_CAN_NOT_CLOSE_GUILD = 5871;
    public const int GD_NO_GUILD_BY_NAME = 5872;
    public const int GD_NO_GUILD_INFO = 5873;
    public const int GD_SET_CHIEF_SELF = 5874;
    public const int GD_REPLACER_MUST_VICE_CHIEF = 5875;
    public const int GD_REPLACED_MUST_CHIEF = 5876;
    public const int GD_CHIEF_ACTIVE = 5877;
    public const int GD_BUILD_TYPE_INVALID = 5878;
    public const int GD_ALREADY_CONSTRUCT = 5879;
    public const int GD_CONSTRUCT_COST_INVALID = 5880;
    public const int GD_INVALID_BUILDING_TYPE = 5881;
    public const int GD_BUILDING_MAX_LEVEL = 5882;
    public const int GD_UPGRADE_CON_NOT_ENOUGH = 5883;
    public const int GD_SHOP_NOT_OPEN = 5884;
    public const int GD_ALREADY_BUY_SPEC_COMM = 5885;
    public const int GD_SPEC_COMM_NOT_ENOUGH = 5886;
    public const int GD_NORMAL_COMM_BUY_LIMIT = 5887;
    public const int GD_SELF_CONSTRUCT_NOT_ENOUGH = 5888;
    public const int GD_COMM_NOT_FOUND = 5889;
    public const int GD_HAVE_FREE_VISIT = 5890;
    public const int GD_NOT_REACH_GOLD_VISIT = 5891;
    public const int GD_NOT_IN_VISIT_TIME = 5892;
    public const int GD_NO_MORE_VISIT_COUNT = 5893;
    public const int GD_NOT_FOUND_MEMBER_INFO = 5894;
    public const int GD_NOTICE_TOO_LONG = 5895;
    public const int GD_NOTICE_ILLEGAL = 5896;
    public const int GD_LEAVE_MESSAGE_MAX = 5897;
    public const int GD_MESSAGE_TOO_LONG = 5898;
    public const int GD_MESSAGE_ILLEGAL = 5899;
    #endregion

    #region guild pve
    /// <summary>
    /// Guild pve codes take 5950 to 5962; GD_NOT_FOUND (5952) shares the GD_ prefix with the guild
    /// run but is a separate value from GD_NO_GUILD_INFO (5873).
    /// </summary>
    public const int GD_PVE_TIME_OUTDATE = 5950;
    public const int GD_PVE_INFO_NULL = 5951;
    public const int GD_NOT_FOUND = 5952;
    public const int GD_PVE_DULICATE_CHANGE = 5953;
    public const int GD_PVE_CHALLENGE_TIMES_NOT_ENOUGH = 5954;
    public const int GD_PVE_REDIS_INFO_NOT_FOUND = 5955;
    public const int GD_PVE_REMAIN_TIMES_NOT_NULL = 5956;
    public const int GD_PVE_BUY_REACH_MAX_TIMES = 5957;
    public const int GD_PVE_BUY_GOLD_NOT_ENOUGH = 5958;
    public const int GD_PVE_NOG_OPEN = 5959;
    public const int GD_PVE_START_END_INFO_NOT_MATCH = 5960;
    public const int GD_PVE_STATIC_LEVEL_NOT_FOUND = 5961;
    public const int GD_PVE_STATIC_DUPLICATE_NOT_GOUND = 5962;
    #endregion

    #region Monster module
    /// <summary>
    /// Monster codes take 6000 to 6008, nine values.
    /// </summary>
    public const int MONSTER_USER_ADD_MAX = 6000;
    public const int MONSTER_SILVER_CD_NOT_END = 6001;
    public const int MONSTER_HAS_BEEN_DEAD = 6002;
    public const int MONSTER_USER_HAS_RELIVE=6003;
    public const int MONSTER_LOCK_FAILED = 6004;
    public const int MONSTER_USER_BEEN_DEAD = 6005;
    public const int MONSTER_USER_ATTACK_ERROR=6006;
    public const int MONSTER_TIME_NOT_OPEN = 6007;
    public const int MONSTER_NOT_REACH_OPEN_LEVEL = 6008;
    #endregion


	#region gift code
	/// <summary>
	/// Gift code values run from 6050 to 6054 and then jump to 6056 and 6057; no constant in the
	/// class uses 6055.
	/// </summary>
	public const int GIFT_CODE_USED=6050;  // is repeated
    public const int GIFT_CODE_EXPIRED = 6051; // 是否过期了
    public const int GIFT_CODE_SUCCESS_MAX_TIMES= 6052; // 超过兑换次数
    public const int GIFT_CODE_FAILED_MAX_TIMES = 6053;  //兑换失败次数太多
    public const int GIFT_CODE_NOT_FOUND = 6054; //礼包码不存在
    public const int GIFT_CODE_USER_REACH_LIMIT = 6056; //超过领取此礼包的限制
    public const int GIFT_CODE_CHANNEL_ERROR = 6057;
    #endregion

    #region Welfare Exchange
    /// <summary>
    /// Welfare exchange codes take 6100 to 6103 with the WE_ prefix.
    /// </summary>
    public const int WE_NOT_ACTIVE = 6100;
    public const int WE_NOT_REACH_PROGRESS = 6101;
    public const int WE_INVALID_ID = 6102;
    public const int WE_ALREADY_REWARDED = 6103;
    #endregion

    #region Plan
    /// <summary>
    /// The Plan region uses 6200 and 6201, then 6222 to 6227 as three pairs; no constant uses 6202
    /// to 6221.
    /// </summary>
    public const int GROW_PLAN_STATIC_NOT_FOUND= 6200;
    public const int GROW_PALN_HAS_TAKEN= 6201;
    public const int VIP_WELFARE_HAS_TAKEN= 6222;
    public const int VIP_WELFARE_STATIC_NOT_FOUND = 6223;

    public const int VIP_BOX_HAS_TAKEN = 6224;
    public const int VIP_BOX_STATIC_NOT_FOUND = 6225;

    public const int MONTH_CARD_OVER = 6226;
    public const int MONTH_CARD_REWARD_HAS_TAKEN = 6227;
    #endregion

    #region limited refresh
    /// <summary>
    /// Limited refresh codes fill 6300 to 6306 without gaps.
    /// </summary>
    public const int LIMITED_REFRESH_TIME_OUT = 6300;       //刷新的时间到了
    public const int LIMITED_REFRESH_USER_INFO_NULL=6301;     //玩家信息不存在
    public const int LIMITED_REFRESH_TYPE_ERROR = 6302;     //刷新类型不存在
    public const int LIMITED_REFRESH_DROP_GROUPID_ERROR = 6303;   //离线刷新掉落组id不存在
    public const int LIMITED_REFRESH_GOLD_NOT_ENOUG=6304;     //元宝不够花
    public const int LIMITED_REFRESH_CD_NOT_END = 6305;      //CD时间没到
    public const int LIMITED_REFRESH_USER_LEVEL_NOT_ENOUGH = 6306;  // lv is not enough
    #endregion

    #region Challenge Exchange of copies
    /// <summary>
    /// Challenge exchange codes fill 6350 to 6361, twelve values, with the CE_ prefix.
    /// </summary>
    public const int CE_NOT_REACH_OPEN_LEVEL = 6350;
    public const int CE_CONFIG_ERROR = 6351;
    public const int CE_NOT_ADD_EXP_DUE_MAX_LEVEL = 6352;
    public const int CE_NOT_ENOUGH_ITEM_TO_TRAIN = 6353;
    public const int CE_NOT_ENOUGH_GOLD_TO_TRAIN = 6354;
    public const int CE_USE_ITEM_TO_TRAIN = 6355;
    public const int CE_NOT_ENOUGH_ITEM_TO_MULTI_TRAIN = 6356;
    public const int CE_NOT_ENOUGH_GOLD_TO_MULTI_TRAIN = 6357;
    public const int CE_INVALID_EXP_ITEM = 6358;
    public const int CE_INVALID_COST_TYPE = 6359;
    public const int CE_INVALID_UPGRADE_ITEM = 6360;
    public const int CE_NOT_ENOUGH_UPGRADE_ITEM = 6361;
    #endregion

    #region Challenger Auditions
    /// <summary>
    /// Challenger auditions codes take 6400 to 6407 with the CAE_ prefix.
    /// </summary>
    public const int CAE_ACTIVITY_CLOSED = 6400;
    public const int CAE_TODAY_HAS_VISIT = 6401;
    public const int CAE_NOT_ENOUGH_GOLD_TO_BUY_SCORE = 6402;
    public const int CAE_TAKE_SCORE_REWARD_ALREADY = 6403;
    public const int CAE_NO_VISIT_DUE_MAX_SCORE = 6404;
    public const int CAE_NO_BUY_DUE_MAX_SCORE = 6405;
    public const int CAE_CONFIG_ERROR = 6406;
    public const int CAE_NOT_ENOUGH_SCORE = 6407;
    #endregion

    #region Challenge Dungeon
    /// <summary>
    /// Challenge dungeon codes fill 6450 to 6459, ten values, with the CD_ prefix.
    /// </summary>
    public const int CD_DUNGEON_NOT_OPEN = 6450;
    public const int CD_DUNGEON_WRONG_DAY = 6451;
    public const int CD_NOT_ENOUGH_ENERGY = 6452;
    public const int CD_NOT_ENOUGH_COUNT = 6453;
    public const int CD_NOT_ENOUGH_GOLD_TO_BUY_COUNT = 6454;
    public const int CD_BUY_COUNT_MAX = 6455;
    public const int CD_CONFIG_ERROR = 6456;
    public const int CD_DUNGEON_NOT_FOUND = 6457;
    public const int CD_FINISH_NOT_MATCH_START = 6458;
    public const int CD_NOT_BUY_DUE_HAVE_COUNT = 6459;
    #endregion

	/// <summary>
	/// The two AWAKE codes sit outside any region at 6512 and 6516, with the values between them
	/// unused.
	/// </summary>
	public const int AWAKE_NOT_ENOUGH_MONEY=6512;
	public const int AWAKE_LEVEL_LIMIT=6516;

    #region limit shop viplimit
    /// <summary>
    /// LIMIT_SHOP_VIPLIMIT is alone at 6604 in its own region, far from the LimitShop region at
    /// 4501.
    /// </summary>
    public const int LIMIT_SHOP_VIPLIMIT = 6604;
    #endregion

    #region Chat Module
    /// <summary>
    /// Chat codes fill 7000 to 7013 without gaps, fourteen values.
    /// </summary>
    public const int CHAT_ERR_CHANNEL = 7000;
    public const int CHAT_NO_USER = 7001;
    public const int CHAT_TOO_FAST = 7002;
    public const int CHAT_SEND_FAIL = 7003;
    public const int CHAT_ILLEGAL_WORD = 7004;
    public const int CHAT_TOO_LONG = 7005;
    public const int CHAT_TOO_MUCH = 7006;
    public const int CHAT_NO_REPLAY = 7007;
    public const int CHAT_INVALID_REPLAY = 7008;
    public const int CHAT_NO_RECORD = 7009;
    public const int CHAT_MISMATCH_REPLAY = 7010; 
    public const int CHAT_LOST_REPLAY_ENEMY = 7011;
    public const int CHAT_NOT_TO_SELF = 7012;
    public const int CHAT_NO_GUILD = 7013;
    #endregion

    #region Astrology
    /// <summary>
    /// Astrology codes fill 7100 to 7118, nineteen values.
    /// </summary>
    public const int ASTROLOGY_HAS_REFRESH = 7100;
    public const int ASTROLOGY_REACH_OPEN_LEVEL = 7101;
    public const int ASTROLOGY_CALL_COUNT_NOT_ENOUGH = 7102;
    public const int ASTROLOGY_REFRESH_SELECT_ITEM_NOT_EXIST = 7103;
    public const int ASTROLOGY_REFRESH_SELECT_ITEM_NOT_RIGHT = 7104;
    public const int ASTROLOGY_REFRESH_SELECT_NOT_ENOUGH_GOLD = 7105;
    public const int ASTROLOGY_ACTIVITY_SELECT_NOT_EXIST = 7106;
    public const int ASTROLOGY_ACTIVITY_NOT_IN_TARGET = 7107;
    public const int ASTROLOGY_ACTIVITY_HAS_ACTIVITY = 7108;
    public const int ASTROLOGY_REWARD_HAS_RECEIVED = 7109;
    public const int ASTROLOGY_REWARD_NOT_EXIST = 7110;
    public const int ASTROLOGY_REWARD_CANNOT_RECEIVED = 7111;
    public const int ASTROLOGY_REWARD_ALL_RECEIVED_LEVEL = 7112;
    public const int ASTROLOGY_REFRESH_REWARD_NOT_ENOUGH_GOLD = 7113;
    public const int ASTROLOGY_REFRESH_REWARD_NOT_ENOUGH_REWARD_LEVEL = 7114;
    public const int ASTROLOGY_REFRESH_REWARD_NOT_ENOUGH_COUNT = 7115;
    public const int ASTROLOGY_UPGRADE_MAX_LEVEL = 7116;
    public const int ASTROLOGY_UPGRADE_LEVEL_NOT_SECOND = 7117;
    public const int ASTROLOGY_UPGRADE_LEVEL_NOT_THIRD = 7118;
    #endregion

    #region PetDuplicate
    /// <summary>
    /// Pet duplicate codes fill 7150 to 7159 and are separate from the pet nest block at 5200 to
    /// 5234.
    /// </summary>
    public const int PET_DUPLICATE_NOT_OPEN = 7150;
    public const int PET_DUPLICATE_CANNOT_BUY_HAS_CHALLENGE_COUNT = 7151;
    public const int PET_DUPLICATE_CANNOT_BUY_NOT_BUY_COUNT=7152;
    public const int PET_DUPLICATE_CANNOT_BUY_NOT_GOLD=7153;
    public const int PET_DUPLICATE_NO_DUPLICATE_CONFIG=7154;
    public const int PET_DUPLICATE_NOT_REACH_LEVEL = 7155;
    public const int PET_DUPLICATE_NOT_CHALLENGE_COUNT = 7156;
    public const int PET_DUPLICATE_NOT_FIGHT_PET = 7157;
    public const int PET_DUPLICATE_FINISH_NOT_START_DUPLICATE = 7158;
    public const int PET_DUPLICATE_SWEAP_NO_VIP_LEVEL = 7159;
    #endregion

    #region Cave
    /// <summary>
    /// Cave codes fill 7200 to 7225 without gaps, twenty-six values, the highest run of feature
    /// codes in the class.
    /// </summary>
    public const int CV_NotReachOpenLevel = 7200;
    public const int CV_AreaNotExist = 7201;
    public const int CV_CaveNotExist = 7202;
    public const int CV_CaveHoldByOther = 7203;
    public const int CV_ServerCommFailed = 7204;
    public const int CV_NoOwnerInfo = 7205;
    public const int CV_ShieldTimeEnd = 7206;
    public const int CV_InspireCountLimit = 7207;
    public const int CV_StartOccupyTargetChanged = 7208;
    public const int CV_NotOccupyInShieldTime = 7209;
    public const int CV_CaveInBattleNow = 7210;
    public const int CV_NotOccupySelfCave = 7211;
    public const int CV_MaxCaveNotToOccupy = 7212;
    public const int CV_NotEnoughEnergyToOccupy = 7213;
    public const int CV_NotEnoughEnergyToRob = 7214;
    public const int CV_BattleTimeLimit = 7215;
    public const int CV_GetFinishOccupyLockFailed = 7216;
    public const int CV_RecordNotExist = 7217;
    public const int CV_RecordTypeError = 7218;
    public const int CV_CounterTargetNoCave = 7219;
    public const int CV_NotRobSelfCave = 7220;
    public const int CV_RobInCD = 7221;
    public const int CV_RobCaveOwnerChange = 7222;
    public const int CV_NotRobUnInspireCave = 7223;
    public const int CV_GetCaveRobLockFailed = 7224;
    public const int CV_GetRecordReplayFailed = 7225;
    #endregion
}
