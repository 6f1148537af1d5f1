using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Weapon, pet and snatch screens on the running game of GrowthScreensTests.OpenGame, its server answering
    // from WeaponPetAndSnatchScreens/data.
    public class WeaponPetAndSnatchScreensTests
    {
        public WeaponPetAndSnatchScreensTests()
        {
            EngineHost.Reset();
            LanguageMgr.languageData = ScriptableObject.CreateInstance<LanguageData>();
        }

        static T Open<T>(LobbyStateHandler state, GameViewTag tag) where T : GameBaseController
        {
            return (T)state.controllerRegister.GetRegistController(tag);
        }

        static void Pump(LogicMain logic, Func<bool> done)
        {
            ServerTests.Pump(() =>
            {
                logic.Update();
                return done();
            });
        }

        // The treasure snatching screen on its formula, the fragments asked for first as the daily
        // quests do; a click on the missing fragment asks the server who holds it and opens the
        // snatch screen on the answer. Its rows.
        static TreasureCarbonSnatchItem[] OpenSnatch(LobbyStateHandler state, LogicMain logic)
        {
            ISnatchTreasure snatch = logic.ModuleManager.GetModule<ISnatchTreasure>();
            int queried = -1;
            snatch.mOnQueryTreasureFormulaInfoCB = ret => queried = ret;
            snatch.SendQueryTreasureFormulaInfoRequest();
            Pump(logic, () => queried == 0);
            TreasureCarbonController carbon = Open<TreasureCarbonController>(state, GameViewTag.treasureCarbon);
            carbon.SetViewActive(true);
            TreasurePieceComposeItem piece = carbon.GameView<TreasureCarbonWindow>().GetComponentsInChildren<TreasurePieceComposeItem>()[0];
            GameBaseController snatchScreen = Open<GameBaseController>(state, GameViewTag.treasureCarbonSnatch);

            UICamera.Notify(piece.gameObject, "OnClick", null);
            Pump(logic, () => snatchScreen.IsActive());
            return snatchScreen.GameView<TreasureCarbonSnatchWindow>().GetComponentsInChildren<TreasureCarbonSnatchItem>();
        }

        // A single snatch of the bandit holding the fragment: the server's go-ahead fights his
        // level, and the game switches to the battle's loading state on that match.
        [Fact]
        public void TreasureSnatchStartsFightWithNpc()
        {
            ServerTests.WithServer(server =>
            {
                LogicMain logic;
                LobbyStateHandler state = GrowthScreensTests.OpenGame(server, out logic);
                state.SetParam(new LobbyStateParam());
                TreasureCarbonSnatchItem[] rows = OpenSnatch(state, logic);
                Assert.Equal("山贼", rows[0].mNameLabel.text);
                FightScreensTests.AllowBattleStart();

                UICamera.Notify(rows[0].mSnatchBtn.gameObject, "OnClick", null);
                MatchStateParam match = FightScreensTests.PumpToBattle(logic);

                Assert.Equal(MatchType.MT_SnatchTreasure_Npc, match.mType);
                Assert.Equal(9101, match.mLevelId);
                Assert.Equal("山贼", match.mTargetName);
            }, ServerTests.DataFolder("WeaponPetAndSnatchScreens"));
        }

        // Ten snatches of the bandit at once: the server's rounds show on the result screen, the
        // last with the fragment won, and the silver is added.
        [Fact]
        public void TreasureSnatchTenTimesShowsRounds()
        {
            ServerTests.WithServer(server =>
            {
                LogicMain logic;
                LobbyStateHandler state = GrowthScreensTests.OpenGame(server, out logic);
                LanguageMgr.languageData.snatchResultLabel = "{0} {1} {2}";
                TreasureCarbonSnatchItem[] rows = OpenSnatch(state, logic);
                IUser user = logic.ModuleManager.GetModule<IUser>();
                long silver = user.mUserInfo.mMoney;
                GameBaseController result = Open<GameBaseController>(state, GameViewTag.contiunuousSnatchResult);

                UICamera.Notify(rows[0].mSnatchTenBtn.gameObject, "OnClick", null);
                Pump(logic, () => result.IsActive());

                ContinuousSnatchItem[] rounds = result.GameView<ContinuousSnatchResultWindow>().GetComponentsInChildren<ContinuousSnatchItem>();
                Assert.Equal(new[] { "+300", "+200" }, Array.ConvertAll(rounds, r => r.addSliverLabel.text));
                Assert.Contains("孙子兵法", rounds[1].snatchedChipLabel.text);
                Assert.Equal(silver + 500, user.mUserInfo.mMoney);
                Assert.Equal(1, logic.ModuleManager.GetModule<ISnatchTreasure>().GetTreasureItem(6101).mCount);
            }, ServerTests.DataFolder("WeaponPetAndSnatchScreens"));
        }

        // The weapon dungeon's screen as the dungeon list opens it: its rank button (which the
        // window's SetData hides, so its click list is run) asks the server for the ladder, and
        // the ranking opens on the server's rows with the dungeon's name.
        [Fact]
        public void MagicWeaponRankingShowsServerLadder()
        {
            ServerTests.WithServer(server =>
            {
                LogicMain logic;
                LobbyStateHandler state = GrowthScreensTests.OpenGame(server, out logic);
                WeaponCarbonInfoController info = Open<WeaponCarbonInfoController>(state, GameViewTag.weaponCarbonInfo);
                info.Carbon = logic.ModuleManager.GetModule<IMagicWeaponDuplicate>().mNormalDuplicateList[0];
                info.SetViewActive(true);
                GameBaseController ranking = Open<GameBaseController>(state, GameViewTag.magicWeaponRanking);

                EventDelegate.Execute(info.GameView<WeaponCarbonInfoWindow>().mRankBtn.onClick);
                Pump(logic, () => ranking.IsActive());

                MagicWeaponRankingWindow view = ranking.GameView<MagicWeaponRankingWindow>();
                MagicWeaponRankingItem[] rows = view.rankingContainer.GetComponentsInChildren<MagicWeaponRankingItem>();
                Assert.Equal(new[] { "Rival", "Tester" }, Array.ConvertAll(rows, r => r.nameLabel.text));
                Assert.Equal("900", rows[0].scoreLabel.text);
                Assert.Equal("乾坤幻境", view.duplicateNameLabel.text);
            }, ServerTests.DataFolder("WeaponPetAndSnatchScreens"));
        }

        // The magic weapon bag lists the weapons; its strengthen button opens the strengthen
        // screen on the shown weapon with the upgrade table's cost of its next level (2000 silver,
        // one of its three fragments); its strengthen button sends the weapon and its fragments,
        // and the screen shows the level, silver and fragments the server leaves. The next level's
        // 600000 silver are more than the player holds: the strengthen is refused with the tip.
        [Fact]
        public void MagicWeaponStrengthenTakesCostAndRefusesWithoutSilver()
        {
            ServerTests.WithServer(server =>
            {
                LogicMain logic;
                LobbyStateHandler state = GrowthScreensTests.OpenGame(server, out logic);
                LanguageMgr.languageData.text_lackSliver = "No silver";
                MagicWeaponListController list = Open<MagicWeaponListController>(state, GameViewTag.magicWeapoList);
                list.SetViewActive(true);
                Assert.Contains(list.GameView<MagicWeaponListWindow>().mgeneralEquipListPanel.GetComponentsInChildren<GeneralBaseTallCardItem>(), i => i.card is MagicWeapon);
                MagicWeaponReforceController controller = Open<MagicWeaponReforceController>(state, GameViewTag.magicWeaponReforce);
                GameBaseController tip = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.messageTip);

                UICamera.Notify(list.GameView<MagicWeaponListWindow>().mweaponInfoItem.intensifyButton.gameObject, "OnClick", null);
                Assert.True(controller.IsActive());
                MagicWeaponReforceWindow view = controller.GameView<MagicWeaponReforceWindow>();
                Assert.Equal("Lv.1", view.levelLabel.text);
                Assert.Equal("2000", view.costMoneyLabel.text);
                Assert.Equal("3/1", view.chipCountLabel.text);
                UICamera.Notify(view.reforceBtn.gameObject, "OnClick", null);
                Pump(logic, () => view.levelLabel.text != "Lv.1");

                Assert.Equal("Lv.2", view.levelLabel.text);
                Assert.Equal("600000", view.costMoneyLabel.text);
                Assert.Equal("2/2", view.chipCountLabel.text);
                Assert.Equal(498000, (int)logic.ModuleManager.GetModule<IUser>().mUserInfo.mMoney);
                UICamera.Notify(view.reforceBtn.gameObject, "OnClick", null);
                Assert.True(tip.IsActive());
                Assert.Equal("No silver", tip.GameView<MessageTipWindow>().innerText.text);
            }, ServerTests.DataFolder("WeaponPetAndSnatchScreens"));
        }

        // The pet nest's item on the nest's pet, as the nest lays it out.
        static PetNestItem OpenNest(LobbyStateHandler state)
        {
            PetNestController nest = Open<PetNestController>(state, GameViewTag.petNest);
            nest.SetViewActive(true);
            return Array.Find(nest.GameView<PetNestWindow>().dyscomp.GetComponentsInChildren<PetNestItem>(true), i => i.pageIndex == 0);
        }

        // The nest's evolve button on a pet of level 20 opens the advance screen on it; its advance
        // button sends the pet, and the result screen shows the pet the server made of it.
        [Fact]
        public void PetAdvanceShowsAdvancedPet()
        {
            ServerTests.WithServer(server =>
            {
                LogicMain logic;
                LobbyStateHandler state = GrowthScreensTests.OpenGame(server, out logic);
                PetNestItem item = OpenNest(state);
                PetAdvenceController controller = Open<PetAdvenceController>(state, GameViewTag.petAdvence);
                GameBaseController result = Open<GameBaseController>(state, GameViewTag.petAdvenceResult);

                UICamera.Notify(item.mEvolveBtn.gameObject, "OnClick", null);
                Assert.True(controller.IsActive());
                PetAdvenceWindow view = controller.GameView<PetAdvenceWindow>();
                Assert.Equal("小青龙", view.petNameLabel.text);
                UICamera.Notify(view.advenceBtn.gameObject, "OnClick", null);
                Pump(logic, () => result.IsActive());

                Assert.Equal("青龙", result.GameView<PetAdvenceResultWindow>().petNameLabel.text);
                Assert.Equal(2, (int)logic.ModuleManager.GetModule<IPet>().GetPetById(33).mAdvancedLevel);
            }, ServerTests.DataFolder("WeaponPetAndSnatchScreens"));
        }

        // The nest's evolve-map button opens the evolution chain on the nest's pet.
        [Fact]
        public void PetAdvanceMapOpensOnNestPet()
        {
            ServerTests.WithServer(server =>
            {
                LogicMain logic;
                LobbyStateHandler state = GrowthScreensTests.OpenGame(server, out logic);
                PetNestItem item = OpenNest(state);
                PetAdvenceMapController map = Open<PetAdvenceMapController>(state, GameViewTag.petAdvenceMap);

                UICamera.Notify(item.mEvolveMapBtn.gameObject, "OnClick", null);

                Assert.True(map.IsActive());
                Assert.Equal(33, map.mainPet.mId);
            }, ServerTests.DataFolder("WeaponPetAndSnatchScreens"));
        }

        // The lobby (its scene's UI root, main camera and effect pool given, the player past the
        // beginner's guide) with its card map
        // button: it asks the server which cards the player has had, and the card map opens on
        // the first race's generals with the one owned counted; the demons' tab counts theirs.
        [Fact]
        public void CardMapOpensWithOwnedCount()
        {
            ServerTests.WithServer(server =>
            {
                LogicMain logic;
                LobbyStateHandler state = GrowthScreensTests.OpenGame(server, out logic);
                ArtSharedDll.ResourceManagerHolder.Instance = new ArtSharedDll.SkillSystemResourcePool(new ClientSkillSystemResoucesLoader(), ArtSharedDll.SkillSystemResourcePool.EStratigy.LessMemory);
                GameApp.Inst.CurrSceneMgr.loaderRegistHandler.gameObject.AddComponent<UIRoot>();
                GameObject camera = new GameObject("Main Camera");
                camera.tag = "MainCamera";
                camera.AddComponent<Camera>();
                bool guide = GameLocalSetting.haveNewGuide;
                GameLocalSetting.haveNewGuide = false;
                try
                {
                    GameBaseController lobby = Open<GameBaseController>(state, GameViewTag.lobbyMain);
                    lobby.SetViewActive(true);
                    GameBaseController map = Open<GameBaseController>(state, GameViewTag.cardMap);

                    UICamera.Notify(lobby.GameView<LobbyMainWindow>().cardMapBt.gameObject, "OnClick", null);
                    Pump(logic, () => map.IsActive());

                    CardMapWindow view = map.GameView<CardMapWindow>();
                    Assert.Equal("1/[88D52C]1[-]", view.numTextLabel.text);
                    UICamera.Notify(view.generalAndMwTab.selectItems[2].gameObject, "OnClick", null);
                    Assert.Equal("0/[88D52C]2[-]", view.numTextLabel.text);
                }
                finally
                {
                    GameLocalSetting.haveNewGuide = guide;
                    ArtSharedDll.ResourceManagerHolder.Instance = null;
                }
            }, ServerTests.DataFolder("WeaponPetAndSnatchScreens"));
        }
    }
}
