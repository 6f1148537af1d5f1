using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The main actions of the fight screens that no other test drives, each screen opened in
    // the lobby as its caller opens it, its action sent through NetManager to the stand-in server,
    // whose replies come from FightActions/data; the challenges are fought on the Match scene
    // with the game's tables (data/battle) to their summary screens.
    [Collection("EngineHost")]
    public class FightActionsTests : IDisposable
    {
        public FightActionsTests()
        {
            EngineHost.Reset();
        }

        // The battles leave scenes, kept roots and coroutines behind; the next test starts clean.
        public void Dispose()
        {
            EngineHost.Reset();
        }

        // The activity menu opens on the login welfare tab; the step of two days, reached, is
        // taken: the tip shows, the silver is added and the step is no longer to take.
        [Fact]
        public void LoginRewardsTabTakesReachedStep()
        {
            WithLobby(config => { }, (state, logic) =>
            {
                LanguageMgr.languageData.activity_RewardAchieveSuccess = "Taken";
                ActivityMainMenuController menu = TrialAndRewardScreensTests.WelfareMenu(state, logic);
                GameBaseController tab = state.controllerRegister.GetRegistController(GameViewTag.loadRewards);
                GameBaseController tip = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.messageTip);
                menu.OnSelectTabMenu(ActivityTabType.loadRewards, 601);
                ServerTests.Pump(logic, () => tab.IsActive());
                ActivityRewardsItem step = tab.GameView<LoadRewardsWindow>().GetComponentsInChildren<ActivityRewardsItem>()[0];
                Assert.True(step.receiveBtn.isEnabled);

                UICamera.Notify(step.receiveBtn.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => tip.IsActive());
                Assert.Equal("Taken", tip.GameView<MessageTipWindow>().innerText.text);
                Assert.Equal(6000, (int)Module<IUser>(logic).mUserInfo.mMoney);
                Assert.False(tab.GameView<LoadRewardsWindow>().GetComponentsInChildren<ActivityRewardsItem>()[0].receiveBtn.isEnabled);
            });
        }

        // The level-up screen, opened on a level reached as the summaries open it, goes to the
        // arena: it asks for the opponents and opens the arena on them.
        [Fact]
        public void LevelUpArenaButtonOpensArena()
        {
            WithLobby(config => { }, (state, logic) =>
            {
                // The state as the state factory makes it.
                state.StateType = GameStateType.Lobby;
                LevelUpController levelUp = (LevelUpController)state.controllerRegister.GetRegistController(GameViewTag.levelUp);
                GameBaseController arena = state.controllerRegister.GetRegistController(GameViewTag.arena);
                levelUp.SetLevelInfo(new LevelUpShowInfo(29, 30, 0, 0, 1, 1, 100));
                levelUp.SetViewActive(true);

                UICamera.Notify(levelUp.GameView<LevelUpWindow>().arenaBt.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => arena.IsActive());
                ArenaItem[] rows = arena.GameView<ArenaWindow>().GetComponentsInChildren<ArenaItem>();
                Assert.Contains("Rival", Array.ConvertAll(rows, r => r.nameLabel.text));
            });
        }

        // The section's opening animation (which the PvE map would play for a section with one)
        // skipped opens the section's stages.
        [Fact]
        public void PveSceneSpineSkipOpensStation()
        {
            WithLobby(FightScreensTests.PveTables, (state, logic) =>
            {
                ArtSharedDll.SoundManager.Inst = GameApp.Inst.gameObject.AddComponent<ArtSharedDll.SoundManager>();
                PVESceneSpineController spine = (PVESceneSpineController)state.controllerRegister.GetRegistController(GameViewTag.pveSceneSpine);
                PVEStationController station = (PVEStationController)state.controllerRegister.GetRegistController(GameViewTag.pveStation);
                spine.SetViewActive(true);
                spine.SetData(Module<IPve>(logic).mPveSections[0], 5f, "pve1");

                UICamera.Notify(spine.GameView<PVESceneSpineWindow>()._skipBtn.gameObject, "OnClick", null);
                Assert.False(spine.IsActive());
                Assert.True(station.IsActive());
                Assert.Equal("火焰山", station.GameView<PVEStationWindow>().stationNameLabel.text);
            });
        }

        // The stages, opened after the section's last stage was won, show the section's
        // clearance; its next-station button goes back to the PvE map.
        [Fact]
        public void PveClearanceNextStationOpensMap()
        {
            WithLobby(FightScreensTests.PveTables, (state, logic) =>
            {
                PVEStationController station = (PVEStationController)state.controllerRegister.GetRegistController(GameViewTag.pveStation);
                GameBaseController clearance = state.controllerRegister.GetRegistController(GameViewTag.pveCustoms);
                GameBaseController map = state.controllerRegister.GetRegistController(GameViewTag.pveScene);
                PveSection section = Module<IPve>(logic).mPveSections[0];
                station.pveSection = section;
                station.selectNpc = section.mNpcs[section.mNpcs.Count - 1];
                station.selectLastNpc = true;
                station.willShowPashView = true;
                station.SetViewActive(true);
                Assert.True(clearance.IsActive());

                UICamera.Notify(clearance.GameView<PVECustomsClearanceWindow>().nextStationBtn.gameObject, "OnClick", null);
                Assert.False(clearance.IsActive());
                Assert.True(map.IsActive());
            });
        }

        // The difficulty screen of a stage: its level's fight button sends the challenge, and
        // the answer's match reaches the switch to the battle.
        [Fact]
        public void PveSelectionFightStartsBattle()
        {
            WithLobby(FightScreensTests.PveTables, (state, logic) =>
            {
                PVESelectionController selection = (PVESelectionController)state.controllerRegister.GetRegistController(GameViewTag.pveSelection);
                PveSection section = Module<IPve>(logic).mPveSections[0];
                selection.pveSection = section;
                selection.PveNpc = section.mNpcs[0];
                selection.SetViewActive(true);
                FightScreensTests.AllowBattleStart();

                UICamera.Notify(selection.GameView<PVESelectionWindow>().GetComponentInChildren<PVESelectionItem>().fightBt.gameObject, "OnClick", null);
                MatchStateParam match = FightScreensTests.PumpToBattle(logic);
                Assert.Equal(MatchType.MT_NormalPve, match.mType);
            });
        }

        // The stage's sweep result, its details opened, lists a row a run; closing the details
        // goes back to the stages on the stage swept.
        [Fact]
        public void PveSweepDetailsCloseBackToStation()
        {
            WithLobby(FightScreensTests.PveTables, (state, logic) =>
            {
                PVEStationController station = (PVEStationController)state.controllerRegister.GetRegistController(GameViewTag.pveStation);
                GameBaseController result = state.controllerRegister.GetRegistController(GameViewTag.pveMultResult);
                GameBaseController details = state.controllerRegister.GetRegistController(GameViewTag.pveMultResultInfo);
                station.pveSection = Module<IPve>(logic).mPveSections[0];
                station.selectNpc = null;
                station.selectLastNpc = true;
                station.willShowPashView = false;
                station.SetViewActive(true);
                EngineHost.RunFrames(2);
                UICamera.Notify(station.GameView<PVEStationWindow>().GetComponentInChildren<PVESelectionItem>().fightTenBt.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => result.IsActive());

                UICamera.Notify(result.GameView<PVEMultResultWindow>().infosBt.gameObject, "OnClick", null);
                Assert.True(details.IsActive());
                Assert.Equal(3, details.GameView<PVEMultResultInfoWindow>().GetComponentsInChildren<PVEMultResultInfoItem>().Length);
                UICamera.Notify(details.GameView<PVEMultResultInfoWindow>().closeBt.gameObject, "OnClick", null);
                Assert.False(details.IsActive());
                Assert.True(station.IsActive());
                Assert.Equal("铁扇公主", station.GameView<PVEStationWindow>().nameLabel.text);
            });
        }

        // The all-people welfare tab, on the buys the server counts (twenty, past the step of
        // ten), takes the step: the tip shows and the gold is added.
        [Fact]
        public void AllPeopleRewardsTakesReachedStep()
        {
            WithLobby(config => config.all_people_welfare = (SerializeAllPeopleWelfareTemplate)Resources.Load("Config/zh_CN/AllPeopleWelfare"), (state, logic) =>
            {
                LanguageMgr.languageData.activity_RewardAchieveSuccess = "Taken";
                IAllPeopleWelfare welfare = Module<IAllPeopleWelfare>(logic);
                int queried = -1;
                welfare.mOnQueryAllPeopleWelfareCb = ret => queried = ret;
                welfare.SendQueryAllPeopleWelfareRequest();
                ServerTests.Pump(logic, () => queried == 0);
                ActivityMainMenuController menu = TrialAndRewardScreensTests.WelfareMenu(state, logic);
                GameBaseController tab = state.controllerRegister.GetRegistController(GameViewTag.allPeopleRewards);
                GameBaseController tip = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.messageTip);
                menu.OnSelectTabMenu(ActivityTabType.allPeopleRewards, -1);
                Assert.True(tab.IsActive());
                AllPeopleRewardsItem item = tab.GameView<AllPeopleRewardsWindow>().GetComponentInChildren<AllPeopleRewardsItem>();

                UICamera.Notify(item.receiveBtn.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => tip.IsActive());
                Assert.Equal("Taken", tip.GameView<MessageTipWindow>().innerText.text);
                Assert.Equal(600, (int)Module<IUser>(logic).mUserInfo.mDiamond);
                Assert.True(welfare.mAllPeopleWelfares[0].mHasRecived);
            });
        }

        // The game flags the lobby asks for name the single top-up activity: its icon shows on the
        // lobby and opens the activity menu on its tab (its times from the activity list) on the
        // server's steps; the reached step is taken: the tip shows and the gold is added.
        [Fact]
        public void PayOnceRewardsIconOpensTabThatTakesReachedStep()
        {
            WithLobby(config => { }, (state, logic) =>
            {
                LanguageMgr.languageData.activity_RewardAchieveSuccess = "Taken";
                LobbyMainWindow lobby = ShopAndSocialScreensTests.OpenController(state, GameViewTag.lobbyMain).GameView<LobbyMainWindow>();
                LobbyActivityIconItem icon = null;
                ServerTests.Pump(logic, () => (icon = Array.Find(lobby.GetComponentsInChildren<LobbyActivityIconItem>(),
                    i => i.nameLabel.text == LanguageMgr.languageData.lobby_main_onePayReward)) != null);
                GameBaseController tab = state.controllerRegister.GetRegistController(GameViewTag.payOnceRewards);
                GameBaseController tip = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.messageTip);

                UICamera.Notify(icon.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => tab.IsActive());
                Assert.Equal(901L, ((PayOnceRewardsController)tab).mActivityId);
                ActivityRewardsItem step = tab.GameView<PayOnceRewardsWindow>().GetComponentInChildren<ActivityRewardsItem>();
                Assert.True(step.receiveBtn.isEnabled);

                UICamera.Notify(step.receiveBtn.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => tip.IsActive());
                Assert.Equal("Taken", tip.GameView<MessageTipWindow>().innerText.text);
                // The gold change makes the tab ask again; the stand-in answers the step untaken.
                Assert.Equal(600, (int)Module<IUser>(logic).mUserInfo.mDiamond);
            });
        }

        // The arena opened from the lobby challenges the rival (a main card and one soldier
        // against the player's four): the fight is fought on the Match scene, its result goes to
        // the server, and the win summary shows both sides and the honour the server added.
        [Fact]
        public void ArenaChallengeIsFoughtToTheWinSummary()
        {
            WithBattle((app, lobby) =>
            {
                ((LobbyMainController)lobby.controllerRegister.GetRegistController(GameViewTag.lobbyMain)).OnClickArenaHandler();
                GameBaseController arena = lobby.controllerRegister.GetRegistController(GameViewTag.arena);
                ServerTests.Pump(() => arena.IsActive());

                UICamera.Notify(arena.GameView<ArenaWindow>().fightBt.gameObject, "OnClick", null);
                GameBaseController win = FoughtToSummary(app, GameViewTag.arenaNormalWin);
                ArenaNormalWinWindow view = win.GameView<ArenaNormalWinWindow>();
                Assert.Equal("Tester", view.playerVsInfosItem.selfNameLabel.text);
                Assert.Equal("Rival", view.playerVsInfosItem.targetNameLabel.text);
                BattlePump(() => view.honorRes.resValueLabel.text == "40");
            });
        }

        // A single snatch of the bandit holding the missing fragment, from the snatching's
        // fragment and the snatch screen it opens, is fought on the Match scene; its result goes to
        // the server, whose answer opens the snatch result on the rival, the silver and the
        // fragment won, and back returns to the lobby on the snatching.
        [Fact]
        public void TreasureSnatchIsFoughtToItsResultAndBack()
        {
            WithBattle((app, lobby) =>
            {
                FightSnatch(app, lobby);
                TreasurCarbonResultWindow view = FoughtToSummary(app, GameViewTag.treasureCarbonWin).GameView<TreasurCarbonResultWindow>();
                Assert.Equal("山贼", view.targetNameLabel.text);
                Assert.Equal("+300", view.addSliverLabel.text);
                Assert.Contains("孙子兵法", view.chipLabel.text);
                Assert.Equal(1, app.ModuleMgr.GetModule<ISnatchTreasure>().GetTreasureItem(6101).mCount);

                UICamera.Notify(view.backBtn.gameObject, "OnClick", null);
                BattlePump(() => SnatchingShown(app));
                Assert.Equal("Lobby", Application.loadedLevelName);
            });
        }

        // A snatch of a rival far stronger than the player's two generals (data/lost) is lost:
        // the failed snatch screen names the rival and the silver the server added, and back
        // returns to the lobby on the snatching.
        [Fact]
        public void TreasureSnatchIsLostToItsFailedScreenAndBack()
        {
            WithBattle(new[] { "battle", "lost" }, (app, lobby) =>
            {
                FightSnatch(app, lobby);
                TreasurCarbonFaileWindow view = FoughtToSummary(app, GameViewTag.treasureCarbonFaile).GameView<TreasurCarbonFaileWindow>();
                Assert.Equal("Rival", view.targetNameLabel.text);
                Assert.Equal("+100", view.addSliverLabel.text);

                UICamera.Notify(view.backBtn.gameObject, "OnClick", null);
                BattlePump(() => SnatchingShown(app));
            });
        }

        // The snatching opened on the formulas the server names; its missing fragment opens the
        // snatch screen on those holding it, the first of whom the snatch button fights.
        static void FightSnatch(GameApp app, LobbyStateHandler lobby)
        {
            ISnatchTreasure snatch = app.ModuleMgr.GetModule<ISnatchTreasure>();
            int queried = -1;
            snatch.mOnQueryTreasureFormulaInfoCB = ret => queried = ret;
            snatch.SendQueryTreasureFormulaInfoRequest();
            ServerTests.Pump(() => queried == 0);
            GameBaseController carbon = lobby.controllerRegister.GetRegistController(GameViewTag.treasureCarbon);
            carbon.SetViewActive(true);
            GameBaseController snatchScreen = lobby.controllerRegister.GetRegistController(GameViewTag.treasureCarbonSnatch);
            UICamera.Notify(carbon.GameView<TreasureCarbonWindow>().GetComponentsInChildren<TreasurePieceComposeItem>()[0].gameObject, "OnClick", null);
            ServerTests.Pump(() => snatchScreen.IsActive());
            TreasureCarbonSnatchItem holder = snatchScreen.GameView<TreasureCarbonSnatchWindow>().GetComponentsInChildren<TreasureCarbonSnatchItem>()[0];
            // The lobby's scene, which the battle app's state map lacks, for the way back.
            FieldInfo scenes = typeof(GameStateManager).GetField("_stateSceneMap", BindingFlags.NonPublic | BindingFlags.Instance);
            ((Dictionary<GameStateType, string>)scenes.GetValue(app.StateMgr))[GameStateType.Lobby] = "Lobby";
            UICamera.Notify(holder.mSnatchBtn.gameObject, "OnClick", null);
        }

        // The lobby state entered again with the snatching open.
        static bool SnatchingShown(GameApp app)
        {
            GameStateHandlerBase state = app.StateMgr.GetCurrentState();
            GameBaseController shown = state.controllerRegister == null ? null : state.controllerRegister.GetRegistController(GameViewTag.treasureCarbon);
            return state.StateType == GameStateType.Lobby && shown != null && shown.IsActive();
        }

        // The arena challenges a rival far stronger than the player's two generals (data/lost):
        // the fight is lost, its result goes to the server, and the failed summary shows both
        // sides and the honour the server added.
        [Fact]
        public void ArenaChallengeIsFoughtToTheFailedSummary()
        {
            WithBattle(new[] { "battle", "lost" }, (app, lobby) =>
            {
                ((LobbyMainController)lobby.controllerRegister.GetRegistController(GameViewTag.lobbyMain)).OnClickArenaHandler();
                GameBaseController arena = lobby.controllerRegister.GetRegistController(GameViewTag.arena);
                ServerTests.Pump(() => arena.IsActive());

                UICamera.Notify(arena.GameView<ArenaWindow>().fightBt.gameObject, "OnClick", null);
                ArenaNormalFailedWindow view = FoughtToSummary(app, GameViewTag.arenaNormalFailed).GameView<ArenaNormalFailedWindow>();
                Assert.Equal("Tester", view.playerVsInfosItem.selfNameLabel.text);
                Assert.Equal("Rival", view.playerVsInfosItem.targetNameLabel.text);
                BattlePump(() => view.honorRes.resValueLabel.text == "10");
            });
        }

        // The tower, opened from the lobby's tower building on its first floor (the game's
        // tables), fights the floor: the level is won on the Match scene, its result goes to the
        // server, and the pass summary shows the floor's boss and the silver the server added.
        [Fact]
        public void TowerFloorIsFoughtToThePassSummary()
        {
            WithBattle((app, lobby) =>
            {
                GameBaseController tower = OpenBuilding(lobby, ArtSharedDll.LobbyMainData.Building.shilianta, GameViewTag.tower);

                UICamera.Notify(tower.GameView<TowerWindow>().btnFight.gameObject, "OnClick", null);
                TowerNormalFloorPassPanel view = FoughtToSummary(app, GameViewTag.towerNormalFloorPass).GameView<TowerNormalFloorPassPanel>();
                Assert.Equal(app.ModuleMgr.GetModule<IGenerals>().GetGeneralsTemplate(4).mName, view.floorName.text);
                BattlePump(() => view.moneyResItem.resValueLabel.text == "200");
            });
        }

        // The player's two weak generals (data/lost) fight the tower's first floor: the level is
        // lost, and the failed summary shows the floor's boss.
        [Fact]
        public void TowerFloorIsFoughtToTheFailedSummary()
        {
            WithBattle(new[] { "battle", "lost" }, (app, lobby) =>
            {
                GameBaseController tower = OpenBuilding(lobby, ArtSharedDll.LobbyMainData.Building.shilianta, GameViewTag.tower);

                UICamera.Notify(tower.GameView<TowerWindow>().btnFight.gameObject, "OnClick", null);
                TowerNormalFloorFailedPanel view = FoughtToSummary(app, GameViewTag.towerNormalFloorFailed).GameView<TowerNormalFloorFailedPanel>();
                Assert.Equal(app.ModuleMgr.GetModule<IGenerals>().GetGeneralsTemplate(4).mName, view.floorName.text);
            });
        }

        // The tower's open mystic floor (its level the game's first), challenged from the
        // mystic floor list, is won on the Match scene; its result goes to the server, and the
        // mystic win summary shows the silver the server added.
        [Fact]
        public void MysticFloorIsFoughtToTheWinSummary()
        {
            WithBattle((app, lobby) =>
            {
                GameBaseController tower = OpenBuilding(lobby, ArtSharedDll.LobbyMainData.Building.shilianta, GameViewTag.tower);
                GameBaseController mystic = lobby.controllerRegister.GetRegistController(GameViewTag.towerMysticFloor);
                UICamera.Notify(tower.GameView<TowerWindow>().btnMysticFloor.gameObject, "OnClick", null);

                UICamera.Notify(mystic.GameView<MysticFloorWindow>().GetComponentInChildren<MysticFloorItem>().btnChallenge.gameObject, "OnClick", null);
                TowerMysticFloorWinPanel view = FoughtToSummary(app, GameViewTag.towerMysticFloorWin).GameView<TowerMysticFloorWinPanel>();
                BattlePump(() => view.moneyResItem.resValueLabel.text == "300");
            });
        }

        // The player's two weak generals (data/lost) fight the mystic floor: the level is lost,
        // and the mystic failed summary shows the floor's kind.
        [Fact]
        public void MysticFloorIsFoughtToTheFailedSummary()
        {
            WithBattle(new[] { "battle", "lost" }, (app, lobby) =>
            {
                GameBaseController tower = OpenBuilding(lobby, ArtSharedDll.LobbyMainData.Building.shilianta, GameViewTag.tower);
                GameBaseController mystic = lobby.controllerRegister.GetRegistController(GameViewTag.towerMysticFloor);
                UICamera.Notify(tower.GameView<TowerWindow>().btnMysticFloor.gameObject, "OnClick", null);

                UICamera.Notify(mystic.GameView<MysticFloorWindow>().GetComponentInChildren<MysticFloorItem>().btnChallenge.gameObject, "OnClick", null);
                TowerMysticFloorFailedPanel view = FoughtToSummary(app, GameViewTag.towerMysticFloorFailed).GameView<TowerMysticFloorFailedPanel>();
                Assert.Equal(TowerUtil.GetFloorTypeSpriteName((TowerMysticFloorType)0), view.floorTypeSpri.spriteName);
            });
        }

        // The world boss (the game's level-1 row: its boss, place and battle scene), opened from the
        // lobby's boss building while the player fights it, is attacked: on the Match scene the
        // battle panel names the skill 烈焰斩 when it is cast, the fight ends, its result goes to the
        // server, and the battle summary shows the honour the server added.
        [Fact]
        public void BossAttackIsFoughtToTheBattleSummary()
        {
            WithBattle((app, lobby) =>
            {
                GameBaseController bossScreen = OpenBuilding(lobby, ArtSharedDll.LobbyMainData.Building.shijieboss, GameViewTag.boss);

                UICamera.Notify(bossScreen.GameView<UIBossWindow>().btFight.gameObject, "OnClick", null);
                ServerTests.Pump(() => Application.loadedLevelName == "Match");
                BattlePump(() =>
                {
                    BattlePanel2 panel = UnityEngine.Object.FindObjectOfType<BattlePanel2>();
                    return panel != null && panel._skillNameLabel.gameObject.activeInHierarchy && panel._skillNameLabel.text == "烈焰斩";
                });
                UIBossBattleSumWnd view = FoughtToSummary(app, GameViewTag.bossBattleSum).GameView<UIBossBattleSumWnd>();
                Assert.Equal("+20", view.labelAward.text);
            });
        }

        // The exp panda dungeon (the game's row: fought on the first level's battle scene), picked
        // on the activity dungeons the lobby opens, is fought and won on the Match scene; its
        // result goes to the server, and the win summary shows the dungeon and the silver and
        // general soul the server added.
        [Fact]
        public void ExpPandaIsFoughtToTheWinSummary()
        {
            WithBattle((app, lobby) =>
            {
                LanguageMgr.languageData.PVE_ExpPanda = "Panda";
                ((LobbyMainController)lobby.controllerRegister.GetRegistController(GameViewTag.lobbyMain)).RequestActivityPVEHandler();
                GameBaseController activities = lobby.controllerRegister.GetRegistController(GameViewTag.ActivityPVE);
                ServerTests.Pump(() => activities.IsActive());

                ActivityPVEItem panda = Array.Find(activities.GameView<ActivityPVEWindow>().GetComponentsInChildren<ActivityPVEItem>(), i => i.m_name.text == "Panda");
                UICamera.Notify(panda.gameObject, "OnClick", null);
                ActBattleSummaryWinWindow view = FoughtToSummary(app, GameViewTag.actBattleSummaryWin).GameView<ActBattleSummaryWinWindow>();
                Assert.Equal("Panda", view.enemyName.text);
                BattlePump(() => view.moneyResItem.resValueLabel.text == "400");
                Assert.Equal("50", view.soulResItem.resValueLabel.text);
            });
        }

        // The friend challenge confirm box challenges a weak friend (a main card and one soldier):
        // the fight is won on the Match scene, its result goes to the server, and the result
        // screen shows both sides and the win.
        [Fact]
        public void FriendChallengeIsFoughtToTheResult()
        {
            WithBattle((app, lobby) =>
            {
                FriendChallengeSureController sure = (FriendChallengeSureController)lobby.controllerRegister.GetRegistController(GameViewTag.friendChallengeSure);
                sure.RemainAllFightCount = 2;
                sure.RemainOneFightCount = 1;
                sure.fiend = new Friend(new BasePlayerInfo(9, "Rival", 100, null, 1, 1));
                sure.SetViewActive(true);

                UICamera.Notify(sure.GameView<FriendChallengeSureWindow>().challengeBtn.gameObject, "OnClick", null);
                FriendChallengeResultWindow view = FoughtToSummary(app, GameViewTag.friendChallengeResult).GameView<FriendChallengeResultWindow>();
                Assert.Equal("Tester", view.userNameLabel.text);
                Assert.Equal("Rival", view.enemyNameLabel.text);
                Assert.True(view.winObj.activeSelf);
                Assert.False(view.failObj.activeSelf);
            });
        }

        // The rival's cave (data/cave), picked on the exploring screen of the lobby's 幻境
        // building, is robbed: the fight against its owner is fought on the Match scene, its result
        // goes to the server, whose answer is an error without the cave, and the cave fight result
        // screen shows the rob void for the server's error.
        [Fact]
        public void CaveRobFinishFailedWithoutCaveShowsTheServerError()
        {
            WithBattle(new[] { "battle", "cave" }, (app, lobby) =>
            {
                GameBaseController entrances = OpenBuilding(lobby, ArtSharedDll.LobbyMainData.Building.huanjin, GameViewTag.lobbyEntrance);
                GameBaseController exploring = lobby.controllerRegister.GetRegistController(GameViewTag.exploring);
                GameBaseController cave = lobby.controllerRegister.GetRegistController(GameViewTag.exploringCave);
                UICamera.Notify(entrances.GameView<LobbyEntraceWindow>().entraceItemPool.transform.Find("0").gameObject, "OnClick", null);
                ServerTests.Pump(() => exploring.IsActive());
                UICamera.Notify(exploring.GameView<ExploringWindow>().cavesPool.transform.Find("0").gameObject, "OnClick", null);
                ServerTests.Pump(() => cave.IsActive());

                UICamera.Notify(cave.GameView<ExploringCaveWindow>().rightBt.gameObject, "OnClick", null);
                ExploringFightResultWindow view = FoughtToSummary(app, GameViewTag.exploringFightResult).GameView<ExploringFightResultWindow>();
                Assert.Equal("Rival", view.playerVsItem.targetNameLabel.text);
                Assert.Equal(LanguageMgr.languageData.exploringFgihtResult_self_rob_serError, view.descRichText.text);
            });
        }

        // A lobby building clicked on the lobby's main screen, and the screen it opens once the
        // server has answered.
        static GameBaseController OpenBuilding(LobbyStateHandler lobby, ArtSharedDll.LobbyMainData.Building building, GameViewTag tag)
        {
            FightScreensTests.ClickBuilding(lobby, building);
            GameBaseController screen = lobby.controllerRegister.GetRegistController(tag);
            ServerTests.Pump(() => screen.IsActive());
            return screen;
        }

        // The battle entered on the Match scene, fought to the Summary state, where the server's
        // answer to the result opens the given summary screen.
        static GameBaseController FoughtToSummary(GameApp app, GameViewTag summary)
        {
            ServerTests.Pump(() => Application.loadedLevelName == "Match");
            GameBaseController screen = null;
            BattlePump(() => app.StateMgr.GetCurrentState().StateType == GameStateType.Summary
                && (screen = app.StateMgr.GetCurrentState().controllerRegister.GetRegistController(summary)).IsActive());
            return screen;
        }

        static void BattlePump(Func<bool> done)
        {
            for (int i = 0; i < 20000 && !done(); i++)
            {
                EngineHost.Frame();
            }
            Assert.True(done());
        }

        // The game as BattleTests.BattleApp leaves it (the game's tables, the Match scene for
        // battles) on the lobby state with its controllers and views, talking to a server that
        // answers from FightActions/data with the replies of data/battle over them (the
        // player's four generals of the game's tables), the player logged in.
        static void WithBattle(Action<GameApp, LobbyStateHandler> test)
        {
            WithBattle(new[] { "battle" }, test);
        }

        // The same with the replies of more data subfolders over them, in order.
        static void WithBattle(string[] variants, Action<GameApp, LobbyStateHandler> test)
        {
            string source = ServerTests.DataFolder("FightActions");
            string data = Path.Combine(Path.GetTempPath(), "screens3-actions-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(data);
            foreach (string file in Directory.GetFiles(source))
            {
                File.Copy(file, Path.Combine(data, Path.GetFileName(file)));
            }
            foreach (string variant in variants)
            {
                foreach (string file in Directory.GetFiles(Path.Combine(source, variant)))
                {
                    File.Copy(file, Path.Combine(data, Path.GetFileName(file)), true);
                }
            }
            try
            {
                ServerTests.WithServer(server =>
                {
                    GameApp app = BattleTests.BattleApp(server);
                    GameObject scene = new GameObject("LobbySceneManager");
                    SceneManagerBase sceneMgr = scene.AddComponent<SceneManagerBase>();
                    GameObject root = new GameObject("UIRoot");
                    root.transform.parent = scene.transform;
                    root.AddComponent<UIRoot>();
                    GameObject camera = new GameObject("Main Camera");
                    camera.tag = "MainCamera";
                    camera.AddComponent<Camera>();
                    sceneMgr.loaderRegistHandler = root.AddComponent<UILoaderRegistHandler>();
                    sceneMgr.loaderRegistHandler.sceneTag = UILoaderRegistHandler.SceneTag.Lobby;
                    app.CurrSceneMgr = sceneMgr;
                    sceneMgr.RegistViewUI();
                    LobbyStateHandler lobby = new LobbyStateHandler();
                    lobby.StateType = GameStateType.Lobby;
                    lobby.Init();
                    lobby.SetParam(new LobbyStateParam());
                    Stack<GameStateHandlerBase> stack = (Stack<GameStateHandlerBase>)typeof(GameStateManager)
                        .GetField("_stateStack", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(app.StateMgr);
                    stack.Pop();
                    stack.Push(lobby);
                    IUser user = app.ModuleMgr.GetModule<IUser>();
                    user.SendLogInRequest();
                    ServerTests.Pump(() => user.mUserInfo.mMainGeneralsCard != null);
                    // Server times in the replies are absolute: the server's clock is this one.
                    TimeUtil.SetServerTime(TimeUtil.GetNowUnixTicks());
                    // A player past the beginner's guide.
                    bool guide = GameLocalSetting.haveNewGuide;
                    GameLocalSetting.haveNewGuide = false;
                    try
                    {
                        test(app, lobby);
                    }
                    finally
                    {
                        GameLocalSetting.haveNewGuide = guide;
                    }
                }, data);
            }
            finally
            {
                Directory.Delete(data, true);
            }
        }

        // The limited draw tab's gold button offers the gold draws; the ten-draw picked goes to
        // the server, whose answer closes the picker and opens the ten-draw result on the cards
        // drawn, with the silver won and the gold left; its one-draw button draws on score.
        [Fact]
        public void LimitedDrawGoldPickerDrawsTen()
        {
            WithLobby(config =>
            {
                config.limit_refresh_general = Resources.Load("Config/zh_CN/LimitRefresh") as SerializeLimitRefreshTemplate;
                config.mwAppLib = new RuntimeAppearanceLib(null);
            }, (state, logic) =>
            {
                GameBaseController tab = GuildAndWelfareScreensTests.OpenLimitedDraw(state, logic);
                GameBaseController picker = state.controllerRegister.GetRegistController(GameViewTag.limitRefreshGeneralSelect);
                GameBaseController result = state.controllerRegister.GetRegistController(GameViewTag.limitrefreshGeneralMultResult);
                // A player with the gold for ten draws.
                Module<IUser>(logic).SetDiamond(6000);
                UICamera.Notify(tab.GameView<LimitRefreshGeneralWindow>().goldBtn.gameObject, "OnClick", null);
                Assert.True(picker.IsActive());

                UICamera.Notify(picker.GameView<LimitRefreshGeneralSelectWindow>().GetComponentsInChildren<LimitRefreshGeneralSelectItem>()[1].gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => result.IsActive());
                Assert.False(picker.IsActive());
                Assert.Equal(5500, (int)Module<IUser>(logic).mUserInfo.mMoney);
                Assert.Equal(3480, (int)Module<IUser>(logic).mUserInfo.mDiamond);
                Assert.Equal("500", result.GameView<RefreshGeneralMultResultWindow>().silverNum.resValueLabel.text);
                Assert.Equal(2, result.GameView<RefreshGeneralMultResultWindow>().GetComponentsInChildren<MultCardItem>().Length);

                // The cards turned (the end event of each card's turning clip, as the engine sends
                // it), the one-draw button of a player short of the gold for one draw (280), whom
                // the server lets draw on score: no top-up prompt, the draw goes to the server and
                // the one-draw result shows the silver won.
                RefreshGeneralMultResultWindow view = result.GameView<RefreshGeneralMultResultWindow>();
                GameBaseController single = state.controllerRegister.GetRegistController(GameViewTag.limitrefreshGeneralResult);
                GameBaseController box = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.containerConfirmBox);
                foreach (MultCardItem card in view.GetComponentsInChildren<MultCardItem>())
                {
                    card.gameObject.SendMessage("OnAnimationPlayToEnd", null, SendMessageOptions.DontRequireReceiver);
                }
                Module<IUser>(logic).SetDiamond(100);
                UICamera.Notify(view.refreshGeneralBtn.gameObject, "OnClick", null);
                Assert.False(box.IsActive());
                ServerTests.Pump(logic, () => single.IsActive());
                Assert.Equal("700", single.GameView<RefreshGeneralResultWindow>().gameResourceItem.resValueLabel.text);
            });
        }

        static T Module<T>(LogicMain logic) where T : class
        {
            return logic.ModuleManager.GetModule<T>();
        }

        // The lobby of FightScreensTests, its server answering from FightActions/data.
        static void WithLobby(Action<GameConfigData> tables, Action<LobbyStateHandler, LogicMain> test)
        {
            FightScreensTests.WithLobby("FightActions", tables, test);
        }
    }
}
