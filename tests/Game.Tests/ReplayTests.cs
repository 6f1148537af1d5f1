// Recorded fights played again: a battle fought on the engine stand-in records its Match_Replay,
// the stand-in server hands it back (gzipped, as the server keeps it) in a screen's replay answer,
// and the replay is fought again on the Match scene to the replay result screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using ICSharpCode.SharpZipLib.GZip;
using Match;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    [Collection("EngineHost")]
    public class ReplayTests : IDisposable
    {
        public void Dispose()
        {
            EngineHost.Reset();
        }

        // A row of the arena report asks the server for its replay; the answer's replay (of an
        // arena fight fought before) is fought again and ends on the replay result screen, which
        // shows both sides and the recorded fight's outcome.
        [Fact]
        public void ArenaReportRowPlaysTheServersReplayToTheReplayResult()
        {
            WithReplayServer((app, lobby, won) =>
            {
                ArenaReportController report = (ArenaReportController)lobby.controllerRegister.GetRegistController(GameViewTag.ArenaReport);
                ArenaLogInfo log = new ArenaLogInfo();
                log.mName = "Rival";
                log.mMainTemplate = app.ModuleMgr.GetModule<IGenerals>().GetGeneralsTemplate(4);
                log.mReplayId = 77;
                report.Logs = new List<ArenaLogInfo> { log };
                report.SetViewActive(true);

                UICamera.Notify(report.GameView<ArenaReportWindow>().GetComponentInChildren<ArenaReportItem>().gameObject, "OnClick", null);
                ArenaReplayResultWindow result = PlayedToResult();
                Assert.True(app.StateMgr.GetCurrentState().controllerRegister.GetRegistController(GameViewTag.arenaReplayResult).IsActive());
                Assert.Equal("Tester", result.playerVsItem.selfNameLabel.text);
                Assert.Equal("Rival", result.playerVsItem.targetNameLabel.text);
                Assert.Equal(won, result.winEffectObj.activeSelf);
            });
        }

        // A fight shared in the world chat (pushed by the server) shows as a report line; its
        // report button asks the server for the replay, which is fought again and ends on the chat
        // replay result screen.
        [Fact]
        public void ChatReportLinePlaysTheSharedReplayToTheReplayResult()
        {
            WithReplayServer((app, lobby, won) =>
            {
                IChat chat = app.ModuleMgr.GetModule<IChat>();
                ServerTests.Pump(() => chat.GetChannelMessages(ChatChannel.CC_World).Count > 0);
                GameBaseController chatScreen = lobby.controllerRegister.GetRegistController(GameViewTag.chat);
                chatScreen.SetViewActive(true);
                UIChatMessageItem line = null;
                Pump(() => (line = chatScreen.GameView<ChatWindow>().GetComponentInChildren<UIChatMessageItem>()) != null);

                // Another player's line: the left layout, shown as a fight report.
                Assert.True(line.itemContenLeft.ojReport.activeInHierarchy);
                UICamera.Notify(line.itemContenLeft.btReport.gameObject, "OnClick", null);
                ArenaReplayResultWindow result = PlayedToResult();
                Assert.True(app.StateMgr.GetCurrentState().controllerRegister.GetRegistController(GameViewTag.chatReplay).IsActive());
                Assert.Equal("Rival", result.playerVsItem.targetNameLabel.text);
                Assert.Equal(won, result.winEffectObj.activeSelf);
            });
        }

        // A row of the treasure snatch report asks the server for its replay, which is fought
        // again and ends on the snatch replay result screen.
        [Fact]
        public void TreasureSnatchReportRowPlaysTheServersReplayToTheReplayResult()
        {
            WithReplayServer((app, lobby, won) =>
            {
                TreasureCarbonReportController report = (TreasureCarbonReportController)lobby.controllerRegister.GetRegistController(GameViewTag.treasureCarbonReport);
                SnatchTreasureLogInfo log = new SnatchTreasureLogInfo();
                log.mName = "Rival";
                log.mMainTemplate = app.ModuleMgr.GetModule<IGenerals>().GetGeneralsTemplate(4);
                log.mReplayId = 31;
                report.logs = new List<SnatchTreasureLogInfo> { log };
                report.SetViewActive(true);

                UICamera.Notify(report.GameView<TreasureCarbonReportWindow>().GetComponentInChildren<TreasureCarbonReportItem>().gameObject, "OnClick", null);
                ServerTests.Pump(() => Application.loadedLevelName == "Match");
                Pump(() => app.StateMgr.GetCurrentState().StateType == GameStateType.Summary
                    && app.StateMgr.GetCurrentState().controllerRegister.GetRegistController(GameViewTag.treasureReplayResult).IsActive());
            });
        }

        // A row of the cave report (fetched from the server over the game's first cave area) asks
        // the server for its replay, which is fought again and ends on the cave fight result
        // screen with both sides and the recorded fight's outcome.
        [Fact]
        public void CaveReportRowPlaysTheServersReplayToTheFightResult()
        {
            WithReplayServer((app, lobby, won) =>
            {
                IExploring exploring = app.ModuleMgr.GetModule<IExploring>();
                int answer = -1;
                exploring.mOnGetReportDataCb = ret => answer = ret;
                exploring.SendGetExploringReportRequest();
                ServerTests.Pump(() => answer == 0);
                GameBaseController report = lobby.controllerRegister.GetRegistController(GameViewTag.exploringReport);
                report.SetViewActive(true);

                UICamera.Notify(report.GameView<ExploringReportWindow>().GetComponentInChildren<ExploringReportItem>().gameObject, "OnClick", null);
                ServerTests.Pump(() => Application.loadedLevelName == "Match");
                ExploringFightResultWindow view = CavePlayedToResult(app);
                Assert.Equal("Tester", view.playerVsItem.selfNameLabel.text);
                Assert.Equal("Rival", view.playerVsItem.targetNameLabel.text);
                Assert.Equal(won, view.winEffectObj.activeSelf);

                // The second report's replay (of the fight as Other's) fetched, then the first
                // looked at again from the replays kept: the result screen's replay button plays
                // again the first's fight, the one last looked at.
                exploring.SendLookReportRequest(7);
                Assert.Equal("Other", CavePlayedToResult(app).playerVsItem.selfNameLabel.text);
                exploring.SendLookReportRequest(5);
                view = CavePlayedToResult(app);
                Assert.Equal("Tester", view.playerVsItem.selfNameLabel.text);
                UICamera.Notify(view.replayBt.gameObject, "OnClick", null);
                Assert.Equal("Tester", CavePlayedToResult(app).playerVsItem.selfNameLabel.text);
            });
        }

        // A cave replay asked for, once the state it leaves (a summary) is left, fought on the
        // Match scene to the Summary state's cave fight result screen.
        static ExploringFightResultWindow CavePlayedToResult(GameApp app)
        {
            ServerTests.Pump(() => app.StateMgr.GetCurrentState().StateType != GameStateType.Summary);
            GameBaseController result = null;
            Pump(() => app.StateMgr.GetCurrentState().StateType == GameStateType.Summary
                && (result = app.StateMgr.GetCurrentState().controllerRegister.GetRegistController(GameViewTag.exploringFightResult)).IsActive());
            return result.GameView<ExploringFightResultWindow>();
        }

        // The replay's battle on the Match scene, run to the Summary state's result screen.
        static ArenaReplayResultWindow PlayedToResult()
        {
            ArenaReplayResultWindow result = null;
            ServerTests.Pump(() => Application.loadedLevelName == "Match");
            Pump(() => (result = UnityEngine.Object.FindObjectOfType<ArenaReplayResultWindow>()) != null);
            Assert.Equal(GameStateType.Summary, GameApp.Inst.StateMgr.GetCurrentState().StateType);
            return result;
        }

        // The stand-in server on a copy of the data folder holding a recorded replay, and the game
        // on the lobby state, the player logged in (the log-in reply naming the server as the
        // chat server); test gets whether the recorded fight was won.
        static void WithReplayServer(Action<GameApp, LobbyStateHandler, bool> test)
        {
            bool won;
            string data = DataWithReplay(out won);
            try
            {
                ServerTests.WithServer(server =>
                {
                    string login = Path.Combine(data, "User.login.json");
                    File.WriteAllText(login, File.ReadAllText(login).Replace("CHAT_SERVER", "127.0.0.1:" + server.Port));
                    GameApp app = BattleTests.BattleApp(server);
                    LobbyStateHandler lobby = Lobby(app);
                    IUser user = app.ModuleMgr.GetModule<IUser>();
                    user.SendLogInRequest();
                    ServerTests.Pump(() => user.mUserInfo.mMainGeneralsCard != null);
                    test(app, lobby, won);
                }, data);
            }
            finally
            {
                Directory.Delete(data, true);
            }
        }

        // An arena fight (one general of row 3 against two of row 4) fought to its end on the Match
        // scene; the replay it records, gzipped and in base64, takes the place of REPLAY in a copy
        // of the data folder's answers, and the same replay with the home side named Other that of
        // REPLAY2.
        static string DataWithReplay(out bool won)
        {
            GameApp app = BattleTests.BattleApp();
            IGenerals generals = app.ModuleMgr.GetModule<IGenerals>();
            MatchStateParam param = new MatchStateParam(MatchType.MT_Arena);
            param.mSeed = 4242;
            param.mTimeOut = 90;
            param.SceneName = "huoyanshan";
            param.mUserId = 42;
            param.mUserName = "Tester";
            param.mHomeTeam.mRound.mNormalPlayer.Add(Card(generals, 3, 2));
            param.mTargetId = 9;
            param.mTargetName = "Rival";
            MatchInputRound away = new MatchInputRound();
            away.mNormalPlayer.Add(Card(generals, 4, 2));
            away.mNormalPlayer.Add(Card(generals, 4, 8));
            param.mAwayTeam.mRounds.Add(away);
            MatchReturnResult end = null;
            param.mCallback = (res, r, other) => end = res;
            app.StateMgr.SwitchState(GameStateType.Loading, param);
            Pump(() => end != null);
            won = end.host_win;

            MemoryStream bytes = new MemoryStream();
            using (GZipOutputStream gzip = new GZipOutputStream(bytes))
            {
                ProtoBuf.Serializer.Serialize(gzip, end.mReplay);
            }
            end.mReplay.home_player.user_name = "Other";
            MemoryStream otherBytes = new MemoryStream();
            using (GZipOutputStream gzip = new GZipOutputStream(otherBytes))
            {
                ProtoBuf.Serializer.Serialize(gzip, end.mReplay);
            }
            string folder = Path.Combine(Path.GetTempPath(), "replay-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(ServerTests.DataFolder("Replay")))
            {
                string text = File.ReadAllText(file).Replace("REPLAY2", Convert.ToBase64String(otherBytes.ToArray())).Replace("REPLAY", Convert.ToBase64String(bytes.ToArray()));
                File.WriteAllText(Path.Combine(folder, Path.GetFileName(file)), text);
            }
            EngineHost.Reset();
            return folder;
        }

        // The lobby state with its controllers and the lobby scene's views, as the current state
        // in place of the bare one BattleApp leaves.
        static LobbyStateHandler Lobby(GameApp app)
        {
            GameObject scene = new GameObject("LobbySceneManager");
            SceneManagerBase sceneMgr = scene.AddComponent<SceneManagerBase>();
            GameObject root = new GameObject("UIRoot");
            root.transform.parent = scene.transform;
            sceneMgr.loaderRegistHandler = root.AddComponent<UILoaderRegistHandler>();
            sceneMgr.loaderRegistHandler.sceneTag = UILoaderRegistHandler.SceneTag.Lobby;
            app.CurrSceneMgr = sceneMgr;
            sceneMgr.RegistViewUI();
            LobbyStateHandler state = new LobbyStateHandler();
            state.Init();
            state.SetParam(new LobbyStateParam());
            FieldInfo field = typeof(GameStateManager).GetField("_stateStack", BindingFlags.NonPublic | BindingFlags.Instance);
            Stack<GameStateHandlerBase> stack = (Stack<GameStateHandlerBase>)field.GetValue(app.StateMgr);
            stack.Pop();
            stack.Push(state);
            return state;
        }

        static PlayerInfo Card(IGenerals generals, int templateId, int grid)
        {
            GeneralsTemplate t = generals.GetGeneralsTemplate(templateId);
            GeneralsCard card = new GeneralsCard(t, grid, generals.GetAppearanceData(t.mAvatar), generals, null, null, 1, 0, 0, null, null);
            card.mGridIndex = grid;
            return card.GenerateMatchInfo();
        }

        static void Pump(Func<bool> done)
        {
            for (int i = 0; i < 20000 && !done(); i++)
            {
                EngineHost.Frame();
            }
            Assert.True(done());
        }
    }
}
