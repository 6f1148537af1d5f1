using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The fight screens (PvE, arena, tower, cave, world boss, guild, activities, battle), each view
    // loaded from the prefab its UILoaderXml entry names.
    public class FightScreensTests
    {
        public FightScreensTests()
        {
            EngineHost.Reset();
        }

        static T OpenView<T>(string url) where T : Component
        {
            GameObject go = Object.Instantiate(Resources.Load(url)) as GameObject;
            return go.GetComponent<T>();
        }

        // The tower sweep picker lists the floors from the best reached down to the lowest, one
        // pooled item each, and starts on the best floor.
        [Fact]
        public void SweepPickerListsFloorsFromTheBestDown()
        {
            SweepFloorWindow view = OpenView<SweepFloorWindow>("UI/Prefab/Tower/SweepFloorWindow");

            view.SetData(10, 7);

            SweepFloorItem[] items = view.floorItemPool.GetComponentsInChildren<SweepFloorItem>();
            Assert.Equal(new[] { "10", "9", "8", "7" }, System.Array.ConvertAll(items, i => i.floorNumLabel.text));
            Assert.Equal(10, view.GetSelectFloorNum());
        }

        // The limited activities list gives the world boss's daily hours and hides an arena event
        // that has ended.
        [Fact]
        public void LimitActivityShowsBossHoursAndHidesEndedEvent()
        {
            LimitActivityWindow view = OpenView<LimitActivityWindow>("UI/Prefab/Activity/LimitActivityWindow");

            view.SetBossData(72000, 75600);
            view.SetArenaData(1000, 2000);

            Assert.Equal("20:00~21:00", view.boss_labelTime.text);
            Assert.False(view.arena_ojItem.activeSelf);
        }
    

        // The arena ranking's lucky tab, picked the first time, asks the server for the lucky
        // ranks and switches the window to that panel only once the answer is in.
        [Fact]
        public void ArenaLuckyTabSwitchesAfterServerAnswer()
        {
            ServerTests.WithServer(server =>
            {
                LogicMain logic;
                LobbyStateHandler state = ShopAndSocialScreensTests.OpenLobby(server, out logic);
                LanguageMgr.languageData.arw_RuleTips = "Lucky ranks at {0} win {1}";
                LanguageMgr.languageData.arw_2200makeKnow = "Drawn at {0}";
                ArenaRankingController controller = (ArenaRankingController)state.controllerRegister.GetRegistController(GameViewTag.ArenaRanking);
                controller.RinkingInfos = new System.Collections.Generic.List<ArenaRankPreShowInfo>();
                controller.SetViewActive(true);
                ArenaRankingWindow view = controller.GameView<ArenaRankingWindow>();
                Assert.True(view.IsRanking);

                UICamera.Notify(view.menuComp.selectItems[1].gameObject, "OnClick", null);
                Assert.True(view.IsRanking);
                ServerTests.Pump(() =>
                {
                    logic.Update();
                    return !view.IsRanking;
                });
                Resources.UnloadUnusedAssets();
            });
        }

        // The tower, opened from the lobby's tower building on floor 2 of three (best floor 3),
        // sweeps: its sweep button offers the floors, the picker's start sends the sweep to the
        // server, and the answer puts the tower into its sweep state.
        [Fact]
        public void TowerSweepFromLobbyStartsSweep()
        {
            WithLobby(TowerTables, (state, logic) =>
            {
                TowerController tower = OpenTower(state, logic);
                TowerWindow view = tower.GameView<TowerWindow>();
                Assert.Equal(TowerWindow.State.normal, view.state);

                UICamera.Notify(view.btnSweep.gameObject, "OnClick", null);
                SweepFloorController picker = (SweepFloorController)state.controllerRegister.GetRegistController(GameViewTag.towerSweepFloor);
                Assert.True(picker.IsActive());
                UICamera.Notify(picker.GameView<SweepFloorWindow>().btnConfirm.gameObject, "OnClick", null);
                ServerTests.Pump(() =>
                {
                    logic.Update();
                    return view.state == TowerWindow.State.sweep;
                });
            });
        }

        // The tower's reset, confirmed in the message box, sends the free reset; the answer puts
        // the tower back on floor 1 with no free resets left, so the reset shows its gold price.
        [Fact]
        public void TowerResetConfirmedGoesBackToFloorOne()
        {
            WithLobby(TowerTables, (state, logic) =>
            {
                LanguageMgr.languageData.tower_floorNumDesc = "Floor {0}";
                TowerWindow view = OpenTower(state, logic).GameView<TowerWindow>();
                Assert.Equal("Floor 2", view.infoPanel.floorLabel.text);

                UICamera.Notify(view.btnReset.gameObject, "OnClick", null);
                GameBaseController box = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.containerConfirmBox);
                UICamera.Notify(box.GameView<ContainerConfirmBoxWindow>().confirmBt.gameObject, "OnClick", null);
                ServerTests.Pump(() =>
                {
                    logic.Update();
                    return view.infoPanel.floorLabel.text == "Floor 1";
                });
                Assert.True(view.resetCoinNum.gameObject.activeSelf);
                Assert.False(view.resetRemainNum.gameObject.activeSelf);
            });
        }

        // The tower's ranking button asks the server for the ranks and opens the ranking on them,
        // the player's own rank shown.
        [Fact]
        public void TowerRankingShowsServerRanks()
        {
            WithLobby(TowerTables, (state, logic) =>
            {
                TowerWindow view = OpenTower(state, logic).GameView<TowerWindow>();
                TowerRankingController ranking = (TowerRankingController)state.controllerRegister.GetRegistController(GameViewTag.towerRanking);

                UICamera.Notify(view.btnRanking.gameObject, "OnClick", null);
                ServerTests.Pump(() =>
                {
                    logic.Update();
                    return ranking.IsActive();
                });
                TowerRankingWindow rankView = ranking.GameView<TowerRankingWindow>();
                TowerRankingItem[] rows = rankView.rankingContainer1.GetComponentsInChildren<TowerRankingItem>();
                Assert.Equal(new[] { "Rival", "Tester" }, System.Array.ConvertAll(rows, r => r.nameLabel.text));
                Assert.True(rankView.ownRankLabel.gameObject.activeSelf);
                Assert.False(rankView.noRankLabel.gameObject.activeSelf);
            });
        }

        // The lobby's arena entry asks for the opponents and opens the arena on the one ranked just
        // above the player; its fight button sends the challenge, and the answer's match reaches
        // the switch to the battle's loading state.
        [Fact]
        public void ArenaChallengeFromLobbyStartsMatch()
        {
            WithLobby(config => { }, (state, logic) =>
            {
                ArenaWindow view = OpenArena(state, logic);
                Assert.Equal(0, view.arenaItemSelectOneComp.selectIndex);
                AllowBattleStart();

                UICamera.Notify(view.fightBt.gameObject, "OnClick", null);
                MatchStateParam match = PumpToBattle(logic);
                Assert.Equal(MatchType.MT_Arena, match.mType);
                Assert.Equal(9, match.mTargetId);
            });
        }

        // The arena's ranking button asks the server for the ladder and opens the ranking on it.
        [Fact]
        public void ArenaRankingShowsServerLadder()
        {
            WithLobby(config => { }, (state, logic) =>
            {
                ArenaWindow view = OpenArena(state, logic);
                GameBaseController ranking = state.controllerRegister.GetRegistController(GameViewTag.ArenaRanking);

                UICamera.Notify(view.rankBt.gameObject, "OnClick", null);
                ServerTests.Pump(() =>
                {
                    logic.Update();
                    return ranking.IsActive();
                });
                ArenaRankingItem[] rows = ranking.GameView<ArenaRankingWindow>().rankingContainer1.GetComponentsInChildren<ArenaRankingItem>();
                Assert.Equal(new[] { "Rival", "Tester" }, System.Array.ConvertAll(rows, r => r.nameLabel.text));
            });
        }

        // The arena's report button asks the server for the fights fought and lists them: a lost
        // fight against the rival, with the ranks it cost.
        [Fact]
        public void ArenaReportListsServerFights()
        {
            WithLobby(config => { }, (state, logic) =>
            {
                LanguageMgr.languageData.areaReport_ResultDesc = "{0}: {1}";
                LanguageMgr.languageData.areaReport_LoserDesc = "lost";
                state.SetParam(new LobbyStateParam());
                ArenaWindow view = OpenArena(state, logic);
                GameBaseController report = state.controllerRegister.GetRegistController(GameViewTag.ArenaReport);

                UICamera.Notify(view.arenaInfoBt.gameObject, "OnClick", null);
                ServerTests.Pump(() =>
                {
                    logic.Update();
                    return report.IsActive();
                });
                ArenaReportItem[] rows = report.GameView<ArenaReportWindow>().GetComponentsInChildren<ArenaReportItem>();
                Assert.Single(rows);
                Assert.Contains(">Rival</font>: <font color='#9b9b9b'>lost</font>", rows[0].contentLabel.text);
                Assert.True(rows[0].resultFlag.gameObject.activeSelf);
            });
        }

        static ArenaWindow OpenArena(LobbyStateHandler state, LogicMain logic)
        {
            ((LobbyMainController)state.controllerRegister.GetRegistController(GameViewTag.lobbyMain)).OnClickArenaHandler();
            ArenaController arena = (ArenaController)state.controllerRegister.GetRegistController(GameViewTag.arena);
            ServerTests.Pump(() =>
            {
                logic.Update();
                return arena.IsActive();
            });
            return arena.GameView<ArenaWindow>();
        }

        // A cave of the exploring screen, opened from the lobby, held by the rival and boosted: its
        // rob button sends the rob, and the answer's fight against the owner reaches the battle's
        // loading state.
        [Fact]
        public void CaveRobStartsFightAgainstOwner()
        {
            WithLobby(CaveTables, (state, logic) =>
            {
                ExploringCaveWindow cave = OpenCave(state, logic, true);
                AllowBattleStart();

                UICamera.Notify(cave.rightBt.gameObject, "OnClick", null);
                MatchStateParam match = PumpToBattle(logic);
                Assert.Equal(MatchType.MT_ExploringPVP, match.mType);
            });
        }

        // A free cave's occupy button sends the occupation, and the answer's fight against the
        // cave's own level reaches the battle's loading state.
        [Fact]
        public void CaveOccupyStartsFightForFreeCave()
        {
            WithLobby(CaveTables, (state, logic) =>
            {
                ExploringCaveWindow cave = OpenCave(state, logic, false);
                AllowBattleStart();

                UICamera.Notify(cave.leftBt.gameObject, "OnClick", null);
                MatchStateParam match = PumpToBattle(logic);
                Assert.Equal(MatchType.MT_ExploringPVE, match.mType);
            });
        }

        // The exploring screen's report button asks the server for the records and lists them: a
        // rob of the rival's cave that failed.
        [Fact]
        public void CaveReportListsServerRecords()
        {
            WithLobby(CaveTables, (state, logic) =>
            {
                LanguageMgr.languageData.exploringReport_yourRobFail = "{1} kept {2}/{3}";
                ExploringWindow view = OpenExploring(state, logic);
                GameBaseController report = state.controllerRegister.GetRegistController(GameViewTag.exploringReport);

                UICamera.Notify(view.exploringReportBt.gameObject, "OnClick", null);
                ServerTests.Pump(() =>
                {
                    logic.Update();
                    return report.IsActive();
                });
                ExploringReportItem[] rows = report.GameView<ExploringReportWindow>().GetComponentsInChildren<ExploringReportItem>();
                Assert.Single(rows);
                Assert.StartsWith("Rival", rows[0].desc.text);
                Assert.EndsWith(" kept 1/水帘洞", rows[0].desc.text);
            });
        }

        static ExploringWindow OpenExploring(LobbyStateHandler state, LogicMain logic)
        {
            GameBaseController lobby = state.controllerRegister.GetRegistController(GameViewTag.lobbyMain);
            typeof(LobbyMainController).GetMethod("OnClickExploringHandler", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lobby, null);
            GameBaseController exploring = state.controllerRegister.GetRegistController(GameViewTag.exploring);
            ServerTests.Pump(() =>
            {
                logic.Update();
                return exploring.IsActive();
            });
            return exploring.GameView<ExploringWindow>();
        }

        // The exploring screen with the rival's cave or a free one clicked, once the area's fresh
        // data is in.
        static ExploringCaveWindow OpenCave(LobbyStateHandler state, LogicMain logic, bool rivals)
        {
            ExploringWindow view = OpenExploring(state, logic);
            GameBaseController cave = state.controllerRegister.GetRegistController(GameViewTag.exploringCave);
            ExploringCaveItem item = System.Array.Find(view.cavesPool.GetComponentsInChildren<ExploringCaveItem>(), i => i.name.text.Contains("Rival") == rivals);
            UICamera.Notify(item.gameObject, "OnClick", null);
            ServerTests.Pump(() =>
            {
                logic.Update();
                return cave.IsActive();
            });
            return cave.GameView<ExploringCaveWindow>();
        }

        // Frames until the state manager has made the battle's loading state current; its match.
        internal static MatchStateParam PumpToBattle(LogicMain logic)
        {
            ServerTests.Pump(() =>
            {
                if (GameApp.Inst.StateMgr.GetCurrentState() is LoadingStateHandler)
                {
                    return true;
                }
                logic.Update();
                return false;
            });
            return (MatchStateParam)GameApp.Inst.StateMgr.GetCurrentState().GetParam();
        }

        // The game's exploring area of two caves, each fought through the first PvE level.
        static void CaveTables(GameConfigData config)
        {
            config.exploring = (SerializeExploringTemplate)Resources.Load("Config/zh_CN/Exploring");
            PveTables(config);
        }

        // The world boss, opened from the lobby's boss building while the player fights it, asks
        // for the damage; the answer that the boss was killed ends the event on the award screen:
        // the player's damage against the boss's life, the rank, the killer and the kill reward.
        [Fact]
        public void BossKilledShowsAward()
        {
            WithLobby(BossTables, (state, logic) =>
            {
                GameBaseController boss = OpenBoss(state, logic);
                GameBaseController award = state.controllerRegister.GetRegistController(GameViewTag.bossAward);
                ServerTests.Pump(() =>
                {
                    logic.Update();
                    return award.IsActive();
                });
                UIBossAwardWnd view = award.GameView<UIBossAwardWnd>();
                Assert.Equal("2500(25.00%)", view.labelDamage.text);
                Assert.Equal("NO.2", view.labelRank.text);
                Assert.Equal("Rival", view.labelKill.text);
                Assert.Equal("招财符", view.itemKill.item.nameLabel.text);
                Assert.Equal(UIBossWindow.State.UnOpen, ((UIBossController)boss).curState);
            });
        }

        // The world boss's ranking button asks the server for the damage ranks and lists them.
        [Fact]
        public void BossRankShowsServerRanks()
        {
            WithLobby(BossTables, (state, logic) =>
            {
                UIBossWindow view = OpenBoss(state, logic).GameView<UIBossWindow>();
                GameBaseController rank = state.controllerRegister.GetRegistController(GameViewTag.bossRank);

                UICamera.Notify(view.btRank.gameObject, "OnClick", null);
                ServerTests.Pump(() =>
                {
                    logic.Update();
                    return rank.IsActive();
                });
                UIBossRankItem[] rows = rank.GameView<UIBossRankWnd>().GetComponentsInChildren<UIBossRankItem>();
                Assert.Equal(new[] { "Rival", "Tester" }, System.Array.ConvertAll(rows, r => r.nameLabel.text));
            });
        }

        // The world boss's attack button sends the attack, and the answer's match reaches the
        // switch to the battle.
        [Fact]
        public void BossAttackStartsBattle()
        {
            WithLobby(BossTables, (state, logic) =>
            {
                UIBossWindow view = OpenBoss(state, logic).GameView<UIBossWindow>();
                AllowBattleStart();

                UICamera.Notify(view.btFight.gameObject, "OnClick", null);
                MatchStateParam match = PumpToBattle(logic);
                Assert.Equal(MatchType.MT_WorldBoss, match.mType);
            });
        }

        // The lobby's activity button opens the activity menu on its limited activities: their
        // arena entry asks for the opponents and opens the arena in place of every other screen;
        // the menu opened again, its world boss entry asks for the boss and opens the boss screen.
        [Fact]
        public void LimitActivityEntriesOpenArenaAndWorldBoss()
        {
            WithLobby(config =>
            {
                BossTables(config);
            }, (state, logic) =>
            {
                GameBaseController tab = state.controllerRegister.GetRegistController(GameViewTag.limitActivity);
                GameBaseController arena = state.controllerRegister.GetRegistController(GameViewTag.arena);
                GameBaseController boss = state.controllerRegister.GetRegistController(GameViewTag.boss);
                LobbyMainWindow lobby = ShopAndSocialScreensTests.OpenController(state, GameViewTag.lobbyMain).GameView<LobbyMainWindow>();
                StartTests.Click(lobby.activityBtn.gameObject);
                ServerTests.Pump(logic, () => tab.IsActive());

                StartTests.Click(tab.GameView<LimitActivityWindow>().arean_itemClickListener.gameObject);
                ServerTests.Pump(logic, () => arena.IsActive());
                Assert.False(tab.IsActive());
                Assert.True(state.controllerRegister.GetRegistController(GameViewTag.lobbyMenu).IsActive());

                lobby = ShopAndSocialScreensTests.OpenController(state, GameViewTag.lobbyMain).GameView<LobbyMainWindow>();
                StartTests.Click(lobby.activityBtn.gameObject);
                ServerTests.Pump(logic, () => tab.IsActive());
                StartTests.Click(tab.GameView<LimitActivityWindow>().boss_itemClickListener.gameObject);
                ServerTests.Pump(logic, () => boss.IsActive());
                Assert.False(tab.IsActive());
                Assert.False(arena.IsActive());
            });
        }

        static GameBaseController OpenBoss(LobbyStateHandler state, LogicMain logic)
        {
            ClickBuilding(state, ArtSharedDll.LobbyMainData.Building.shijieboss);
            GameBaseController boss = state.controllerRegister.GetRegistController(GameViewTag.boss);
            ServerTests.Pump(() =>
            {
                logic.Update();
                return boss.IsActive();
            });
            return boss;
        }

        // The game's world boss (牛魔王 of level 1, ten thousand life), its reward band for every
        // rank and its killer's reward item (招财符).
        static void BossTables(GameConfigData config)
        {
            config.world_boss = (SerializeWorldBossTemplate)Resources.Load("Config/zh_CN/WorldBoss");
            config.const_template = (SerializeConstInfo)Resources.Load("Config/zh_CN/Const");
            config.item_template = (SerializeItemTemplate)Resources.Load("Config/zh_CN/Item");
            PveTables(config);
        }

        // A PvE section's stage picker, opened as the PvE scene opens it for the section clicked:
        // its ranking button asks the server for the star ranks and lists them.
        [Fact]
        public void PveRankShowsServerRanks()
        {
            WithLobby(PveTables, (state, logic) =>
            {
                PVEStationWindow view = OpenStation(state, logic);
                GameBaseController rank = state.controllerRegister.GetRegistController(GameViewTag.pveRank);

                UICamera.Notify(view.rankBt.gameObject, "OnClick", null);
                ServerTests.Pump(() =>
                {
                    logic.Update();
                    return rank.IsActive();
                });
                PVERankItem[] rows = rank.GameView<PVERankWindow>().GetComponentsInChildren<PVERankItem>();
                Assert.Single(rows);
                Assert.Equal("Rival", rows[0].nameLabel.text);
            });
        }

        // The stage picker's one-star chest, clicked, opens the reward box; its take button sends
        // the take to the server, whose answer closes the box and opens the chest on the picker.
        [Fact]
        public void PveRewardBoxTakesStarReward()
        {
            WithLobby(PveTables, (state, logic) =>
            {
                PVEStationWindow view = OpenStation(state, logic);
                RewardBoxItem chest = view.rewardBoxPrefabPool.GetComponentsInChildren<RewardBoxItem>()[0];
                Assert.Equal("tongbaoxiang-go", chest.boxSprite.spriteName);
                GameBaseController box = state.controllerRegister.GetRegistController(GameViewTag.pveRewardBox);

                UICamera.Notify(chest.boxButton, "OnClick", null);
                Assert.True(box.IsActive());
                UICamera.Notify(box.GameView<PVERewardBoxWindow>().getBt.gameObject, "OnClick", null);
                ServerTests.Pump(() =>
                {
                    logic.Update();
                    return !box.IsActive();
                });
                Assert.Equal("tongbaoxiang-kai", chest.boxSprite.spriteName);
                Assert.Equal("牛魔王", view.nameLabel.text);
            });
        }

        // The stage picker's sweep button of the stage's level sends a sweep of the three runs
        // left; the answer opens the sweep result on the stage with the three runs' silver.
        [Fact]
        public void PveSweepShowsRunsResult()
        {
            WithLobby(PveTables, (state, logic) =>
            {
                LanguageMgr.languageData.pveMultResult_multFightCount = "{0} runs";
                PVEStationWindow view = OpenStation(state, logic);
                GameBaseController result = state.controllerRegister.GetRegistController(GameViewTag.pveMultResult);

                UICamera.Notify(view.GetComponentInChildren<PVESelectionItem>().fightTenBt.gameObject, "OnClick", null);
                ServerTests.Pump(() =>
                {
                    logic.Update();
                    return result.IsActive();
                });
                PVEMultResultWindow resultView = result.GameView<PVEMultResultWindow>();
                Assert.Equal("牛魔王", resultView.npcNameLabel.text);
                Assert.Equal("3 runs", resultView.multNumLabel.text);
                EngineHost.RunFrames((int)(2.5f / EngineHost.FrameDelta));
                Assert.Equal("300", resultView.moneyAddResItem.resValueLabel.text);
            });
        }

        // The stage picker's fight button of the stage's level, with less stamina than the stage's
        // 6, opens the stamina box and sends no challenge; with the stamina, it sends the challenge,
        // and the answer's match reaches the lobby scene's switch to the battle.
        [Fact]
        public void PveChallengeStartsBattle()
        {
            WithLobby(PveTables, (state, logic) =>
            {
                PVEStationWindow view = OpenStation(state, logic);
                AllowBattleStart();
                IUser user = logic.ModuleManager.GetModule<IUser>();
                user.SetEnergyInfo(5, TimeUtil.GetNowUnixTicks());
                GameBaseController stamina = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.buySingleItem);
                UICamera.Notify(view.GetComponentInChildren<PVESelectionItem>().fightBt.gameObject, "OnClick", null);
                ServerTests.Pump(() =>
                {
                    logic.Update();
                    return stamina.IsActive();
                });
                Assert.Equal(5, (int)user.mUserInfo.mEnergy);
                user.SetEnergyInfo(100, TimeUtil.GetNowUnixTicks());

                UICamera.Notify(view.GetComponentInChildren<PVESelectionItem>().fightBt.gameObject, "OnClick", null);
                MatchStateParam match = PumpToBattle(logic);
                Assert.Equal(MatchType.MT_NormalPve, match.mType);
            });
        }

        static PVEStationWindow OpenStation(LobbyStateHandler state, LogicMain logic)
        {
            PVEStationController station = (PVEStationController)state.controllerRegister.GetRegistController(GameViewTag.pveStation);
            station.pveSection = logic.ModuleManager.GetModule<IPve>().mPveSections[0];
            station.selectNpc = null;
            station.selectLastNpc = true;
            station.willShowPashView = false;
            station.SetViewActive(true);
            EngineHost.RunFrames(2);
            return station.GameView<PVEStationWindow>();
        }

        // The game's PvE sections and their soldiers: 火焰山's first stage has a silver chest for its
        // first star.
        internal static void PveTables(GameConfigData config)
        {
            config.pve_template = (SerializePveTemplate)Resources.Load("Config/zh_CN/Pves");
        }

        // The game's arena rewards: the rank rewards and first-rank tiers.
        static void ArenaTables(GameConfigData config)
        {
            config.arena_rank_template = (SerializeArenaRankRewardTemplate)Resources.Load("Config/zh_CN/ArenaRankReward");
        }

        // The game's generals: the player's main card (男主角) and the soldiers.
        static void PlayerTables(GameConfigData config)
        {
            config.generals_template = (SerializeGeneralsTemplate)Resources.Load("Config/zh_CN/Generals");
        }

        // With no mystic floor open, the tower's mystic button offers to buy one; confirmed, the
        // buy goes to the server, and the floor it answers with lights the button.
        [Fact]
        public void TowerBuysMysticFloor()
        {
            WithLobby(config =>
            {
                TowerTables(config);
                config.vip_exp = (SerializeVipInfo)Resources.Load("Config/zh_CN/VipExp");
            }, (state, logic) =>
            {
                LanguageMgr.languageData.tower_mysteryFloor = "Mystic floor";
                TowerWindow view = OpenTower(state, logic).GameView<TowerWindow>();
                Assert.False(view.redPointBtnMystic.gameObject.activeSelf);

                UICamera.Notify(view.btnMysticFloor.gameObject, "OnClick", null);
                GameBaseController box = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.containerConfirmBox);
                UICamera.Notify(box.GameView<ContainerConfirmBoxWindow>().confirmBt.gameObject, "OnClick", null);
                ServerTests.Pump(() =>
                {
                    logic.Update();
                    return view.redPointBtnMystic.gameObject.activeSelf;
                });
                Assert.Equal("Mystic floor", view.btnMysticFloorLabel.text);
            });
        }

        // The tower's fight button challenges the current floor, and the answer's match reaches
        // the switch to the battle.
        [Fact]
        public void TowerFightStartsBattle()
        {
            WithLobby(TowerTables, (state, logic) =>
            {
                TowerWindow view = OpenTower(state, logic).GameView<TowerWindow>();
                AllowBattleStart();

                UICamera.Notify(view.btnFight.gameObject, "OnClick", null);
                MatchStateParam match = PumpToBattle(logic);
                Assert.Equal(MatchType.MT_TowerNormal, match.mType);
            });
        }

        static TowerController OpenTower(LobbyStateHandler state, LogicMain logic)
        {
            ClickBuilding(state, ArtSharedDll.LobbyMainData.Building.shilianta);
            TowerController tower = (TowerController)state.controllerRegister.GetRegistController(GameViewTag.tower);
            ServerTests.Pump(() =>
            {
                logic.Update();
                return tower.IsActive();
            });
            return tower;
        }

        // The game's three tower floors, each with its boss and level.
        static void TowerTables(GameConfigData config)
        {
            config.tower = (SerializeTowerTemplate)Resources.Load("Config/zh_CN/Tower");
            PveTables(config);
        }

        // The state manager knows a scene for the battle's loading state (one no builder makes, so
        // nothing is torn down), and the skill effects pool that leaving the lobby clears is there:
        // a switch to the battle goes as far as making its loading state current.
        internal static void AllowBattleStart()
        {
            Dictionary<GameStateType, string> scenes = (Dictionary<GameStateType, string>)typeof(GameStateManager)
                .GetField("_stateSceneMap", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(GameApp.Inst.StateMgr);
            scenes[GameStateType.Loading] = "FightScreensBattle";
            typeof(GameApp).GetProperty("DefaultSkillFxMgr").SetValue(GameApp.Inst,
                new ArtSharedDll.SkillSystemResourcePool(new ClientSkillSystemResoucesLoader(), ArtSharedDll.SkillSystemResourcePool.EStratigy.LessMemory));
        }


        // The lobby's main screen opened over its backdrop, and the marker of one of its buildings
        // pressed and clicked.
        internal static void ClickBuilding(GameStateHandlerBase state, ArtSharedDll.LobbyMainData.Building building)
        {
            LobbyMainWindow lobby = ShopAndSocialScreensTests.OpenController(state, GameViewTag.lobbyMain).GameView<LobbyMainWindow>();
            StartTests.Click(lobby.lobbyBuildingItems.Find(b => b.buildingType == building).gameObject);
        }

        // The lobby of ShopAndSocialScreensTests.OpenLobby, its scene manager the lobby's, with the global mask
        // panel, talking to a server that answers from FightScreens/data, its modules built anew over
        // the game's generals and arena rewards and the tables the test loads, the player logged in.
        static void WithLobby(System.Action<GameConfigData> tables, System.Action<LobbyStateHandler, LogicMain> test)
        {
            WithLobby("FightScreens", tables, test);
        }

        // The same against the replies of the data folder named.
        internal static void WithLobby(string data, System.Action<GameConfigData> tables, System.Action<LobbyStateHandler, LogicMain> test)
        {
            ServerTests.WithServer(server =>
            {
                LogicMain logic;
                LobbyStateHandler state = ShopAndSocialScreensTests.OpenLobby(server, out logic);
                ShopAndSocialScreensTests.AddHostSceneObjects();
                LobbySceneManager lobbyScene = GameApp.Inst.CurrSceneMgr.gameObject.AddComponent<LobbySceneManager>();
                lobbyScene.loaderRegistHandler = GameApp.Inst.CurrSceneMgr.loaderRegistHandler;
                GameApp.Inst.CurrSceneMgr = lobbyScene;
                GameConfigData config = GameServer.Registrations.EmptyConfig();
                ArenaTables(config);
                config.appearanceLib = new RuntimeAppearanceLib(null);
                PlayerTables(config);
                tables(config);
                logic.InitModules(config);
                logic.SetAccountId(42);
                logic.Start();
                logic.ModuleManager.NetMgr.SetServerURL("http://127.0.0.1:" + server.Port);
                IUser user = logic.ModuleManager.GetModule<IUser>();
                bool loggedIn = false;
                user.m_uicb = info => loggedIn = true;
                user.SendLogInRequest();
                LogicMain game = logic;
                ServerTests.Pump(() =>
                {
                    game.Update();
                    return loggedIn;
                });
                user.m_uicb = null;
                // Server times in the replies are absolute: the server's clock is this one.
                TimeUtil.SetServerTime(TimeUtil.GetNowUnixTicks());
                // A player past the beginner's guide.
                bool guide = GameLocalSetting.haveNewGuide;
                GameLocalSetting.haveNewGuide = false;
                try
                {
                    test(state, logic);
                }
                finally
                {
                    GameLocalSetting.haveNewGuide = guide;
                    Resources.UnloadUnusedAssets();
                    ArtSharedDll.ResourceManagerHolder.Instance = null;
                }
            }, ServerTests.DataFolder(data));
        }
    }
}
