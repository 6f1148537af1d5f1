using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    // The growth screens, each loaded from its prefab under 002_message/Resources as its UILoaderXml
    // entry names it.
    public class GrowthScreensTests
    {
        public GrowthScreensTests()
        {
            EngineHost.Reset();
            LanguageData texts = ScriptableObject.CreateInstance<LanguageData>();
            texts.selectByStar_Title = "{0} by star";
            texts.selectByStar_Tip = "{0} {1}";
            texts.treasureCarbon_useFreeItem = "Truce for {0} gold";
            texts.treasureCarbon_nowItemNum = "Truce tokens: {0}";
            LanguageMgr.languageData = texts;
        }

        static T OpenView<T>(string url) where T : Component
        {
            GameObject go = Object.Instantiate(Resources.Load(url)) as GameObject;
            return go.GetComponent<T>();
        }

        private class ConfigRunner : MonoBehaviour
        {
        }

        private static IEnumerator LoadConfig(GameConfigData config, Action done)
        {
            yield return config.LoadAsync(GameApp.Inst, "Locale/" + GameApp.Inst.LocaleType);
            done();
        }

        // The lobby of ShopAndSocialScreensTests.OpenLobby with the UI lock and mask panel the start makes, its
        // LogicMain built over the game's own tables (002_message/Resources/Config) and logged in
        // with GrowthScreens/data/User.login.json, as the game starts it.
        internal static LobbyStateHandler OpenGame(GameServer.Server server, out LogicMain logic)
        {
            LobbyStateHandler state = ShopAndSocialScreensTests.OpenLobby(server, out logic);
            GameApp.Inst.UILockMgr = new GameObject("UILock").AddComponent<UILock>();
            GameApp.Inst.maskPanel = new GameObject("MaskPanel").AddComponent<UIGameMaskPanel>();
            GameConfigData config = new GameConfigData();
            bool loaded = false;
            new GameObject("ConfigRunner").AddComponent<ConfigRunner>().StartCoroutine(LoadConfig(config, () => loaded = true));
            ServerTests.Pump(() => loaded);
            LogicMain game = new LogicMain();
            game.InitModules(config);
            game.SetAccountId(42);
            game.Start();
            game.ModuleManager.NetMgr.SetServerURL("http://127.0.0.1:" + server.Port);
            typeof(GameApp).GetField("_Logic", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(GameApp.Inst, game);
            IUser user = game.ModuleManager.GetModule<IUser>();
            bool loggedIn = false;
            user.m_uicb = info => loggedIn = true;
            user.SendLogInRequest();
            Pump(game, () => loggedIn);
            user.m_uicb = null;
            logic = game;
            return state;
        }

        static T Open<T>(LobbyStateHandler state, GameViewTag tag) where T : GameBaseController
        {
            return (T)state.controllerRegister.GetRegistController(tag);
        }

        // Runs the game until done; on a time-out the failure carries the game's log.
        static void Pump(LogicMain logic, Func<bool> done)
        {
            System.IO.StringWriter log = new System.IO.StringWriter();
            System.IO.TextWriter was = Console.Error;
            Console.SetError(log);
            try
            {
                ServerTests.Pump(() =>
                {
                    logic.Update();
                    return done();
                });
            }
            catch (Exception e)
            {
                throw new Exception("The game's log:\n" + log.ToString(), e);
            }
            finally
            {
                Console.SetError(was);
            }
        }

        // The recruit screen lists the draws of the table; a click on the normal draw, free at
        // first, sends the draw and the drawn general shows on the result screen. Its other tabs
        // open the item shop and the VIP box.
        [Fact]
        public void RecruitDrawShowsDrawnGeneral()
        {
            ServerTests.WithServer(server =>
            {
                LogicMain logic;
                LobbyStateHandler state = OpenGame(server, out logic);
                RefreshGeneralController controller = Open<RefreshGeneralController>(state, GameViewTag.refreshGeneral);
                // Its item shop and VIP box tabs open those screens on the server's answers (the
                // lobby's menu bar opens the shop).
                Open<GameBaseController>(state, GameViewTag.lobbyMenu).SetViewActive(true);
                GameBaseController shop = Open<GameBaseController>(state, GameViewTag.propItemShop);
                GameBaseController box = Open<GameBaseController>(state, GameViewTag.vipBox);
                controller.SetViewActive(true);
                UICamera.Notify(controller.GameView<RefreshGeneralWindow>().tabMenus.selectItems[1].gameObject, "OnClick", null);
                Pump(logic, () => shop.IsActive());
                controller.SetViewActive(true);
                UICamera.Notify(controller.GameView<RefreshGeneralWindow>().tabMenus.selectItems[2].gameObject, "OnClick", null);
                Pump(logic, () => box.IsActive());

                controller.SetViewActive(true);
                RefreshGeneralWindow view = controller.GameView<RefreshGeneralWindow>();
                RefreshGeneralItem normal = view.itemPool.GetComponentsInChildren<RefreshGeneralItem>(true)[1];
                GameBaseController result = Open<GameBaseController>(state, GameViewTag.refreshGeneralResult);

                UICamera.Notify(normal.gameObject, "OnClick", null);
                Pump(logic, () => result.IsActive());

                Assert.NotNull(logic.ModuleManager.GetModule<IGenerals>().GetGeneralById(501));
                Assert.Equal("赵云", result.GameView<RefreshGeneralResultWindow>().cardNameLabel.text);
            }, ServerTests.DataFolder("GrowthScreens"));
        }

        // The strengthen screen, opened on a general as the card's info screen opens it: auto-pick
        // takes the spare general as feed, the strengthen button sends the exp request, and the
        // general's new level shows while the eaten one is gone.
        [Fact]
        public void GeneralUpgradeFeedsPickedCardAndShowsNewLevel()
        {
            ServerTests.WithServer(server =>
            {
                LogicMain logic;
                LobbyStateHandler state = OpenGame(server, out logic);
                IGenerals generals = logic.ModuleManager.GetModule<IGenerals>();
                GeneralsCard card = generals.GetGeneralById(11);
                GeneralReforceController controller = Open<GeneralReforceController>(state, GameViewTag.generalReforce);
                controller.SetShowCardList(card, new ArrayList { card });
                controller.SetViewActive(true);
                ReforceGeneralCardItem item = Array.Find(controller.GameView<GeneralReforceWindow>().dyscomp.GetComponentsInChildren<ReforceGeneralCardItem>(true), i => i.pageIndex == 0);

                UICamera.Notify(item.addSelfBt.gameObject, "OnClick", null);
                UICamera.Notify(item.reforceOneBt.gameObject, "OnClick", null);
                Pump(logic, () => card.mLevel == 10);

                Assert.Null(generals.GetGeneralById(12));
                Assert.Equal("10", item.cardExpPreviewItem.levelItem.GetComponent<UILabel>().text);
            }, ServerTests.DataFolder("GrowthScreens"));
        }

        // The compose screen of an awake equipment, its materials held: the compose button sends the
        // request, the materials and silver go, and the tip names the new equipment.
        [Fact]
        public void AwakeEquipComposeTellsComposedEquip()
        {
            ServerTests.WithServer(server =>
            {
                LogicMain logic;
                LobbyStateHandler state = OpenGame(server, out logic);
                LanguageMgr.languageData.cardAwake_composeSuc = "Made {0}";
                IGeneralsAwake awake = logic.ModuleManager.GetModule<IGeneralsAwake>();
                AwakeEquipComposeController controller = Open<AwakeEquipComposeController>(state, GameViewTag.awakeEquipCompose);
                controller.awakeEquip = awake.GetAwakeEquipByTemplateId(801);
                controller.SetViewActive(true);
                AwakeEquipComposeWindow view = controller.GameView<AwakeEquipComposeWindow>();
                GameBaseController tip = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.messageTip);

                UICamera.Notify(view.composeBtn.gameObject, "OnClick", null);
                Pump(logic, () => tip.IsActive());

                Assert.Equal(1, (int)awake.GetAwakeEquipByTemplateId(801).mCount);
                Assert.Equal(1, (int)awake.GetAwakeEquipByTemplateId(802).mCount);
                Assert.Contains("Made <gradient", tip.GameView<MessageTipWindow>().innerText.text);
                Assert.Contains("青龙刀", tip.GameView<MessageTipWindow>().innerText.text);
            }, ServerTests.DataFolder("GrowthScreens"));
        }

        // The wash screen of a pet: washing once sends the request with the wash pills held, and
        // the unsaved result shows with the count washed.
        [Fact]
        public void PetWashShowsUnsavedResult()
        {
            ServerTests.WithServer(server =>
            {
                LogicMain logic;
                LobbyStateHandler state = OpenGame(server, out logic);
                LanguageMgr.languageData.petLabel_WashCount = "Washed {0}";
                IPet pets = logic.ModuleManager.GetModule<IPet>();
                PetWashAttriController controller = Open<PetWashAttriController>(state, GameViewTag.petWashAttri);
                controller.mSelectPet = pets.GetPetById(31);
                controller.SetViewActive(true);
                PetWashShowItem wash = controller.GameView<PetWashAttriWindow>().mPetWashShowItem;

                UICamera.Notify(wash.washOneBt.gameObject, "OnClick", null);
                Pump(logic, () => wash.lastWashCountLabel.text.Length > 0);

                Assert.Equal("Washed 1", wash.lastWashCountLabel.text);
                Assert.Equal(4, logic.ModuleManager.GetModule<IItem>().GetItemById(6005).mCount);
            }, ServerTests.DataFolder("GrowthScreens"));
        }

        // The magic weapon bag's challenge button asks for the weapon dungeons; on the reply the
        // dungeon screen opens with the challenges left.
        [Fact]
        public void MagicWeaponCarbonOpensWithChallengesLeft()
        {
            ServerTests.WithServer(server =>
            {
                LogicMain logic;
                LobbyStateHandler state = OpenGame(server, out logic);
                MagicWeaponListController controller = Open<MagicWeaponListController>(state, GameViewTag.magicWeapoList);
                controller.SetViewActive(true);
                MagicWeaponListWindow view = controller.GameView<MagicWeaponListWindow>();
                WeaponCarbonController carbon = Open<WeaponCarbonController>(state, GameViewTag.weaponCarbon);

                UICamera.Notify(view.magicWeaponButton.gameObject, "OnClick", null);
                Pump(logic, () => carbon.IsActive());

                Assert.False(controller.IsActive());
                Assert.Equal("4", carbon.GameView<WeaponCarbonWindow>().ChallengeNumValue.text);
            }, ServerTests.DataFolder("GrowthScreens"));
        }

        // The advance screen, opened on a general as its info screen opens it: the advance button
        // sends the request and the result screen opens on the advanced general.
        [Fact]
        public void GeneralAdvanceOpensResultOnAdvancedGeneral()
        {
            ServerTests.WithServer(server =>
            {
                LogicMain logic;
                LobbyStateHandler state = OpenGame(server, out logic);
                GeneralsCard card = logic.ModuleManager.GetModule<IGenerals>().GetGeneralById(11);
                GeneralAdvenceController controller = Open<GeneralAdvenceController>(state, GameViewTag.generalAdvence);
                controller.SetShowCardList(card, new ArrayList { card });
                controller.SetViewActive(true);
                AdvenceGeneralCardItem item = Array.Find(controller.GameView<GeneralAdvenceWindow>().dyscomp.GetComponentsInChildren<AdvenceGeneralCardItem>(true), i => i.pageIndex == 0);
                GeneralAdvenceResultController result = Open<GeneralAdvenceResultController>(state, GameViewTag.generalAdvenceResult);

                UICamera.Notify(item.advanceBtn.gameObject, "OnClick", null);
                Pump(logic, () => result.IsActive());

                Assert.Equal(1, card.mAdvancedLevel);
                Assert.False(controller.IsActive());
                Assert.Equal("+1", result.GameView<GeneralAdvenceResultWindow>().infoItem.advanceLevText.text);
            }, ServerTests.DataFolder("GrowthScreens"));
        }

        // The strengthen screen of an equipment: the strengthen button sends the request, the
        // equipment goes up the levels the reply gives, a strike of two shows, then the level; with
        // too little silver for the next level (the shipped rows' cost) the strengthen is refused.
        [Fact]
        public void EquipStrengthenShowsStrike()
        {
            ServerTests.WithServer(server =>
            {
                LogicMain logic;
                LobbyStateHandler state = OpenGame(server, out logic);
                LanguageMgr.languageData.equip_refourceStrike = "Strike x{0}";
                Equip equip = logic.ModuleManager.GetModule<IEquip>().GetEquipById(41);
                EquipReforceController controller = Open<EquipReforceController>(state, GameViewTag.equipReforce);
                controller.SetShowCardIdList(41, false, false, new List<int> { 41 });
                controller.SetViewActive(true);
                EquipReforceInfoItem item = Array.Find(controller.GameView<EquipReforceWindow>().container.GetComponentsInChildren<EquipReforceInfoItem>(true), i => i.pageIndex == 0);

                UICamera.Notify(item.reforceShowItem.reforceBtn.gameObject, "OnClick", null);
                Pump(logic, () => item.reforceShowItem.levelUpLabel.text.Length > 0);

                Assert.Equal(3, equip.mLevel);
                Assert.Equal("Strike x2", item.reforceShowItem.levelUpLabel.text);
                // Once the shown rise has played, the panel shows the new level and the screen
                // takes taps again.
                Pump(logic, () => !GameApp.Inst.UILockMgr.IsLock());
                Assert.Equal("3", item.reforceShowItem.normalContainer.levelItem.valueLabel.text);

                // With less silver than the next level costs, the strengthen is refused with the tip.
                LanguageMgr.languageData.text_lackSliver = "Short of silver";
                logic.ModuleManager.GetModule<IUser>().SetMoney(100);
                UICamera.Notify(item.reforceShowItem.reforceBtn.gameObject, "OnClick", null);
                GameBaseController tip = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.messageTip);
                Assert.True(tip.IsActive());
                Assert.Equal("Short of silver", tip.GameView<MessageTipWindow>().innerText.text);
                Assert.Equal(3, equip.mLevel);
            }, ServerTests.DataFolder("GrowthScreens"));
        }

        // The wash of an equipment (the game's 青铜剑, which can be washed) on its strengthen screen:
        // the wash stone type picked, one wash sends the request, and the answer's stats wait to
        // be saved, with the stones it leaves.
        [Fact]
        public void EquipWashLeavesStatsToSave()
        {
            ServerTests.WithServer(server =>
            {
                LogicMain logic;
                LobbyStateHandler state = OpenGame(server, out logic);
                Equip equip = logic.ModuleManager.GetModule<IEquip>().GetEquipById(41);
                EquipReforceController controller = Open<EquipReforceController>(state, GameViewTag.equipReforce);
                controller.SetShowCardIdList(41, false, false, new List<int> { 41 }, 1);
                controller.SetViewActive(true);
                EquipWashShowItem wash = Array.Find(controller.GameView<EquipReforceWindow>().container.GetComponentsInChildren<EquipReforceInfoItem>(true), i => i.pageIndex == 0).washShowItem;

                UICamera.Notify(wash.washTypeSelectMenu.selectItems[0].gameObject, "OnClick", null);
                UICamera.Notify(wash.washOneBt.gameObject, "OnClick", null);
                Pump(logic, () => equip.mLastWashCount == 1);

                Assert.Equal(3, logic.ModuleManager.GetModule<IItem>().GetItemById(6010).mCount);
            }, ServerTests.DataFolder("GrowthScreens"));
        }

        // The formation screen as the lobby menu opens it: a click on a general in the list sends
        // the new formation, and the general stands in it with the count shown.
        [Fact]
        public void FormationPutsClickedGeneralIn()
        {
            ServerTests.WithServer(server =>
            {
                LogicMain logic;
                LobbyStateHandler state = OpenGame(server, out logic);
                IGenerals generals = logic.ModuleManager.GetModule<IGenerals>();
                FormationController controller = Open<FormationController>(state, GameViewTag.formation);
                controller.canChangeGeneral = true;
                controller.SetViewActive(true);
                FormationWindow view = controller.GameView<FormationWindow>();
                SelectHandlerGeneralItem item = ((FormationDynamicSelectItem)view.dymaicComp.mDynamicItems[0]).selectHandlerItemPool.GetComponentsInChildren<SelectHandlerGeneralItem>(true)[0];

                UICamera.Notify(item.gameObject, "OnClick", null);
                Pump(logic, () => generals.GetGenerals().Exists(c => c.mGridIndex > 0));

                Assert.Contains(">1/", view.generalsNumLabel.text);
            }, ServerTests.DataFolder("GrowthScreens"));
        }

        // The fight spirit strengthen screen: a spare spirit picked from the list as feed, the
        // confirm button sends the upgrade, the feed is gone and the levels gained show.
        [Fact]
        public void FightSpiritStrengthenEatsPickedSpirit()
        {
            ServerTests.WithServer(server =>
            {
                LogicMain logic;
                LobbyStateHandler state = OpenGame(server, out logic);
                LanguageMgr.languageData.general_reforceUp = "up";
                IFightSpirit spirits = logic.ModuleManager.GetModule<IFightSpirit>();
                FightSpirit main = spirits.GetFightSpiritById(61);
                FightSpiritReforceController controller = Open<FightSpiritReforceController>(state, GameViewTag.fightSpiritReforce);
                controller.fightSpirit = main;
                controller.SetViewActive(true);
                FightSpiritReforceWindow view = controller.GameView<FightSpiritReforceWindow>();
                SelectFightSpiritItem feed = ((DynamicSelectFightSpiritItem)view.fightSpiritItemsSelectContainer.mDynamicItems[0]).selectFightSpiritPool.GetComponentsInChildren<SelectFightSpiritItem>(true)[0];

                UICamera.Notify(feed.baseTallCardItemPool.GetComponentsInChildren<GeneralBaseTallCardItem>(true)[0].gameObject, "OnClick", null);
                UICamera.Notify(view.comfirmReforceBt.gameObject, "OnClick", null);
                Pump(logic, () => main.mLevel == 3);

                Assert.Null(spirits.GetFightSpiritById(62));
                Assert.Contains("up<", view.levelUpLabel.text);
            }, ServerTests.DataFolder("GrowthScreens"));
        }

        // The equipment sale screen as the equipment bag opens it: a picked equipment, the sell
        // button and the confirm box send the sale, the equipment is gone and the tip tells the
        // count sold.
        [Fact]
        public void EquipSaleSellsPickedEquip()
        {
            ServerTests.WithServer(server =>
            {
                LogicMain logic;
                LobbyStateHandler state = OpenGame(server, out logic);
                LanguageMgr.languageData.saleEquipBag_saleResultTip = "Sold{0}for{1}";
                IEquip equips = logic.ModuleManager.GetModule<IEquip>();
                SaleEquipController controller = Open<SaleEquipController>(state, GameViewTag.saleGeneralEquip);
                controller.selectIndex = 0;
                controller.SetViewActive(true);
                SaleEquipWindow view = controller.GameView<SaleEquipWindow>();
                SaleGeneralEquipItem item = ((DynamicSaleGeneralEquipItem)view.saleEquipContainer.mDynamicItems[0]).generalEquipItemPool.GetComponentsInChildren<SaleGeneralEquipItem>(true)[0];
                GameBaseController box = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.containerConfirmBox);
                GameBaseController tip = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.messageTip);

                UICamera.Notify(item.prefabPool.GetComponentsInChildren<GeneralBaseTallCardItem>(true)[0].gameObject, "OnClick", null);
                UICamera.Notify(view.confirmBt.gameObject, "OnClick", null);
                UICamera.Notify(box.GameView<ContainerConfirmBoxWindow>().confirmBt.gameObject, "OnClick", null);
                Pump(logic, () => tip.IsActive());

                Assert.Null(equips.GetEquipById(41));
                Assert.Contains("Sold <font name='Arial'>1</font>", tip.GameView<MessageTipWindow>().innerText.text);
            }, ServerTests.DataFolder("GrowthScreens"));
        }

        // The skill taming screen of a pet: the tame button spends a book and the skill offered
        // in exchange shows.
        [Fact]
        public void PetSkillChangeShowsOfferedSkill()
        {
            ServerTests.WithServer(server =>
            {
                LogicMain logic;
                LobbyStateHandler state = OpenGame(server, out logic);
                PetChangeSkillController controller = Open<PetChangeSkillController>(state, GameViewTag.petChangeSkill);
                controller.mSelectPet = logic.ModuleManager.GetModule<IPet>().GetPetById(31);
                controller.SetViewActive(true);
                PetChangeSkillWindow view = controller.GameView<PetChangeSkillWindow>();
                Assert.False(view.newSkillItem.gameObject.activeSelf);

                UICamera.Notify(view.changeSkillBtn.gameObject, "OnClick", null);
                Pump(logic, () => view.newSkillItem.gameObject.activeSelf);

                Assert.Equal("横扫千军", view.newSkillItem.mSkillNameLabel.text);
                Assert.Equal(1, logic.ModuleManager.GetModule<IItem>().GetItemById(6006).mCount);
            }, ServerTests.DataFolder("GrowthScreens"));
        }

        // The pet nest screen: the chest of a nest with its egg ready is opened, the pet grows and
        // the reward comes in while the chest opens.
        [Fact]
        public void PetNestChestHatchesEgg()
        {
            ServerTests.WithServer(server =>
            {
                LogicMain logic;
                LobbyStateHandler state = OpenGame(server, out logic);
                IUser user = logic.ModuleManager.GetModule<IUser>();
                PetNestController controller = Open<PetNestController>(state, GameViewTag.petNest);
                controller.SetViewActive(true);
                PetNestWindow view = controller.GameView<PetNestWindow>();
                PetNestItem item = Array.Find(view.dyscomp.GetComponentsInChildren<PetNestItem>(true), i => i.pageIndex == 0);
                Assert.False(view.boxEffect.activeSelf);

                UICamera.Notify(item.mChestBtn.gameObject, "OnClick", null);
                Pump(logic, () => view.boxEffect.activeSelf);

                Assert.Equal(2, (int)logic.ModuleManager.GetModule<IPet>().GetPetById(31).mLevel);
                Assert.Equal(3020, (int)user.mUserInfo.mDiamond);
            }, ServerTests.DataFolder("GrowthScreens"));
        }

        // The treasure snatching screen, its fragments asked for first as the daily quests do: the
        // compose button makes the treasure from a full set, and the new treasure is shown.
        [Fact]
        public void TreasureComposeMakesTreasureFromFragments()
        {
            ServerTests.WithServer(server =>
            {
                LogicMain logic;
                LobbyStateHandler state = OpenGame(server, out logic);
                ISnatchTreasure snatch = logic.ModuleManager.GetModule<ISnatchTreasure>();
                int queried = -1;
                snatch.mOnQueryTreasureFormulaInfoCB = ret => queried = ret;
                snatch.SendQueryTreasureFormulaInfoRequest();
                Pump(logic, () => queried == 0);
                TreasureCarbonController controller = Open<TreasureCarbonController>(state, GameViewTag.treasureCarbon);
                controller.SetViewActive(true);
                TreasureCarbonWindow view = controller.GameView<TreasureCarbonWindow>();
                GameBaseController compound = Open<GameBaseController>(state, GameViewTag.compoundTreasure);

                UICamera.Notify(view.mComposeBtn.gameObject, "OnClick", null);
                Pump(logic, () => compound.IsActive());

                Assert.Equal("孙子兵法", view.mTreasureNameLabel.text);
                Assert.Equal("孙子兵法", logic.ModuleManager.GetModule<ITreasure>().GetTreasureById(71).mName);
                Assert.False(view.mComposeBtn.isEnabled);
            }, ServerTests.DataFolder("GrowthScreens"));
        }

        // The compose button pressed and the snatching screen left before the reply: the treasure
        // is made, and the closed screen leaves the game unlocked.
        [Fact]
        public void TreasureComposeAfterLeavingKeepsGameUnlocked()
        {
            ServerTests.WithServer(server =>
            {
                LogicMain logic;
                LobbyStateHandler state = OpenGame(server, out logic);
                ISnatchTreasure snatch = logic.ModuleManager.GetModule<ISnatchTreasure>();
                int queried = -1;
                snatch.mOnQueryTreasureFormulaInfoCB = ret => queried = ret;
                snatch.SendQueryTreasureFormulaInfoRequest();
                Pump(logic, () => queried == 0);
                TreasureCarbonController controller = Open<TreasureCarbonController>(state, GameViewTag.treasureCarbon);
                controller.SetViewActive(true);

                UICamera.Notify(controller.GameView<TreasureCarbonWindow>().mComposeBtn.gameObject, "OnClick", null);
                controller.SetViewActive(false);
                Pump(logic, () => logic.ModuleManager.GetModule<ITreasure>().GetTreasureById(71) != null);

                Assert.False(GameApp.Inst.UILockMgr.IsLock());
            }, ServerTests.DataFolder("GrowthScreens"));
        }

        // The smelting furnace: the quick-add tab for equipment picks the spare equipment, the
        // smelt button sends it, and after the furnace's effect the reward screen opens.
        [Fact]
        public void SmeltingEquipOpensReward()
        {
            ServerTests.WithServer(server =>
            {
                LogicMain logic;
                LobbyStateHandler state = OpenGame(server, out logic);
                SmeltingFurnaceController controller = Open<SmeltingFurnaceController>(state, GameViewTag.smeltingFurnace);
                controller.SetViewActive(true);
                SmeltingFurnaceWindow view = controller.GameView<SmeltingFurnaceWindow>();
                GameBaseController reward = Open<GameBaseController>(state, GameViewTag.treasureReward);

                UICamera.Notify(view.menuBatchComp.selectItems[1].gameObject, "OnClick", null);
                UICamera.Notify(view.doBtn.gameObject, "OnClick", null);
                Pump(logic, () => reward.IsActive());

                Assert.Null(logic.ModuleManager.GetModule<IEquip>().GetEquipById(41));
            }, ServerTests.DataFolder("GrowthScreens"));
        }

        // The awakening screen on a general: the awake button sends the request and, the general
        // having reached a new awakening stage, the stage screen opens on it and shows the stage
        // and the talent it unlocks.
        [Fact]
        public void CardAwakeOpensStageOnAwakenedGeneral()
        {
            ServerTests.WithServer(server =>
            {
                LogicMain logic;
                LobbyStateHandler state = OpenGame(server, out logic);
                GeneralsCard card = logic.ModuleManager.GetModule<IGenerals>().GetGeneralById(11);
                CardAwakeController controller = Open<CardAwakeController>(state, GameViewTag.cardAwake);
                controller.SetShowCardList(card, new ArrayList { card });
                controller.SetViewActive(true);
                CardAwakeInfoItem item = Array.Find(controller.GameView<CardAwakeWindow>().dyscomp.GetComponentsInChildren<CardAwakeInfoItem>(true), i => i.pageIndex == 0);
                AwakeAdvenceController stage = Open<AwakeAdvenceController>(state, GameViewTag.cardAwakeAdvence);

                UICamera.Notify(item.cardAwakeBtn.gameObject, "OnClick", null);
                Pump(logic, () => stage.IsActive());

                Assert.Equal(1, card.mAwakeInfo.mAwakeAdvancedLevel);
                Assert.Equal(11, stage.generalId);
                Assert.False(controller.IsActive());
                AwakeAdvenceWindow view = stage.GameView<AwakeAdvenceWindow>();
                Assert.Equal(card.mName, view.nameLabel.text);
                Assert.Equal(string.Format(LanguageMgr.languageData.cardAwake_advenceResult, 1, card.mAwakeInfo.mAwakeLevel), view.levelLabel.text);
                Assert.Equal(string.Format(LanguageMgr.languageData.cardAwake_talentUnlock, "龙胆"), view.talentLabel.text);
            }, ServerTests.DataFolder("GrowthScreens"));
        }

        // The famous general screen as the lobby opens it on the general last given to: giving
        // all gifts at once, confirmed, sends them, the general goes up a level, the heart plays and
        // the gift row hides.
        [Fact]
        public void FamousGeneralGiveAllRaisesLevel()
        {
            ServerTests.WithServer(server =>
            {
                LogicMain logic;
                LobbyStateHandler state = OpenGame(server, out logic);
                IFamousGeneral famous = logic.ModuleManager.GetModule<IFamousGeneral>();
                FamousGeneralOperateController controller = Open<FamousGeneralOperateController>(state, GameViewTag.famousGeneralOperate);
                controller.SetFamousData(famous.mFamousGeneralList[0], famous.mFamousGeneralList);
                controller.SetViewActive(true);
                FamousGeneralOperateWindow view = controller.GameView<FamousGeneralOperateWindow>();
                GameBaseController box = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.containerConfirmBox);

                UICamera.Notify(view.oneBtn.gameObject, "OnClick", null);
                UICamera.Notify(box.GameView<ContainerConfirmBoxWindow>().confirmBt.gameObject, "OnClick", null);
                Pump(logic, () => view.heartEffect.activeSelf);

                Assert.Equal(1, famous.mFamousGeneralList[0].mLevel);
                Assert.Null(logic.ModuleManager.GetModule<IItem>().GetItemById(6201));
                // The gifts given out, their row is hidden.
                Assert.False(view.giftContainer.gameObject.activeInHierarchy);
            }, ServerTests.DataFolder("GrowthScreens"));
        }

        // The pet bag opened to guard a general, as the general's screen opens it: the main button
        // sends the pet to the general, the bag closes and the pet guards the general.
        [Fact]
        public void PetBagEquipsPetOnGeneral()
        {
            ServerTests.WithServer(server =>
            {
                LogicMain logic;
                LobbyStateHandler state = OpenGame(server, out logic);
                GeneralsCard card = logic.ModuleManager.GetModule<IGenerals>().GetGeneralById(11);
                PetBagController controller = Open<PetBagController>(state, GameViewTag.petBag);
                controller.SelectProtectGCard = card;
                bool equipped = false;
                controller.onEquipPetHandler = attrs => equipped = true;
                controller.onCloseHandler = () => { };
                controller.SetViewActive(true);
                PetBagWindow view = controller.GameView<PetBagWindow>();

                UICamera.Notify(view.mMainOpBtn.gameObject, "OnClick", null);
                Pump(logic, () => equipped);

                Assert.Equal(31, card.mPetId);
                Assert.False(controller.IsActive());
            }, ServerTests.DataFolder("GrowthScreens"));
        }

        // Select-all marks every star level, tells the caller, and swaps itself for clear-all.
        [Fact]
        public void SelectByStarSelectAllMarksEveryStar()
        {
            SelectCardByStarWindow view = OpenView<SelectCardByStarWindow>("UI/Prefab/SelectCardByStarWindow");
            StarSelectItem[] stars = view.GetComponentsInChildren<StarSelectItem>();
            Assert.Equal(4, stars.Length);
            bool? all = null;
            view.onSelectOrCancleAllHanlder = select => all = select;
            view.SetData("generals", "Sell");

            UICamera.Notify(view.selectAllbt.gameObject, "OnClick", null);

            Assert.True(all);
            foreach (StarSelectItem star in stars)
            {
                Assert.Equal(UISelectItem.State.selected, star.state);
            }
            Assert.True(view.cancleAllBt.gameObject.activeSelf);
            Assert.False(view.selectAllbt.gameObject.activeSelf);
            Assert.Equal("Sell by star", view.titleLabel.text);
        }

        // The truce window shows its price and the tokens held, and counts down to the snatch.
        [Fact]
        public void TreasureRefuseShowsPriceTokensAndCountdown()
        {
            TreasureCarbonRefuseWindow view = OpenView<TreasureCarbonRefuseWindow>("UI/Prefab/TreasureCarbonRefuseWindow");
            view.SetData(TimeUtil.GetNowUnixTicks() + 3 * 24 * 3600, 2, 50);

            Assert.Contains("Truce for 50 gold", view.mTipsLabel.text);
            Assert.Contains("Truce tokens: 2", view.mPropCountLabel.text);
            Assert.True(view.mCountDownPanel.activeSelf);
        }
    

        // The star-stone reward panel's upgrade button sends its request through NetManager; the
        // answer comes back to the panel, which shows the success tip in the global tip window.
        [Fact]
        public void AstrologyRewardUpgradeAnswerShowsTip()
        {
            ServerTests.WithServer(server =>
            {
                LogicMain logic;
                LobbyStateHandler state = ShopAndSocialScreensTests.OpenLobby(server, out logic);
                LanguageMgr.languageData.AstrologyReward_UpgradeSuccess = "Reward tier up";
                GameBaseController controller = state.controllerRegister.GetRegistController(GameViewTag.astrologyReward);
                controller.SetViewActive(true);
                AstrologyRewardWindow view = controller.GameView<AstrologyRewardWindow>();
                GameBaseController tip = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.messageTip);
                Assert.False(tip.IsActive());

                UICamera.Notify(view.upgradeRewardBtn.gameObject, "OnClick", null);
                ServerTests.Pump(() =>
                {
                    logic.Update();
                    return tip.IsActive();
                });
                Assert.Equal("Reward tier up", tip.GameView<MessageTipWindow>().innerText.text);
            });
        }
    }
}
