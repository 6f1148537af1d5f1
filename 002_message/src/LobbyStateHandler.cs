/*
 * Sets up and runs the lobby game state. Init registers one controller instance per GameViewTag
 * for the lobby's views. The state machine then passes a LobbyStateParam through SetParam before
 * EnterState reads it. EnterState binds the lobby menu's footstone controller, then opens the
 * requested view through a switch that fills in view-specific data or opens a parent view first,
 * and finally resumes the last BGM and unloads unused assets. Many of the opened views get a close
 * callback that reactivates the footstone controller. LeaveState closes the views of this state's
 * register and of the global register, clears skill effects and unloads assets again.
 */
using ArtSharedDll;
using UnityEngine;
using Spark.Common;

/// <summary>
/// The controllers are created once in Init and looked up again on every EnterState, so a value set
/// on a controller in one entry stays on that instance until another entry assigns it. For that
/// reason, several cases assign values such as selectIndex or mysticFloorBack on each entry instead
/// of relying on earlier ones.
/// </summary>
public class LobbyStateHandler : GameStateHandlerBase
{
    /// <summary>
    /// Parameter of the current entry, stored by SetParam and read throughout EnterState; it is
    /// null if SetParam received null or an object that is not a LobbyStateParam.
    /// </summary>
    private LobbyStateParam mParam;

