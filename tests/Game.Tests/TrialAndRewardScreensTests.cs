using System;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The trial, money tree and reward screens, each opened through its controller in the
    // lobby after a log-in, its action sent through NetManager to the stand-in server, whose
    // replies come from TrialAndRewardScreens/data.
    public class TrialAndRewardScreensTests
    {
        public TrialAndRewardScreensTests()
        {
            EngineHost.Reset();
        }

        // The lobby on the stand-in server, the modules made from the harness's empty config with
        // the game's generals table and the given rows, the player logged in.
        static void InLobby(Action<GameConfigData> tables, Action<LobbyStateHandler, LogicMain> test)
        {
            ServerTests.WithServer(server =>
            {
                LogicMain logic;
                LobbyStateHandler state = ShopAndSocialScreensTests.OpenLobby(server, out logic);
                ShopAndSocialScreensTests.AddHostSceneObjects();
                GameConfigData config = GameServer.Registrations.EmptyConfig();
                config.arena_rank_template = (SerializeArenaRankRewardTemplate)Resources.Load("Config/zh_CN/ArenaRankReward");
                config.appearanceLib = new RuntimeAppearanceLib(null);
                config.generals_template = (SerializeGeneralsTemplate)Resources.Load("Config/zh_CN/Generals");
                tables(config);
                logic.InitModules(config);
                logic.SetAccountId(42);
                logic.Start();
                logic.ModuleManager.NetMgr.SetServerURL("http://127.0.0.1:" + server.Port);
                IUser user = logic.ModuleManager.GetModule<IUser>();
                bool loggedIn = false;
                user.m_uicb = info => loggedIn = true;
                user.SendLogInRequest();
                ServerTests.Pump(logic, () => loggedIn);
                user.m_uicb = null;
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
            }, ServerTests.DataFolder("TrialAndRewardScreens"));
        }
        static T Module<T>(LogicMain logic) where T : class
        {
            return logic.ModuleManager.GetModule<T>();
        }

        // The trials screen, opened from the lobby past the first trial (the game's trial rows),
        // shows the open trial between its neighbours; tapping it passes it through the server,
        // and once its effect has played the screen moves on to the next trial, with the stars
        // and silver the server left.
        [Fact]
        public void DisasterPassesOpenTrial()
        {
            InLobby(config => config.catastrophe_template = (SerializeCatastropheTemplate)Resources.Load("Config/zh_CN/Catastrophe"), (state, logic) =>
            {
                ((LobbyMainController)state.controllerRegister.GetRegistController(GameViewTag.lobbyMain)).OnClickDisasterHandler();
                GameBaseController disaster = state.controllerRegister.GetRegistController(GameViewTag.disaster);
                Assert.True(disaster.IsActive());
                DisasterWindow view = disaster.GameView<DisasterWindow>();
                Assert.Equal("火劫", view.mDisasterItem2.nameLabael.text);
                Assert.Equal("10", view.mStarTotalLabel.text);

                UICamera.Notify(view.mDisasterItem2.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => view.mDisasterItem2.collider.enabled && view.mDisasterItem2.nameLabael.text == "风劫");
                Assert.Equal("8", view.mStarTotalLabel.text);
                Assert.Equal(4800, (int)Module<IUser>(logic).mUserInfo.mMoney);
            });
        }

        // The activity dungeons, opened from the lobby on the server's counts (the game's money
        // tree row): shaking the money tree goes to the server, and the result screen shows the
        // silver won, the tree's count the server's.
        [Fact]
        public void MoneyTreeShakeShowsSilverWon()
        {
            InLobby(config => config.activity_duplicate_template = (SerializeActivityDuplicateTemplate)Resources.Load("Config/zh_CN/ActivityDuplicate"), (state, logic) =>
            {
                ((LobbyMainController)state.controllerRegister.GetRegistController(GameViewTag.lobbyMain)).RequestActivityPVEHandler();
                GameBaseController activities = state.controllerRegister.GetRegistController(GameViewTag.ActivityPVE);
                ServerTests.Pump(logic, () => activities.IsActive());
                ActivityPVEItem tree = activities.GameView<ActivityPVEWindow>().GetComponentInChildren<ActivityPVEItem>();
                GameBaseController summary = state.controllerRegister.GetRegistController(GameViewTag.MoneyTreeSummary);

                UICamera.Notify(tree.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => summary.IsActive());
                Assert.Equal("+1500", summary.GameView<MoneyTreeSummaryWindow>().sliverLabel.text);
                Assert.Equal(0, Module<IActivityDuplicate>(logic).mActivityDuplicateList[0].mRemainCount);
            });
        }

        // The activity menu, asked for the welfare the game flags name, opens on the spending
        // rewards tab: the server's spent gold has reached the step, which is taken through the
        // server: the gold is added and the tip tells it.
        [Fact]
        public void CostRewardsTabTakesReachedStep()
        {
            InLobby(config => { }, (state, logic) =>
            {
                LanguageMgr.languageData.activityRewards_TotalConsume = "Spend {0}";
                LanguageMgr.languageData.activity_RewardAchieveSuccess = "Taken";
                ActivityMainMenuController menu = WelfareMenu(state, logic);
                GameBaseController tab = state.controllerRegister.GetRegistController(GameViewTag.costRewards);
                GameBaseController tip = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.messageTip);

                menu.OnSelectTabMenu(ActivityTabType.costRewards, 701);
                ServerTests.Pump(logic, () => tab.IsActive());
                ActivityRewardsItem step = tab.GameView<CostRewardsWindow>().GetComponentInChildren<ActivityRewardsItem>();
                Assert.Equal("Spend 400", step.titleLabel.text);
                Assert.True(step.receiveBtn.isEnabled);

                UICamera.Notify(step.receiveBtn.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => tip.IsActive());
                Assert.Equal("Taken", tip.GameView<MessageTipWindow>().innerText.text);
                Assert.Equal(530, (int)Module<IUser>(logic).mUserInfo.mDiamond);
            });
        }

        // The task rewards tab, opened from its icon on the lobby (the game flags name its
        // activity): an arena rank task not yet done offers to go, and going asks for the arena's
        // opponents and opens the arena (the game's arena reward rows).
        [Fact]
        public void TaskRewardsTabGoesToArena()
        {
            InLobby(config => { }, (state, logic) =>
            {
                GameBaseController tab = state.controllerRegister.GetRegistController(GameViewTag.taskRewards);
                GameBaseController arena = state.controllerRegister.GetRegistController(GameViewTag.arena);
                LobbyMainWindow lobby = ShopAndSocialScreensTests.OpenController(state, GameViewTag.lobbyMain).GameView<LobbyMainWindow>();
                LobbyActivityIconItem icon = null;
                ServerTests.Pump(logic, () => (icon = Array.Find(lobby.GetComponentsInChildren<LobbyActivityIconItem>(),
                    i => i.nameLabel.text == LanguageMgr.languageData.activityType_renwufuli)) != null);

                UICamera.Notify(icon.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => tab.IsActive());
                ActivityRewardsItem task = tab.GameView<TaskRewardsWindow>().GetComponentInChildren<ActivityRewardsItem>();
                Assert.False(task.receiveBtn.isEnabled);

                UICamera.Notify(task.gotoBtn.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => arena.IsActive());
                ArenaItem[] rows = arena.GameView<ArenaWindow>().GetComponentsInChildren<ArenaItem>();
                Assert.Equal(new[] { "Rival", "Tester" }, Array.ConvertAll(rows, r => r.nameLabel.text));

                // The rival fallen below the player, a challenge the server refuses rebuilds the
                // list: the player's row now shows the rival, on the rival's background.
                string rivalBg = rows[0].bgSprite.spriteName;
                IArena arenaModule = logic.ModuleManager.GetModule<IArena>();
                arenaModule.mArenaRankMatchOppsList[0].mRank = 121;
                arenaModule.mOnStartArenaChallengeCB(1, null);
                Assert.Equal(new[] { "Tester", "Rival" }, Array.ConvertAll(rows, r => r.nameLabel.text));
                Assert.Equal(rivalBg, rows[1].bgSprite.spriteName);
            });
        }

        // The activity menu's half-price shop tab asks the server for its bundles and opens on
        // them; buying one, confirmed, sends the purchase, the diamonds and bought count come
        // back and the row shows none left to buy.
        [Fact]
        public void LimitShopTabBuysBundle()
        {
            InLobby(config => { }, (state, logic) =>
            {
                LanguageMgr.languageData.activityLimitShop_goodsName = "Bundle ";
                LanguageMgr.languageData.VipBoxBuy_BuySuccess = "Bought";
                LanguageMgr.languageData.activityLimitShop_buyTimes = "{0}/{1}";
                ActivityMainMenuController menu = WelfareMenu(state, logic);
                GameBaseController tab = state.controllerRegister.GetRegistController(GameViewTag.limitShop);
                GameBaseController confirm = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.containerConfirmBox);
                GameBaseController tip = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.messageTip);

                menu.OnSelectTabMenu(ActivityTabType.limitShop, -1);
                ServerTests.Pump(logic, () => tab.IsActive());
                LimitShopItem bundle = tab.GameView<LimitShopWindow>().GetComponentInChildren<LimitShopItem>();
                Assert.Equal("Bundle 3", bundle.titleLabel.text);
                Assert.Equal("1/1", bundle.buyTimesLabel.text);

                UICamera.Notify(bundle.buyBtn.gameObject, "OnClick", null);
                Assert.True(confirm.IsActive());
                UICamera.Notify(confirm.GameView<ContainerConfirmBoxWindow>().confirmBt.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => tip.IsActive());
                Assert.Equal("Bought", tip.GameView<MessageTipWindow>().innerText.text);
                Assert.Contains("FF0000", bundle.buyTimesLabel.text);
                Assert.Equal(300, (int)Module<IUser>(logic).mUserInfo.mDiamond);
                Assert.Equal(1, Module<IHalfShop>(logic).mHalfShopCommoditys[0].mHasBuyCount);
            });
        }

        // The game flags queried (the welfare activities they name), the activity menu shows
        // itself once a tab's query is answered.
        internal static ActivityMainMenuController WelfareMenu(LobbyStateHandler state, LogicMain logic)
        {
            IRegisterReward flags = Module<IRegisterReward>(logic);
            int queried = -1;
            flags.mOnQueryGameFlagCB = ret => queried = ret;
            flags.SendQueryGameFlagRequest();
            ServerTests.Pump(logic, () => queried == 0);
            ActivityMainMenuController menu = (ActivityMainMenuController)state.controllerRegister.GetRegistController(GameViewTag.activityMainMenu);
            menu.onSelectPreSendRequestHanlder = ok =>
            {
                if (ok)
                {
                    menu.SetViewActive(true);
                }
            };
            return menu;
        }
    }
}
