using System;
using System.Collections.Generic;
using Spark.Common;
using UnityEngine;
using Xunit;
using static Game.Tests.GuildAndWelfareScreensTests;

namespace Game.Tests
{
    // The guild screens' actions not driven elsewhere: each screen opened as its caller opens it
    // in the lobby, its button clicked, its request answered by the stand-in server from
    // GuildActions/data, and what the screen shows from the reply.
    public class GuildActionsTests
    {
        public GuildActionsTests()
        {
            EngineHost.Reset();
        }

        // The lobby on the stand-in server with this class's replies (GuildActions/data).
        static void InLobby(Action<LobbyStateHandler, LogicMain> test)
        {
            InLobby(null, test);
        }

        static void InLobby(Action<GameConfigData> rows, Action<LobbyStateHandler, LogicMain> test)
        {
            GuildAndWelfareScreensTests.InLobby("GuildActions", rows, test);
        }

        static T Module<T>(LogicMain logic) where T : class
        {
            return logic.ModuleManager.GetModule<T>();
        }

        // The leader taps the guild's announcement, types a new one in the editor and confirms:
        // the main screen shows the notice the server keeps.
        [Fact]
        public void GuildNoticeEditShowsNewNotice()
        {
            InLobby((state, logic) =>
            {
                LanguageMgr.languageData.faction_operSucc = "Done";
                GameBaseController main = OpenGuildMain(state, logic);
                FactionMainWindow view = main.GameView<FactionMainWindow>();
                GameBaseController editor = state.controllerRegister.GetRegistController(GameViewTag.factionInfoEditor);
                GameBaseController tip = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.messageTip);

                UICamera.Notify(view.enounceCollider.gameObject, "OnClick", null);
                Assert.True(editor.IsActive());
                FactionInfoEditorWindow edit = editor.GameView<FactionInfoEditorWindow>();
                edit.enounceInput.value = "Train at dawn";
                Click(edit.btnConfirm);
                ServerTests.Pump(logic, () => tip.IsActive());
                Assert.Equal("Done", tip.GameView<MessageTipWindow>().innerText.text);
                Assert.Contains("Train at dawn", view.factionEnounceContent.text);
            });
        }

        // The main screen's event log button asks for the guild's events and opens the log,
        // which lists the server's record.
        [Fact]
        public void GuildEventLogListsRecords()
        {
            InLobby((state, logic) =>
            {
                LanguageMgr.languageData.faction_buildUpgrade = "{0}{1} up to {2}";
                LanguageMgr.languageData.faction_hall = "Hall";
                GameBaseController main = OpenGuildMain(state, logic);
                GameBaseController log = state.controllerRegister.GetRegistController(GameViewTag.factionEventLog);

                Click(main.GameView<FactionMainWindow>().btnFactionEventLog);
                ServerTests.Pump(logic, () => log.IsActive());
                FactionEventLogItem[] rows = log.GameView<FactionEventLogWindow>().GetComponentsInChildren<FactionEventLogItem>();
                Assert.Equal(new[] { "Hall up to 3" }, Array.ConvertAll(rows, r => r.logDesc.text));
            });
        }

        // The main screen's rank button asks for the guild ranking and opens it on the server's
        // guilds and the player's guild's rank; a name searched there opens that guild's card.
        [Fact]
        public void GuildRankListsGuildsAndSearchesByName()
        {
            InLobby((state, logic) =>
            {
                GameBaseController main = OpenGuildMain(state, logic);
                GameBaseController rank = state.controllerRegister.GetRegistController(GameViewTag.factionRank);
                GameBaseController search = state.controllerRegister.GetRegistController(GameViewTag.factionSearch);

                Click(main.GameView<FactionMainWindow>().btnFactionRank);
                ServerTests.Pump(logic, () => rank.IsActive());
                FactionRankWindow view = rank.GameView<FactionRankWindow>();
                FactionListItem[] guilds = view.GetComponentsInChildren<FactionListItem>();
                Assert.Equal(new[] { "Jade Hall", "Azure Peak" }, Array.ConvertAll(guilds, r => r.factionName.text));
                Assert.Equal(2, Module<IFaction>(logic).mFactionInfo.mFactionRank);

                view.factionNameInput.value = "Jade Hall";
                Assert.True(view.btnSearch.isEnabled);
                Click(view.btnSearch);
                ServerTests.Pump(logic, () => search.IsActive());
                FactionListItem found = search.GameView<FactionSearchWindow>().GetComponentInChildren<FactionListItem>();
                Assert.Equal("Jade Hall", found.factionName.text);
                Assert.Equal(FactionListItem.State.rank, found.state);
            });
        }