    /// <summary>
    /// Builds the tag-to-controller table that EnterState and its close callbacks read through
    /// GetRegistController. Every tag that EnterState may receive as ViewTag or footStoneViewTag
    /// needs an entry here. Each cast in EnterState expects the controller registered under that
    /// tag to be of the cast type, because an as cast to any other type yields null.
    /// </summary>
    public override void Init()
    {
        //main controller
        RegistControllerHandler(new LobbyMainController(), GameViewTag.lobbyMain);
        RegistControllerHandler(new BagController(), GameViewTag.bag);
        RegistControllerHandler(new BagCardInfoController(), GameViewTag.bagCardInfo);
        RegistControllerHandler(new GeneralNormalInfoController(), GameViewTag.generalNormalInfo);
        RegistControllerHandler(new FormationController(), GameViewTag.formation);
        RegistControllerHandler(new SelectGeneralController(), GameViewTag.selectGeneral);
        RegistControllerHandler(new PVESceneController(), GameViewTag.pveScene);
        RegistControllerHandler(new PVEStationController(), GameViewTag.pveStation);
        RegistControllerHandler(new PVESelectionController(), GameViewTag.pveSelection);
        RegistControllerHandler(new PVERewardBoxController(), GameViewTag.pveRewardBox);
        RegistControllerHandler(new PVEMultResultController(), GameViewTag.pveMultResult);
        RegistControllerHandler(new PVEMultResultInfoController(), GameViewTag.pveMultResultInfo);

        //equip
        RegistControllerHandler(new EquipBagController(), GameViewTag.equipBag);
        RegistControllerHandler(new EquipCardInfoController(), GameViewTag.equipCardInfo);
        RegistControllerHandler(new EquipReforceController(), GameViewTag.equipReforce);

        //user info
        RegistControllerHandler(new LobbyUserInfoController(), GameViewTag.lobbyUserInfo);

        //sale
        RegistControllerHandler(new SaleBagController(), GameViewTag.saleGeneral);
        RegistControllerHandler(new SelectCardByStarController(), GameViewTag.selectByStar);
        RegistControllerHandler(new SaleEquipController(), GameViewTag.saleGeneralEquip);
        RegistControllerHandler(new SelectEquipController(), GameViewTag.selectEquip);

        ///tool
        RegistControllerHandler(new PropItemBagController(), GameViewTag.propItemBag);
        RegistControllerHandler(new SalePropItemController(), GameViewTag.salePropItem);
        RegistControllerHandler(new PropShopController(), GameViewTag.propItemShop);
        RegistControllerHandler(new PropUseConfirmController(), GameViewTag.propUseConfirm);
        RegistControllerHandler(new PropBuyConfirmController(), GameViewTag.propBuyConfirm);
        RegistControllerHandler(new PropInfoController(), GameViewTag.propInfo);
        RegistControllerHandler(new PropNormalUseConfirmController(), GameViewTag.propNormalUseConfirm);
        RegistControllerHandler(new TreasureRewardController(), GameViewTag.treasureReward);

        //general reforce
        RegistControllerHandler(new GeneralReforceController(), GameViewTag.generalReforce);
        RegistControllerHandler(new SelectGeneralExpController(), GameViewTag.selectGeneralExp);
        RegistControllerHandler(new GeneralAdvenceController(), GameViewTag.generalAdvence);
        RegistControllerHandler(new GeneralAdvenceResultController(), GameViewTag.generalAdvenceResult);

        ///fightspirit
        RegistControllerHandler(new FightSpiritBagController(), GameViewTag.fightSpiritBag);

        //treasure
        RegistControllerHandler(new TreasureOperateController(), GameViewTag.treasureOperate);
        RegistControllerHandler(new FightSpiritReforceController(), GameViewTag.fightSpiritReforce);
        RegistControllerHandler(new TreasureFetterController(), GameViewTag.treasureFetter);

        //info
        RegistControllerHandler(new TreasureInfoController(), GameViewTag.treasureInfo);
        RegistControllerHandler(new SelectTreaureExpController(), GameViewTag.selectTreasureExp);
        RegistControllerHandler(new FightSpiritInfoController(), GameViewTag.fightSpiritInfo);
        RegistControllerHandler(new SelectFightSpiritController(), GameViewTag.selectFightSpirit);

        ///dis
        RegistControllerHandler(new DisasterController(), GameViewTag.disaster);

        ///magic weapon
        RegistControllerHandler(new MagicWeaponInfoController(), GameViewTag.magicWeaponInfo);
        RegistControllerHandler(new MagicWeaponReforceController(), GameViewTag.magicWeaponReforce);
        RegistControllerHandler(new MagicWeaponRankingController(), GameViewTag.magicWeaponRanking);

        //fall info
        RegistControllerHandler(new GeneralFallInfoController(), GameViewTag.generalFallInfo);
        RegistControllerHandler(new EquipFallInfoController(), GameViewTag.equipFallInfo);

        //FamousGeneral
        RegistControllerHandler(new FamousGeneralOperateController(), GameViewTag.famousGeneralOperate);
        RegistControllerHandler(new FamousGeneralAchieveController(), GameViewTag.famousGeneralAchieve);
        RegistControllerHandler(new FamousGeneralDictionaryController(), GameViewTag.famousGeneralDictionary);

        RegistControllerHandler(new DisasterOtherRewardController(), GameViewTag.disasterOtherReward);
        RegistControllerHandler(new LevelUpController(), GameViewTag.levelUp);

        RegistControllerHandler(new PartnerController(), GameViewTag.partner);

        // The login, server selection and player creation controllers are registered in this lobby
        // state as well, so EnterState can open them directly through its login, logInSelectServer
        // and logInCreatePlayer cases.
        RegistControllerHandler(new LoginController(), GameViewTag.login);

        RegistControllerHandler(new ActivityPVEController(), GameViewTag.ActivityPVE);

        RegistControllerHandler(new MoneyTreeInfoCtroller(), GameViewTag.MoneyTreeInfo);

        RegistControllerHandler(new MysteryShopController(), GameViewTag.mysteryShop);

        RegistControllerHandler(new CardMapController(), GameViewTag.cardMap);
        RegistControllerHandler(new SmeltingFurnaceController(), GameViewTag.smeltingFurnace);
        RegistControllerHandler(new SelectMaterialController(), GameViewTag.selectMaterial);

        RegistControllerHandler(new RuleController(), GameViewTag.rule);

        RegistControllerHandler(new ArenaController(), GameViewTag.arena);
        RegistControllerHandler(new ArenaRankingController(), GameViewTag.ArenaRanking);
        RegistControllerHandler(new HonorShopController(), GameViewTag.honorShop);
        RegistControllerHandler(new PlayerInfoController(), GameViewTag.playerInfo);
        RegistControllerHandler(new ArenaReportController(), GameViewTag.ArenaReport);

        RegistControllerHandler(new CallGodsController(), GameViewTag.CallGods);
        RegistControllerHandler(new CallGodsResultController(), GameViewTag.CallGodsResult);
        RegistControllerHandler(new SpiritualityResultController(), GameViewTag.SpiritualityResult);
        RegistControllerHandler(new SpiritualityGainPreviewController(), GameViewTag.SpiritualityGainPreview);
        RegistControllerHandler(new SpiritualityController(), GameViewTag.spirituality);
        RegistControllerHandler(new TestUIController(), GameViewTag.testUI);

        RegistControllerHandler(new WeaponCarbonController(), GameViewTag.weaponCarbon);
        RegistControllerHandler(new WeaponCarbonInfoController(), GameViewTag.weaponCarbonInfo);
        RegistControllerHandler(new ServerBuffController(), GameViewTag.serverBuff);
        RegistControllerHandler(new TreasureCarbonController(), GameViewTag.treasureCarbon);
        RegistControllerHandler(new TreasureCarbonReportController(), GameViewTag.treasureCarbonReport);
        RegistControllerHandler(new TreasureCarbonSnatchController(), GameViewTag.treasureCarbonSnatch);
        RegistControllerHandler(new TreasureCarbonRefuseController(), GameViewTag.treasureCarbonRefuse);
        RegistControllerHandler(new TreasurePieceInfoController(), GameViewTag.treasurePieceInfo);
        RegistControllerHandler(new ContinuousSnatchResultController(), GameViewTag.contiunuousSnatchResult);
        RegistControllerHandler(new CompoundTreasureController(), GameViewTag.compoundTreasure);
        RegistControllerHandler(new TreasureRefineSuccessController(), GameViewTag.treasureRefineSuccess);
        RegistControllerHandler(new PetBagController(), GameViewTag.petBag);
        RegistControllerHandler(new PetNestController(), GameViewTag.petNest);
        RegistControllerHandler(new PetInfoController(), GameViewTag.petInfo);
        RegistControllerHandler(new PetSkillController(), GameViewTag.petSkill);
        RegistControllerHandler(new SalePetBagController(), GameViewTag.salePetBag);
        RegistControllerHandler(new PetAdvenceController(), GameViewTag.petAdvence);
        RegistControllerHandler(new PetAdvenceResultController(), GameViewTag.petAdvenceResult);
        RegistControllerHandler(new PetAdvenceMapController(), GameViewTag.petAdvenceMap);
        RegistControllerHandler(new MagicWeaponListController(), GameViewTag.magicWeapoList);
        RegistControllerHandler(new SelectMagicWeaponController(), GameViewTag.selectMagicWeapon);
        RegistControllerHandler(new PetMoodController(), GameViewTag.petMood);
        RegistControllerHandler(new DropRewardController(), GameViewTag.dropReward);
        RegistControllerHandler(new LobbyEntraceController(), GameViewTag.lobbyEntrance);
        RegistControllerHandler(new RegisterRewardController(), GameViewTag.registerReward);
        RegistControllerHandler(new AwardCenterController(), GameViewTag.awardCenter);

        //login relate
        RegistControllerHandler(new LoginSelectServerController(), GameViewTag.logInSelectServer);
        // This server-selection controller has its own tag, and EnterState has no case for that
        // tag, so entering with logInSelectServerYYB goes through the default branch.
        RegistControllerHandler(new LoginSelectServerYYBController(), GameViewTag.logInSelectServerYYB);
        RegistControllerHandler(new LoginServerListController(), GameViewTag.logInServerList);
        RegistControllerHandler(new LoginCreatePlayerController(), GameViewTag.logInCreatePlayer);
        RegistControllerHandler(new ChooseAvatarCutsceneController(), GameViewTag.ChooseAvatarCutscene);

        RegistControllerHandler(new PVECustomsClearanceController(), GameViewTag.pveCustoms);
        RegistControllerHandler(new MailController(), GameViewTag.mail);

        //dailyquest
        RegistControllerHandler(new DailyQuestContoller(), GameViewTag.dailyQuest);
        RegistControllerHandler(new DailyQuestMessageBoxContoller(), GameViewTag.dailyMsgBox);

        //tower
        RegistControllerHandler(new MysticFloorController(), GameViewTag.towerMysticFloor);
        RegistControllerHandler(new SweepFloorController(), GameViewTag.towerSweepFloor);
        RegistControllerHandler(new TowerBoxAwardController(), GameViewTag.towerBoxAward);
        RegistControllerHandler(new TowerRankingController(), GameViewTag.towerRanking);
        RegistControllerHandler(new TowerController(), GameViewTag.tower);

        //留言板
        RegistControllerHandler(new LeaveMessageController(), GameViewTag.leaveMessage);

        //天降宝箱
        RegistControllerHandler(new SkyTreasureRewardController(), GameViewTag.skyTreasureReward);

        //在线奖励
        RegistControllerHandler(new OnlineAwardsContoller(), GameViewTag.onlineAwards);

        RegistControllerHandler(new RefreshGeneralPreviewController(), GameViewTag.refreshGeneralPreview);
        RegistControllerHandler(new RefreshGeneralResultController(), GameViewTag.refreshGeneralResult);
        RegistControllerHandler(new RefreshGeneralMultResultController(), GameViewTag.refreshGeneralMultResult);
        RegistControllerHandler(new RefreshGeneralSelectController(), GameViewTag.refreshGeneralSelect);
        RegistControllerHandler(new RefreshGeneralController(), GameViewTag.refreshGeneral);
        RegistControllerHandler(new RefreshGeneralResultEffectController(), GameViewTag.refreshGeneralResultEffect);

        RegistControllerHandler(new AnnouncementController(), GameViewTag.gameAnnouncement);

        RegistControllerHandler(new SpinePanelController(), GameViewTag.spine);

        RegistControllerHandler(new ChatController(), GameViewTag.chat);

        RegistControllerHandler(new LoginActivateAccountController(), GameViewTag.activateAccount);

        RegistControllerHandler(new UIBossController(), GameViewTag.boss);
        RegistControllerHandler(new UIBossAwardCtrl(), GameViewTag.bossAward);
        RegistControllerHandler(new UIBossAwardPreviewCtrl(), GameViewTag.bossAwardPreview);
        RegistControllerHandler(new UIBossRankCtrl(), GameViewTag.bossRank);

        RegistControllerHandler(new GameSettingController(), GameViewTag.gameSetting);
        RegistControllerHandler(new PropGiftBoxController(), GameViewTag.propGiftBox);

        RegistControllerHandler(new OpenServiceCarnivalController(), GameViewTag.openServerCarnival);
        RegistControllerHandler(new GeneralPreviewController(), GameViewTag.generalPreview);
        RegistControllerHandler(new PVESceneSpineController(), GameViewTag.pveSceneSpine);

        RegistControllerHandler(new FriendController(), GameViewTag.friend);
        RegistControllerHandler(new FriendMenuController(), GameViewTag.friendMenu);
        RegistControllerHandler(new FriendChallengeSureController(), GameViewTag.friendChallengeSure);
        RegistControllerHandler(new FriendSearchPlayerController(), GameViewTag.friendSearchPlayer);

        RegistControllerHandler(new PropShopVipBoxController(), GameViewTag.vipBox);
        RegistControllerHandler(new VipBoxBuyController(), GameViewTag.vipBoxBuy);

        // EnterState casts this entry to LobbyMenuController on every entry to set its
        // footStoneController, and every close callback casts it again when it fires, so this
        // registration must stay in place with this type.
        RegistControllerHandler(new LobbyMenuController(), GameViewTag.lobbyMenu);
        RegistControllerHandler(new ChargeController(), GameViewTag.charge);
        RegistControllerHandler(new VipController(), GameViewTag.vip);

        RegistControllerHandler(new FactionPveCtrl(), GameViewTag.factionPve);
        RegistControllerHandler(new FactionPveLevelsCtrl(), GameViewTag.factionPveLevels);
        RegistControllerHandler(new FactionPveRewardCtrl(), GameViewTag.factionPveReward);
        RegistControllerHandler(new FactionPveRankCtrl(), GameViewTag.factionPveRank);
        RegistControllerHandler(new FactionVisitAwardsController(), GameViewTag.factionVisitAwards);
        RegistControllerHandler(new FactionEventLogController(), GameViewTag.factionEventLog);
        RegistControllerHandler(new FactionVisitController(), GameViewTag.factionVisit);
        RegistControllerHandler(new FactionShopController(), GameViewTag.factionShop);
        RegistControllerHandler(new FactionHallController(), GameViewTag.factionHall);
        RegistControllerHandler(new FactionMenuController(), GameViewTag.factionMenu);
        RegistControllerHandler(new FactionRankController(), GameViewTag.factionRank);

        RegistControllerHandler(new FactionMainController(), GameViewTag.factionMain);
        RegistControllerHandler(new FactionInfoEditorController(), GameViewTag.factionInfoEditor);
        RegistControllerHandler(new FactionSearchController(), GameViewTag.factionSearch);
        RegistControllerHandler(new FactionListController(), GameViewTag.factionList);
        RegistControllerHandler(new FactionNoteController(), GameViewTag.factionNote);
        RegistControllerHandler(new FactionPropBuyConfirmController(), GameViewTag.factionPropBuyConfirm);

        RegistControllerHandler(new AstrologyController(), GameViewTag.astrology);
        RegistControllerHandler(new AstrologyRewardController(), GameViewTag.astrologyReward);

        RegistControllerHandler(new ChatDialogCtrl(), GameViewTag.chatDialog);

        RegistControllerHandler(new EatPeachController(), GameViewTag.eatPeach);

        RegistControllerHandler(new ActivityMainMenuController(), GameViewTag.activityMainMenu);

        RegistControllerHandler(new LimitRGRankingController(), GameViewTag.limitRefreshGeneralRank);
        RegistControllerHandler(new LimitRGRewardPreviewController(), GameViewTag.limitRGRewardPreview);

        RegistControllerHandler(new LimitRefreshGeneralController(), GameViewTag.limitRefreshGeneral);
        RegistControllerHandler(new LimitRefreshGeneralSelectController(), GameViewTag.limitRefreshGeneralSelect);
        RegistControllerHandler(new ActivityLevelGiftController(), GameViewTag.activityLevelGift);

        RegistControllerHandler(new LimitRefreshGeneralResultController(), GameViewTag.limitrefreshGeneralResult);
        RegistControllerHandler(new LimitRefreshGeneralMultResultController(), GameViewTag.limitrefreshGeneralMultResult);
        RegistControllerHandler(new PVERankController(), GameViewTag.pveRank);

        RegistControllerHandler(new GrowPlanController(), GameViewTag.grownPlan);
        RegistControllerHandler(new PayRewardsController(), GameViewTag.payRewards);
        RegistControllerHandler(new CostRewardsController(), GameViewTag.costRewards);
        RegistControllerHandler(new TaskRewardsController(), GameViewTag.taskRewards);
        RegistControllerHandler(new LoadRewardsController(), GameViewTag.loadRewards);
        RegistControllerHandler(new MailInforController(), GameViewTag.mailInfor);

        RegistControllerHandler(new LimitActivityController(), GameViewTag.limitActivity);
        RegistControllerHandler(new SeasonCardController(), GameViewTag.seasonCard);
        RegistControllerHandler(new PetPveController(), GameViewTag.petPve);
        RegistControllerHandler(new PetPveSweepResultController(), GameViewTag.petPveSweep);
        RegistControllerHandler(new CatchMonsterCtrl(), GameViewTag.catchMonster);
        RegistControllerHandler(new CoupleTrainController(), GameViewTag.coupleTrain);
        RegistControllerHandler(new FansActivityController(), GameViewTag.fansActivity);
        RegistControllerHandler(new ChargeSeasonCardDialogCtrl(), GameViewTag.chargeSeasonCardDialog);
        RegistControllerHandler(new ChargeMonthCardDialogCtrl(), GameViewTag.chargeMonthCardDialog);

        // Registered under checkMagWeaponInfo, so a lookup by that tag returns this
        // WeaponCarbonItemController even though the tag and controller names differ.
        RegistControllerHandler(new WeaponCarbonItemController(), GameViewTag.checkMagWeaponInfo);

        RegistControllerHandler(new CardAwakeController(), GameViewTag.cardAwake);
        RegistControllerHandler(new AwakeBagController(), GameViewTag.cardAwakeBag);
        RegistControllerHandler(new AwakeAdvenceController(), GameViewTag.cardAwakeAdvence);
        RegistControllerHandler(new AwakeEquipDetailController(), GameViewTag.cardAwakeEquipDetail);
        RegistControllerHandler(new AwakeEquipDecomposeController(), GameViewTag.awakeEquipDecompose);
        RegistControllerHandler(new AwakeEquipComposeController(), GameViewTag.awakeEquipCompose);

        RegistControllerHandler(new PayOnceRewardsController(), GameViewTag.payOnceRewards);
        RegistControllerHandler(new AwakeShopController(), GameViewTag.awakeShop);

        RegistControllerHandler(new TreasureFallInfoController(), GameViewTag.treasureFallInfo);
        RegistControllerHandler(new MagicWeaponFallInfoController(), GameViewTag.magicWeaponFallInfo);
        RegistControllerHandler(new ChangeNameController(), GameViewTag.changeName);

        RegistControllerHandler(new PetWashAttriController(), GameViewTag.petWashAttri);
        RegistControllerHandler(new PetWashAttriUpLimitController(), GameViewTag.petWashAttriUpLimit);

        RegistControllerHandler(new ExploringController(), GameViewTag.exploring);
        RegistControllerHandler(new ExploringCaveController(), GameViewTag.exploringCave);
        RegistControllerHandler(new ExploringReportController(), GameViewTag.exploringReport);
        RegistControllerHandler(new ExploringRobeRewardController(), GameViewTag.exploringRobeReward);

        RegistControllerHandler(new PetChangeSkillController(), GameViewTag.petChangeSkill);
        RegistControllerHandler(new PetChangeHeroController(), GameViewTag.petChangeHero);
        RegistControllerHandler(new MoneyTreeSummaryController(), GameViewTag.MoneyTreeSummary);
        RegistControllerHandler(new LimitShopController(), GameViewTag.limitShop);
        RegistControllerHandler(new AllPeopleRewardsController(), GameViewTag.allPeopleRewards);
        RegistControllerHandler(new ChargeAddMonthCardDialogCtrl(), GameViewTag.chargeAddMonthCardDialog);
        RegistControllerHandler(new FansCorpsController(), GameViewTag.fansCorps);
        RegistControllerHandler(new ActivityTotalRechargeDaysController(), GameViewTag.activityTotalRechargeDays);
        // A new lobby view is added by registering it here with its tag. If it needs data from
        // LobbyStateParam, a close callback or a parent view, it also needs a case in EnterState's
        // switch; otherwise the default branch opens it.
        RegistControllerHandler(new SkillBookBreakController(), GameViewTag.skillBookBreak);
	}

