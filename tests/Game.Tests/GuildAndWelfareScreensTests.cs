using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Guild, welfare and activity screens, each opened through its controller
    // in the lobby, its action sent through NetManager to the stand-in server, whose replies come
    // from GuildAndWelfareScreens/data.
    public class GuildAndWelfareScreensTests
    {
        public GuildAndWelfareScreensTests()
        {
            EngineHost.Reset();
        }

        // Opens the lobby on the stand-in server with this class's reply data, with the UI lock,
        // the mask panel and the UI camera that the host's scene gives GameApp; afterwards the
        // loaded prefabs and tables are forgotten.
        static void InLobby(Action<LobbyStateHandler, LogicMain> test)
        {
            InLobby(null, test);
        }

        // The same, the modules made from the harness's empty config with the given rows added
        // (for the modules that read their rows as they are made).
        static void InLobby(Action<GameConfigData> rows, Action<LobbyStateHandler, LogicMain> test)
        {
            InLobby("GuildAndWelfareScreens", rows, test);
        }

        // The same against the stand-in server with the replies of the data folder named.
        internal static void InLobby(string data, Action<GameConfigData> rows, Action<LobbyStateHandler, LogicMain> test)
        {
            ServerTests.WithServer(server =>
            {
                LogicMain logic;
                LobbyStateHandler state = ShopAndSocialScreensTests.OpenLobby(server, out logic);
                if (rows != null)
                {
                    GameConfigData config = ShopAndSocialScreensTests.EmptyConfig();
                    rows(config);
                    logic = new LogicMain();
                    logic.InitModules(config);
                    logic.SetAccountId(42);
                    logic.Start();
                    logic.ModuleManager.NetMgr.SetServerURL("http://127.0.0.1:" + server.Port);
                    typeof(GameApp).GetField("_Logic", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(GameApp.Inst, logic);
                }
                ShopAndSocialScreensTests.AddHostSceneObjects();
                try
                {
                    test(state, logic);
                }
                finally
                {
                    Resources.UnloadUnusedAssets();
                    ArtSharedDll.ResourceManagerHolder.Instance = null;
                }
            }, ServerTests.DataFolder(data));
        }

        internal static void Click(Component button)
        {
            UICamera.Notify(button.gameObject, "OnClick", null);
        }

        // The module reads its config again, with the game's table under Config/zh_CN (as the
        // game loads it) in the given field of an otherwise empty config, and builds its entries
        // from it again where it does so (InitByConfig).
        internal static void ReadTable(object module, string table, string field)
        {
            ReadTable(module, Resources.Load("Config/zh_CN/" + table), field);
        }

        // The same with the table given here, for the tables of screens outside this class.
        internal static void ReadTable(object module, UnityEngine.Object table, string field)
        {
            GameConfigData config = ShopAndSocialScreensTests.EmptyConfig();
            typeof(GameConfigData).GetField(field).SetValue(config, table);
            foreach (FieldInfo held in module.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
            {
                MethodInfo init = held.FieldType.GetMethod("Init", new[] { typeof(GameConfigData) });
                if (init != null && held.GetValue(module) != null)
                {
                    init.Invoke(held.GetValue(module), new object[] { config });
                }
            }
            MethodInfo entries = module.GetType().GetMethod("InitByConfig", BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
            if (entries != null)
            {
                entries.Invoke(module, null);
            }
        }

        // The player's main general (the game's 男主角), which the lobby has from the login.
        internal static void MainGeneral(LogicMain logic, string name)
        {
            GeneralsTemplate template = ((SerializeGeneralsTemplate)Resources.Load("Config/zh_CN/Generals")).mTemplates.Find(t => t.mTemplateId == 1);
            IUser user = Module<IUser>(logic);
            user.mUserInfo.mName = name;
            user.mUserInfo.mMainGeneralsCard = new GeneralsCard(template, 1, null, Module<IGenerals>(logic), Module<IEquip>(logic), user, 1, 0, 0, Module<IPet>(logic), new List<message.User_GeneralEquips>());
        }

        // The guild the player made (as its leader), its main screen open as the guild list
        // opens it, over the lobby scene's NGUI root and main camera.
        internal static GameBaseController OpenGuildMain(LobbyStateHandler state, LogicMain logic)
        {
            IFaction faction = Module<IFaction>(logic);
            ReadTable(faction, "Faction", "faction");
            MainGeneral(logic, "Wen");
            faction.SendCreateFactionRequest("Azure Peak");
            ServerTests.Pump(logic, () => faction.mFactionInfo != null);
            GameApp.Inst.CurrSceneMgr.loaderRegistHandler.gameObject.AddComponent<UIRoot>();
            GameObject camera = new GameObject("Main Camera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            GameBaseController main = state.controllerRegister.GetRegistController(GameViewTag.factionMain);
            main.SetViewActive(true);
            return main;
        }

        // The guild main screen's building of that kind tapped, and the screen it opens on the
        // server's answer.
        internal static GameBaseController OpenGuildBuilding(LobbyStateHandler state, LogicMain logic, ArtSharedDll.FactioMainData.Building building, GameViewTag opens)
        {
            GameBaseController main = OpenGuildMain(state, logic);
            GameBaseController screen = state.controllerRegister.GetRegistController(opens);
            Click(main.GameView<FactionMainWindow>().factionBuildingItems.Find(b => b.buildingType == building));
            ServerTests.Pump(logic, () => screen.IsActive());
            return screen;
        }

        // In a guild the player made, the guild main screen's hall building opens the hall.
        internal static GameBaseController OpenGuildHall(LobbyStateHandler state, LogicMain logic)
        {
            return OpenGuildBuilding(state, logic, ArtSharedDll.FactioMainData.Building.zongmenDaDian, GameViewTag.factionHall);
        }

        static void LimitedDrawRows(GameConfigData config)
        {
            config.limit_refresh_general = Resources.Load("Config/zh_CN/LimitRefresh") as SerializeLimitRefreshTemplate;
            config.generals_template = Resources.Load("Config/zh_CN/Generals") as SerializeGeneralsTemplate;
        }

        // The activity menu opened on the limited draw the server names, from its icon on the
        // lobby, which the game flags show. The lobby needs the player's main general.
        internal static GameBaseController OpenLimitedDraw(LobbyStateHandler state, LogicMain logic)
        {
            LobbyMainWindow lobby = ShopAndSocialScreensTests.OpenController(state, GameViewTag.lobbyMain).GameView<LobbyMainWindow>();
            LobbyActivityIconItem icon = null;
            ServerTests.Pump(logic, () => (icon = Array.Find(lobby.GetComponentsInChildren<LobbyActivityIconItem>(),
                i => i.nameLabel.text == LanguageMgr.languageData.activityType_xianshishenjiang)) != null);
            GameBaseController tab = state.controllerRegister.GetRegistController(GameViewTag.limitRefreshGeneral);
            Click(icon);
            ServerTests.Pump(logic, () => tab.IsActive());
            return tab;
        }

        static T Module<T>(LogicMain logic) where T : class
        {
            return logic.ModuleManager.GetModule<T>();
        }

        // A level gift the player has reached is taken: the item shows it received and its button
        // goes off.
        [Fact]
        public void LevelGiftTakeMarksItemReceived()
        {
            InLobby((state, logic) =>
            {
                Module<IUser>(logic).mUserInfo.mLevel = 12;
                IAmazingActivity activity = Module<IAmazingActivity>(logic);
                ReadTable(activity, "LevelReward", "level_reward");
                activity.CheckLevelRewardStatus();
                GameBaseController controller = state.controllerRegister.GetRegistController(GameViewTag.activityLevelGift);
                controller.SetViewActive(true);
                LevelGiftBagItem item = controller.GameView<ActivityLevelGiftWindow>().GetComponentInChildren<LevelGiftBagItem>();
                Assert.True(item.getBtn.isEnabled);

                Click(item.getBtn);
                ServerTests.Pump(logic, () => !item.getBtn.isEnabled);
                Assert.Equal(LevelRewardStatus.LRS_Recived.ToString(), item.styleState);
            });
        }

        // Opened on the astrology info, as the lobby does, calling the stars shows the star stones
        // the server counts once the stones' effect has played.
        [Fact]
        public void AstrologyCallShowsStarStones()
        {
            InLobby((state, logic) =>
            {
                LanguageMgr.languageData.Astrology_AstrologyCount = "{0}/{1}";
                IAstrology astrology = Module<IAstrology>(logic);
                // The signs of the day's targets.
                ReadTable(astrology, "Astrology", "astrology");
                ServerTests.Pump(logic, ScreensOpenTests.AskAstrology(logic));
                GameBaseController controller = state.controllerRegister.GetRegistController(GameViewTag.astrology);
                controller.SetViewActive(true);
                AstrologyWindow view = controller.GameView<AstrologyWindow>();

                Assert.Equal("9", view.starStoneCountLabel.text);

                Click(view.astrologyBtn);
                ServerTests.Pump(logic, () => view.starStoneCountLabel.text == "7");
            });
        }

        // Eating the peach plays its effect, then tips the energy the server added.
        [Fact]
        public void EatPeachTipsEnergyAdded()
        {
            InLobby((state, logic) =>
            {
                LanguageMgr.languageData.activity_EatPeachSuccess = "Energy +{0}";
                Module<IAmazingActivity>(logic).mCanReciveChicken = true;
                GameBaseController controller = state.controllerRegister.GetRegistController(GameViewTag.eatPeach);
                controller.SetViewActive(true);
                GameBaseController tip = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.messageTip);

                Click(controller.GameView<EatPeachWindow>().eatButton);
                ServerTests.Pump(logic, () => tip.IsActive());
                Assert.Equal("Energy +30", tip.GameView<MessageTipWindow>().innerText.text);
            });
        }

        // A grow plan step reached is taken: the gold balance is the server's and the item shows
        // its taken mark instead of the button.
        [Fact]
        public void GrowPlanTakeShowsTakenMark()
        {
            InLobby((state, logic) =>
            {
                Module<IUser>(logic).mUserInfo.mLevel = 20;
                IAmazingActivity activity = Module<IAmazingActivity>(logic);
                ReadTable(activity, "GrowPlan", "grow_plan");
                activity.InitVipGrowPlan(true, new List<int>());
                GameBaseController controller = state.controllerRegister.GetRegistController(GameViewTag.grownPlan);
                controller.SetViewActive(true);
                GrowPlanItem item = controller.GameView<GrowPlanPanel>().GetComponentInChildren<GrowPlanItem>();

                Click(item.getButton);
                ServerTests.Pump(logic, () => item.getIconSprite.gameObject.activeSelf);
                Assert.False(item.getButton.gameObject.activeSelf);
                Assert.Equal(500, (int)Module<IUser>(logic).mUserInfo.mDiamond);
            });
        }

        // Without a guild the lobby queries the guild info and opens the guild list; applying to
        // a listed guild marks its row applied.
        [Fact]
        public void GuildListApplyMarksRowApplied()
        {
            InLobby((state, logic) =>
            {
                IFaction faction = Module<IFaction>(logic);
                ReadTable(faction, "Faction", "faction");
                int queried = -1;
                faction.mOnQueryFactionInfoCb = ret => queried = ret;
                faction.SendQueryFactionInfoRequest();
                ServerTests.Pump(logic, () => queried == 0);
                Assert.Null(faction.mFactionInfo);
                GameBaseController controller = state.controllerRegister.GetRegistController(GameViewTag.factionList);
                controller.SetViewActive(true);
                FactionListItem row = controller.GameView<FactionListWindow>().GetComponentInChildren<FactionListItem>();
                Assert.Equal("Jade Hall", row.factionName.text);
                Assert.Equal(FactionListItem.State.canApply, row.state);

                Click(row.btnApply);
                ServerTests.Pump(logic, () => row.state == FactionListItem.State.alreadyApply);
            });
        }

        // Creating a guild from the guild list: the name typed in the editor is sent, and the
        // guild's main screen opens on the guild the server made, its scene behind it.
        [Fact]
        public void GuildCreateOpensGuildMain()
        {
            InLobby((state, logic) =>
            {
                IFaction faction = Module<IFaction>(logic);
                ReadTable(faction, "Faction", "faction");
                int queried = -1;
                faction.mOnQueryFactionInfoCb = ret => queried = ret;
                faction.SendQueryFactionInfoRequest();
                ServerTests.Pump(logic, () => queried == 0);
                GameBaseController list = state.controllerRegister.GetRegistController(GameViewTag.factionList);
                list.SetViewActive(true);
                GameBaseController editor = state.controllerRegister.GetRegistController(GameViewTag.factionInfoEditor);
                GameBaseController main = state.controllerRegister.GetRegistController(GameViewTag.factionMain);
                // The lobby scene's NGUI root and main camera, behind which the guild's scene shows.
                GameApp.Inst.CurrSceneMgr.loaderRegistHandler.gameObject.AddComponent<UIRoot>();
                GameObject camera = new GameObject("Main Camera");
                camera.tag = "MainCamera";
                camera.AddComponent<Camera>();

                Click(list.GameView<FactionListWindow>().btnCreate);
                Assert.True(editor.IsActive());
                FactionInfoEditorWindow view = editor.GameView<FactionInfoEditorWindow>();
                view.nameInput.value = "Azure Peak";
                Click(view.btnConfirm);
                ServerTests.Pump(logic, () => main.IsActive());
                Assert.False(list.IsActive());
                Assert.Equal("Azure Peak", main.GameView<FactionMainWindow>().factionName.text);
                Assert.NotNull(main.GameView<FactionMainWindow>().sv.panel.onClipMove);
            });
        }

        // Building for the guild in its hall: the guild's and the player's construction values
        // are the server's, and the option shows as built.
        [Fact]
        public void GuildHallBuildShowsConstruction()
        {
            InLobby((state, logic) =>
            {
                GameBaseController hall = OpenGuildHall(state, logic);
                FactionHallConstructPanel panel = hall.GameView<FactionHallWindow>().hallPanel;
                FactionHallBuildItem option = panel.GetComponentInChildren<FactionHallBuildItem>();
                Assert.Equal("50", panel.factionConstructLabel.text);
                Assert.True(option.constructBtn.gameObject.activeSelf);

                Click(option.constructBtn);
                ServerTests.Pump(logic, () => panel.factionConstructLabel.text == "60");
                Assert.Equal("10", panel.personContributeLabel.text);
                Assert.True(option.constructedSpri.gameObject.activeSelf);
                Assert.False(option.constructBtn.gameObject.activeSelf);
            });
        }

        // The hall's members tab lists the members the server sends after the player.
        [Fact]
        public void GuildHallMembersTabListsMembers()
        {
            InLobby((state, logic) =>
            {
                LanguageMgr.languageData.faction_arenaRank = "Arena #{0}";
                GameBaseController hall = OpenGuildHall(state, logic);
                FactionHallWindow view = hall.GameView<FactionHallWindow>();

                Click(view.tabMenu.selectItems[1]);
                ServerTests.Pump(logic, () => view.memberPanel.gameObject.activeSelf);
                FactionHallMemberItem[] rows = view.memberPanel.GetComponentsInChildren<FactionHallMemberItem>();
                Assert.Equal(new[] { "Wen", "Lan" }, Array.ConvertAll(rows, r => r.nameLabel.text));
                Assert.Equal("2/25", view.memberPanel.memberNumInfoLabel.text);
            });
        }

        // In the guild shop, opened on the special list as the guild main screen opens it, an
        // offer is bought through the confirm box: the player's contribution left is the server's.
        [Fact]
        public void GuildShopBuySpendsContribution()
        {
            InLobby((state, logic) =>
            {
                LanguageMgr.languageData.text_changeSuccess = "Exchanged";
                ReadTable(Module<IItem>(logic), "Item", "item_template");
                GameBaseController shop = OpenGuildBuilding(state, logic, ArtSharedDll.FactioMainData.Building.zongmenCangBaoGe, GameViewTag.factionShop);
                IFaction faction = Module<IFaction>(logic);
                faction.mFactionInfo.mRemainContribute = 500;
                GeneralShopItem offer = shop.GameView<FactionShopWindow>().GetComponentInChildren<GeneralShopItem>();
                GameBaseController confirm = state.controllerRegister.GetRegistController(GameViewTag.factionPropBuyConfirm);
                GameBaseController tip = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.messageTip);

                Click(offer);
                Assert.True(confirm.IsActive());
                Click(confirm.GameView<FactionPropBuyConfirmWindow>().buyBt);
                ServerTests.Pump(logic, () => tip.IsActive());
                Assert.Equal("Exchanged", tip.GameView<MessageTipWindow>().innerText.text);
                Assert.Equal(380, faction.mFactionInfo.mRemainContribute);
            });
        }

        // The guild shop's regular tab asks the server for the goods bought and lists the guild's
        // regular goods, each with what is left of its limit, and the one for a higher shop level
        // locked.
        [Fact]
        public void GuildShopRegularTabListsGoods()
        {
            InLobby((state, logic) =>
            {
                ReadTable(Module<IItem>(logic), "Item", "item_template");
                ReadTable(Module<IFaction>(logic), "Faction", "faction");
                FactionShopWindow view = OpenGuildBuilding(state, logic, ArtSharedDll.FactioMainData.Building.zongmenCangBaoGe, GameViewTag.factionShop).GameView<FactionShopWindow>();

                Click(view.tabMenu.selectItems[1]);
                ServerTests.Pump(logic, () => view.GetComponentsInChildren<GeneralShopItem>().Length == 3);
                GeneralShopItem[] goods = view.GetComponentsInChildren<GeneralShopItem>();
                Assert.Equal(new[] { "体力丹", "洗练石", "进阶石" }, Array.ConvertAll(goods, g => g.nameLabel.text));
                Assert.Equal(new[] { "今日剩余4", "今日剩余3", "[ff0000]商店Lv.2可兑换[-]" }, Array.ConvertAll(goods, g => g.descLabel.text));
            });
        }

        // Back on the special tab before the regular goods are answered, the answer leaves the
        // special offers and their countdown showing.
        [Fact]
        public void GuildShopRegularAnswerKeepsSpecialTab()
        {
            InLobby((state, logic) =>
            {
                ReadTable(Module<IItem>(logic), "Item", "item_template");
                ReadTable(Module<IFaction>(logic), "Faction", "faction");
                FactionShopWindow view = OpenGuildBuilding(state, logic, ArtSharedDll.FactioMainData.Building.zongmenCangBaoGe, GameViewTag.factionShop).GameView<FactionShopWindow>();
                bool answered = false;
                Module<IFaction>(logic).mOnQueryFactionNormalShopInfoCb += code => answered = true;

                Click(view.tabMenu.selectItems[1]);
                Click(view.tabMenu.selectItems[0]);
                ServerTests.Pump(logic, () => answered);

                Assert.Equal(0, view.tabMenu.selectIndex);
                Assert.True(view.specialCountDownLabel.gameObject.activeSelf);
                Assert.False(view.normalDescTips.gameObject.activeSelf);
            });
        }

        // With the sign-in days the game flags give, the lobby's sign-in screen takes today's
        // reward: its row shows it taken.
        [Fact]
        public void RegisterRewardSignMarksDayTaken()
        {
            InLobby((state, logic) =>
            {
                LanguageMgr.languageData.registerRaw_dayLabel = "Day {0}";
                IRegisterReward register = Module<IRegisterReward>(logic);
                SerializeRegisterRewardTemplate table = Resources.Load("Config/zh_CN/RegisterReward") as SerializeRegisterRewardTemplate;
                foreach (RegisterRewardTemplate row in table.mRegisters)
                {
                    register.mRegisterInfos.Add(new RegisterRewardInfo(row, Module<ICreatePlayer>(logic)));
                }
                int queried = -1;
                register.mOnQueryGameFlagCB = ret => queried = ret;
                register.SendQueryGameFlagRequest();
                ServerTests.Pump(logic, () => queried == 0);
                GameBaseController controller = state.controllerRegister.GetRegistController(GameViewTag.registerReward);
                controller.SetViewActive(true);
                RegisterRewardItem[] rows = controller.GameView<RegisterRewardWindow>().GetComponentsInChildren<RegisterRewardItem>();
                Assert.Equal(new[] { "Day 1", "Day 2" }, Array.ConvertAll(rows, r => r.dayLabel.text));
                Assert.Equal(RegisterRewardStatus.RRS_CanRecive.ToString(), rows[1].styleState);

                Click(rows[1].receiveBtn);
                ServerTests.Pump(logic, () => rows[1].styleState == RegisterRewardStatus.RRS_HasRecive.ToString());
                Assert.Equal(20, (int)Module<IUser>(logic).mUserInfo.mDiamond);
            });
        }

        // The online reward named by the game flags (which the lobby queries as it opens) is
        // taken from its screen: the silver is added and the tip shows. (Closing then refreshes
        // the lobby main screen's icons, which needs its 3D scene, absent here.)
        [Fact]
        public void OnlineAwardTakeAddsSilver()
        {
            InLobby((state, logic) =>
            {
                LanguageMgr.languageData.registerRaw_ReceiveSuccess = "Taken";
                ReadTable(Module<IOnLineReward>(logic), "OnLineReward", "on_line_reward");
                IRegisterReward flags = Module<IRegisterReward>(logic);
                int queried = -1;
                flags.mOnQueryGameFlagCB = ret => queried = ret;
                flags.SendQueryGameFlagRequest();
                ServerTests.Pump(logic, () => queried == 0);
                GameBaseController controller = state.controllerRegister.GetRegistController(GameViewTag.onlineAwards);
                controller.SetViewActive(true);
                Assert.True(controller.IsActive());
                GameBaseController tip = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.messageTip);

                Click(controller.GameView<OnlineAwardsWindow>().confirmBtn);
                ServerTests.Pump(logic, () => tip.IsActive());
                Assert.Equal("Taken", tip.GameView<MessageTipWindow>().innerText.text);
                Assert.Equal(3000, (int)Module<IUser>(logic).mUserInfo.mMoney);
            });
        }

        // Opened on the daily quest info, as the lobby opens it, the list shows the game's quests, and
        // the chest the score reached (a reward to take, for the lobby's red point) is opened and its
        // reward taken in the box: the gold is added and the chest shows taken.
        [Fact]
        public void DailyQuestChestTakesReward()
        {
            InLobby((state, logic) =>
            {
                LanguageMgr.languageData.DailyQuest_needScore = "{0} to go";
                LanguageMgr.languageData.registerRaw_ReceiveSuccess = "Taken";
                IDailyQuest daily = Module<IDailyQuest>(logic);
                ReadTable(daily, "DailyQuest", "daily_quest");
                int queried = -1;
                daily.mOnQueryDailyQuestInfoCb = ret => queried = ret;
                daily.SendQueryDailyQuestInfoRequest();
                ServerTests.Pump(logic, () => queried == 0);
                Assert.True(daily.mHasCanReceiveReward);
                GameBaseController controller = state.controllerRegister.GetRegistController(GameViewTag.dailyQuest);
                controller.SetViewActive(true);
                DailyQuestWindows view = controller.GameView<DailyQuestWindows>();
                Assert.Equal("征战四方", view.questContainer.GetComponentInChildren<DailyQuestInfoItem>().questNameLable.text);
                DailyQuestBoxItem chest = view.GetComponentInChildren<DailyQuestBoxItem>();
                Assert.True(chest.openBoxEffect.activeSelf);
                GameBaseController box = state.controllerRegister.GetRegistController(GameViewTag.dailyMsgBox);
                GameBaseController tip = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.messageTip);

                UICamera.Notify(chest.boxButton, "OnClick", null);
                UICamera.Notify(view.OpenBoxEffect, "OnClick", null);
                Assert.True(box.IsActive());
                Click(box.GameView<DailyQuestMessageBox>().confirmBtn);
                ServerTests.Pump(logic, () => tip.IsActive());
                Assert.Equal("Taken", tip.GameView<MessageTipWindow>().innerText.text);
                Assert.False(box.IsActive());
                Assert.False(chest.openBoxEffect.activeSelf);
                Assert.Equal(30, (int)Module<IUser>(logic).mUserInfo.mDiamond);
            });
        }

        // Opened on the reward list, as the lobby opens it, the award center takes a reward: the
        // gold is added and the list is empty.
        [Fact]
        public void AwardCenterTakeEmptiesList()
        {
            InLobby((state, logic) =>
            {
                LanguageMgr.languageData.awardC_RCT_ArenaRank = "Arena rank";
                IRewardCenter center = Module<IRewardCenter>(logic);
                int queried = -1;
                center.mOnQueryRewardInfoCB = ret => queried = ret;
                center.SendQueryRewardInfo();
                ServerTests.Pump(logic, () => queried == 0);
                GameBaseController controller = state.controllerRegister.GetRegistController(GameViewTag.awardCenter);
                controller.SetViewActive(true);
                AwardCenterWindow view = controller.GameView<AwardCenterWindow>();
                AwardCenterItem reward = view.GetComponentInChildren<AwardCenterItem>();
                Assert.Equal("Arena rank", reward.awardTypeNameLable.text);
                Assert.Equal("1", view.awardsCount.text);

                Click(reward.applyBtn);
                ServerTests.Pump(logic, () => view.awardsCount.text == "0");
                Assert.True(view.noAwardLableObj.activeSelf);
                Assert.Equal(20, (int)Module<IUser>(logic).mUserInfo.mDiamond);
            });
        }

        // Opened on the fans activity info, as the lobby's icon opens it, the daily visit raises
        // the score to the server's and marks the visit done.
        [Fact]
        public void FansActivityVisitRaisesScore()
        {
            InLobby((state, logic) =>
            {
                LanguageMgr.languageData.FansActi_RespectSuccss = "Visited {0}";
                IFansActivity fans = Module<IFansActivity>(logic);
                int queried = -1;
                fans.mOnQueryFansActivityInfoCbCb = ret => queried = ret;
                fans.SendQueryFansActivityInfoRequest();
                ServerTests.Pump(logic, () => queried == 0);
                GameBaseController controller = state.controllerRegister.GetRegistController(GameViewTag.fansActivity);
                controller.SetViewActive(true);
                FansActivityWindow view = controller.GameView<FansActivityWindow>();
                Assert.StartsWith("4[", view.curScoreLable.text);
                GameBaseController tip = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.messageTip);

                Click(view.respectBtn);
                ServerTests.Pump(logic, () => tip.IsActive());
                Assert.StartsWith("Visited +", tip.GameView<MessageTipWindow>().innerText.text);
                Assert.StartsWith("9[", view.curScoreLable.text);
                Assert.True(view.hasRespectObj.activeSelf);
            });
        }

        // A server buff is opened for its gold once the confirm box is confirmed: the item shows
        // it open by the player the server names, and the gold left is the server's.
        [Fact]
        public void ServerBuffOpenShowsOpener()
        {
            InLobby((state, logic) =>
            {
                LanguageMgr.languageData.serverBuf_sureConsume = "{0} gold for {1}?";
                LanguageMgr.languageData.lmtAct_open = " opened";
                Module<IUser>(logic).SetCurrency(CurrencyType.CT_Diamond, 300);
                ServerBuffInfo row = new ServerBuffInfo();
                row.mType = ServerBuffType.SBT_DoubleDrop;
                row.mName = "Double drops";
                row.mCostGold = 200;
                row.mContinueTime = 3600;
                Module<IMagicWeaponDuplicate>(logic).mServerBuffList.Add(new ServerBuff(row));
                GameBaseController controller = state.controllerRegister.GetRegistController(GameViewTag.serverBuff);
                controller.SetViewActive(true);
                ServerBuffItem buff = controller.GameView<ServerBuffWindow>().GetComponentInChildren<ServerBuffItem>();
                Assert.Equal("Double drops", buff.buffNameLabel.text);
                GameBaseController confirm = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.containerConfirmBox);

                Click(buff.openBtn);
                Assert.True(confirm.IsActive());
                Click(confirm.GameView<ContainerConfirmBoxWindow>().confirmBt);
                ServerTests.Pump(logic, () => buff.openPanel.activeSelf);
                Assert.Contains(">Lan</font> opened", buff.userNameLabel.text);
                Assert.Equal(100, (int)Module<IUser>(logic).mUserInfo.mDiamond);
            });
        }

        // Opened on the guild's visit info, as the guild main screen's shrine opens it, the free
        // daily visit grants its rewards: the tip tells them and the next visit costs gold, which
        // a player below VIP 2 is refused with the error's text.
        [Fact]
        public void GuildVisitGrantsRewards()
        {
            InLobby((state, logic) =>
            {
                LanguageMgr.languageData.factionVisit_resultTip = "Energy {0} prestige {1} silver {2}";
                GameBaseController visit = OpenGuildBuilding(state, logic, ArtSharedDll.FactioMainData.Building.zongmenShengDi, GameViewTag.factionVisit);
                FactionVisitWindow view = visit.GameView<FactionVisitWindow>();
                Assert.Equal(FactionVisitWindow.State.freeVisit, view.state);
                GameBaseController tip = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.messageTip);

                Click(view.btnVisit);
                ServerTests.Pump(logic, () => tip.IsActive());
                Assert.Contains("Energy 10 prestige 5 silver 2000", tip.GameView<MessageTipWindow>().innerText.text);
                Assert.Equal(FactionVisitWindow.State.coinVisit, view.state);
                Assert.Equal(2000, (int)Module<IUser>(logic).mUserInfo.mMoney);

                ReadTable(Module<ICommon>(logic), "ErrorCode", "error_code_desc");
                Click(view.btnVisit);
                Assert.Equal("VIP2及以上才能使用金币参拜", tip.GameView<MessageTipWindow>().innerText.text);
            });
        }

        // Opened on the launch event's info, as the lobby's icon opens it, a welfare of the first
        // day is taken: the row shows it taken and the gold is added.
        [Fact]
        public void OpenServiceCarnivalTakesWelfare()
        {
            InLobby((state, logic) =>
            {
                LanguageMgr.languageData.registerRaw_ReceiveSuccess = "Taken";
                IOpenServer openServer = Module<IOpenServer>(logic);
                ReadTable(openServer, "OpenServer", "open_server");
                int queried = -1;
                openServer.mOnQueryInfoCb = ret => queried = ret;
                openServer.SendQueryInfoRequest();
                ServerTests.Pump(logic, () => queried == 0);
                GameBaseController controller = state.controllerRegister.GetRegistController(GameViewTag.openServerCarnival);
                controller.SetViewActive(true);
                OpenServiceCarnivalWindow view = controller.GameView<OpenServiceCarnivalWindow>();
                CarnivalItem welfare = view.GetComponentInChildren<CarnivalItem>();
                Assert.Equal("登录即可领取", welfare.descLable.text);
                Assert.True(welfare.getBtn.gameObject.activeSelf);
                GameBaseController tip = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.messageTip);

                Click(welfare.getBtn);
                ServerTests.Pump(logic, () => tip.IsActive());
                Assert.Equal("Taken", tip.GameView<MessageTipWindow>().innerText.text);
                Assert.False(welfare.getBtn.gameObject.activeSelf);
                Assert.Equal(10, (int)Module<IUser>(logic).mUserInfo.mDiamond);
            });
        }

        // A single call of the gods (the game's five cultivation levels and the spirit called,
        // 破军魂) closes the screen and tips the extra spirit; the gold left is the server's.
        [Fact]
        public void CallGodsOnceTipsExtraSpirit()
        {
            InLobby((state, logic) =>
            {
                LanguageMgr.languageData.callgods_ex_get = "Extra: {0}";
                ReadTable(Module<ICultivation>(logic), "Cultivation", "cultivation_template");
                ReadTable(Module<IFightSpirit>(logic), "FightSpirit", "fight_spirit_template");
                GameBaseController controller = state.controllerRegister.GetRegistController(GameViewTag.CallGods);
                controller.SetViewActive(true);
                CallGodSelectItem once = controller.GameView<CallGodsWindow>().GetComponentsInChildren<CallGodSelectItem>()[0];
                GameBaseController tip = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.messageTip);

                UICamera.Notify(once.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => tip.IsActive());
                Assert.Equal("Extra: 破军魂", tip.GameView<MessageTipWindow>().innerText.text);
                Assert.False(controller.IsActive());
                Assert.Equal(80, (int)Module<IUser>(logic).mUserInfo.mDiamond);
            });
        }

        // The lobby's activity button opens the activity menu on its limited activities tab; each
        // tab of its bar opens its activity's screen in place of the one before.
        [Fact]
        public void ActivityTabBarOpensEachTab()
        {
            InLobby((state, logic) =>
            {
                MainGeneral(logic, "Wen");
                LobbyMainWindow lobby = ShopAndSocialScreensTests.OpenController(state, GameViewTag.lobbyMain).GameView<LobbyMainWindow>();
                GameBaseController menu = state.controllerRegister.GetRegistController(GameViewTag.activityMainMenu);
                GameBaseController shown = state.controllerRegister.GetRegistController(GameViewTag.limitActivity);
                Click(lobby.activityBtn);
                ServerTests.Pump(logic, () => menu.IsActive());
                Assert.True(shown.IsActive());
                UISelectItem[] tabs = menu.GameView<ActivityMainMenuWindow>().menuComp.selectItems;
                GameViewTag[] views = { GameViewTag.activityLevelGift, GameViewTag.grownPlan, GameViewTag.eatPeach, GameViewTag.seasonCard, GameViewTag.allPeopleRewards, GameViewTag.fansCorps };

                for (int i = 0; i < views.Length; i++)
                {
                    GameBaseController tab = state.controllerRegister.GetRegistController(views[i]);
                    Click(tabs[i + 1]);
                    ServerTests.Pump(logic, () => tab.IsActive());
                    Assert.False(shown.IsActive());
                    Assert.True(menu.IsActive());
                    shown = tab;
                }
            });
        }
    
        // Opened on the guild PvE info, as the guild main screen's secret realm opens it (its
        // stages from the game's table, open all day, two buys a day for the player's VIP
        // level), a challenge is bought through the confirm box: the count left is the server's.
        [Fact]
        public void GuildPveBuysChallenge()
        {
            InLobby(config =>
            {
                config.faction = Resources.Load("Config/zh_CN/Faction") as SerializeFactionTemplate;
                config.faction_duplicate = Resources.Load("Config/zh_CN/FactionDuplicate") as SerializeFactionDuplicateTemplate;
                config.const_template = (SerializeConstInfo)Resources.Load("Config/zh_CN/Const");
                config.vip_exp = (SerializeVipInfo)Resources.Load("Config/zh_CN/VipExp");
            }, (state, logic) =>
            {
                LanguageMgr.languageData.factionPve_buy_count_success = "Bought";
                GameBaseController controller = OpenGuildBuilding(state, logic, ArtSharedDll.FactioMainData.Building.zongmenMiJing, GameViewTag.factionPve);
                FactionPveWnd view = controller.GameView<FactionPveWnd>();
                Assert.Equal("妖王洞", view.labelCurPveName.text);
                Assert.Equal("0", view.labelRemainCount.text);
                GameBaseController confirm = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.containerConfirmBox);
                GameBaseController tip = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.messageTip);

                Click(view.btAddCount);
                Assert.True(confirm.IsActive());
                Click(confirm.GameView<ContainerConfirmBoxWindow>().confirmBt);
                ServerTests.Pump(logic, () => tip.IsActive());
                Assert.Equal("Bought", tip.GameView<MessageTipWindow>().innerText.text);
                Assert.Equal("1", view.labelRemainCount.text);
                Assert.Equal(90, (int)Module<IUser>(logic).mUserInfo.mDiamond);
            });
        }
    
        // The activity menu, asked for the login welfare the game flags name, queries it and
        // opens on its tab with the days logged in against each step.
        [Fact]
        public void LoginRewardsTabShowsDaysLoggedIn()
        {
            InLobby((state, logic) =>
            {
                LanguageMgr.languageData.activityRewards_TotalLogin = "Log in {0} days";
                ActivityMainMenuController menu = TrialAndRewardScreensTests.WelfareMenu(state, logic);
                GameBaseController tab = state.controllerRegister.GetRegistController(GameViewTag.loadRewards);

                menu.OnSelectTabMenu(ActivityTabType.loadRewards, 601);
                ServerTests.Pump(logic, () => tab.IsActive());
                ActivityRewardsItem[] steps = tab.GameView<LoadRewardsWindow>().GetComponentsInChildren<ActivityRewardsItem>();
                Assert.Equal(new[] { "Log in 2 days", "Log in 5 days" }, Array.ConvertAll(steps, r => r.titleLabel.text));
                Assert.Equal(new[] { "2/2", "3/5" }, Array.ConvertAll(steps, r => r.progressLabel.text));
                Assert.True(steps[0].receiveBtn.isEnabled);
                Assert.False(steps[1].receiveBtn.isEnabled);
            });
        }
    
        // The activity menu, opened (as the lobby's activity button opens it) on the limited
        // draw the server names, draws once for free: the result screen shows the general drawn
        // and the silver won.
        [Fact]
        public void LimitRefreshGeneralFreeDrawShowsGeneral()
        {
            InLobby(config =>
            {
                LimitedDrawRows(config);
                config.appearanceLib = new RuntimeAppearanceLib(null);
                config.mwAppLib = new RuntimeAppearanceLib(null);
            }, (state, logic) =>
            {
                MainGeneral(logic, "Wen");
                GameBaseController tab = OpenLimitedDraw(state, logic);
                GameBaseController result = state.controllerRegister.GetRegistController(GameViewTag.limitrefreshGeneralResult);

                Click(tab.GameView<LimitRefreshGeneralWindow>().freeBtn);
                ServerTests.Pump(logic, () => result.IsActive());
                RefreshGeneralResultWindow view = result.GameView<RefreshGeneralResultWindow>();
                Assert.Equal("男主角", view.cardNameLabel.text);
                Assert.Equal("500", view.gameResourceItem.resValueLabel.text);
            });
        }
    
        // The limited draw's ranking button asks for the score ranks and opens them: the rows
        // and the player's own rank and score are the server's.
        [Fact]
        public void LimitedDrawRankingListsRanks()
        {
            InLobby(LimitedDrawRows, (state, logic) =>
            {
                MainGeneral(logic, "Wen");
                GameBaseController tab = OpenLimitedDraw(state, logic);
                GameBaseController ranking = state.controllerRegister.GetRegistController(GameViewTag.limitRefreshGeneralRank);

                Click(tab.GameView<LimitRefreshGeneralWindow>().rankingBtn);
                ServerTests.Pump(logic, () => ranking.IsActive());
                LimitRGRankingWindow view = ranking.GameView<LimitRGRankingWindow>();
                LimitRGRankingItem[] rows = view.rankingContainer1.GetComponentsInChildren<LimitRGRankingItem>();
                Assert.Equal(new[] { "Lan", "Wen" }, Array.ConvertAll(rows, r => r.nameLabel.text));
                Assert.Equal(new[] { "900", "40" }, Array.ConvertAll(rows, r => r.scoreLabel.text));
                Assert.Equal("40", view.ownScoreNumLabel.text);
                Assert.True(view.ownRankLabel.gameObject.activeSelf);
            });
        }
    }
}
