/*
 * Drives the result screens after a battle. Init registers the summary, reward and info
 * controllers under view tags, and SetParam stores a SummaryStateParam holding the battle type and
 * win flag. EnterState picks one or more controllers from those two values and calls
 * RegistCallback on them. LeaveState closes views and walks the same decision tree to call
 * UnRegistCallback on the controllers EnterState chose. The two trees must stay in step, so a type
 * added to one branch of EnterState needs the matching branch in LeaveState, and Init must run
 * before either.
 */
using UnityEngine;

public class SummaryStateHandler : GameStateHandlerBase
{
    /// <summary>
    /// Null until SetParam receives a SummaryStateParam. LeaveState unregisters the right
    /// controllers only if this still holds the BattleType and IsWin that EnterState saw, so
    /// SetParam must not run again between them.
    /// </summary>
    SummaryStateParam mParam;

    public override void Init()
    {
        // Every tag fetched in EnterState or LeaveState must be registered here with the
        // controller type they cast to. A missing or different registration makes the as-cast
        // return null, and the following RegistCallback or UnRegistCallback call throws.
        RegistControllerHandler(new BattleSummaryWinController(), GameViewTag.battleSummaryWin);
        RegistControllerHandler(new BattleSummaryFailedController(), GameViewTag.battleSummaryFailed);
        RegistControllerHandler(new LevelUpController(), GameViewTag.levelUp);

		// MoneyTreeSummary is the only controller whose view EnterState activates directly.
		RegistControllerHandler(new MoneyTreeSummaryController(), GameViewTag.MoneyTreeSummary);
        RegistControllerHandler(new GeneralNormalInfoController(), GameViewTag.generalNormalInfo);
		
		RegistControllerHandler(new MagicWeaponInfoController(), GameViewTag.magicWeaponInfo);
        RegistControllerHandler(new FightSpiritInfoController(), GameViewTag.fightSpiritInfo);
        RegistControllerHandler(new PropInfoController(), GameViewTag.propInfo);

        //胜利奖励界面
        RegistControllerHandler(new ActBattleSummaryWinController(), GameViewTag.actBattleSummaryWin);

        // The arena win and failed screens are separate controllers, and EnterState chooses
        // between them by IsWin.
        RegistControllerHandler(new ArenaNormalWinController(), GameViewTag.arenaNormalWin);
        RegistControllerHandler(new ArenaNormalFailedController(), GameViewTag.arenaNormalFailed);



        RegistControllerHandler(new PlayerInfoController(), GameViewTag.playerInfo);

        //卡片面板
        RegistControllerHandler(new TreasureInfoController(), GameViewTag.treasureInfo);

        //需要从本地读取数值卡片信息的信息面板
        RegistControllerHandler(new EquipCardInfoController(), GameViewTag.equipCardInfo);

        //竞技场回放胜负结算页面
        RegistControllerHandler(new ArenaReplayResultController(), GameViewTag.arenaReplayResult);

        //法宝伪副本胜利的页面
        RegistControllerHandler(new MagicWeaponWinUIContorller(), GameViewTag.magicWeaponWinUI);
        // The snatch-treasure win, replay-result and failed screens are three separate
        // controllers. EnterState chooses among them by IsWin and by whether the type is a replay.
        RegistControllerHandler(new TreasurCarbonResultController(), GameViewTag.treasureCarbonWin);
        RegistControllerHandler(new TreasurCarbonReplayResultController(), GameViewTag.treasureReplayResult);
        RegistControllerHandler(new TreasurCarbonFaileController(), GameViewTag.treasureCarbonFaile);
        //天空塔结算
		RegistControllerHandler(new SkyTreasureRewardController(), GameViewTag.skyTreasureReward);



        RegistControllerHandler(new BattleDamageStatsController(), GameViewTag.damageStats);		
		RegistControllerHandler(new TreasurePieceInfoController(), GameViewTag.treasurePieceInfo);		

        RegistControllerHandler(new ChatReplayController(), GameViewTag.chatReplay);

        //幻素险阻
        RegistControllerHandler(new TowerMysticFloorWinController(), GameViewTag.towerMysticFloorWin);
        RegistControllerHandler(new TowerMysticFloorFailedController(), GameViewTag.towerMysticFloorFailed);

        //普通塔
        RegistControllerHandler(new TowerNormalFloorPassController(), GameViewTag.towerNormalFloorPass);
        RegistControllerHandler(new TowerNormalFloorFailedController(), GameViewTag.towerNormalFloorFailed);
		
		//boss战斗
		RegistControllerHandler(new UIBossBattleSumCtrl() , GameViewTag.bossBattleSum);

        //好友挑战
        RegistControllerHandler(new FriendChallengeResultController(), GameViewTag.friendChallengeResult);
        //帮派副本战斗
        RegistControllerHandler(new FactionPveSumCtrl(), GameViewTag.factionPveSum);
        //帮派副本奇遇
        RegistControllerHandler(new FactionPveRdEventCtrl(), GameViewTag.factionPveRandomEvent);
        //异兽副本战
        RegistControllerHandler(new PetPveBattleSummaryController(), GameViewTag.petPveSummary);
        //最佳记录
        RegistControllerHandler(new TheBestRecordContoller(), GameViewTag.theBestRecord);
        //捕捉幻兽
        RegistControllerHandler(new CatchMonsterWinCtrl(), GameViewTag.catchMonsterWin);
        //播放Spine的页面
        RegistControllerHandler(new SpinePanelController(), GameViewTag.spine);

        //装备觉醒属性+1
        RegistControllerHandler(new AwakeEquipDetailController(), GameViewTag.cardAwakeEquipDetail);

        //奇遇战斗力
        RegistControllerHandler(new ExploringFightResultController(), GameViewTag.exploringFightResult);
    }