    /// <summary>
    /// The as cast turns null or any object of another type into a null mParam. EnterState reads
    /// mParam without a check, so the caller must pass a LobbyStateParam before entering the state.
    /// </summary>
    public override void SetParam(object param)
    {
        mParam = param as LobbyStateParam;
    }

    /// <summary>
    /// Returns the same LobbyStateParam reference that SetParam stored, or null if none was stored
    /// or the cast failed.
    /// </summary>
    public override object GetParam()
    {
        return mParam;
    }

    /// <summary>
    /// Runs on every entry to the lobby state in a fixed order: restore BGM if flagged, bind the
    /// footstone, open the requested views, resume the last BGM, then unload unused assets. The
    /// footstone is bound before the switch so that it is already set when any view opened below is
    /// later closed and its callback reactivates it.
    /// </summary>
    public override void EnterState()
    {
        // One-shot flag: when it is set, background music is switched on here and the flag is
        // cleared, so later entries do not turn it on again unless something sets the flag anew.
        if (GameApp.RestoreBGMAfterStateSwitch == true)
        {
            SoundManager.Inst.SoundOnBGM = true;
            GameApp.RestoreBGMAfterStateSwitch = false;
        }

        // Logs the footstone tag at critical level on every entry, then points lobbyMenu's
        // footStoneController at the controller registered under mParam.footStoneViewTag. For
        // example, with footStoneViewTag equal to lobbyMain, closing the bag opened below
        // reactivates the lobby main controller.
        LogWrapper.LogCritical("foot stone viewTag" + mParam.footStoneViewTag);
        ((GetRegistController(GameViewTag.lobbyMenu) as LobbyMenuController)).footStoneController = GetRegistController(mParam.footStoneViewTag);

        // Most cases below copy data from mParam onto the controller, attach a close callback or
        // open a parent view before activating. Tags without a case fall to default, which
        // activates the controller registered under ViewTag.
        GameViewTag viewTag = mParam.ViewTag;

        //special handler
        switch (viewTag)
        {
            // The server-selection, create-player and login cases only activate their controller
            // with no extra setup, which has the same effect the default branch would have for
            // those tags.
            case GameViewTag.logInSelectServer:
                {
                    LoginSelectServerController ctrl = GetRegistController(GameViewTag.logInSelectServer) as LoginSelectServerController;
                    ctrl.SetViewActive(true);
                }
                break;

            case GameViewTag.logInCreatePlayer:
                {
                    GetRegistController(GameViewTag.logInCreatePlayer).SetViewActive(true);
                }
                break;

            // moveStagePos is copied from the parameter onto the lobby main controller before
            // SetViewActive, so the value is already in place when the view becomes active.
            case GameViewTag.lobbyMain:
                {
                    LobbyMainController ctrl = GetRegistController(GameViewTag.lobbyMain) as LobbyMainController;
                    ctrl.moveStagePos = mParam.moveStagePos;
                    ctrl.SetViewActive(true);
                }
                break;

            case GameViewTag.login:
            {
                LoginController ctrl = GetRegistController(GameViewTag.login) as LoginController;
                ctrl.SetViewActive(true);

            }
            break;

            // Resolves the PVE target through the IPve module: the section by SectionId, the NPC
            // by SectionId plus npcId, and the level by levelId from that NPC. The NPC lookup has
            // to find an NPC, because GetLevelById is called on it directly. selectLastNpc comes
            // from the module's mOpenNpc, not from the parameter.
            case GameViewTag.pveStation:
                {
                    IPve module = GameApp.Inst.ModuleMgr.GetModule<IPve>();
                    PveSection section = module.GetSectionById(mParam.SectionId);
                    PVEStationController stationCtrl = GetRegistController(GameViewTag.pveStation) as PVEStationController;
                    stationCtrl.pveSection = section;
                    PveNpc npc = module.GetPveNpcById(mParam.SectionId, mParam.npcId);
                    stationCtrl.selectNpc = npc;
                    stationCtrl.selectLastNpc = module.mOpenNpc;
                    stationCtrl.willShowPashView = mParam.willShowPashView;
                    stationCtrl.selectLevel = npc.GetLevelById(mParam.levelId);
                    stationCtrl.SetViewActive(true);
                }
                break;

            // Formation opens with general changing allowed, and its close callback is passed
            // through the OnCloseHandler method rather than assigned to an onCloseHandler field as
            // in the other cases. The callback looks up lobbyMenu only when it fires, so it
            // reactivates whichever footstone controller is bound at that moment.
            case GameViewTag.formation:
                {
                    FormationController ctrl = GetRegistController(GameViewTag.formation) as FormationController;
                    ctrl.canChangeGeneral = true;
                    ctrl.OnCloseHandler(() =>
                        {
                            LobbyMenuController parentController = (GetRegistController(GameViewTag.lobbyMenu) as LobbyMenuController);
                            parentController.footStoneController.SetViewActive(true);
                        });
                    ctrl.SetViewActive(true);
                }
                break;
            // The same BagController instance serves every entry, so setting selectIndex to 0 here
            // replaces any index left from an earlier visit. The close callback then reactivates
            // the bound footstone controller.
            case GameViewTag.bag:
                {
                    BagController ctrl = GetRegistController(GameViewTag.bag) as BagController;
                    ctrl.selectIndex = 0;
                    ctrl.onCloseHandler = () =>
                    {
                        LobbyMenuController parentController = (GetRegistController(GameViewTag.lobbyMenu) as LobbyMenuController);
                        parentController.footStoneController.SetViewActive(true);
                    };
                    ctrl.SetViewActive(true);
                }
                break;

            // Activates the treasure carbon view first and the report view second, so entering
            // straight on the report still activates its parent view. The report's logs come from
            // the ISnatchTreasure module's mLogs, not from the parameter.
            case GameViewTag.treasureCarbonReport:
                {
                    TreasureCarbonController ctrl1 = GetRegistController(GameViewTag.treasureCarbon) as TreasureCarbonController;
                    ctrl1.SetViewActive(true);
                    TreasureCarbonReportController ctrl = GetRegistController(GameViewTag.treasureCarbonReport) as TreasureCarbonReportController;
                    ctrl.logs = GameApp.Inst.ModuleMgr.GetModule<ISnatchTreasure>().mLogs;
                    ctrl.SetViewActive(true);
                }
                break;

            // The new-open flag and both carbon values are copied from the parameter before
            // SetViewActive, so all three are in place when the view activates.
            case GameViewTag.weaponCarbonInfo:
                {
                    WeaponCarbonInfoController ctrl = GetRegistController(GameViewTag.weaponCarbonInfo) as WeaponCarbonInfoController;
                    ctrl.NewOpen = mParam.MNewOpen;
                    ctrl.RandCarbon = mParam.RCarbon;
                    ctrl.Carbon = mParam.Carbon;
                    ctrl.SetViewActive(true);
                }
                break;

            // The parameter's piece and formula go to the carbon view's mPiece and mFormula. The
            // snatch case below takes the same two values plus the target list from mTargets.
            case GameViewTag.treasureCarbon:
                {
                    TreasureCarbonController ctrl = GetRegistController(GameViewTag.treasureCarbon) as TreasureCarbonController;
                    ctrl.mPiece = mParam.Piece;
                    ctrl.mFormula = mParam.Formula;
                    ctrl.SetViewActive(true);
                }
                break;

            case GameViewTag.treasureCarbonSnatch:
                {
                    TreasureCarbonSnatchController ctrl = GetRegistController(GameViewTag.treasureCarbonSnatch) as TreasureCarbonSnatchController;
                    ctrl.Piece = mParam.Piece;
                    ctrl.Formula = mParam.Formula;
                    ctrl.Targets = mParam.mTargets;
                    ctrl.SetViewActive(true);
                }
                break;

            // Uses the same close pattern as bag: closing this view reactivates the footstone
            // controller bound on lobbyMenu. The magicWeapoList, openServerCarnival, equipBag,
            // famousGeneralOperate and dailyQuest cases repeat this pattern.
            case GameViewTag.ActivityPVE:
                {
                    ActivityPVEController ctrl = GetRegistController(GameViewTag.ActivityPVE) as ActivityPVEController;
                    ctrl.onCloseHandler = () =>
                    {
                        LobbyMenuController parentController = (GetRegistController(GameViewTag.lobbyMenu) as LobbyMenuController);
                        parentController.footStoneController.SetViewActive(true);
                    };
                    ctrl.SetViewActive(true);
                }
                break;

            // The arena view receives mParam.SectionId as its AfterWinRanking, so callers entering
            // the arena put that ranking value in the SectionId field.
            case GameViewTag.arena:
                {
                    ArenaController ctrl = GetRegistController(GameViewTag.arena) as ArenaController;
                    ctrl.AfterWinRanking = mParam.SectionId;
                    ctrl.SetViewActive(true);
                }
                break;

            // Activates the arena view before its report view, then hands the report the log list
            // carried in mArenaLogInfo.
            case GameViewTag.ArenaReport:
                {
                    ArenaController ctrl1 = GetRegistController(GameViewTag.arena) as ArenaController;
                    ctrl1.SetViewActive(true);
                    ArenaReportController ctrl = GetRegistController(GameViewTag.ArenaReport) as ArenaReportController;
                    ctrl.Logs = mParam.mArenaLogInfo;
                    ctrl.SetViewActive(true);
                }
                break;

            case GameViewTag.magicWeapoList:
                {
                    MagicWeaponListController ctrl = GetRegistController(GameViewTag.magicWeapoList) as MagicWeaponListController;
                    ctrl.onCloseHandler = () =>
                        {
                            LobbyMenuController parentController = (GetRegistController(GameViewTag.lobbyMenu) as LobbyMenuController);
                            parentController.footStoneController.SetViewActive(true);
                        };
                    ctrl.SetViewActive(true);
                }
                break;

            // The select-magic-weapon, general preview, fight spirit bag, award center, customs
            // clearance, daily message box and pet PVE cases each activate their controller
            // without extra setup, which has the same effect the default branch would have for
            // those tags.
            case GameViewTag.selectMagicWeapon:
                {
                    SelectMagicWeaponController ctrl = GetRegistController(GameViewTag.selectMagicWeapon) as SelectMagicWeaponController;
                    ctrl.SetViewActive(true);
                }
                break;

            case GameViewTag.openServerCarnival:
                {
                    OpenServiceCarnivalController ctrl = GetRegistController(GameViewTag.openServerCarnival) as OpenServiceCarnivalController;
                    ctrl.onCloseHandler = () =>
                    {
                        LobbyMenuController parentController = (GetRegistController(GameViewTag.lobbyMenu) as LobbyMenuController);
                        parentController.footStoneController.SetViewActive(true);
                    };
                    ctrl.SetViewActive(true);

                }
                break;

            case GameViewTag.generalPreview:
                {
                    GeneralPreviewController ctrl = GetRegistController(GameViewTag.generalPreview) as GeneralPreviewController;
                    ctrl.SetViewActive(true);
                }
                break;


            // Unlike the bag case, the equipment bag takes its selected index from
            // mParam.EquipIndex rather than resetting it to 0. It also attaches the footstone
            // close callback.
            case GameViewTag.equipBag:
                {
                    EquipBagController ctrl = GetRegistController(GameViewTag.equipBag) as EquipBagController;
                    ctrl.selectIndex = mParam.EquipIndex;
                    ctrl.onCloseHandler = () =>
                        {
                            LobbyMenuController parentController = (GetRegistController(GameViewTag.lobbyMenu) as LobbyMenuController);
                            parentController.footStoneController.SetViewActive(true);
                        };
                    ctrl.SetViewActive(true);
                }
                break;

            case GameViewTag.fightSpiritBag:
                {
                    GetRegistController(GameViewTag.fightSpiritBag).SetViewActive(true);
                }
                break;

            // Chooses which famous general to show: the one recorded in the module's
            // mLastSendFamousGeneral, or the first entry of mFamousGeneralList when none is
            // recorded. That fallback needs the list to hold at least one entry. The chosen entry
            // and the full list go to the controller in one SetFamousData call.
            case GameViewTag.famousGeneralOperate:
                {
                    IFamousGeneral dataModule = GameApp.Inst.ModuleMgr.GetModule<IFamousGeneral>();
                    FamousGeneral famousData;
                    if (dataModule.mLastSendFamousGeneral == null)
                    {
                        famousData = dataModule.mFamousGeneralList[0];
                    }
                    else
                    {
                        famousData = dataModule.mLastSendFamousGeneral;
                    }
                    FamousGeneralOperateController ctrl = GetRegistController(GameViewTag.famousGeneralOperate) as FamousGeneralOperateController;
                    ctrl.SetFamousData(famousData, dataModule.mFamousGeneralList);
                    ctrl.onCloseHandler = () =>
                        {
                            LobbyMenuController parentController = (GetRegistController(GameViewTag.lobbyMenu) as LobbyMenuController);
                            parentController.footStoneController.SetViewActive(true);
                        };
                    ctrl.SetViewActive(true);
                }
                break;

            case GameViewTag.awardCenter:
                {
                    AwardCenterController ctrl = GetRegistController(GameViewTag.awardCenter) as AwardCenterController;
                    ctrl.SetViewActive(true);
                }
                break;

            // endReward is taken from the parameter's mWorldBossEndAccount before activation, so
            // the boss view has that value when it opens.
            case GameViewTag.boss:
                {
                    UIBossController ctrl = GetRegistController(GameViewTag.boss) as UIBossController;
                    ctrl.endReward = mParam.mWorldBossEndAccount;
                    ctrl.SetViewActive(true);
                }
                break;

            case GameViewTag.pveCustoms:
            {
                PVECustomsClearanceController ctrl = GetRegistController(GameViewTag.pveCustoms) as PVECustomsClearanceController;
                ctrl.SetViewActive(true);
                break;
            }

            case GameViewTag.dailyQuest:
            {
                DailyQuestContoller ctrl = GetRegistController(GameViewTag.dailyQuest) as DailyQuestContoller;
                ctrl.onCloseHandler = () =>
                {
                    LobbyMenuController parentController = (GetRegistController(GameViewTag.lobbyMenu) as LobbyMenuController);
                    parentController.footStoneController.SetViewActive(true);
                };
                ctrl.SetViewActive(true);
                break;
            }

            case GameViewTag.dailyMsgBox:
            {
                DailyQuestMessageBoxContoller ctrl = GetRegistController(GameViewTag.dailyMsgBox) as DailyQuestMessageBoxContoller;
                ctrl.SetViewActive(true);
                break;
            }

            // Copies the mystic floor, boss floor rewards and passed floor from the parameter and
            // sets mysticFloorBack to false. The towerMysticFloor case sets the same flag to true
            // on the same reused controller, so this assignment stops a plain tower entry from
            // carrying that true value over.
            case GameViewTag.tower:
            {
                TowerController ctrl = GetRegistController(GameViewTag.tower) as TowerController;
                ctrl.mTowerMysticFloor = mParam.mTowerMysticFloor;
                ctrl.mBossFloorRewards = mParam.mBossFloorRewards;
                ctrl.mPassFloor = mParam.mPassFloor;
                ctrl.mysticFloorBack = false;
                ctrl.SetViewActive(true);
                break;
            }

            // Activates the tower view with mysticFloorBack set to true, then opens the mystic
            // floor view. This case assigns only the flag, none of the tower data fields.
            case GameViewTag.towerMysticFloor:
            {
                TowerController ctrl1 = GetRegistController(GameViewTag.tower) as TowerController;
                ctrl1.mysticFloorBack = true;
                ctrl1.SetViewActive(true);
                MysticFloorController ctrl = GetRegistController(GameViewTag.towerMysticFloor) as MysticFloorController;
                ctrl.SetViewActive(true);
                break;
            }

            case GameViewTag.petPve:
            {
                PetPveController ctrl = GetRegistController(GameViewTag.petPve) as PetPveController;
                ctrl.SetViewActive(true);
                break;
            }

            // Sets the area and the report flag and activates the view, and only then may open the
            // rob view. An exploringRobSliver of 0 skips it; any other value, negative included,
            // calls ShowRobSliverView with that value and exploringRobString.
            case GameViewTag.exploring:
            {
                ExploringController ctrl = GetRegistController(GameViewTag.exploring) as ExploringController;
                ctrl.selectArea = mParam.area;
                ctrl.showReport = mParam.showExploringReport;
                ctrl.SetViewActive(true);
                if (mParam.exploringRobSliver != 0)
                    ctrl.ShowRobSliverView(mParam.exploringRobSliver, mParam.exploringRobString);
                break;
            }

            // Any tag without a case of its own activates the controller registered under ViewTag,
            // with no data copied and no close callback attached.
            default:
                {
                    GetRegistController(mParam.ViewTag).SetViewActive(true);
                }
                break;
        }

        // LastBGM is a nullable BGM. When it holds a value, PlayUIBGM is started as a coroutine on
        // GameApp.Inst, so the music resumes over the following frames after the views above have
        // been activated.
        BGM? lastBgm = SoundManager.Inst.LastBGM;
        if (lastBgm != null)
        {
            GameApp.Inst.StartCoroutine(GameApp.Inst.PlayUIBGM(SoundManager.Inst.LastBGM.Value));
        }

        // Unloads unreferenced assets once the new views are set up; LeaveState ends with the same
        // call, so it runs on both entering and leaving this state.
        ResourceManager.UnloadUnusedAssets(false);
    }

    /// <summary>
    /// Tears the lobby down in order: base cleanup first, then all views of this state's register,
    /// then all views of the global register, then the default skill effect manager cleared with
    /// null, and finally unloading unused assets.
    /// </summary>
    public override void LeaveState()
    {
        base.LeaveState();
        this.controllerRegister.CloseAllView();
        // The global register belongs to GameApp rather than to this state, yet its views are
        // closed here as well, so they do not stay open into the next state.
        GameApp.Inst.globalControllerRegister.CloseAllView();
        GameApp.Inst.DefaultSkillFxMgr.Clear(null);

        // Runs last, after the views and effects above have been closed and cleared.
        ResourceManager.UnloadUnusedAssets(false);
    }
}
