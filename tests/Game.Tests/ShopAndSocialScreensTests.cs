using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The shop and social screens, each loaded from its prefab under 002_message/Resources as its UILoaderXml
    // entry names it.
    public class ShopAndSocialScreensTests
    {
        public ShopAndSocialScreensTests()
        {
            EngineHost.Reset();
        }

        static T OpenView<T>(string url) where T : Component
        {
            GameObject go = Object.Instantiate(Resources.Load(url)) as GameObject;
            return go.GetComponent<T>();
        }

        // The rule window shows the title and the text it is given.
        [Fact]
        public void RuleWindowShowsTitleAndContent()
        {
            RuleWindow view = OpenView<RuleWindow>("UI/Prefab/RuleWindow");
            view.SetData("Rules", "Refresh once a day.");
            Assert.Equal("Rules", view.titleLabel.text);
            Assert.Equal("Refresh once a day.", view.contentLabel.text);
        }

        // The login button hands the typed account and password to the login handler.
        [Fact]
        public void LoginButtonHandsTypedAccountToHandler()
        {
            LoginWindow view = OpenView<LoginWindow>("UI/Prefab/LoginWindow");
            string account = null;
            string password = null;
            view.onLoginBtnClickHandler = (id, pwd) =>
            {
                account = id;
                password = pwd;
            };
            view.SetData("10001", "secret");
            UICamera.Notify(view.mLoginBtn.gameObject, "OnClick", null);
            Assert.Equal("10001", account);
            Assert.Equal("secret", password);
        }

        // A month card with days left offers renewal and shows the days; the total counts the
        // one-off gold and the daily gold over the card's days.
        [Fact]
        public void MonthCardDialogOffersRenewalWhileDaysRemain()
        {
            LanguageMgr.languageData = ScriptableObject.CreateInstance<LanguageData>();
            ChargeMonthCardDialogWnd view = OpenView<ChargeMonthCardDialogWnd>("UI/Prefab/ChargeMonthCardDialogWnd");
            view.SetData(25, 300, 100, 30, 12);
            Assert.True(view.renewBt.gameObject.activeSelf);
            Assert.False(view.confirmBt.gameObject.activeSelf);
            Assert.Contains(">12</font>", view.richTxtRemainDay.text);
            Assert.Contains(">3300</effect>", view.richTxtHint.text);
        }

        // A confirm box above every screen shows the warn-styled cancel button with the given texts.
        [Fact]
        public void TopmostConfirmBoxShowsWarnCancelButton()
        {
            LanguageMgr.languageData = ScriptableObject.CreateInstance<LanguageData>();
            ContainerConfirmBoxWindow view = OpenView<ContainerConfirmBoxWindow>("UI/Prefab/ContainerConfirmBoxWindow");
            view.SetData(string.Empty, "Connection lost", true, "Retry", "Log in", false, true, false);
            Assert.True(view.cancleBt.gameObject.activeSelf);
            Assert.False(view.useBt.gameObject.activeSelf);
            Assert.False(view.forceCloseBt.gameObject.activeSelf);
            Assert.Equal("Log in", view.cancleLabel.text);
            Assert.Equal(120, view.mainPanel.depth);
        }

        // A tip reports that it has finished once it has shown and faded out.
        [Fact]
        public void MessageTipReportsFinishAfterShowAndFade()
        {
            MessageTipWindow view = OpenView<MessageTipWindow>("UI/Prefab/MessageTipWindow");
            int finished = 0;
            view.onMessageTipShowFinishHandler = () => finished++;
            view.SetData("Saved");
            EngineHost.RunFrames((int)((view.unShowTime + view.alphaShowTime - 0.5f) / EngineHost.FrameDelta));
            Assert.Equal(0, finished);
            EngineHost.RunFrames((int)(1f / EngineHost.FrameDelta));
            Assert.Equal(1, finished);
            Assert.Equal("Saved", view.innerText.text);
        }
    

        // The lobby state registers the all-people-rewards controller; opened through its XML
        // loader, its top-up button sends the charge-info request through LogicMain's NetManager to
        // the stand-in server, whose answer reaches the charge module. (The controller's own answer
        // handler opens the charge screen through the state manager, which needs a loaded scene:
        // it is replaced here.)
        [Fact]
        public void AllPeopleRewardsTopUpSendsChargeInfoRequest()
        {
            ServerTests.WithServer(server =>
            {
                LogicMain logic;
                LobbyStateHandler state = OpenLobby(server, out logic);
                GameBaseController controller = state.controllerRegister.GetRegistController(GameViewTag.allPeopleRewards);
                controller.SetViewActive(true);
                AllPeopleRewardsWindow view = controller.GameView<AllPeopleRewardsWindow>();
                ICharge charge = logic.ModuleManager.GetModule<ICharge>();
                int answered = -1;
                Assert.NotNull(charge.mOnGetChargeInfoCb);
                charge.mOnGetChargeInfoCb = ret => answered = ret;

                UICamera.Notify(view.chargeBt.gameObject, "OnClick", null);
                ServerTests.Pump(() =>
                {
                    logic.Update();
                    return answered >= 0;
                });
                Assert.Equal(0, answered);
                Assert.Equal(300, (int)logic.ModuleManager.GetModule<IUser>().mUserInfo.mDiamond);
            });
        }

        // The lobby's mail button asks the server for a page of mails; once answered, the mail
        // screen lists the friend request, and agreeing to it asks the server, whose answer marks
        // the mail agreed.
        [Fact]
        public void MailFriendRequestIsAgreed()
        {
            WithLobby((logic, state) =>
            {
                LanguageMgr.languageData.mail_FriendAgressSucess = "Friend added";
                LobbyMainWindow lobby = OpenController(state, GameViewTag.lobbyMain).GameView<LobbyMainWindow>();
                GameBaseController mail = state.controllerRegister.GetRegistController(GameViewTag.mail);
                GameBaseController tip = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.messageTip);

                UICamera.Notify(lobby.itemMailBtn.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => mail.IsActive());
                MailItem item = mail.GameView<MailWindow>().GetComponentInChildren<MailItem>();
                Assert.True(item.agreeBtn.gameObject.activeSelf);
                UICamera.Notify(item.agreeBtn.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => tip.IsActive());

                Assert.Equal("Friend added", tip.GameView<MessageTipWindow>().innerText.text);
                Assert.False(item.agreeBtn.gameObject.activeSelf);
                Assert.Equal("yitongyi", item.stateSprite.spriteName);
            });
        }

        // A friend's message in the mail list is answered through the leave-message box; the
        // reply goes to the server, and once answered the mail screen tips that it was sent.
        [Fact]
        public void MailMessageIsAnswered()
        {
            WithLobby((logic, state) =>
            {
                LanguageMgr.languageData.mail_sendMessageSuccess = "Reply sent";
                LobbyMainWindow lobby = OpenController(state, GameViewTag.lobbyMain).GameView<LobbyMainWindow>();
                GameBaseController mail = state.controllerRegister.GetRegistController(GameViewTag.mail);
                GameBaseController leave = state.controllerRegister.GetRegistController(GameViewTag.leaveMessage);
                GameBaseController tip = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.messageTip);
                UICamera.Notify(lobby.itemMailBtn.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => mail.IsActive());

                MailItem message = System.Array.Find(mail.GameView<MailWindow>().GetComponentsInChildren<MailItem>(), m => m.replyBtn.gameObject.activeSelf);
                Assert.Equal("see you", message.infoLabel.text);
                UICamera.Notify(message.replyBtn.gameObject, "OnClick", null);
                Assert.True(leave.IsActive());
                LeaveMessageWindow box = leave.GameView<LeaveMessageWindow>();
                box.contentInput.value = "thanks";
                UICamera.Notify(box.sendBtn.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => tip.IsActive());

                Assert.False(leave.IsActive());
                Assert.Equal("Reply sent", tip.GameView<MessageTipWindow>().innerText.text);
            });
        }

        // A friend's answer to a message shows in the mail list with its text and no buttons.
        [Fact]
        public void MailMessageAnswerShowsItsText()
        {
            WithLobby((logic, state) =>
            {
                LobbyMainWindow lobby = OpenController(state, GameViewTag.lobbyMain).GameView<LobbyMainWindow>();
                GameBaseController mail = state.controllerRegister.GetRegistController(GameViewTag.mail);
                UICamera.Notify(lobby.itemMailBtn.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => mail.IsActive());

                MailItem answer = System.Array.Find(mail.GameView<MailWindow>().GetComponentsInChildren<MailItem>(), m => m.infoLabel.text == "glad to hear");
                Assert.NotNull(answer);
                Assert.False(answer.replyBtn.gameObject.activeSelf);
                Assert.False(answer.checkBtn.gameObject.activeSelf);
            });
        }

        // The lobby's friend button asks the server for the friend list; once answered, the
        // friend screen opens on it. A name search asks the server, whose player shows in the
        // search box, and inviting them asks the server, whose answer shows the invite tip.
        [Fact]
        public void FriendFoundByNameIsInvited()
        {
            WithLobby((logic, state) =>
            {
                LanguageMgr.languageData.friend_InviteSuccess = "Invite sent";
                LobbyMainWindow lobby = OpenController(state, GameViewTag.lobbyMain).GameView<LobbyMainWindow>();
                GameBaseController friend = state.controllerRegister.GetRegistController(GameViewTag.friend);
                GameBaseController search = state.controllerRegister.GetRegistController(GameViewTag.friendSearchPlayer);
                GameBaseController tip = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.messageTip);

                UICamera.Notify(lobby.itemFriendBtn.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => friend.IsActive());
                FriendWindow view = friend.GameView<FriendWindow>();
                Assert.Equal("1/50", view.friendCountLabel.text);
                view.nameInput.value = "Seeker";
                UICamera.Notify(view.searchBtn.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => search.IsActive());
                ContainerConfirmBoxWindow box = search.GameView<ContainerConfirmBoxWindow>();
                Assert.Contains("Seeker", box.innerTitleLabel.text);
                UICamera.Notify(box.confirmBt.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => tip.IsActive());

                Assert.False(search.IsActive());
                Assert.Equal("Invite sent", tip.GameView<MessageTipWindow>().innerText.text);
            });
        }

        // A friend's menu deletes the friend after a confirm; the server's answer takes the friend
        // off the list the friend screen shows.
        [Fact]
        public void FriendIsDeletedFromTheMenu()
        {
            WithLobby((logic, state) =>
            {
                LobbyMainWindow lobby = OpenController(state, GameViewTag.lobbyMain).GameView<LobbyMainWindow>();
                GameBaseController friend = state.controllerRegister.GetRegistController(GameViewTag.friend);
                GameBaseController menu = state.controllerRegister.GetRegistController(GameViewTag.friendMenu);
                GameBaseController confirm = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.containerConfirmBox);
                UICamera.Notify(lobby.itemFriendBtn.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => friend.IsActive());
                FriendWindow view = friend.GameView<FriendWindow>();

                UICamera.Notify(view.GetComponentInChildren<FriendItem>().menuBtn.gameObject, "OnClick", null);
                Assert.True(menu.IsActive());
                UICamera.Notify(menu.GameView<ContainerConfirmBoxWindow>().confirmBt.gameObject, "OnClick", null);
                Assert.True(confirm.IsActive());
                UICamera.Notify(confirm.GameView<ContainerConfirmBoxWindow>().confirmBt.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => !menu.IsActive());

                Assert.Equal("0/50", view.friendCountLabel.text);
                Assert.True(view.emptyTipGo.activeSelf);
            });
        }

        // The lobby's chat button opens the chat screen; a typed line is sent to the server and,
        // once answered, shows in the world channel's list as the player's own.
        [Fact]
        public void ChatLineIsSentAndListed()
        {
            WithLobby((logic, state) =>
            {
                LobbyMainWindow lobby = OpenController(state, GameViewTag.lobbyMain).GameView<LobbyMainWindow>();
                GameBaseController chat = state.controllerRegister.GetRegistController(GameViewTag.chat);
                IChat chatModule = logic.ModuleManager.GetModule<IChat>();
                int answered = -1;

                UICamera.Notify(lobby.chatBtn.gameObject, "OnClick", null);
                Assert.True(chat.IsActive());
                ChatWindow view = chat.GameView<ChatWindow>();
                OnSendChatCb shown = chatModule.mOnSendChatCb;
                chatModule.mOnSendChatCb = (ret, channel, msg) =>
                {
                    answered = ret;
                    shown(ret, channel, msg);
                };
                view.uiInputMessage.value = "hi all";
                UICamera.Notify(view.btSend.gameObject, "OnClick", null);
                Assert.Equal(string.Empty, view.uiInputMessage.value);
                ServerTests.Pump(logic, () => answered >= 0);

                Assert.Equal(0, answered);
                UIChatMessageItemContent line = view.GetComponentInChildren<UIChatMessageItem>().itemContenRight;
                Assert.Equal("hi all", line.labelContent.text);
            });
        }

        // The lobby's VIP head button opens the VIP screen; its box button asks the server for
        // the VIP boxes bought, and once answered the VIP box shop takes its place, showing the
        // box the server reports bought as such.
        [Fact]
        public void VipBoxButtonOpensVipBoxShop()
        {
            WithLobby((logic, state) =>
            {
                LanguageMgr.languageData.VipBox_haveBuy = "Already bought";
                LobbyMainWindow lobby = OpenController(state, GameViewTag.lobbyMain).GameView<LobbyMainWindow>();
                GameBaseController vip = state.controllerRegister.GetRegistController(GameViewTag.vip);
                GameBaseController vipBox = state.controllerRegister.GetRegistController(GameViewTag.vipBox);
                GameBaseController tip = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.messageTip);

                UICamera.Notify(lobby.vipHeadBtn.gameObject, "OnClick", null);
                Assert.True(vip.IsActive());
                UICamera.Notify(vip.GameView<VipWindow>().vipBoxBtn.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => vipBox.IsActive());
                Assert.False(vip.IsActive());
                VipBoxItem item = System.Array.Find(vipBox.GameView<PropShopVipBoxWindow>().GetComponentsInChildren<VipBoxItem>(), i => i.nameLabel.text == "VIP1礼包");
                UICamera.Notify(item.gameObject, "OnClick", null);
                Assert.Equal("Already bought", tip.GameView<MessageTipWindow>().innerText.text);
            });
        }

        // A VIP box not yet bought (the game's VIP 0 box, 60 gold) opens the box purchase; buying it
        // asks the server, and once answered the box shop shows it bought and the diamonds the
        // server leaves.
        [Fact]
        public void VipBoxIsBought()
        {
            WithLobby((logic, state) =>
            {
                LanguageMgr.languageData.VipBox_haveBuy = "Already bought";
                OpenController(state, GameViewTag.lobbyMain);
                GameBaseController vipBox = OpenController(state, GameViewTag.vipBox);
                GameBaseController buy = state.controllerRegister.GetRegistController(GameViewTag.vipBoxBuy);
                GameBaseController tip = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.messageTip);

                System.Func<GameObject> vip0Box = () => System.Array.Find(vipBox.GameView<PropShopVipBoxWindow>().GetComponentsInChildren<VipBoxItem>(), i => i.nameLabel.text == "VIP0礼包").gameObject;
                UICamera.Notify(vip0Box(), "OnClick", null);
                Assert.True(buy.IsActive());
                UICamera.Notify(buy.GameView<VipBoxBuyWindow>().buyBtn.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => !buy.IsActive());

                Assert.Equal(40, (int)logic.ModuleManager.GetModule<IUser>().mUserInfo.mDiamond);
                UICamera.Notify(vip0Box(), "OnClick", null);
                Assert.Equal("Already bought", tip.GameView<MessageTipWindow>().innerText.text);
            });
        }

        // The lobby's head opens the player's info; its settings button asks the server whether
        // gift codes are open, and once answered the settings screen opens showing the code row.
        [Fact]
        public void SettingsShowGiftCodeRowTheServerOpens()
        {
            WithLobby((logic, state) =>
            {
                LobbyMainWindow lobby = OpenController(state, GameViewTag.lobbyMain).GameView<LobbyMainWindow>();
                GameBaseController info = state.controllerRegister.GetRegistController(GameViewTag.lobbyUserInfo);
                GameBaseController setting = state.controllerRegister.GetRegistController(GameViewTag.gameSetting);

                UICamera.Notify(lobby.headCollider.gameObject, "OnClick", null);
                Assert.True(info.IsActive());
                UICamera.Notify(info.GameView<LobbyUserInfoWindow>().settingBt.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => setting.IsActive());
                GameSettingItem[] rows = setting.GameView<GameSettingWindow>().GetComponentsInChildren<GameSettingItem>(true);
                Assert.Equal(6, rows.Length);
                Assert.True(rows[4].gameObject.activeSelf);
            });
        }

        // The lobby menu's bag button opens the item bag on the held stack; using it asks the
        // server, and once answered the bag shows the count the server reports.
        [Fact]
        public void PropBagUseShowsTheServersCount()
        {
            WithLobby((logic, state) =>
            {
                OpenController(state, GameViewTag.lobbyMain);
                LobbyMenuUI menu = state.controllerRegister.GetRegistController(GameViewTag.lobbyMenu).GameView<LobbyMenuUI>();
                GameBaseController bag = state.controllerRegister.GetRegistController(GameViewTag.propItemBag);
                GameBaseController use = state.controllerRegister.GetRegistController(GameViewTag.propUseConfirm);

                UICamera.Notify(menu.propItemBagBt.gameObject, "OnClick", null);
                Assert.True(bag.IsActive());
                PropItemInfoWinodw info = bag.GameView<PropItemBagWindow>().mPropItemInfoWindow;
                Assert.Equal("3", info.mPropItemNumberLable.text);
                UICamera.Notify(info.applyButton.gameObject, "OnClick", null);
                Assert.True(use.IsActive());
                UICamera.Notify(use.GameView<PropUseConfirmWindow>().useBt.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => !use.IsActive());

                Assert.Equal("2", info.mPropItemNumberLable.text);
                Assert.Equal(5100, (int)logic.ModuleManager.GetModule<IUser>().mUserInfo.mMoney);
            });
        }

        // A box of rewards to choose from opens the gift box from the item bag; the chosen reward
        // is asked of the server, and once answered the box is gone from the bag.
        [Fact]
        public void GiftBoxRewardIsChosen()
        {
            WithLobby((logic, state) =>
            {
                LanguageMgr.languageData.propItem_recieve_sucess = "Received";
                OpenController(state, GameViewTag.lobbyMain);
                LobbyMenuUI menu = state.controllerRegister.GetRegistController(GameViewTag.lobbyMenu).GameView<LobbyMenuUI>();
                GameBaseController bag = state.controllerRegister.GetRegistController(GameViewTag.propItemBag);
                GameBaseController gift = state.controllerRegister.GetRegistController(GameViewTag.propGiftBox);
                GameBaseController tip = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.messageTip);
                UICamera.Notify(menu.propItemBagBt.gameObject, "OnClick", null);
                PropItemBagWindow view = bag.GameView<PropItemBagWindow>();
                Assert.Equal("3/100", view.numLabel.text);
                PropBagItem boxItem = System.Array.Find(view.GetComponentsInChildren<PropBagItem>(), i => i.card.mItemType == ItemType.IT_SelectRewardBox);
                UICamera.Notify(boxItem.baseTallPool.GetComponentInChildren<GeneralBaseTallCardItem>().gameObject, "OnClick", null);

                UICamera.Notify(view.mPropItemInfoWindow.applyButton.gameObject, "OnClick", null);
                Assert.True(gift.IsActive());
                PropGiftBoxWindow box = gift.GameView<PropGiftBoxWindow>();
                UICamera.Notify(box.GetComponentInChildren<PropGiftBoxItem>().gameObject, "OnClick", null);
                Assert.True(box.confirmBt.isEnabled);
                UICamera.Notify(box.confirmBt.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => tip.IsActive());

                Assert.False(gift.IsActive());
                Assert.Equal("Received", tip.GameView<MessageTipWindow>().innerText.text);
                Assert.Equal("2/100", view.numLabel.text);
            });
        }

        // The honor shop lists the arena goods against the player's honor; buying one through the
        // purchase box asks the server, and once answered the shop shows the honor it leaves and
        // the good's total limit less the one bought; one dearer than the honor left is refused.
        [Fact]
        public void HonorShopPurchaseShowsTheHonorLeft()
        {
            WithLobby((logic, state) =>
            {
                LanguageMgr.languageData.text_changeSuccess = "Exchanged";
                OpenController(state, GameViewTag.lobbyMain);
                GameBaseController shop = OpenController(state, GameViewTag.honorShop);
                GameBaseController buy = state.controllerRegister.GetRegistController(GameViewTag.propBuyConfirm);
                GameBaseController tip = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.messageTip);
                HonorShopWindow view = shop.GameView<HonorShopWindow>();
                Assert.Equal("100", view.honerResItem.resValueLabel.text);
                Assert.Equal("（最多10）", view.GetComponentInChildren<GeneralShopItem>().descLabel2.text);

                UICamera.Notify(view.GetComponentInChildren<GeneralShopItem>().gameObject, "OnClick", null);
                Assert.True(buy.IsActive());
                UICamera.Notify(buy.GameView<PropBuyConfirmWindow>().buyBt.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => tip.IsActive());

                Assert.Equal("Exchanged", tip.GameView<MessageTipWindow>().innerText.text);
                Assert.Equal("80", view.honerResItem.resValueLabel.text);
                Assert.Equal("（最多9）", view.GetComponentInChildren<GeneralShopItem>().descLabel2.text);

                // The wash stone costs 500 honour: the purchase box offers no buy.
                UICamera.Notify(System.Array.Find(view.GetComponentsInChildren<GeneralShopItem>(), g => g.nameLabel.text == "洗练石").gameObject, "OnClick", null);
                Assert.True(buy.IsActive());
                Assert.Equal("500", buy.GameView<PropBuyConfirmWindow>().priceResItem.resValueLabel.text);
                Assert.False(buy.GameView<PropBuyConfirmWindow>().buyBt.isEnabled);
            });
        }

        // The item bag's sale button opens the sale screen; a chosen stack is sold to the server,
        // and once answered the silver it reports is the player's and the sold stack is gone.
        [Fact]
        public void PropStackIsSold()
        {
            WithLobby((logic, state) =>
            {
                OpenController(state, GameViewTag.lobbyMain);
                LobbyMenuUI menu = state.controllerRegister.GetRegistController(GameViewTag.lobbyMenu).GameView<LobbyMenuUI>();
                GameBaseController bag = state.controllerRegister.GetRegistController(GameViewTag.propItemBag);
                GameBaseController sale = state.controllerRegister.GetRegistController(GameViewTag.salePropItem);
                GameBaseController tip = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.messageTip);
                UICamera.Notify(menu.propItemBagBt.gameObject, "OnClick", null);
                UICamera.Notify(bag.GameView<PropItemBagWindow>().saleBt.gameObject, "OnClick", null);
                Assert.True(sale.IsActive());
                SalePropItemWindow view = sale.GameView<SalePropItemWindow>();

                UICamera.Notify(view.GetComponentInChildren<GeneralBaseTallCardItem>().gameObject, "OnClick", null);
                UICamera.Notify(view.confirmBt.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => tip.IsActive());

                Assert.Equal(5300, (int)logic.ModuleManager.GetModule<IUser>().mUserInfo.mMoney);
                Assert.Null(view.GetComponentInChildren<SalePropBagItem>());
            });
        }

        // The town's mystery shop asks the server for its goods; once answered the shop opens on
        // them, and buying one through the purchase box asks the server, whose answer sets the
        // silver left.
        [Fact]
        public void MysteryShopGoodsAreBought()
        {
            WithLobby((logic, state) =>
            {
                LanguageMgr.languageData.VipBoxBuy_BuySuccess = "Bought";
                LobbyMainController lobby = (LobbyMainController)OpenController(state, GameViewTag.lobbyMain);
                GameBaseController shop = state.controllerRegister.GetRegistController(GameViewTag.mysteryShop);
                GameBaseController buy = state.controllerRegister.GetRegistController(GameViewTag.propBuyConfirm);
                GameBaseController tip = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.messageTip);

                // What the mystery shop building in the town calls.
                lobby.OnOpenMysteryShopHandler();
                ServerTests.Pump(logic, () => shop.IsActive());
                UICamera.Notify(shop.GameView<MysteryShopWindow>().GetComponentInChildren<GeneralShopItem>().gameObject, "OnClick", null);
                Assert.True(buy.IsActive());
                UICamera.Notify(buy.GameView<PropBuyConfirmWindow>().buyBt.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => tip.IsActive());

                Assert.Equal("Bought", tip.GameView<MessageTipWindow>().innerText.text);
                Assert.Equal(4800, (int)logic.ModuleManager.GetModule<IUser>().mUserInfo.mMoney);
            });
        }

        // The month card page's buy button asks the server for the charge info; once answered
        // the charge screen opens.
        [Fact]
        public void MonthCardBuyOpensCharge()
        {
            WithLobby((logic, state) =>
            {
                GameBaseController card = OpenController(state, GameViewTag.seasonCard);
                GameBaseController charge = state.controllerRegister.GetRegistController(GameViewTag.charge);

                UICamera.Notify(card.GameView<SeasonCardWindow>().btBuyMonthCard.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => charge.IsActive());

                Assert.Equal(300, (int)logic.ModuleManager.GetModule<IUser>().mUserInfo.mDiamond);
            });
        }

        // The drop reward screen, as the tower and the pet nest open it, lists the rewards under
        // the boss-reward title with the caller's tip, and its close button closes it and calls
        // the caller back once.
        [Fact]
        public void DropRewardListsRewardsAndClosesOnce()
        {
            WithLobby((logic, state) =>
            {
                LanguageMgr.languageData.boss_reward = "Rewards";
                DropRewardController drop = (DropRewardController)state.controllerRegister.GetRegistController(GameViewTag.dropReward);
                ResourceRewardInfo silver = new ResourceRewardInfo();
                silver.mResourceType = ResourceType.RT_Silver;
                silver.mCount = 100;
                int closed = 0;
                drop.TopTip = "Mood x2";
                drop.rewardList = new System.Collections.Generic.List<GameSmallHeadItemVO> { GameSmallHeadItemVOUtil.CreatSmallHeadItemVO(silver, 100) };
                drop.onCloseHandler = () => closed++;
                drop.SetViewActive(true);
                DropRewardWindow view = drop.GameView<DropRewardWindow>();

                Assert.Equal("Rewards", view.titleLabel.text);
                Assert.Single(view.GetComponentsInChildren<GameSmallHeadItem>());
                Assert.Equal("Mood x2", view.tipLabel.text);
                UICamera.Notify(view.mCloseBtn.gameObject, "OnClick", null);
                Assert.False(drop.IsActive());
                Assert.Equal(1, closed);
            });
        }

        // The lobby menu's silver button asks the server for the item shop's purchase counts;
        // once answered the single-item purchase opens on the silver bag, and buying one asks the
        // server, whose answer sets the diamonds left and shows the purchase tip.
        [Fact]
        public void SilverBagPurchaseTakesTheServersDiamonds()
        {
            WithLobby((logic, state) =>
            {
                OpenController(state, GameViewTag.lobbyMain);
                LobbyMenuUI menu = state.controllerRegister.GetRegistController(GameViewTag.lobbyMenu).GameView<LobbyMenuUI>();
                GameBaseController buy = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.buySingleItem);
                GameBaseController tip = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.messageTip);

                UICamera.Notify(menu.moneyMenuResItem.addbt.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => buy.IsActive());
                BuyItemConfirmBoxWindow view = buy.GameView<BuyItemConfirmBoxWindow>();
                Assert.True(view.useBt.isEnabled);
                UICamera.Notify(view.confirmBt.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => tip.IsActive());

                Assert.Equal("招财符+1", tip.GameView<MessageTipWindow>().innerText.text);
                Assert.Equal(250, (int)logic.ModuleManager.GetModule<IUser>().mUserInfo.mDiamond);
            });
        }

        // The player's info offers a new name for a rename card; the name goes to the server,
        // and once answered the info screen shows it.
        [Fact]
        public void PlayerIsRenamed()
        {
            WithLobby((logic, state) =>
            {
                LobbyMainWindow lobby = OpenController(state, GameViewTag.lobbyMain).GameView<LobbyMainWindow>();
                GameBaseController info = state.controllerRegister.GetRegistController(GameViewTag.lobbyUserInfo);
                GameBaseController rename = state.controllerRegister.GetRegistController(GameViewTag.changeName);
                UICamera.Notify(lobby.headCollider.gameObject, "OnClick", null);
                LobbyUserInfoWindow view = info.GameView<LobbyUserInfoWindow>();
                Assert.Equal("Hero", view.nameLabel.text);

                UICamera.Notify(view.reChangeBt.gameObject, "OnClick", null);
                Assert.True(rename.IsActive());
                ChangeNameWindow box = rename.GameView<ChangeNameWindow>();
                box.nameInput.value = "Sage";
                UICamera.Notify(box.confirmButton.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => !rename.IsActive());

                Assert.Equal("Sage", view.nameLabel.text);
            });
        }

        // The settings screen's gift-code row takes a code to the server; once answered the code
        // box closes, the reward screen opens and the silver is the player's.
        [Fact]
        public void GiftCodeIsExchanged()
        {
            WithLobby((logic, state) =>
            {
                LobbyMainWindow lobby = OpenController(state, GameViewTag.lobbyMain).GameView<LobbyMainWindow>();
                GameBaseController info = state.controllerRegister.GetRegistController(GameViewTag.lobbyUserInfo);
                GameBaseController setting = state.controllerRegister.GetRegistController(GameViewTag.gameSetting);
                GameBaseController code = state.controllerRegister.GetRegistController(GameViewTag.activateAccount);
                GameBaseController reward = state.controllerRegister.GetRegistController(GameViewTag.treasureReward);
                UICamera.Notify(lobby.headCollider.gameObject, "OnClick", null);
                UICamera.Notify(info.GameView<LobbyUserInfoWindow>().settingBt.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => setting.IsActive());

                GameSettingItem codeRow = setting.GameView<GameSettingWindow>().GetComponentsInChildren<GameSettingItem>()[4];
                UICamera.Notify(codeRow.button.gameObject, "OnClick", null);
                Assert.True(code.IsActive());
                LoginActivateAccountWindow box = code.GameView<LoginActivateAccountWindow>();
                box.activateNumInput.value = "GIFT2024";
                UICamera.Notify(box.activateBtn.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => !code.IsActive());

                Assert.True(reward.IsActive());
                Assert.Equal(5500, (int)logic.ModuleManager.GetModule<IUser>().mUserInfo.mMoney);
            });
        }

        // The settings screen's announcement row asks the server for the notices; once answered
        // the announcement screen shows the first.
        [Fact]
        public void AnnouncementFromSettingsShowsTheServersNotice()
        {
            WithLobby((logic, state) =>
            {
                LobbyMainWindow lobby = OpenController(state, GameViewTag.lobbyMain).GameView<LobbyMainWindow>();
                GameBaseController info = state.controllerRegister.GetRegistController(GameViewTag.lobbyUserInfo);
                GameBaseController setting = state.controllerRegister.GetRegistController(GameViewTag.gameSetting);
                GameBaseController notice = state.controllerRegister.GetRegistController(GameViewTag.gameAnnouncement);
                UICamera.Notify(lobby.headCollider.gameObject, "OnClick", null);
                UICamera.Notify(info.GameView<LobbyUserInfoWindow>().settingBt.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => setting.IsActive());

                GameSettingItem announcement = setting.GameView<GameSettingWindow>().GetComponentsInChildren<GameSettingItem>()[3];
                UICamera.Notify(announcement.button.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => notice.IsActive());

                Assert.Equal("Server maintenance at noon", notice.GameView<AnnouncementWindow>().contentLabel.text);
            });
        }

        // The lobby menu's diamond button asks the server for the charge info and, once answered,
        // opens the charge screen. A pack there goes to the platform SDK stand-in, which answers
        // unpaid: the screen tells the purchase failed, unlocks, and no diamonds are granted.
        [Fact]
        public void ChargePackPurchaseIsNotGranted()
        {
            WithLobby((logic, state) =>
            {
                PlatformSdk.Sdk.Register();
                try
                {
                    new GameObject("PluginMgr").AddComponent<PluginMgr>();
                    LanguageMgr.languageData.charge_fail = "Purchase failed";
                    IUser user = logic.ModuleManager.GetModule<IUser>();
                    OpenController(state, GameViewTag.lobbyMain);
                    LobbyMenuUI menu = state.controllerRegister.GetRegistController(GameViewTag.lobbyMenu).GameView<LobbyMenuUI>();
                    GameBaseController charge = state.controllerRegister.GetRegistController(GameViewTag.charge);
                    UICamera.Notify(menu.rashMenuResItem.addbt.gameObject, "OnClick", null);
                    ServerTests.Pump(logic, () => charge.IsActive());
                    int diamonds = (int)user.mUserInfo.mDiamond;
                    GameBaseController tip = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.messageTip);
                    GameBaseController busy = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.gameBusy);

                    ChargeItem item = charge.GameView<ChargeWindow>().GetComponentInChildren<ChargeItem>();
                    UICamera.Notify(item.itemClickListener.gameObject, "OnClick", null);
                    Assert.True(busy.IsActive());
                    ServerTests.Pump(logic, () => tip.IsActive());

                    Assert.Equal("Purchase failed", tip.GameView<MessageTipWindow>().innerText.text);
                    Assert.False(busy.IsActive());
                    Assert.Equal(diamonds, (int)user.mUserInfo.mDiamond);
                }
                finally
                {
                    AndroidJavaBridge.Handler = null;
                }
            });
        }

        // The lobby (OpenLobby) against the stand-in server with the ShopAndSocialScreens data folder, the
        // player logged in.
        static void WithLobby(System.Action<LogicMain, LobbyStateHandler> test)
        {
            WithLobby(tables => { }, test);
        }

        // The same, the general, item, package and shop tables read anew: the game's generals,
        // package, item, shop and honour shop tables, and the tables the test loads.
        static void WithLobby(System.Action<GameConfigData> rows, System.Action<LogicMain, LobbyStateHandler> test)
        {
            ServerTests.WithServer(server =>
            {
                LogicMain logic;
                LobbyStateHandler state = OpenLobby(server, out logic);
                // The log-in reply's main card is of general template 1, the friends' of template 2.
                GameConfigData tables = EmptyConfig();
                tables.generals_template = (SerializeGeneralsTemplate)Resources.Load("Config/zh_CN/Generals");
                tables.appearanceLib = new RuntimeAppearanceLib(null);
                tables.package_template = (SerializePackageInfo)Resources.Load("Config/zh_CN/Package");
                tables.item_template = (SerializeItemTemplate)Resources.Load("Config/zh_CN/Item");
                tables.shop_template = (SerializeShopTemplate)Resources.Load("Config/zh_CN/Shop");
                tables.arena_shop_template = (SerializeArenaShopTemplate)Resources.Load("Config/zh_CN/ArenaShop");
                rows(tables);
                ReadTables(logic.ModuleManager.GetModule<IGenerals>(), "mGeneralsConfig", tables);
                ReadTables(logic.ModuleManager.GetModule<IItem>(), "mConfig", tables);
                ReadTables(logic.ModuleManager.GetModule<IUser>(), "mConfig", tables);
                ReadTables(logic.ModuleManager.GetModule<IShop>(), "mConfig", tables);
                IUser user = logic.ModuleManager.GetModule<IUser>();
                user.SendLogInRequest();
                ServerTests.Pump(logic, () => user.mUserInfo.mMainGeneralsCard != null);
                AddHostSceneObjects();
                // A player past the beginner's guide (the stand-in server keeps no guide step); an
                // open charge screen keeps its purchase callback on PluginMgr.
                bool guide = GameLocalSetting.haveNewGuide;
                PluginMgr.PluginCallback purchaseCb = PluginMgr.purchaseCb;
                GameLocalSetting.haveNewGuide = false;
                try
                {
                    test(logic, state);
                }
                finally
                {
                    GameLocalSetting.haveNewGuide = guide;
                    PluginMgr.purchaseCb = purchaseCb;
                    ArtSharedDll.ResourceManagerHolder.Instance = null;
                }
            }, ServerTests.DataFolder("ShopAndSocialScreens"));
        }

        // What the host's scene builders make: the lobby's NGUI root and main camera, the UI lock and
        // the mask panel; and the effect pool GameApp.Awake sets after the sound manager the bare
        // GameApp lacks.
        internal static void AddHostSceneObjects()
        {
            GameApp.Inst.CurrSceneMgr.loaderRegistHandler.gameObject.AddComponent<UIRoot>();
            GameObject camera = new GameObject("Main Camera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            GameApp.Inst.UILockMgr = new GameObject("UILock").AddComponent<UILock>();
            GameObject mask = new GameObject("MaskPanel");
            mask.AddComponent<UIPanel>();
            GameObject cover = new GameObject("Mask");
            cover.transform.parent = mask.transform;
            cover.AddComponent<UISprite>();
            GameApp.Inst.maskPanel = mask.AddComponent<UIGameMaskPanel>();
            mask.SetActive(false);
            ArtSharedDll.ResourceManagerHolder.Instance = new ArtSharedDll.SkillSystemResourcePool(new ClientSkillSystemResoucesLoader(), ArtSharedDll.SkillSystemResourcePool.EStratigy.LessMemory);
        }

        // The module's config object reads the tables again (OpenLobby starts the modules on
        // empty ones).
        internal static void ReadTables(object module, string field, GameConfigData tables)
        {
            object config = module.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(module);
            config.GetType().GetMethod("Init").Invoke(config, new object[] { tables });
        }

        internal static GameBaseController OpenController(GameStateHandlerBase state, GameViewTag tag)
        {
            GameBaseController controller = state.controllerRegister.GetRegistController(tag);
            controller.SetViewActive(true);
            return controller;
        }
        // A GameApp whose LogicMain talks to the given stand-in server as player 42, the lobby
        // scene's and the global loaders made from UI/UILoaderXml, the global controllers, and the lobby state,
        // its controllers registered, as the current state (its scene taken as loaded).
        internal static LobbyStateHandler OpenLobby(GameServer.Server server, out LogicMain logic)
        {
            LanguageMgr.languageData = ScriptableObject.CreateInstance<LanguageData>();
            // The server's clock is this one until a log-in says otherwise (another test's may linger).
            TimeUtil.SetServerTime(TimeUtil.GetNowUnixTicks());
            GameApp app = UiFrameworkTests.AwakeGameApp();
            if (app.gameVersion == null)
            {
                app.gameVersion = new GameVersion();
            }
            logic = new LogicMain();
            logic.InitModules(EmptyConfig());
            logic.SetAccountId(42);
            logic.Start();
            logic.ModuleManager.NetMgr.SetServerURL("http://127.0.0.1:" + server.Port);
            typeof(GameApp).GetField("_Logic", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(app, logic);

            GameObject scene = new GameObject("LobbySceneManager");
            SceneManagerBase sceneMgr = scene.AddComponent<SceneManagerBase>();
            GameObject root = new GameObject("UIRoot");
            root.transform.parent = scene.transform;
            sceneMgr.loaderRegistHandler = root.AddComponent<UILoaderRegistHandler>();
            sceneMgr.loaderRegistHandler.sceneTag = UILoaderRegistHandler.SceneTag.Lobby;
            app.CurrSceneMgr = sceneMgr;
            sceneMgr.RegistViewUI();
            GameObject global = new GameObject("GlobalUIRoot");
            app.globalloaderRegistHandler = global.AddComponent<UILoaderRegistHandler>();
            app.globalloaderRegistHandler.sceneTag = UILoaderRegistHandler.SceneTag.Global;
            app.globalloaderRegistHandler.RegistViewUI();
            app.InitGlobalUIController();
            LobbyStateHandler state = new LobbyStateHandler();
            state.Init();
            app.StateMgr = app.gameObject.AddComponent<GameStateManager>();
            FieldInfo stack = typeof(GameStateManager).GetField("_stateStack", BindingFlags.NonPublic | BindingFlags.Instance);
            ((System.Collections.Generic.Stack<GameStateHandlerBase>)stack.GetValue(app.StateMgr)).Push(state);
            return state;
        }

        // Every table present and empty (the XML ones a root with one unread child), with the game's
        // VIP rows (the user module's caps, the VIP boxes and daily rewards) and gold packs, an arena
        // reward for the unranked, and a zero row for every constant.
        internal static GameConfigData EmptyConfig()
        {
            GameConfigData config = new GameConfigData();
            foreach (FieldInfo f in typeof(GameConfigData).GetFields())
            {
                if (typeof(ScriptableObject).IsAssignableFrom(f.FieldType))
                {
                    f.SetValue(config, System.Activator.CreateInstance(f.FieldType));
                }
                else if (f.FieldType == typeof(string))
                {
                    f.SetValue(config, "<config><none /></config>");
                }
            }
            config.vip_exp = (SerializeVipInfo)Resources.Load("Config/zh_CN/VipExp");
            config.vip_reward = (SerializeVipTemplate)Resources.Load("Config/zh_CN/Vip");
            config.charge = (SerializeChargeTemplate)Resources.Load("Config/zh_CN/Charge");
            config.arena_rank_template.mRewards.Add(new ArenaRankReward());
            foreach (ConstType key in System.Enum.GetValues(typeof(ConstType)))
            {
                if (!config.const_template.mConsts.Exists(c => c.mKey == key))
                {
                    ConstConfig row = new ConstConfig();
                    row.mKey = key;
                    config.const_template.mConsts.Add(row);
                }
            }
            return config;
        }
    }
}