    public override void SetParam(object param)
    {
        // The as-cast yields null for any other type, and EnterState would then throw on its first
        // read of BattleType.
        mParam = param as SummaryStateParam;
    }

    public override void EnterState()
    {
		// Type checks come before the win check. Money spinner, normal tower, world boss, faction
		// duplicate and the five exploring types therefore each use one fixed controller set,
		// whether the battle was won or lost.
		if(mParam.BattleType == MatchType.MT_MoneySpinner)
		{
			// This is the only branch that also activates its view; every other branch only
			// registers callbacks.
			MoneyTreeSummaryController monSummaryController = GetRegistController(GameViewTag.MoneyTreeSummary) as MoneyTreeSummaryController;
			monSummaryController.RegistCallback();
			monSummaryController.SetViewActive(true);
		}
        else if (mParam.BattleType == MatchType.MT_TowerNormal)
        {
            // Registers callbacks on both the pass and the failed controller whatever IsWin says,
            // and LeaveState unregisters both.
            TowerNormalFloorPassController npass = GetRegistController(GameViewTag.towerNormalFloorPass) as TowerNormalFloorPassController;
            npass.RegistCallback();
            TowerNormalFloorFailedController nfailed = GetRegistController(GameViewTag.towerNormalFloorFailed) as TowerNormalFloorFailedController;
            nfailed.RegistCallback();
        }
		else if(mParam.BattleType == MatchType.MT_WorldBoss)
		{
			// World boss registers its single summary controller regardless of the result.
			UIBossBattleSumCtrl bossBattleInfo = GetRegistController(GameViewTag.bossBattleSum) as UIBossBattleSumCtrl;
			bossBattleInfo.RegistCallback();
		}
        else if (mParam.BattleType == MatchType.MT_FactionDuplicate)
        {
            // Faction duplicate likewise registers its one controller regardless of IsWin.
            FactionPveSumCtrl factionPveCtrl = GetRegistController(GameViewTag.factionPveSum) as FactionPveSumCtrl;
            factionPveCtrl.RegistCallback();
        }
        else if (mParam.BattleType == MatchType.MT_ExploringPVE || mParam.BattleType == MatchType.MT_ExploringPVP || mParam.BattleType == MatchType.MT_ExploringPVEReply
            || mParam.BattleType == MatchType.MT_ExploringPVPReply || mParam.BattleType == MatchType.MT_ExploringPVPReportReplay)
        {
            // The same five exploring types are listed in LeaveState, in a different order, so
            // that this controller is unregistered there.
            ExploringFightResultController eCtrl = GetRegistController(GameViewTag.exploringFightResult) as ExploringFightResultController;
            // Concatenating a null controller yields just the prefix, so a missing registration
            // shows up in the log before the next line throws.
            LogWrapper.LogCritical("regist" + eCtrl);
            eCtrl.RegistCallback();
        }
        else if (mParam.IsWin)
        {
            // Won battles: each listed type maps to its own win controller, and unlisted types
            // such as normal PVE reach the default. For example, BattleType MT_ExpTreasure with
            // IsWin true fails all type checks above, enters this switch and lands on the
            // ActBattleSummaryWinController case.
            switch (mParam.BattleType)
            {
                //本尊：经验熊猫, 经验宝物
                case MatchType.MT_ExpPanda:
                case MatchType.MT_ExpTreasure:
                    {
                        ActBattleSummaryWinController actBattleSummaryWinController = GetRegistController(GameViewTag.actBattleSummaryWin) as ActBattleSummaryWinController;
                        actBattleSummaryWinController.RegistCallback();
                    }
                    break;

                case MatchType.MT_Arena:
                    {
                        // Arena wins go to ArenaNormalWinController, while arena losses use
                        // ArenaNormalFailedController in the loss switch.
                        ArenaNormalWinController arenaNormalWinController = GetRegistController(GameViewTag.arenaNormalWin) as ArenaNormalWinController;
                        arenaNormalWinController.RegistCallback();
                    }
                    break;
                case MatchType.MT_ReplayArenaLog:
                case MatchType.MT_ReplayArenaChallenge:
                    {
                        // Both arena replay types share one controller, so matchType records which
                        // of the two was played.
                        ArenaReplayResultController arenaReplayResultController = GetRegistController(GameViewTag.arenaReplayResult) as ArenaReplayResultController;
                        // matchType is assigned before RegistCallback runs, so the controller
                        // already holds the replay type when its callback is registered.
                        arenaReplayResultController.matchType = mParam.BattleType;
                        arenaReplayResultController.RegistCallback();
                    }
                    break;
                case MatchType.MT_ReplaySnatchTreasureLog:
                case MatchType.MT_ReplaySnatchTreasureNpcChallenge:
                case MatchType.MT_ReplaySnatchTreasureUserChallenge:
                    {
                        // The three snatch-treasure replay types share one result controller,
                        // which receives the concrete type before RegistCallback, as in the loss
                        // switch.
                        TreasurCarbonReplayResultController treasurCarbonReplayResultController = GetRegistController(GameViewTag.treasureReplayResult) as TreasurCarbonReplayResultController;
                        treasurCarbonReplayResultController.matchType = mParam.BattleType;
                        treasurCarbonReplayResultController.RegistCallback();
                    }
                    break;
                case MatchType.MT_MagicWeaponDuplicate://法宝伪副本
                    {
                        // Magic-weapon duplicate has a win controller only; a loss falls through
                        // to the generic failed controller.
                        MagicWeaponWinUIContorller magicWeaponWinUIController = GetRegistController(GameViewTag.magicWeaponWinUI) as MagicWeaponWinUIContorller;
                        magicWeaponWinUIController.RegistCallback();
                    }
                    break;
                case MatchType.MT_SnatchTreasure_User:
                case MatchType.MT_SnatchTreasure_Npc:
                    {
                        // Both live snatch-treasure types share this win controller and use
                        // TreasurCarbonFaileController when lost.
                        TreasurCarbonResultController treasurCarbonResultController = GetRegistController(GameViewTag.treasureCarbonWin) as TreasurCarbonResultController;
                        treasurCarbonResultController.RegistCallback();
                    }
                    break;
                case MatchType.MT_ReplayShare:
                    {
                        // Share replays use the same chat replay controller for wins and losses.
                        ChatReplayController chatReplayController = GetRegistController(GameViewTag.chatReplay) as ChatReplayController;
                        chatReplayController.RegistCallback();
                    }
                    break;
                case MatchType.MT_TowerMystic:
                    {
                        // The mystic tower swaps between its win controller here and its failed
                        // controller in the loss switch.
                        TowerMysticFloorWinController towerMysticFloorWinController = GetRegistController(GameViewTag.towerMysticFloorWin) as TowerMysticFloorWinController;
                        towerMysticFloorWinController.RegistCallback();
                    }
                    break;
                case MatchType.MT_FriendChallenge:
                    {
                        // Friend challenge registers the same result controller in both switches,
                        // so the result is told apart only by IsWin.
                        FriendChallengeResultController friendChallengeResultController = GetRegistController(GameViewTag.friendChallengeResult) as
                            FriendChallengeResultController;
                        friendChallengeResultController.RegistCallback();
                    }
                    break;
                case MatchType.MT_PetDuplicate:
                    {
                        // Pet duplicate also uses one summary controller for both outcomes.
                        PetPveBattleSummaryController petPveBattleSummaryController = GetRegistController(GameViewTag.petPveSummary) as PetPveBattleSummaryController;
                        petPveBattleSummaryController.RegistCallback();
                    }
                    break;
                case MatchType.MT_CatchMonsterDuplicate:
                    {
                        // Catch-monster duplicate has a dedicated win controller only; its losses
                        // go to the generic failed controller.
                        CatchMonsterWinCtrl catchMonsterWinCtrl = GetRegistController(GameViewTag.catchMonsterWin) as CatchMonsterWinCtrl;
                        catchMonsterWinCtrl.RegistCallback();
                    }
                    break;
                default://剩下的都用副本胜利界面
                    {
                        BattleSummaryWinController battleSummaryWinController = GetRegistController(GameViewTag.battleSummaryWin) as BattleSummaryWinController;
                        battleSummaryWinController.RegistCallback();
                    }
                    break;
            }
        }
        else
        {
            // Lost battles: this switch lists fewer types than the win switch. Exp panda, exp
            // treasure, magic-weapon duplicate and catch-monster duplicate losses therefore all
            // reach the default branch.
            switch (mParam.BattleType)
            {
                case MatchType.MT_Arena:
                    {
                        // For example, an arena loss (BattleType MT_Arena, IsWin false) fails
                        // every type check above, enters this switch and sets MT_Arena on the
                        // arena failed controller before registering its callback.
                        ArenaNormalFailedController arenaNormalFailedController = GetRegistController(GameViewTag.arenaNormalFailed) as ArenaNormalFailedController;
                        arenaNormalFailedController.SetType(mParam.BattleType);
                        arenaNormalFailedController.RegistCallback();
                    }
                    break;
                case MatchType.MT_ReplayArenaLog:
                case MatchType.MT_ReplayArenaChallenge:
                    {
                        // Arena replays use the same result controller as on the win path.
                        ArenaReplayResultController arenaReplayResultController = GetRegistController(GameViewTag.arenaReplayResult) as ArenaReplayResultController;
                        arenaReplayResultController.RegistCallback();
                        arenaReplayResultController.matchType = mParam.BattleType;
                    }
                    break;
                case MatchType.MT_ReplaySnatchTreasureLog:
                case MatchType.MT_ReplaySnatchTreasureNpcChallenge:
                case MatchType.MT_ReplaySnatchTreasureUserChallenge:
                    {
                        // As on the win path, the three treasure replay types share one controller
                        // and receive the concrete type before registration.
                        TreasurCarbonReplayResultController treasurCarbonReplayResultController = GetRegistController(GameViewTag.treasureReplayResult) as TreasurCarbonReplayResultController;
                        treasurCarbonReplayResultController.matchType = mParam.BattleType;
                        treasurCarbonReplayResultController.RegistCallback();
                    }
                    break;
                case MatchType.MT_SnatchTreasure_User:
                case MatchType.MT_SnatchTreasure_Npc:
                    {
                        // Lost live snatch-treasure battles get their own failed controller,
                        // distinct from the replay result one above.
                        TreasurCarbonFaileController treasurCarbonFaileController = GetRegistController(GameViewTag.treasureCarbonFaile) as TreasurCarbonFaileController;
                        treasurCarbonFaileController.RegistCallback();
                    }
                    break;
                case MatchType.MT_ReplayShare:
                    {
                        ChatReplayController chatReplayController = GetRegistController(GameViewTag.chatReplay) as ChatReplayController;
                        chatReplayController.RegistCallback();
                    }
                    break;
                case MatchType.MT_TowerMystic:
                    {
                        // The mystic tower's failed controller here pairs with its win controller
                        // in the win switch.
                        TowerMysticFloorFailedController towerMysticFloorFailedController = GetRegistController(GameViewTag.towerMysticFloorFailed) as TowerMysticFloorFailedController;
                        towerMysticFloorFailedController.RegistCallback();
                    }
                    break;
                case MatchType.MT_FriendChallenge:
                    {
                        FriendChallengeResultController friendChallengeResultController = GetRegistController(GameViewTag.friendChallengeResult) as
                            FriendChallengeResultController;
                        friendChallengeResultController.RegistCallback();
                    }
                    break;
                case MatchType.MT_PetDuplicate:
                    {
                        PetPveBattleSummaryController petPveBattleSummaryController = GetRegistController(GameViewTag.petPveSummary) as PetPveBattleSummaryController;
                        petPveBattleSummaryController.RegistCallback();
                    }
                    break;
                default:
                    {
                        // Every unlisted loss, for example a lost MT_ExpPanda battle, is shown by
                        // the generic failed controller, which gets the battle type through
                        // SetType before its callback is registered.
                        BattleSummaryFailedController battleSummaryFailedController = GetRegistController(GameViewTag.battleSummaryFailed) as BattleSummaryFailedController;
                        battleSummaryFailedController.SetType(mParam.BattleType);
                        battleSummaryFailedController.RegistCallback();
                    }
                    break;
            }
        }
    }

