using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The bag and chat screens: each opened in the logged-in lobby against the stand-in server with
    // the BagAndChatScreens data folder.
    public class BagAndChatScreensTests
    {
        public BagAndChatScreensTests()
        {
            EngineHost.Reset();
        }

        // The lobby menu's bag button opens the generals bag on the player's card; its add button
        // offers more room for diamonds, and once the server answers the bag shows the larger
        // capacity and the diamonds it leaves.
        [Fact]
        public void GeneralsBagRoomIsBought()
        {
            WithLobby((logic, state) =>
            {
                ShopAndSocialScreensTests.OpenController(state, GameViewTag.lobbyMain);
                LobbyMenuUI menu = state.controllerRegister.GetRegistController(GameViewTag.lobbyMenu).GameView<LobbyMenuUI>();
                GameBaseController bag = state.controllerRegister.GetRegistController(GameViewTag.bag);
                GameBaseController confirm = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.containerConfirmBox);

                UICamera.Notify(menu.bagBt.gameObject, "OnClick", null);
                Assert.True(bag.IsActive());
                Logic.BagWindow view = bag.GameView<Logic.BagWindow>();
                Assert.Equal("1/100", view.numLabel.text);
                Assert.Single(view.topContainer.GetComponentsInChildren<GeneralBagItem>());
                UICamera.Notify(view.mAddBtn.gameObject, "OnClick", null);
                Assert.True(confirm.IsActive());
                UICamera.Notify(confirm.GameView<ContainerConfirmBoxWindow>().confirmBt.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => view.numLabel.text != "1/100");

                Assert.Equal("1/105", view.numLabel.text);
                Assert.Equal(50, (int)logic.ModuleManager.GetModule<IUser>().mUserInfo.mDiamond);
            });
        }

        // With the server out of reach, the lobby's mail request fails: the network handler shows
        // the can't-load confirm with its retry text; the retry, the server back, resends the
        // request, and its answer opens the mail screen and takes the confirm away.
        [Fact]
        public void LostConnectionConfirmRetriesTheRequest()
        {
            WithLobby((logic, state) =>
            {
                LanguageMgr.languageData.global_prompt_connection_failed_title = "No connection";
                LanguageMgr.languageData.global_prompt_connection_failed_retry = "Retry";
                new GlobalUIEventHandler().Init();
                // The game flags the lobby asks for as it opens are in first: any reply takes the
                // confirm away.
                bool flags = false;
                logic.ModuleManager.GetModule<IRegisterReward>().mOnQueryGameFlagCB += ret => flags = true;
                LobbyMainWindow lobby = ShopAndSocialScreensTests.OpenController(state, GameViewTag.lobbyMain).GameView<LobbyMainWindow>();
                ServerTests.Pump(logic, () => flags);
                GameBaseController mail = state.controllerRegister.GetRegistController(GameViewTag.mail);
                GameBaseController confirm = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.gameCanotLoadConfirm);
                NetManager net = logic.ModuleManager.NetMgr;
                System.Net.Sockets.TcpListener closed = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
                closed.Start();
                int port = ((System.Net.IPEndPoint)closed.LocalEndpoint).Port;
                closed.Stop();
                string serverUrl = (string)typeof(NetManager).GetField("mServerAddress", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(net);
                net.SetServerURL("http://127.0.0.1:" + port);

                UICamera.Notify(lobby.itemMailBtn.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => confirm.IsActive());
                ContainerConfirmBoxWindow box = confirm.GameView<ContainerConfirmBoxWindow>();
                Assert.Equal("No connection", box.contentLabel.text);
                Assert.Equal("Retry", box.confirmLabel.text);
                Assert.False(GameApp.Inst.UILockMgr.IsLock());
                typeof(NetManager).GetField("mServerAddress", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(net, serverUrl);
                UICamera.Notify(box.confirmBt.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => mail.IsActive());

                Assert.False(confirm.IsActive());
            });
        }

        // An advanced stone in the item bag cannot be used there: its go button opens the normal-use
        // confirm on it, whose use button takes the player to the generals bag.
        [Fact]
        public void AdvancedStoneUseOpensTheGeneralsBag()
        {
            WithLobby((logic, state) =>
            {
                LanguageMgr.languageData.propItem_go_jj = "Go advance";
                ShopAndSocialScreensTests.OpenController(state, GameViewTag.lobbyMain);
                LobbyMenuUI menu = state.controllerRegister.GetRegistController(GameViewTag.lobbyMenu).GameView<LobbyMenuUI>();
                GameBaseController propBag = state.controllerRegister.GetRegistController(GameViewTag.propItemBag);
                GameBaseController use = state.controllerRegister.GetRegistController(GameViewTag.propNormalUseConfirm);
                GameBaseController bag = state.controllerRegister.GetRegistController(GameViewTag.bag);
                UICamera.Notify(menu.propItemBagBt.gameObject, "OnClick", null);
                PropBagItem stone = System.Array.Find(propBag.GameView<PropItemBagWindow>().GetComponentsInChildren<PropBagItem>(), i => i.card.mItemType == ItemType.IT_AdvancedStone);
                UICamera.Notify(stone.baseTallPool.GetComponentInChildren<GeneralBaseTallCardItem>().gameObject, "OnClick", null);
                PropItemInfoWinodw info = propBag.GameView<PropItemBagWindow>().mPropItemInfoWindow;

                UICamera.Notify(info.ConfirmButton.gameObject, "OnClick", null);
                Assert.True(use.IsActive());
                PropNormalUseConfirmWindow box = use.GameView<PropNormalUseConfirmWindow>();
                Assert.Equal("Go advance", box.btnNameLable.text);
                Assert.Contains("进阶石", box.propItemInfoItem.itemNameLabel.text);
                UICamera.Notify(box.useBt.gameObject, "OnClick", null);

                Assert.True(bag.IsActive());
                Assert.False(propBag.IsActive());
            });
        }

        // A gift box's reward head opens the item info on that item, with the count held; its
        // confirm button closes it.
        [Fact]
        public void GiftBoxRewardHeadShowsItsItemInfo()
        {
            WithLobby((logic, state) =>
            {
                ShopAndSocialScreensTests.OpenController(state, GameViewTag.lobbyMain);
                LobbyMenuUI menu = state.controllerRegister.GetRegistController(GameViewTag.lobbyMenu).GameView<LobbyMenuUI>();
                GameBaseController propBag = state.controllerRegister.GetRegistController(GameViewTag.propItemBag);
                GameBaseController gift = state.controllerRegister.GetRegistController(GameViewTag.propGiftBox);
                GameBaseController info = state.controllerRegister.GetRegistController(GameViewTag.propInfo);
                UICamera.Notify(menu.propItemBagBt.gameObject, "OnClick", null);
                PropBagItem box = System.Array.Find(propBag.GameView<PropItemBagWindow>().GetComponentsInChildren<PropBagItem>(), i => i.card.mItemType == ItemType.IT_SelectRewardBox);
                UICamera.Notify(box.baseTallPool.GetComponentInChildren<GeneralBaseTallCardItem>().gameObject, "OnClick", null);
                UICamera.Notify(propBag.GameView<PropItemBagWindow>().mPropItemInfoWindow.applyButton.gameObject, "OnClick", null);
                Assert.True(gift.IsActive());

                UICamera.Notify(gift.GameView<PropGiftBoxWindow>().GetComponentInChildren<GameSmallHeadItem>().gameObject, "OnClick", null);
                Assert.True(info.IsActive());
                PropInfoWindow view = info.GameView<PropInfoWindow>();
                Assert.Contains("体力丹", view.propItemInfoItem.itemNameLabel.text);
                Assert.Contains(">0</font>", view.propItemInfoItem.itemNameLabel.text);
                Assert.Equal("使用后体力+60", view.propItemInfoItem.desLabel.text);
                UICamera.Notify(view.confirmBt.gameObject, "OnClick", null);
                Assert.False(info.IsActive());
            });
        }

        // The awake bag's shop button opens the awake shop on the goods the server reported, with
        // only its free refresh panel shown (one free refresh left); buying one through the
        // purchase box asks the server, and once answered the shop tips the purchase and the
        // diamonds are those the server leaves.
        [Fact]
        public void AwakeShopGoodsAreBought()
        {
            WithLobby((logic, state) =>
            {
                LanguageMgr.languageData.VipBoxBuy_BuySuccess = "Bought";
                IGeneralsAwake awake = logic.ModuleManager.GetModule<IGeneralsAwake>();
                int listed = -1;
                awake.mOnQueryAwakeShopInfoCb += ret => listed = ret;
                awake.SendQueryAwakeShopInfoRequest();
                ServerTests.Pump(logic, () => listed >= 0);
                ShopAndSocialScreensTests.OpenController(state, GameViewTag.lobbyMain);
                GameBaseController awakeBag = ShopAndSocialScreensTests.OpenController(state, GameViewTag.cardAwakeBag);
                GameBaseController shop = state.controllerRegister.GetRegistController(GameViewTag.awakeShop);
                GameBaseController buy = state.controllerRegister.GetRegistController(GameViewTag.propBuyConfirm);
                GameBaseController tip = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.messageTip);

                UICamera.Notify(awakeBag.GameView<AwakeBagWindow>().goShopBtn.gameObject, "OnClick", null);
                Assert.True(shop.IsActive());
                Assert.False(awakeBag.IsActive());
                AwakeShopWindow window = shop.GameView<AwakeShopWindow>();
                Assert.False(window.moneyFreshBt.gameObject.activeInHierarchy || window.tokenFreshBt.gameObject.activeInHierarchy);
                UICamera.Notify(window.GetComponentInChildren<GeneralShopItem>().gameObject, "OnClick", null);
                Assert.True(buy.IsActive());
                UICamera.Notify(buy.GameView<PropBuyConfirmWindow>().buyBt.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => tip.IsActive());

                Assert.Equal("Bought", tip.GameView<MessageTipWindow>().innerText.text);
                Assert.Equal(40, (int)logic.ModuleManager.GetModule<IUser>().mUserInfo.mDiamond);
            });
        }

        // A player's line pushed to the world channel shows in the chat; a click on their head
        // opens the chat dialog on them, whose add-friend button asks the server, and once
        // answered the dialog tips the invite.
        [Fact]
        public void ChatDialogInvitesTheSpeaker()
        {
            WithLobby((logic, state) =>
            {
                LanguageMgr.languageData.friend_InviteSuccess = "Invite sent";
                ChatWindow chat = OpenChatOnPushedLine(logic, state);
                GameBaseController dialog = state.controllerRegister.GetRegistController(GameViewTag.chatDialog);
                GameBaseController tip = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.messageTip);

                UIChatMessageItem line = SpeakersLine(logic, chat);
                Assert.Equal("hello", line.itemContenLeft.labelContent.text);
                UICamera.Notify(line.listenerHead.gameObject, "OnClick", null);
                Assert.True(dialog.IsActive());
                ChatDialogWnd view = dialog.GameView<ChatDialogWnd>();
                Assert.Equal("Pal", view.lableDialogName.text);
                UICamera.Notify(view.btAddFriend.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => tip.IsActive());

                Assert.Equal("Invite sent", tip.GameView<MessageTipWindow>().innerText.text);
            });
        }

        // The chat dialog's player button asks the server for the speaker's team; once answered
        // the player info opens a page a card, the first their main card under their name with
        // its template's skills.
        [Fact]
        public void PlayerInfoShowsTheSpeakersCardsAndSkills()
        {
            WithLobby((logic, state) =>
            {
                ChatWindow chat = OpenChatOnPushedLine(logic, state);
                GameBaseController dialog = state.controllerRegister.GetRegistController(GameViewTag.chatDialog);
                GameBaseController info = state.controllerRegister.GetRegistController(GameViewTag.playerInfo);
                UICamera.Notify(SpeakersLine(logic, chat).listenerHead.gameObject, "OnClick", null);

                UICamera.Notify(dialog.GameView<ChatDialogWnd>().btPlayerForm.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => info.IsActive());
                PlayerInfoWindow view = info.GameView<PlayerInfoWindow>();
                Assert.Equal(2, view.GetComponentsInChildren<SelectPlayerCardPageItem>().Length);
                PlayerInfoItem page = view.GetComponentInChildren<PlayerInfoItem>();
                Assert.Equal("Pal", page.GetComponentInChildren<GeneralModelInfoItem>().ItemNameLabel.text);
                GeneralSkillInfoItem[] skills = page.playerSkillInfosItem.GetComponentsInChildren<GeneralSkillInfoItem>();
                Assert.Equal("攻击", skills[0].skillNameLabel.text);
                Assert.Equal("烈焰斩", skills[1].skillNameLabel.text);
            });
        }

        // The chat's line from another player, pushed by the server on the push channel the
        // log-in reply's chat server opened, in the chat screen the lobby's chat button opens.
        static ChatWindow OpenChatOnPushedLine(LogicMain logic, LobbyStateHandler state)
        {
            LobbyMainWindow lobby = ShopAndSocialScreensTests.OpenController(state, GameViewTag.lobbyMain).GameView<LobbyMainWindow>();
            GameBaseController chat = state.controllerRegister.GetRegistController(GameViewTag.chat);
            IChat chatModule = logic.ModuleManager.GetModule<IChat>();
            ServerTests.Pump(logic, () => chatModule.GetChannelMessages(ChatChannel.CC_World).Count > 0);
            UICamera.Notify(lobby.chatBtn.gameObject, "OnClick", null);
            Assert.True(chat.IsActive());
            return chat.GameView<ChatWindow>();
        }

        // The line whose head answers a click (another player's), once the chat has laid its
        // lines out (a frame after it opens).
        static UIChatMessageItem SpeakersLine(LogicMain logic, ChatWindow chat)
        {
            UIChatMessageItem line = null;
            ServerTests.Pump(logic, () =>
            {
                line = System.Array.Find(chat.GetComponentsInChildren<UIChatMessageItem>(), i => i.listenerHead.onClick != null);
                return line != null;
            });
            return line;
        }

        // The town's fight building opens the entrance screen on its three entries, the PvP one
        // not open; the arena entry asks the server for the arena's opponents, and once answered
        // the arena lists them.
        [Fact]
        public void FightBuildingEntranceGoesToArena()
        {
            WithLobby(tables => tables.arena_rank_template = (SerializeArenaRankRewardTemplate)Resources.Load("Config/zh_CN/ArenaRankReward"), (logic, state) =>
            {
                LanguageMgr.languageData.lobby_arana = "Arena";
                LobbyMainWindow lobby = ShopAndSocialScreensTests.OpenController(state, GameViewTag.lobbyMain).GameView<LobbyMainWindow>();
                GameBaseController entrance = state.controllerRegister.GetRegistController(GameViewTag.lobbyEntrance);
                GameBaseController arena = state.controllerRegister.GetRegistController(GameViewTag.arena);
                LobyyBuildingItem building = lobby.lobbyBuildingItems.Find(b => b.buildingType == ArtSharedDll.LobbyMainData.Building.lingtaiyanwu);

                UICamera.Notify(building.gameObject, "OnClick", null);
                Assert.True(entrance.IsActive());
                LobbyEntraceItem[] entries = entrance.GameView<LobbyEntraceWindow>().GetComponentsInChildren<LobbyEntraceItem>();
                Assert.Equal(3, entries.Length);
                Assert.Equal("Arena", entries[1].nameLabel.text);
                Assert.False(entries[2].collider.enabled);
                UICamera.Notify(entries[1].gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => arena.IsActive());

                Assert.Equal("Rival", arena.GameView<ArenaWindow>().GetComponentInChildren<ArenaItem>().nameLabel.text);
            });
        }

        // The lobby (ShopAndSocialScreensTests.OpenLobby) against the stand-in server with this data folder,
        // the player logged in.
        static void WithLobby(System.Action<LogicMain, LobbyStateHandler> test)
        {
            WithLobby(tables => { }, test);
        }

        // The same, the general, item, package, shop and arena tables read anew with rows the
        // test adds.
        static void WithLobby(System.Action<GameConfigData> rows, System.Action<LogicMain, LobbyStateHandler> test)
        {
            // A copy of the data folder whose log-in reply names the stand-in server as the chat
            // server, whose push channel the user module opens.
            string data = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "BagAndChatScreens-" + System.Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(data);
            foreach (string file in System.IO.Directory.GetFiles(ServerTests.DataFolder("BagAndChatScreens")))
            {
                System.IO.File.Copy(file, System.IO.Path.Combine(data, System.IO.Path.GetFileName(file)));
            }
            try
            {
                WithServer(data, rows, test);
            }
            finally
            {
                System.IO.Directory.Delete(data, true);
            }
        }

        // The lobby against the stand-in server on that copy, its log-in reply given the server's
        // port as the chat server before the player logs in.
        static void WithServer(string data, System.Action<GameConfigData> rows, System.Action<LogicMain, LobbyStateHandler> test)
        {
            ServerTests.WithServer(server =>
            {
                string login = System.IO.Path.Combine(data, "User.login.json");
                System.IO.File.WriteAllText(login, System.IO.File.ReadAllText(login).Replace("\"info\": {", "\"info\": {\n    \"chat_server\": \"127.0.0.1:" + server.Port + "\","));
                LogicMain logic;
                LobbyStateHandler state = ShopAndSocialScreensTests.OpenLobby(server, out logic);
                // The log-in reply's main card is of general template 1, the chat speaker's of template 2.
                GameConfigData tables = ShopAndSocialScreensTests.EmptyConfig();
                tables.generals_template = (SerializeGeneralsTemplate)Resources.Load("Config/zh_CN/Generals");
                tables.appearanceLib = new RuntimeAppearanceLib(null);
                tables.package_template = (SerializePackageInfo)Resources.Load("Config/zh_CN/Package");
                tables.item_template = (SerializeItemTemplate)Resources.Load("Config/zh_CN/Item");
                rows(tables);
                ShopAndSocialScreensTests.ReadTables(logic.ModuleManager.GetModule<IGenerals>(), "mGeneralsConfig", tables);
                ShopAndSocialScreensTests.ReadTables(logic.ModuleManager.GetModule<IItem>(), "mConfig", tables);
                ShopAndSocialScreensTests.ReadTables(logic.ModuleManager.GetModule<IUser>(), "mConfig", tables);
                ShopAndSocialScreensTests.ReadTables(logic.ModuleManager.GetModule<IShop>(), "mConfig", tables);
                ShopAndSocialScreensTests.ReadTables(logic.ModuleManager.GetModule<IArena>(), "mConfig", tables);
                IUser user = logic.ModuleManager.GetModule<IUser>();
                user.SendLogInRequest();
                ServerTests.Pump(logic, () => user.mUserInfo.mMainGeneralsCard != null);
                ShopAndSocialScreensTests.AddHostSceneObjects();
                // A player past the beginner's guide.
                bool guide = GameLocalSetting.haveNewGuide;
                GameLocalSetting.haveNewGuide = false;
                try
                {
                    test(logic, state);
                }
                finally
                {
                    GameLocalSetting.haveNewGuide = guide;
                    ArtSharedDll.ResourceManagerHolder.Instance = null;
                }
            }, data);
        }
    }
}