        // Without a guild, a name searched from the guild list opens the found guild's card;
        // applying there sends the application, tips it and closes the card.
        [Fact]
        public void GuildSearchAppliesToFoundGuild()
        {
            InLobby((state, logic) =>
            {
                LanguageMgr.languageData.faction_applySuc = "Applied";
                ReadTable(Module<IFaction>(logic), "Faction", "faction");
                // The lobby's guild query, which finds the player in no guild.
                IFaction faction = Module<IFaction>(logic);
                int queried = -1;
                faction.mOnQueryFactionInfoCb = ret => queried = ret;
                faction.SendQueryFactionInfoRequest();
                ServerTests.Pump(logic, () => queried == 0);
                GameBaseController list = state.controllerRegister.GetRegistController(GameViewTag.factionList);
                list.SetViewActive(true);
                GameBaseController search = state.controllerRegister.GetRegistController(GameViewTag.factionSearch);
                GameBaseController tip = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.messageTip);
                FactionListWindow view = list.GameView<FactionListWindow>();
                view.nameInput.value = "Jade Hall";

                Click(view.btnSearch);
                ServerTests.Pump(logic, () => search.IsActive());
                FactionListItem found = search.GameView<FactionSearchWindow>().GetComponentInChildren<FactionListItem>();
                Assert.Equal("Jade Hall", found.factionName.text);
                Assert.Equal(FactionListItem.State.canApply, found.state);

                Click(found.btnApply);
                ServerTests.Pump(logic, () => tip.IsActive());
                Assert.Equal("Applied", tip.GameView<MessageTipWindow>().innerText.text);
                Assert.False(search.IsActive());
            });
        }

        // The main screen's note button asks for the message board and opens it; a note typed
        // there is posted: the board holds and shows it after the server's and the posts left are
        // the server's.
        [Fact]
        public void GuildNotePostsMessage()
        {
            InLobby((state, logic) =>
            {
                LanguageMgr.languageData.faction_noteNum = "{0} left";
                // The posters' generals, whose heads the rows show.
                ReadTable(Module<IGenerals>(logic), "Generals", "generals_template");
                GameBaseController main = OpenGuildMain(state, logic);
                GameBaseController note = state.controllerRegister.GetRegistController(GameViewTag.factionNote);

                Click(main.GameView<FactionMainWindow>().btnFactionNote);
                ServerTests.Pump(logic, () => note.IsActive());
                FactionNoteWindow view = note.GameView<FactionNoteWindow>();
                Assert.Equal("3 left", view.noteTimeLimit.text);
                view.uiInputMessage.value = "Build the hall";
                Assert.True(view.btSend.isEnabled);

                Click(view.btSend);
                ServerTests.Pump(logic, () => view.noteTimeLimit.text == "2 left");
                List<FactionLeaveMessage> board = Module<IFaction>(logic).mFactionInfo.mLeaveMessage;
                Assert.Equal(new[] { "Lan", "Wen" }, board.ConvertAll(m => m.mName).ToArray());
                // The board's rows show the two posts.
                UIFactionNoteMessageItem[] rows = view.GetComponentsInChildren<UIFactionNoteMessageItem>();
                Assert.Equal(new[] { "Lv. 28", "Lv. 5" }, Array.ConvertAll(rows, r => r.labelLevel.text));
                Assert.Equal("", view.uiInputMessage.value);
            });
        }

        // In the hall's members tab the leader opens a member's menu and appoints the member
        // vice leader: the tip shows, the menu closes and the member is vice leader.
        [Fact]
        public void GuildMemberMenuAppointsViceLeader()
        {
            InLobby((state, logic) =>
            {
                LanguageMgr.languageData.faction_setSuccess = "Appointed";
                GameBaseController hall = OpenGuildHall(state, logic);
                FactionHallWindow view = hall.GameView<FactionHallWindow>();
                Click(view.tabMenu.selectItems[1]);
                ServerTests.Pump(logic, () => view.memberPanel.gameObject.activeSelf);
                FactionHallMemberItem lan = view.memberPanel.GetComponentsInChildren<FactionHallMemberItem>()[1];
                Assert.Equal("Lan", lan.nameLabel.text);
                GameBaseController menu = state.controllerRegister.GetRegistController(GameViewTag.factionMenu);
                GameBaseController tip = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.messageTip);

                Click(lan.detailBtn);
                Assert.True(menu.IsActive());
                FactionMenuWindow actions = menu.GameView<FactionMenuWindow>();
                Assert.True(actions.selectSecondMasterBtn.gameObject.activeSelf);
                Click(actions.selectSecondMasterBtn);
                // The member's position as the reply leaves it (the hall then asks for its
                // members again, which the stand-in answers as before).
                IFaction faction = Module<IFaction>(logic);
                FactionPosition appointed = FactionPosition.FP_Normal;
                faction.mOnSetViceLeaderCb += ret => appointed = faction.mFactionInfo.mHall.GetFactionMemberInfo(43).mPosition;
                ServerTests.Pump(logic, () => tip.IsActive());
                Assert.Equal("Appointed", tip.GameView<MessageTipWindow>().innerText.text);
                Assert.False(menu.IsActive());
                Assert.Equal(FactionPosition.FP_ViceLeader, appointed);
            });
        }

        // The guild's secret realm open all day, its stages and the ranked players' generals
        // from the game's tables.
        static void GuildPveRows(GameConfigData config)
        {
            config.faction = Resources.Load("Config/zh_CN/Faction") as SerializeFactionTemplate;
            config.faction_duplicate = Resources.Load("Config/zh_CN/FactionDuplicate") as SerializeFactionDuplicateTemplate;
            config.generals_template = Resources.Load("Config/zh_CN/Generals") as SerializeGeneralsTemplate;
            config.const_template = Resources.Load("Config/zh_CN/Const") as SerializeConstInfo;
        }

        // In the guild the player made, the secret realm opened from the guild main screen's
        // building; its current stage opens the boss levels.
        static GameBaseController OpenGuildPveLevels(LobbyStateHandler state, LogicMain logic)
        {
            GameBaseController realm = OpenGuildBuilding(state, logic, ArtSharedDll.FactioMainData.Building.zongmenMiJing, GameViewTag.factionPve);
            GameBaseController levels = state.controllerRegister.GetRegistController(GameViewTag.factionPveLevels);
            UICamera.Notify(realm.GameView<FactionPveWnd>().listenerCurPve.gameObject, "OnClick", null);
            Assert.True(levels.IsActive());
            return levels;
        }

        // The boss levels' rank button asks for the realm's ranking and opens it: the rows, the
        // player's rank and score are the server's.
        [Fact]
        public void GuildPveRankListsScores()
        {
            InLobby(GuildPveRows, (state, logic) =>
            {
                GameBaseController levels = OpenGuildPveLevels(state, logic);
                FactionPveLevelsWnd view = levels.GameView<FactionPveLevelsWnd>();
                Assert.Equal("洞口", view.GetComponentInChildren<FactionPveBossItem>().labelName.text);
                GameBaseController rank = state.controllerRegister.GetRegistController(GameViewTag.factionPveRank);

                Click(view.btRank);
                ServerTests.Pump(logic, () => rank.IsActive());
                FactionPveRankWnd ranking = rank.GameView<FactionPveRankWnd>();
                FactionPveRankItem[] rows = ranking.GetComponentsInChildren<FactionPveRankItem>();
                Assert.Equal(new[] { "Lan", "Wen" }, Array.ConvertAll(rows, r => r.nameLabel.text));
                Assert.Equal(new[] { "900", "40" }, Array.ConvertAll(rows, r => r.scoreLabel.text));
                Assert.True(ranking.ownRankLabel.gameObject.activeSelf);
                Assert.Equal("40", ranking.scoreNumLabel.text);
            });
        }

        // A guild PvE boss fought as a player fights it, from the start of the game: in the lobby
        // the player makes a guild and opens its secret realm (as the guild main screen's building
        // does), the realm's current stage opens the boss levels, and the boss is challenged on the
        // server's answer; the battle is fought on the Match scene to its end, the summary shows
        // the finishChallenge answer with its random event over it, and the summary's exit
        // returns to the lobby on the boss levels.
        [Fact]
        public void GuildPveChallengeIsFoughtToItsSummary()
        {
            StartTests.Play(ServerTests.DataFolder("GuildActions"), () =>
            {
                StartTests.StartFromTheLoginScreen();
                StartTests.RunUntilOpen<LobbyMainWindow>();
                GameModuleManager modules = GameApp.Inst.ModuleMgr;
                IFaction faction = modules.GetModule<IFaction>();
                faction.SendCreateFactionRequest("Azure Peak");
                StartTests.RunUntil(() => faction.mFactionInfo != null);
                IFactionDuplicate pve = modules.GetModule<IFactionDuplicate>();
                int queried = -1;
                pve.mOnQueryFactionDuplicateInfoCb = ret => queried = ret;
                pve.SendQueryFactionDuplicateInfoRequest();
                StartTests.RunUntil(() => queried == 0);
                pve.mOnQueryFactionDuplicateInfoCb = null;
                LobbyStateHandler lobby = (LobbyStateHandler)GameApp.Inst.StateMgr.GetCurrentState();
                GameBaseController realm = lobby.controllerRegister.GetRegistController(GameViewTag.factionPve);
                realm.SetViewActive(true);
                StartTests.Click(realm.GameView<FactionPveWnd>().listenerCurPve.gameObject);
                FactionPveLevelsWnd levels = StartTests.RunUntilOpen<FactionPveLevelsWnd>();
                StartTests.Click(levels.GetComponentInChildren<FactionPveBossItem>().listener.gameObject);

                StartTests.RunUntil(() => Application.loadedLevelName == "Match");
                MatchStateParam param = (MatchStateParam)GameApp.Inst.StateMgr.GetCurrentState().GetParam();
                Assert.Equal(MatchType.MT_FactionDuplicate, param.mType);
                FactionPveSumWnd summary = StartTests.RunUntilOpen<FactionPveSumWnd>();
                Assert.Equal("100", summary.labelScore.text);
                Assert.Equal("+10", summary.lablePrestige.text);
                Assert.Equal("+10", summary.lableContribute.text);
                Assert.Equal(140, pve.mPersonScore);
                Assert.Equal(1, pve.mRemainChallengeCount);
                // The answer's random event (50 score) shows over the summary until closed.
                FactionPveRdEventWnd bonus = StartTests.RunUntilOpen<FactionPveRdEventWnd>();
                Assert.Contains(">50<", bonus.richTxtScore.text);
                StartTests.Click(bonus.btExit.gameObject);
                StartTests.RunUntil(() => bonus == null || !bonus.gameObject.activeInHierarchy);

                StartTests.Click(summary.btExit.gameObject);
                StartTests.RunUntil(() => Application.loadedLevelName == "Lobby");
                StartTests.RunUntilOpen<FactionPveLevelsWnd>();
            });
        }

        // The hall's applications tab lists the applicant the server sends; the leader accepts
        // the application: the tip shows and the guild counts the new member.
        [Fact]
        public void GuildHallApprovesApplicant()
        {
            InLobby((state, logic) =>
            {
                LanguageMgr.languageData.faction_joinSuccess = "Joined";
                GameBaseController hall = OpenGuildHall(state, logic);
                FactionHallWindow view = hall.GameView<FactionHallWindow>();
                Click(view.tabMenu.selectItems[2]);
                ServerTests.Pump(logic, () => view.waitPassPanel.gameObject.activeSelf);
                FactionWaitPassMemberItem applicant = view.waitPassPanel.GetComponentInChildren<FactionWaitPassMemberItem>();
                Assert.Equal("Yun", applicant.nameLabel.text);
                Assert.Equal("1/30", view.waitPassPanel.applyNumInfoLabel.text);
                GameBaseController tip = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.messageTip);

                Click(applicant.agreeBtn);
                ServerTests.Pump(logic, () => tip.IsActive());
                Assert.Equal("Joined", tip.GameView<MessageTipWindow>().innerText.text);
                // The tab then asks for the applications again and redraws.
                ServerTests.Pump(logic, () => view.waitPassPanel.memberNumInfoLabel.text == "2/20");
                Assert.NotNull(Module<IFaction>(logic).mFactionInfo.mHall.GetFactionMemberInfo(44));
            });
        }

        // The leader, the guild's only member, taps the own row in the hall's members tab and
        // confirms: the guild is left, the hall closes and the lobby main screen shows.
        [Fact]
        public void GuildHallLeaderQuitsGuild()
        {
            InLobby((state, logic) =>
            {
                GameBaseController hall = OpenGuildHall(state, logic);
                FactionHallWindow view = hall.GameView<FactionHallWindow>();
                Click(view.tabMenu.selectItems[1]);
                ServerTests.Pump(logic, () => view.memberPanel.gameObject.activeSelf);
                // The other member has left meanwhile.
                Module<IFaction>(logic).mFactionInfo.mBaseInfo.mCurMemberCount = 1;
                FactionHallMemberItem self = view.memberPanel.GetComponentsInChildren<FactionHallMemberItem>()[0];
                Assert.Equal("Wen", self.nameLabel.text);
                GameBaseController confirm = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.containerConfirmBox);
                GameBaseController lobbyMain = state.controllerRegister.GetRegistController(GameViewTag.lobbyMain);

                Click(self.myItemBtn);
                Assert.True(confirm.IsActive());
                Click(confirm.GameView<ContainerConfirmBoxWindow>().confirmBt);
                ServerTests.Pump(logic, () => !hall.IsActive());
                Assert.Null(Module<IFaction>(logic).mFactionInfo);
                Assert.False(Module<IFaction>(logic).IsInFaction());
                Assert.True(lobbyMain.IsActive());
            });
        }
    }
}