    public override void LeaveState()
    {

        // The base cleanup runs first, then this state's views and the global views are closed,
        // and only then are callbacks unregistered.
        base.LeaveState();

        controllerRegister.CloseAllView();
        // Passes both gameGuide and gameBusy, whereas MatchStateHandler.LeaveState passes only
        // gameBusy.
        GameApp.Inst.globalControllerRegister.CloseAllView(GameViewTag.gameGuide, GameViewTag.gameBusy);


        // Mirrors EnterState branch for branch, so each controller that got RegistCallback now
        // gets UnRegistCallback. This holds only if BattleType and IsWin are unchanged since
        // EnterState.
        if (mParam.BattleType == MatchType.MT_MoneySpinner)
        {
            MoneyTreeSummaryController monSummaryController = GetRegistController(GameViewTag.MoneyTreeSummary) as MoneyTreeSummaryController;
            monSummaryController.UnRegistCallback();
        }
        else if (mParam.BattleType == MatchType.MT_TowerNormal)
        {
            // Unregisters both tower controllers, matching the pair registered in EnterState
            // regardless of the result.
            TowerNormalFloorPassController npass = GetRegistController(GameViewTag.towerNormalFloorPass) as TowerNormalFloorPassController;
            npass.UnRegistCallback();
            TowerNormalFloorFailedController nfailed = GetRegistController(GameViewTag.towerNormalFloorFailed) as TowerNormalFloorFailedController;
            nfailed.UnRegistCallback();
        }
		else if(mParam.BattleType == MatchType.MT_WorldBoss)
		{
			// World boss and faction duplicate each unregister the single controller they
			// registered, independent of IsWin.
			UIBossBattleSumCtrl bossBattleInfo = GetRegistController(GameViewTag.bossBattleSum) as UIBossBattleSumCtrl;
			bossBattleInfo.UnRegistCallback();
		}
        else if (mParam.BattleType == MatchType.MT_FactionDuplicate)
        {
            FactionPveSumCtrl factionPveCtrl = GetRegistController(GameViewTag.factionPveSum) as FactionPveSumCtrl;
            factionPveCtrl.UnRegistCallback();
        }
        else if (mParam.BattleType == MatchType.MT_ExploringPVP || mParam.BattleType == MatchType.MT_ExploringPVE ||
            mParam.BattleType == MatchType.MT_ExploringPVEReply || mParam.BattleType == MatchType.MT_ExploringPVPReply ||
            mParam.BattleType == MatchType.MT_ExploringPVPReportReplay)
        {
            ExploringFightResultController eCtrl = GetRegistController(GameViewTag.exploringFightResult) as ExploringFightResultController;
            eCtrl.UnRegistCallback();
        }
        else if (mParam.IsWin)
        {
            // Win path: keyed by the same BattleType as EnterState's win switch, so each lookup
            // returns the controller whose callback was registered there.
            switch (mParam.BattleType)
            {
                //本尊：经验熊猫, 经验宝物
                case MatchType.MT_ExpPanda:
                case MatchType.MT_ExpTreasure:
                    {
                        // Exp panda and exp treasure share the activity win controller, as in
                        // EnterState.
                        ActBattleSummaryWinController actBattleSummaryWinController = GetRegistController(GameViewTag.actBattleSummaryWin) as ActBattleSummaryWinController;
                        actBattleSummaryWinController.UnRegistCallback();
                    }
                    break;

                case MatchType.MT_Arena:
                    {
                        ArenaNormalWinController arenaNormalWinController = GetRegistController(GameViewTag.arenaNormalWin) as ArenaNormalWinController;
                        arenaNormalWinController.UnRegistCallback();
                    }
                    break;
                case MatchType.MT_ReplayArenaLog:
                case MatchType.MT_ReplayArenaChallenge:
                    {
                        ArenaReplayResultController arenaReplayResultController = GetRegistController(GameViewTag.arenaReplayResult) as ArenaReplayResultController;
                        arenaReplayResultController.UnRegistCallback();
                    }
                    break;
                case MatchType.MT_MagicWeaponDuplicate://法宝伪副本
                    {
                        // Magic-weapon duplicate unregisters here only when won, matching
                        // EnterState; a lost one is handled by the default of the loss switch.
                        MagicWeaponWinUIContorller magicWeaponWinUIController = GetRegistController(GameViewTag.magicWeaponWinUI) as MagicWeaponWinUIContorller;
                        magicWeaponWinUIController.UnRegistCallback();
                    }
                    break;
                case MatchType.MT_SnatchTreasure_User:
                case MatchType.MT_SnatchTreasure_Npc:
                    {
                        TreasurCarbonResultController treasurCarbonResultController = GetRegistController(GameViewTag.treasureCarbonWin) as TreasurCarbonResultController;
                        treasurCarbonResultController.UnRegistCallback();
                    }
                    break;
                case MatchType.MT_ReplaySnatchTreasureLog:
                case MatchType.MT_ReplaySnatchTreasureNpcChallenge:
                case MatchType.MT_ReplaySnatchTreasureUserChallenge:
                    {
                        // The treasure replay controller receives matchType again before
                        // UnRegistCallback, in the same order as registration.
                        TreasurCarbonReplayResultController treasurCarbonReplayResultController = GetRegistController(GameViewTag.treasureReplayResult) as TreasurCarbonReplayResultController;
                        treasurCarbonReplayResultController.matchType = mParam.BattleType;
                        treasurCarbonReplayResultController.UnRegistCallback();
                    }
                    break;
                case MatchType.MT_ReplayShare:
                    {
                        ChatReplayController chatReplayController = GetRegistController(GameViewTag.chatReplay) as ChatReplayController;
                        chatReplayController.UnRegistCallback();
                    }
                    break;
                case MatchType.MT_TowerMystic:
                    {
                        // Only the mystic tower's win controller is touched on this path; its
                        // failed controller is unregistered in the loss switch.
                        TowerMysticFloorWinController towerMysticFloorWinController = GetRegistController(GameViewTag.towerMysticFloorWin) as TowerMysticFloorWinController;
                        towerMysticFloorWinController.UnRegistCallback();
                    }
                    break;
                case MatchType.MT_FriendChallenge:
                    {
                        FriendChallengeResultController friendChallengeResultController = GetRegistController(GameViewTag.friendChallengeResult) as
                            FriendChallengeResultController;
                        friendChallengeResultController.UnRegistCallback();
                    }
                    break;
                case MatchType.MT_PetDuplicate:
                    {
                        PetPveBattleSummaryController petPveBattleSummaryController = GetRegistController(GameViewTag.petPveSummary) as PetPveBattleSummaryController;
                        petPveBattleSummaryController.UnRegistCallback();
                    }
                    break;
                case MatchType.MT_CatchMonsterDuplicate:
                    {
                        // Catch-monster duplicate appears only in the win switch, matching
                        // EnterState.
                        CatchMonsterWinCtrl catchMonsterWinCtrl = GetRegistController(GameViewTag.catchMonsterWin) as CatchMonsterWinCtrl;
                        catchMonsterWinCtrl.UnRegistCallback();
                    }
                    break;
                default://剩下的都用副本胜利界面
                    {
                        BattleSummaryWinController battleSummaryWinController = GetRegistController(GameViewTag.battleSummaryWin) as BattleSummaryWinController;
                        battleSummaryWinController.UnRegistCallback();
                    }
                    break;
            }
        }
        else
        {
            // Loss path: it has the same cases as EnterState's loss switch in a different order,
            // and anything unlisted unregisters the generic failed controller.
            switch (mParam.BattleType)
            {
                case MatchType.MT_ReplayArenaLog:
                case MatchType.MT_ReplayArenaChallenge:
                    {
                        ArenaReplayResultController arenaReplayResultController = GetRegistController(GameViewTag.arenaReplayResult) as ArenaReplayResultController;
                        arenaReplayResultController.UnRegistCallback();
                    }
                    break;
                case MatchType.MT_Arena:
                    {
                        // An arena loss repeats SetType with the battle type before unregistering,
                        // as EnterState did before registering.
                        ArenaNormalFailedController arenaReplayResultController = GetRegistController(GameViewTag.arenaNormalFailed) as ArenaNormalFailedController;
                        arenaReplayResultController.SetType(mParam.BattleType);
                        arenaReplayResultController.UnRegistCallback();
                    }
                    break;
                case MatchType.MT_ReplaySnatchTreasureLog:
                case MatchType.MT_ReplaySnatchTreasureNpcChallenge:
                case MatchType.MT_ReplaySnatchTreasureUserChallenge:
                    {
                        TreasurCarbonReplayResultController treasurCarbonReplayResultController = GetRegistController(GameViewTag.treasureReplayResult) as TreasurCarbonReplayResultController;
                        treasurCarbonReplayResultController.matchType = mParam.BattleType;
                        treasurCarbonReplayResultController.UnRegistCallback();
                    }
                    break;
                case MatchType.MT_SnatchTreasure_User:
                case MatchType.MT_SnatchTreasure_Npc:
                    {
                        // Lost live snatch-treasure battles unregister the failed controller that
                        // EnterState registered for them.
                        TreasurCarbonFaileController treasurCarbonFaileController = GetRegistController(GameViewTag.treasureCarbonFaile) as TreasurCarbonFaileController;
                        treasurCarbonFaileController.UnRegistCallback();
                    }
                    break;
                case MatchType.MT_ReplayShare:
                    {
                        ChatReplayController chatReplayController = GetRegistController(GameViewTag.chatReplay) as ChatReplayController;
                        chatReplayController.UnRegistCallback();
                    }
                    break;
                case MatchType.MT_TowerMystic:
                    {
                        // The mystic tower's failed controller is unregistered here, pairing with
                        // its registration in EnterState's loss switch.
                        TowerMysticFloorFailedController towerMysticFloorFailedController = GetRegistController(GameViewTag.towerMysticFloorFailed) as TowerMysticFloorFailedController;
                        towerMysticFloorFailedController.UnRegistCallback();
                    }
                    break;
                case MatchType.MT_FriendChallenge:
                    {
                        FriendChallengeResultController friendChallengeResultController = GetRegistController(GameViewTag.friendChallengeResult) as
                            FriendChallengeResultController;
                        friendChallengeResultController.UnRegistCallback();
                    }
                    break;
                case MatchType.MT_PetDuplicate:
                    {
                        PetPveBattleSummaryController petPveBattleSummaryController = GetRegistController(GameViewTag.petPveSummary) as PetPveBattleSummaryController;
                        petPveBattleSummaryController.UnRegistCallback();
                    }
                    break;
                default:
                    {
                        // Reached by the same losing types as EnterState's default branch, for
                        // example a lost MT_CatchMonsterDuplicate battle.
                        BattleSummaryFailedController battleSummaryFailedController = GetRegistController(GameViewTag.battleSummaryFailed) as BattleSummaryFailedController;
                        battleSummaryFailedController.UnRegistCallback();
                    }
                    break;
            }
        }
    }
}

/// <summary>
/// Input to SummaryStateHandler: these two values alone decide which result controllers are
/// registered and later unregistered.
/// </summary>
public class SummaryStateParam
{
    /// <summary>
    /// Not consulted for the money spinner, normal tower, world boss, faction duplicate and
    /// exploring types, which branch on BattleType alone.
    /// </summary>
    public bool IsWin { get; set; }

    /// <summary>
    /// Checked before IsWin in both EnterState and LeaveState, and used as the key of both result
    /// switches.
    /// </summary>
    public MatchType BattleType { get; set; }
}
