/*
 * Declares the client's shared callback delegate types and its enums with fixed integer values.
 * Most delegates are result callbacks: their first parameter is an int result code (named
 * error_code, retCode, ret or errCode), followed by whatever data comes with that result, always
 * in a fixed position. The rest have no result code and carry a single state change, such as
 * money, time, pause, frenzy ratio or skill availability, or no data at all. Every enum member is
 * given an explicit number, so casting an int to one of these enums is purely by value, and
 * changing a number changes how every stored or cast integer is read.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Finish callbacks share one layout: result code, then the win flag, then the amounts gained, then
/// the reward list and the level-up info, all matched by position rather than by name.
/// </summary>
public delegate void OnFinishCatchMonsterDuplicateCb(int error_code, bool win, int duplicate_id, int add_silver, int add_soul, int add_god_soul, List<ResourceRewardInfo> rewards, LevelUpShowInfo levInfo);
/// <summary>
/// Unlike the other finish callbacks, this one names its code ret and passes no win flag; otherKill
/// is a separate bool placed next to the damage and prestige amounts.
/// </summary>
public delegate void OnFinishChallengeBossCb(int ret, int damage, int addDamage, int addPrestion, bool otherKill, WorldBossEndAccount endReward);
/// <summary>
/// C# is case-sensitive, so this CB spelling and the Cb spelling on the next line are two separate
/// delegate types with different parameter lists.
/// </summary>
public delegate void OnFinishChallengeCB(int error_code, bool win, int section_id, int npc_id, int level_id, List<ResourceRewardInfo> rewards, LevelUpShowInfo levInfo, List<ResourceRewardInfo> skyTreasureReward);
public delegate void OnFinishChallengeCb(int error_code, bool win, int add_score, int add_pres, int add_contirbute, int add_god_soul, FactionDuplicateRandInfo rand);
/// <summary>
/// The last two parameters have default values, so an invocation may stop after levInfo;
/// randMagicWeapon then arrives as null and newOpen as false.
/// </summary>
public delegate void OnFinishChallengeDuplicateLevelCB(int error_code, bool win, MagicWeaponDuplicateLevel l, int add_exp, int add_silver, int add_soul, bool maxScore, int curScore, List<MagicWeaponDuplicateLevelTarget> targets, List<ResourceRewardInfo> show_rewards, LevelUpShowInfo levInfo, MagicWeaponDuplicate randMagicWeapon = null, bool newOpen = false);
/// <summary>
/// shareReplayId is a long, not an int, so it cannot be stored in an int field without a cast.
/// </summary>
public delegate void OnFinishChallengeFriendCb(int error_code, PvpTargetUserInfo opp, bool win, long shareReplayId);
/// <summary>
/// openMystic defaults to null, so an invocation that leaves it out passes null for the mystic
/// floor.
/// </summary>
public delegate void OnFinishChallengeNormalFloorCb(int error_code, bool win, TowerFloor floor, int add_soul, int add_silver, LevelUpShowInfo levInfo, TowerMysticFloor openMystic = null);
public delegate void OnFinishMysticCb(int error_code, bool win, TowerMysticFloor mysticFloor, int add_soul, int add_silver, List<ResourceRewardInfo> rewards, LevelUpShowInfo levInfo);
public delegate void OnFinishPetDuplicateChallengeCb(int error_code, bool win, int add_pet_exp);
/// <summary>
/// get_rewards is a single ResourceRewardInfo, while show_rewards is a list; the two must not be
/// swapped, because they sit in adjacent positions with different types.
/// </summary>
public delegate void OnFinishSnatchTreasureChallengeCB(int error_code, int formula_id, int chip_id, SnatchTreasureTarget opp, bool win, MatchOnceAddInfo exp, ResourceRewardInfo get_rewards, List<ResourceRewardInfo> show_rewards, LevelUpShowInfo levInfo, TreasureItem getChip, long shareReplayId);
public delegate void OnFinishSweepCb(int error_code, int sweep_count);
/// <summary>
/// No result code here: the only argument is the SkillType of the manual skill.
/// </summary>
public delegate void OnFirstUseMainPlayerManual(SkillType st);
public delegate void OnGeneralAdvancedCb(int retCode);
public delegate void OnGeneralAwakeCb(int error_code, bool hasAdvanced);
public delegate void OnGeneralAwakeEquipActivityCb(int error_code);
public delegate void OnGetAllPveInfoCB(int error_code);
public delegate void OnGetChargeInfoCb(int error_code);
public delegate void OnGetExploringPlayerInfoCb(int errorCode, PvpTargetUserInfo info);
public delegate void OnGetGameNoticeCb(int ret);
public delegate void OnGetJoinApplyCb(int error_code);
/// <summary>
/// Besides retCode, the handler receives two independent flags, newPlayer and needActivity.
/// </summary>
public delegate void OnGetKeyCb(int retCode, bool newPlayer, bool needActivity);
public delegate void OnGetMailInfoCB(int ret);
public delegate void OnGetMoneyTree(int error_code, int get_silver);
public delegate void OnGetMonthCardInfoCb(int error_code);
/// <summary>
/// The OnGetNew* delegates take no arguments, so a handler learns only that the event happened, not
/// which item it concerns.
/// </summary>
public delegate void OnGetNewEquip();
public delegate void OnGetNewGeneral();
public delegate void OnGetNewItem();
public delegate void OnGetNewMagicWeapon();
public delegate void OnGetRecommendByNameCb(int error_code, BasePlayerInfo info);
public delegate void OnGetRecommendCb(int error_code);
public delegate void OnGiveFriendEnduranceCb(int error_code);
public delegate void OnGoldTowerResetCb(int error_code);
public delegate void OnHasCanPlayPublish();
public delegate void OnInspireCb(int ret, bool silver, bool inspireSucess, WorldBossEndAccount endReward);
public delegate void OnInviteUserToFriendCb(int error_code);
public delegate void OnItemChipComposeCb(int retCode, ChipComposeType type, int id);
public delegate void OnJoinApplyFactionCb(int error_code);
public delegate void OnKickMemberCb(int error_code);
public delegate void OnLeaveFactionMessageCb(int error_code);
/// <summary>
/// isplayer picks the side; val and maxVal give the current amount and the cap. A fill ratio needs
/// a float cast: 30 of 120 gives 30 / (float)120 = 0.25, whereas integer division would give 0.
/// </summary>
public delegate void OnMagicPowerChanged(bool isplayer, int val, int maxVal);
/// <summary>
/// The new skill ids arrive as an int array, so one event can report several replaced ids at once.
/// </summary>
public delegate void OnMagicSkillReplaced(bool isplayer, int[] newMwSklId);
public delegate void OnMagicWeaponStrenthCb(int retCode, List<EquipStrengthResult> info);
/// <summary>
/// Pairs the MatchReturnResult type with the generated message.Match_Result; otherParam is typed
/// object, so a handler has to cast it to whatever type the invoker supplied.
/// </summary>
public delegate void OnMatchEnd(MatchReturnResult res, message.Match_Result result, object otherParam);
public delegate void OnMatchEndUICb(bool isWin, MatchType type);
public delegate void OnMoneyChange(int cur);
public delegate void OnMultiFightCB(int error_code, int count, List<MultiOnceGetInfo> rewards, LevelUpShowInfo levInfo, List<ResourceRewardInfo> skyTreasureReward);
public delegate void OnMultiSnatchTreasureCB(int error_code, List<MatchOnceAddInfo> info, List<ResourceRewardInfo> dropGets, TreasureItem getChip, LevelUpShowInfo levInfo);
public delegate void OnMysticShopRefreshCB(int error_code);
/// <summary>
/// ratio is a float, unlike the int values of the other power callbacks.
/// </summary>
public delegate void OnNextSkillPowerupChanged(bool isplayer, bool enable, float ratio);
public delegate void OnOneKeyCatastrophe(int retCode, List<AttrShowAddValue> info, CatastropheSpecialRewardInfo spe_rd);
public delegate void OnOneKeyTrainCb(int error_code, int addxp);
public delegate void OnOpenServerBuffCB(int error_code, ServerBuffType t);
public delegate void OnOperateJoinApplyCb(int error_code);
public delegate void OnPayFinishSweepCb(int error_code, int sweep_count);
public delegate void OnPetAddMoodCB(int retCode, Pet p);
public delegate void OnPetAdvancedCB(int retCode, Pet p);
public delegate void OnPetChangeSkillCb(int retCode);
public delegate void OnPetEquipCb(int retCode);
public delegate void OnPetNestInfoChangeCB(PetNest n);
public delegate void OnPetNestUpgradeCB(int retCode, PetNest nest);
public delegate void OnPetReplaceSkillCb(int retCode, SkillType skillType, int skillId);
public delegate void OnPetUpgradeWashLimit(int retCode);
public delegate void OnPetWashCb(int retCode);
/// <summary>
/// Identifies the player by int id rather than by the isplayer flag that the magic-power delegates
/// use.
/// </summary>
public delegate void OnPlayerFrenzyChange(int id, float ratio);
public delegate void OnProcessFriendInviteCb(int ret, Mail m);
public delegate void OnPushChatMessage(ChatChannel c);
public delegate void OnQueryActivityDuplicateCB(int error_code);
public delegate void OnQueryAllCommodityCb(int ret);
public delegate void OnQueryAllPeopleWelfareCb(int ret);
public delegate void OnQueryArenaLogCB(int error_code, List<ArenaLogInfo> log);
public delegate void OnQueryArenaLuckyRankCB(int error_code, List<ArenaLuckyUserInfo> pre, List<ArenaLuckyUserInfo> cur);
public delegate void OnQueryArenaMatchInfoCb(int retCode, List<ArenaUserPreShowInfo> opps);
public delegate void OnQueryArenaRankCB(int error_code, List<ArenaRankPreShowInfo> infos);
public delegate void OnQueryAstrologyInfoCb(int error_code);
public delegate void OnQueryAwakeShopInfoCb(int error_code);
public delegate void OnQueryBalckCb(int error_code);
public delegate void OnQueryBossInfoCb(int ret, List<WorldBossPlayerDamageInfo> damageInfos);
public delegate void OnQueryBossRankInfoCb(int ret, List<WorldBossRank> infos);
public delegate void OnQueryCardViewCb(int error_code);
public delegate void OnQueryCatchMonsterDuplicateInfoCb(int error_code);
/// <summary>
/// The @ prefix lets the contextual keyword get serve as a parameter name; this callback has no
/// result-code parameter and reports only flags, a type and add_gold.
/// </summary>
public delegate void OnQueryChargeInfoCb(bool @get, bool first, int type, int add_gold, bool add_month_card);
/// <summary>
/// Activity ids in this and the later welfare and recharge callbacks are long values.
/// </summary>
public delegate void OnQueryChargeRewardsInfoCb(int error_code, long activity_id);
public delegate void OnQueryDailyQuestInfoCb(int retCode);
public delegate void OnQueryFactionDuplicateInfoCb(int error_code);
public delegate void OnQueryFactionHallInfoCb(int error_code);
public delegate void OnQueryFactionInfoCb(int error_code);
public delegate void OnQueryFactionLeaveMessageCb(int error_code);
public delegate void OnQueryFactionMemberInfoCb(int error_code);
public delegate void OnQueryFactionNormalShopInfoCb(int error_code);
public delegate void OnQueryFactionRankCb(int error_code);
public delegate void OnQueryFactionRespectCb(int error_code);
public delegate void OnQueryFactionSpecialShopInfoCb(int error_code);
public delegate void OnQueryFactiondynicInfoCb(int error_code);
public delegate void OnQueryFansActivityInfoCb(int error_code);
public delegate void OnQueryFriendInfoCb(int error_code);
public delegate void OnQueryGameFlagCB(int ret);
public delegate void OnQueryGetRewardsCb(int ret);
public delegate void OnQueryGiftInfoCb(int retCode);
public delegate void OnQueryInfoCb(int ret);
public delegate void OnQueryLimitRefreshInfoCb(int error_code);
public delegate void OnQueryLogCB(int error_code, List<SnatchTreasureLogInfo> logs);
public delegate void OnQueryMagicWeaponDuipicateInfoCb(int retCode);
public delegate void OnQueryNormalReturnCb(int errCode);
public delegate void OnQueryPetDuplicateInfoCb(int error_code);
public delegate void OnQueryPveChallengeCountCB(int error_code);
public delegate void OnQueryQueryRankPlayerInfoCB(int error_code, PvpTargetUserInfo info);
public delegate void OnQueryRankCB(int error_code, MagicWeaponDuplicate w);
/// <summary>
/// Distinct from OnQueryRankInfoCb on the next line only by letter case; the two carry different
/// rank list types.
/// </summary>
public delegate void OnQueryRankInfoCB(int error_code, List<PveRank> rankList, int selfRank);
public delegate void OnQueryRankInfoCb(int error_code, List<FactionDuplicateRank> ranks);
public delegate void OnQueryRefreshGeneralCB(int error_code);
public delegate void OnQueryRefreshRankInfoCb(int error_code, List<LimitRefreshScoreRank> infos);
public delegate void OnQueryRewardInfoCB(int ret);
public delegate void OnQueryShopInfoCB(int error_code, ShopType type);
public delegate void OnQueryTimeActivityCb(int error_code);
public delegate void OnQueryTotalRechargeDaysCb(int ret, long activityId);
public delegate void OnQueryTowerInfoCb(int error_code);
public delegate void OnQueryTowerRankCb(int error_code, List<TowerFloorRank> infos);
public delegate void OnQueryTreasureChipTargetInfoCB(int error_code, List<SnatchTreasureTarget> targets);
public delegate void OnQueryTreasureFormulaInfoCB(int error_code);
public delegate void OnQueryUserDetialInfoCB(int error_code, PvpTargetUserInfo info);
public delegate void OnQueryVipboxRewardCb(int error_code);
public delegate void OnQueryWelfareChargeCb(int error_code, long activityId);
public delegate void OnQueryWelfareConmuseCb(int error_code, long activityId);
public delegate void OnQueryWelfareLoginCb(int error_code, long activityId);
public delegate void OnQueryWelfareQuestCb(int error_code, long activityId);
public delegate void OnQuitFactionCb(int error_code);
/// <summary>
/// OnRebirthCB and OnRefineCB, two lines below, have identical signatures but remain distinct
/// types, so an instance of one cannot be assigned to a variable of the other.
/// </summary>
public delegate void OnRebirthCB(int error_code, RefineType type, List<ResourceRewardInfo> rewards);
public delegate void OnReciveRewardCB(int ret);
public delegate void OnRefineCB(int error_code, RefineType type, List<ResourceRewardInfo> rewards);
public delegate void OnRefreshAstrologyCb(int error_code);
public delegate void OnRefreshAstrologyRewardCb(int error_code);
public delegate void OnRefreshAwakeShopCommodityCb(int error_code);
public delegate void OnRefreshBossDamageCb(int ret, List<WorldBossPlayerDamageInfo> damageInfos, WorldBossEndAccount endReward);
/// <summary>
/// Differs from the next line by letter case: this one takes RefreshGeneralType, and the other
/// takes LimitRefreshType and adds reward_score.
/// </summary>
public delegate void OnRefreshGeneralCB(int error_code, RefreshGeneralType draw_type, List<ResourceRewardInfo> draws, int rewar_silver);
public delegate void OnRefreshGeneralCb(int error_code, LimitRefreshType draw_type, List<ResourceRewardInfo> draws, int rewar_silver, int reward_score);
public delegate void OnRemoveBlackCb(int error_code);
public delegate void OnRemoveFriendCb(int error_code);
public delegate void OnReplaceEquipWashCb(int retCode);
public delegate void OnReplaceFactionLeaderCb(int error_code);
public delegate void OnReplacePetWashCb(int retCode);
/// <summary>
/// Carries the same home and away fields as OnReplayPlayEndCB below, but leads with ret_code and
/// has no trailing object param.
/// </summary>
public delegate void OnReplayEndCB(int ret_code, bool win, int homeQua, string homeName, int homePower, int awayQua, string awayName, int awayPower);
/// <summary>
/// param is typed object, so a handler must cast it; there is no result code here.
/// </summary>
public delegate void OnReplayPlayEndCB(bool win, int homeQua, string homeName, int homePower, int awayQua, string awayName, int awayPower, object param);
public delegate void OnRequetStartFightCB(int error_code, MatchStateParam param);
/// <summary>
/// Extends the plain start-fight shape with the reward list, the target name and the target quality
/// after the MatchStateParam.
/// </summary>
public delegate void OnRequetStartRobFightCB(int error_code, MatchStateParam param, List<ResourceRewardInfo> rewards, string targeName, int targeQua);
public delegate void OnResetMultiChallengeTime(int error_code);
/// <summary>
/// Echoes section_id and npc_id back to the handler, so it can tell which NPC's count was reset.
/// </summary>
public delegate void OnResetNpcChanllengeCount(int error_code, int section_id, int npc_id);
public delegate void OnResetTowerCb(int error_code);
public delegate void OnRespectCb(int error_code);
public delegate void OnSaveGuidStepCb(int retCode);
public delegate void OnSellGeneralsCardCb(int retCode);
public delegate void OnSellItemCb(int retCode);
public delegate void OnSellPetCB(int retCode);
/// <summary>
/// Returns the channel and the message along with ret, so the handler knows which send the code
/// refers to.
/// </summary>
public delegate void OnSendChatCb(int ret, ChatChannel c, ChatMessageBase msg);
public delegate void OnSendFamousGeneralRewardCb(int retCode, SendFamousGeneralRewardResultInfo info);
public delegate void OnSendLeaveMessageCB(int ret);
public delegate void OnSetDamage(int damage);
public delegate void OnSetGrey(int playerId);
public delegate void OnSetPause(bool isPause);
public delegate void OnSetSkillNameLabel(bool show, string sklName);
public delegate void OnSetViceLeaderCb(int error_code);
public delegate void OnShareFightReplayCb(int ret);
public delegate void OnShowNextBtn(bool visible);
public delegate void OnSkillUseful(int id, bool canUse);
/// <summary>
/// The Start* callbacks from here on mostly share the shape (int code, MatchStateParam param). A
/// single method group converts to any of them, but instances are not interchangeable across the
/// types.
/// </summary>
public delegate void OnStartActivityDuplicateCB(int error_code, MatchStateParam param);
public delegate void OnStartArenaChallengeCB(int error_code, MatchStateParam param);
/// <summary>
/// Adds endReward after the param, unlike the other start callbacks.
/// </summary>
public delegate void OnStartChallengeBossCb(int ret, MatchStateParam param, WorldBossEndAccount endReward);
/// <summary>
/// Same signature as OnStartChallengeCb two lines below, yet a separate type because the names
/// differ in case.
/// </summary>
public delegate void OnStartChallengeCB(int error_code, MatchStateParam param);
public delegate void OnStartChallengeCatchMonsterDuplicateCb(int error_code, MatchStateParam param);
public delegate void OnStartChallengeCb(int error_code, MatchStateParam param);
public delegate void OnStartChallengeDuplicateCb(int error_code, MatchStateParam param);
public delegate void OnStartChallengeDuplicateLevelCB(int error_code, MatchStateParam param);
public delegate void OnStartChallengeFriendCb(int error_code, MatchStateParam param);
public delegate void OnStartChallengeMysticCb(int error_code, MatchStateParam param);
public delegate void OnStartChallengeNormalFloorCb(int error_code, MatchStateParam param);
public delegate void OnStartSnatchTreasureChallengeCB(int error_code, MatchStateParam param);
public delegate void OnStartSweepCb(int error_code);
/// <summary>
/// World boss callbacks pass the damage list with a bare ret code rather than an error_code.
/// </summary>
public delegate void OnStartWorldBossCb(int ret, List<WorldBossPlayerDamageInfo> damageInfos);
/// <summary>
/// Returns one SweapOneInfo per sweep in a list, not a single count as OnFinishSweepCb does.
/// </summary>
public delegate void OnSweapCb(int error_code, List<SweapOneInfo> infos);
public delegate void OnTakeAllAstrologyRewardCb(int error_code);
public delegate void OnTakeAllPeopLeWelfareRewardCb(int ret);
public delegate void OnTakeAstrologyRewardCb(int error_code);
public delegate void OnTakeChargeRewardsCb(int error_code);
public delegate void OnTakeDailyRewardCb(int error_code);
public delegate void OnTakeFansRewardCb(int error_code);
/// <summary>
/// reciveCount is passed beside the code, so the handler receives the number taken without a
/// separate query.
/// </summary>
public delegate void OnTakeFriendEnduranceCb(int error_code, int reciveCount);
public delegate void OnTakeGrowPlanCb(int ret);
public delegate void OnTakeLevelRewardCB(int ret);
public delegate void OnTakeMonthCardRewardCb(int error_code);
public delegate void OnTakeOnLineRewardCB(int error_code);
/// <summary>
/// Reward callbacks vary in form: this one passes a list, while OnTakeRewardCb passes a single
/// ResourceRewardInfo.
/// </summary>
public delegate void OnTakeOneRewardCB(int ret, List<ResourceRewardInfo> showInfo);
public delegate void OnTakePetEggRewardCB(int retCode, PetNest nest, List<ResourceRewardInfo> rds);
public delegate void OnTakeRegisterRewardCB(int ret);
public delegate void OnTakeRewardCb(int ret, ResourceRewardInfo showInfos);
public delegate void OnTakeScoreRewardCB(int error_code, int score);
public delegate void OnTakeStarRewardCB(int error_code, int star);
public delegate void OnTakeWelfareRewardCb(int error_code, WelfareRewardType type);
public delegate void OnTimeChange(int time);
public delegate void OnTreasureRefineCb(int retCode, EquipStrengthResult info);
public delegate void OnTreasureSellCb(int retCode);
public delegate void OnTreasureStrenthCb(int retCode, EquipStrengthResult info);
public delegate void OnUnsetViceLeaderCb(int error_code);
/// <summary>
/// timeLeft is a float, and isplayer together with st identifies which skill's cooldown is being
/// reported.
/// </summary>
public delegate void OnUpdateManualSkillCD(bool isplayer, SkillType st, float timeLeft);
public delegate void OnUpgradeAstrologyRewardLevelCb(int error_code);
public delegate void OnUpgradeFactionBuildCb(int error_code);
public delegate void OnUseBoxCb(int retCode, List<ResourceRewardInfo> mRewards);
public delegate void OnUseItemCb(int retCode, ResourceRewardInfo info);
/// <summary>
/// randReward is a bool that comes between the code and the reward list.
/// </summary>
public delegate void OnUseRewardBoxCb(int retCode, bool randReward, List<ResourceRewardInfo> mRewards);

/// <summary>
/// Receives only the message, typed as the protobuf-net IExtensible interface, so a handler must
/// cast it to the concrete message class it expects.
/// </summary>
public delegate void PushCallback(ProtoBuf.IExtensible retMsg);
/// <summary>
/// Same as PushCallback with a leading result code.
/// </summary>
public delegate void ReplayCallback(int retCode, ProtoBuf.IExtensible retMsg);
/// <summary>
/// Besides the round number and the matchEnd flag, the handler is given onDialogueFinish, an Action
/// it can invoke to signal completion back to the caller.
/// </summary>
public delegate void RoundEndDialogue(int round, bool matchEnd, Action onDialogueFinish);
/// <summary>
/// Takes the generated message.Player directly rather than a client-side wrapper.
/// </summary>
public delegate void TestReturn(message.Player pl);
public delegate void UIVoidDelegate();
/// <summary>
/// Takes the SkeletonRenderer itself as its only argument.
/// </summary>
public delegate void UpdateBonesDelegate(SkeletonRenderer skeletonRenderer);

/// <summary>
/// Numbered differently from the reward-status enums below: here 0 is open and 2 is closed, while
/// in those enums 0 means the reward cannot be received.
/// </summary>
public enum OpenServerStatus
{
    OPS_Open = 0,
    OPS_OpenCanRecive = 1,
    OPS_Close = 2,
}

/// <summary>
/// PackageCount equals the number of real package kinds (values 0 to 7), so it can serve as an
/// array length or an exclusive loop bound indexed by the other members.
/// </summary>
public enum PackageType
{
    PKG_GENERAL = 0,
    PKG_EQUIP = 1,
    PKG_TREASURE = 2,
    PKG_MAGIC_WEAPON = 3,
    PKG_Item = 4,
    PKG_EQUIP_PIECES = 5,
    PKG_BATTLE_SOUL = 6,
    PKG_PET = 7,
    PackageCount = 8,
}

/// <summary>
/// Each member's value equals its suffix, so (PartnerPos)i names a slot only for i from 0 to 7.
/// </summary>
public enum PartnerPos
{
    PP_0 = 0,
    PP_1 = 1,
    PP_2 = 2,
    PP_3 = 3,
    PP_4 = 4,
    PP_5 = 5,
    PP_6 = 6,
    PP_7 = 7,
}

/// <summary>
/// Starts at 1, so default(PetAdvancedCostSendType), which is 0, has no named member; the same
/// holds for the next enum.
/// </summary>
public enum PetAdvancedCostSendType
{
    PACST_Pet = 1,
    PACST_Item = 2,
}

public enum PetAvancedCostItemType
{
    PACIT_Item = 1,
    PACIT_AdvancedItem = 2,
}

public enum PetInfoState
{
    NormalInfo_State = 0,
    DropInfo_State = 1,
}

/// <summary>
/// PPSTT_Invalid is -1, not 0, so an uninitialized field of this type reads as PPSTT_SelfMainHpLow
/// rather than PPSTT_Invalid.
/// </summary>
public enum PetPassiveSkillTriggerType
{
    PPSTT_Invalid = -1,
    PPSTT_SelfMainHpLow = 0,
    PPSTT_SelfNormalGeneralHpLow = 1,
    PPSTT_SelfAnyPlayerHpLow = 2,
    PPSTT_TargetAnyPlayerHpLow = 3,
    PPSTT_SelfMainConsumeMagic = 4,
    PPSTT_SelfMainOncePercentDamage = 5,
    PPSTT_SelfNormalGeneralOncePercentDamage = 6,
    PPSTT_SelfAnyPlayerOncePercentDamage = 7,
    PPSTT_SelfMainAddBuff = 8,
    PPSTT_SelfNormalGeneralAddBuff = 9,
    PPSTT_SelfAnyPlayerAddBuff = 10,
    PPSTT_SelfMainMagicHigh = 11,
    PPSTT_SelfTeamDeadPlayer = 12,
    PPSTT_TargetTeamDeadPlayer = 13,
    PPSTT_FightBegin = 14,
    PPSTT_TimeCD = 15,
}

public enum PlayerChatMessageStatusType
{
    PCMT_Normal = 0,
    PCMT_SendFail = 1,
    PCMT_NoName = 2,
    PCMT_InBlack = 3,
}

public enum PlayerInfoState
{
    general = 0,
    pet = 1,
}

/// <summary>
/// TOTAL is 11, the count of the methods numbered 0 to 10, so it can size a per-method table.
/// </summary>
public enum PluginMethod
{
    InitSDK = 0,
    Login = 1,
    Logout = 2,
    GetServerList = 3,
    SetServerId = 4,
    UpdateUserInfo = 5,
    Purchase = 6,
    ExitSDK = 7,
    ConnectGG = 8,
    UnlockAchievement = 9,
    SetPluginMsgHandler = 10,
    TOTAL = 11,
}

/// <summary>
/// Values run from 0 to 5 with no gaps.
/// </summary>
public enum PushType
{
    PT_Ping = 0,
    PT_Chat = 1,
    PT_FightShare = 2,
    PT_Charge = 3,
    PT_SystemPublish = 4,
    PT_Login = 5,
}

public enum PveLevelDiffType
{
    PLDT_Easy = 0,
    PLDT_Normal = 1,
    PLDT_Hard = 2,
}

public enum PveNpcType
{
    PNT_Normal = 0,
    PNT_Elite = 1,
    PNT_Boss = 2,
}

/// <summary>
/// none is 3, so default(QualityType) is equip, not none.
/// </summary>
public enum QualityType
{
    equip = 0,
    general = 1,
    magic = 2,
    none = 3,
}

/// <summary>
/// Values start at 1 and run to 17 with no gaps; 0 has no member.
/// </summary>
public enum QuestTargetType
{
    QTT_FinishPveLevel = 1,
    QTT_FinishAcivityDuplicate = 2,
    QTT_FinishElite = 3,
    QTT_FinishMagicWeaponDuplicate = 4,
    QTT_Astrology = 5,
    QTT_Cultivation = 6,
    QTT_EquipWash = 7,
    QTT_MagicGod = 8,
    QTT_SendEndurance = 9,
    QTT_StartSnatchTreasure = 10,
    QTT_StartArena = 11,
    QTT_StartContest = 12,
    QTT_TrialTower = 13,
    QTT_SendFamousGeneralReward = 14,
    QTT_Sign = 15,
    QTT_DrawCard = 16,
    QTT_RefreshMysticShop = 17,
}

/// <summary>
/// Shares the RT_ prefix with ResourceType, but the values differ, for example RT_General is 0 here
/// and 5 there; because enum members are scoped to their type, compare values only within the same
/// enum.
/// </summary>
public enum RefineType
{
    RT_General = 0,
    RT_Equip = 1,
    RT_Treasure = 2,
    RT_MagicWeapon = 3,
}

/// <summary>
/// Starts at 1; 0 is not a valid draw type.
/// </summary>
public enum RefreshGeneralType
{
    RGT_Low_Level = 1,
    RGT_Normal_Level = 2,
    RGT_High_Level = 3,
    RGT_High_Level_Multi = 4,
}

/// <summary>
/// 0 cannot receive, 1 can receive, 2 already received; TowerFloorRewardStatus, VipBoxRewardStatus
/// and VipDailyRewardStatus follow the same numbering.
/// </summary>
public enum RegisterRewardStatus
{
    RRS_CannotRecive = 0,
    RRS_CanRecive = 1,
    RRS_HasRecive = 2,
}

public enum ReplayFromType
{
    RFT_Arena = 0,
    RFT_SnatchTreasure = 1,
    RFT_FriendChallenge = 2,
}

/// <summary>
/// RT_None is 23 rather than 0, so default(ResourceType) is RT_Gold. RT_Friend and RT_None exist
/// only in this enum.
/// </summary>
public enum ResourceType
{
    RT_Gold = 0,
    RT_Energy = 1,
    RT_Endurance = 2,
    RT_Silver = 3,
    RT_NpcTimes = 4,
    RT_General = 5,
    RT_Equip = 6,
    RT_Item = 7,
    RT_Terasure = 8,
    RT_MagicWeapon = 9,
    RT_GeneralPrices = 10,
    RT_EquipPrices = 11,
    RT_BATTLE_SOUL = 12,
    RT_TREASURE_PIECES = 13,
    RT_GENERAL_SOUL = 14,
    RT_USER_EXP = 15,
    RT_DECOMPOSED_SOUL = 16,
    RT_HONER = 17,
    RT_MagicWeaponPieces = 18,
    RT_Pet = 19,
    TYPE_GOLD_SOUL = 20,
    TYPE_AWAKE_EQUIP = 21,
    RT_Friend = 22,
    RT_None = 23,
}

/// <summary>
/// Holds the same names as ResourceType in a different order, so casting between the two by number
/// changes the meaning: ResourceType.RT_Silver is 3, and (ResourceType2)3 is RT_BATTLE_SOUL. Only
/// TYPE_GOLD_SOUL (20) and TYPE_AWAKE_EQUIP (21) match by value. Converting by name with ToString
/// and Enum.Parse keeps the meaning for shared names.
/// </summary>
public enum ResourceType2
{
    RT_USER_EXP = 0,
    RT_Gold = 1,
    RT_Silver = 2,
    RT_BATTLE_SOUL = 3,
    RT_GENERAL_SOUL = 4,
    RT_DECOMPOSED_SOUL = 5,
    RT_HONER = 6,
    RT_Pet = 7,
    RT_MagicWeapon = 8,
    RT_MagicWeaponPieces = 9,
    RT_General = 10,
    RT_GeneralPrices = 11,
    RT_Equip = 12,
    RT_EquipPrices = 13,
    RT_Terasure = 14,
    RT_TREASURE_PIECES = 15,
    RT_Item = 16,
    RT_Energy = 17,
    RT_Endurance = 18,
    RT_NpcTimes = 19,
    TYPE_GOLD_SOUL = 20,
    TYPE_AWAKE_EQUIP = 21,
}

/// <summary>
/// Values run from 1 to 23 with no gaps, despite the mixed RCT, RCRF and RCRT prefixes.
/// </summary>
public enum RewardCenterType
{
    RCT_ArenaRank = 1,
    RCT_ArenaLucky = 2,
    RCT_System = 3,
    RCRF_GMT = 4,
    RCRF_Tower = 5,
    RCRF_WorldBoss_Rank = 6,
    RCRF_WorldBoss_Kill = 7,
    RCRT_FIRST_VOUCH = 8,
    RCRT_ASTROLOGY = 9,
    RCRT_GUILDPVE = 10,
    RCRT_LIMIT_REFRESH_SCORE = 11,
    RCRT_LIMIT_REFRESH_RANK = 12,
    RCRT_VIP_MONTH = 13,
    RCRT_ARENA_BEST_RANK = 14,
    RCRF_TowerMulti = 15,
    RCRF_OpenServer = 16,
    RCRF_ArenaRank_Extra = 17,
    RCRF_DUP_USER_NAME = 18,
    RCRF_DUP_GUILD_NAME = 19,
    RCRF_MERGE_COMMON = 20,
    RCRF_MERGE_DAYS = 21,
    RCRF_RCRF_FACEBOOK = 22,
    RCRF_CAVE = 23,
}

/// <summary>
/// The only member is 0, so a default value of this type already means SBT_DoubleDrop.
/// </summary>
public enum ServerBuffType
{
    SBT_DoubleDrop = 0,
}

/// <summary>
/// Each away value is its home counterpart plus 2 (magic 0 becomes 2, physical 1 becomes 3);
/// healing at 4 has no side.
/// </summary>
public enum ServerDamageType
{
    HCRT_MagicDamage_Home = 0,
    HCRT_PhyDamage_Home = 1,
    HCRT_MagicDamage_Away = 2,
    HCRT_PhyDamage_Away = 3,
    HCRT_AddHp = 4,
}

/// <summary>
/// Values run from 0 to 4; normalServer is the default.
/// </summary>
public enum ServerState
{
    normalServer = 0,
    newServer = 1,
    recommendServer = 2,
    fullServer = 3,
    fansServer = 4,
}

/// <summary>
/// Values run from 0 to 5 with no gaps.
/// </summary>
public enum SettingItemType
{
    BgMusic = 0,
    GameMusicEffect = 1,
    PictureQuality = 2,
    Announcement = 3,
    ExchangeCode = 4,
    Language = 5,
}

/// <summary>
/// ST_Faction is 3 here but 1 in SystemType; the names collide only textually, since each is
/// qualified by its enum.
/// </summary>
public enum ShopType
{
    ST_Item = 0,
    ST_Mystic = 1,
    ST_Arena = 2,
    ST_Faction = 3,
    ST_Awake = 4,
}

/// <summary>
/// SER_Invalid is 0, so an unset value of this type reads as invalid.
/// </summary>
public enum SkillEffectRange
{
    SER_Invalid = 0,
    SER_UsAll = 1,
    SER_EnemyAll = 2,
    SER_Circle_Self = 3,
    SER_Circle_Enemy = 4,
    SER_Rect_Self = 5,
    SER_Rect_Enemy = 6,
    SER_Skill_Target = 7,
}

/// <summary>
/// SET_Invalid is 0. The ignore-miss variants at 7 and 8 follow the same physical-then-magic order
/// as 1 and 2, offset by 6.
/// </summary>
public enum SkillEffectType
{
    SET_Invalid = 0,
    SET_PhysicalDamage = 1,
    SET_MagicDamage = 2,
    SET_Support = 3,
    SET_CatchBlame = 4,
    SET_Summon = 5,
    SET_AddBuff = 6,
    SET_IgnoreMissPhysicalDamage = 7,
    SET_IgnoreMissMagicDamage = 8,
}

/// <summary>
/// STT_Invalid is 0, the default value.
/// </summary>
public enum SkillTargetType
{
    STT_Invalid = 0,
    STT_Self = 1,
    STT_Enemy = 2,
    STT_NoTarget = 3,
    STT_TriggerPlayer = 4,
    STT_SelfMain = 5,
    STT_SelfRandGeneral = 6,
    STT_TargetMain = 7,
    STT_SelfMinHpPercent = 8,
    STT_TargetRandGeneral = 9,
}

/// <summary>
/// Starts at 1, so default(SkillType) is 0 and has no member.
/// </summary>
public enum SkillType
{
    ST_Normal = 1,
    ST_MagicWeaponMonster = 2,
    ST_MagicWeaponGod = 3,
    ST_MagicWeaponBuddha = 4,
    ST_DaZhao = 5,
    ST_PetPassive = 6,
    ST_PetManual = 7,
    ST_NormalAssist = 8,
    ST_MonsterAssist = 9,
}

public enum SkipPosSide
{
    top = 0,
    bottom = 1,
}

/// <summary>
/// Ordered from STDT_High at 0 down to STDT_Low at 3.
/// </summary>
public enum SnatchTreasureDropType
{
    STDT_High = 0,
    STDT_NomalHigh = 1,
    STDT_Normal = 2,
    STDT_Low = 3,
}

/// <summary>
/// Only two target kinds, user at 0 and NPC at 1.
/// </summary>
public enum SnatchTreasureTargetType
{
    STTT_User = 0,
    STTT_Npc = 1,
}

/// <summary>
/// Starts at 1; 0 has no jump target.
/// </summary>
public enum SystemJumpType
{
    SJT_RefreshGeneral = 1,
    SJT_MysticShop = 2,
    SJT_ArenaShop = 3,
    SJT_Snatch = 4,
    SJT_MagicWeaponDuplicate = 5,
}

/// <summary>
/// Values run from 0 to 8 with no gaps.
/// </summary>
public enum SystemPubilshType
{
    SBT_REFRESH_GENERAL = 0,
    SBT__LIMIT_REFRESH_GENERAL = 1,
    SBT_ADVANCE_GENERAL = 2,
    SBT_TOWER_MAX_FLOOR = 3,
    SBT_ARENA_RANK = 4,
    SBT_COMPOSE_MAGIC_WEAPON = 5,
    SBT_MAIN_GENERAL_UP_STAR = 6,
    SBT_MAIN_GENERAL_NEW_RELATION = 7,
    SBT_COMPOSE_EQUIP = 8,
}

/// <summary>
/// Starts at 1; 0 has no system.
/// </summary>
public enum SystemType
{
    ST_Faction = 1,
    ST_CatchMonsterDuplicate = 2,
    ST_Astrology = 3,
    ST_FactionDuplicate = 4,
    ST_FriendSend = 5,
    ST_PetEquip = 6,
}

/// <summary>
/// RANDOM is 4, the last value.
/// </summary>
public enum TextAnimMode
{
    FIRST_LAST = 0,
    LAST_FIRST = 1,
    EDGES_CENTER = 2,
    CENTER_EDGES = 3,
    RANDOM = 4,
}

/// <summary>
/// Starts at 1; 0 is not a pass condition.
/// </summary>
public enum TowerFloorPassType
{
    TFPT_AllKill = 1,
    TFPT_RemainHpMoreThan = 2,
    TFPT_DeadPlayerLessThan = 3,
    TFPT_FightTimeLessThan = 4,
}

public enum TowerFloorRewardStatus
{
    TFRS_CanntRecive = 0,
    TFRS_CanRecive = 1,
    TFRS_Recived = 2,
}

/// <summary>
/// God 0, Buddha 1, Monster 2.
/// </summary>
public enum TowerMysticFloorType
{
    TMFT_God = 0,
    TMFT_Buddha = 1,
    TMFT_Monster = 2,
}

/// <summary>
/// The values are distinct powers of two, so an OR of them, for example 1 | 4 = 5, identifies its
/// members uniquely. The enum has no Flags attribute, so ToString on such a combination prints the
/// number.
/// </summary>
public enum TreasureBoxCondPackage
{
    TBCP_Generals = 1,
    TBCP_Equip = 2,
    TBCP_Item = 4,
}

/// <summary>
/// TFOT_Auto is 0 and therefore the default.
/// </summary>
public enum TreasureFormulaOwnType
{
    TFOT_Auto = 0,
    TFOT_Get = 1,
}

/// <summary>
/// TMCT_Count is 2, the number of members before it.
/// </summary>
public enum TreasureMemeryConfusedType
{
    TMCT_Level = 0,
    TMCT_RefineLevel = 1,
    TMCT_Count = 2,
}

/// <summary>
/// Values run from 0 to 2.
/// </summary>
public enum TreasureRefineCostType
{
    TRCT_SameTreasure = 0,
    TTCT_Silver = 1,
    TTCT_TreasureEssence = 2,
}

/// <summary>
/// 珍宝类型 
/// </summary>
public enum TreasureType
{
    /// <summary>
    /// Two members only, Book at 0 and Horse at 1.
    /// </summary>
    TT_Book = 0,
    TT_Horse = 1,
}

/// <summary>
/// Same 0, 1, 2 numbering as the other reward-status enums.
/// </summary>
public enum VipBoxRewardStatus
{
    VBRS_CanntRecive = 0,
    VBRS_CanRecive = 1,
    VBRS_Recived = 2,
}
/// <summary>
/// Identical numbering to VipBoxRewardStatus, but a distinct type, so the two do not convert to
/// each other without a cast.
/// </summary>
public enum VipDailyRewardStatus
{
    VDRS_CanntRecive = 0,
    VDRS_CanRecive = 1,
    VDRS_Recived = 2,
}

//--------------------------------------------------
/// <summary>
/// 一般武将的枚举类型
/// </summary>
public enum UIPosIndex
{
    /// <summary>
    /// Values 4 and 6 have no member, so casting those ints yields an unnamed value. Front runs 1
    /// to 3, center is 5, back runs 7 to 9, and the pet is 10.
    /// </summary>
    frontOneIndex = 1,
    frontTwoIndex = 2,
    frontThreeIndex = 3,
    centerIndex = 5,
    backOneIndex = 7,
    backTwoIndex = 8,
    backThreeIndex = 9,
    petIndex = 10,
}

/// <summary>
/// 宝物状态
/// </summary>
public enum TreasureInfoState
{
    /// <summary>
    /// Each card variant is its plain counterpart plus 2: normal 0 becomes 2, and info-only 1
    /// becomes 3.
    /// </summary>
    normal_state = 0, //一般状态
    only_info_state = 1,//只显示信息状态
    card_normal_state = 2, //一般状态，卡牌界面
    card_only_info_state = 3,//只显示信息状态，卡牌界面
}
