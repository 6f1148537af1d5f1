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
            bool won;
            string data = DataWithReplay(out won);
            ServerTests.WithServer(server =>
            {
                GameApp app = BattleTests.BattleApp(false, server);
                LobbyStateHandler lobby = Lobby(app);
                // The logged-in player's main general, whose quality the result screen shows.
                IGenerals generals = app.ModuleMgr.GetModule<IGenerals>();
                app.ModuleMgr.GetModule<IUser>().mUserInfo.mMainGeneralsCard = MainCard(generals, 3);
                ArenaReportController report = (ArenaReportController)lobby.controllerRegister.GetRegistController(GameViewTag.ArenaReport);
                ArenaLogInfo log = new ArenaLogInfo();
                log.mName = "Rival";
                log.mMainTemplate = generals.GetGeneralsTemplate(4);
                log.mReplayId = 77;
                report.Logs = new List<ArenaLogInfo> { log };
                report.SetViewActive(true);

                UICamera.Notify(report.GameView<ArenaReportWindow>().GetComponentInChildren<ArenaReportItem>().gameObject, "OnClick", null);
                ArenaReplayResultWindow result = null;
                ServerTests.Pump(() => Application.loadedLevelName == "Match");
                Pump(() => (result = UnityEngine.Object.FindObjectOfType<ArenaReplayResultWindow>()) != null);
                Assert.Equal(GameStateType.Summary, app.StateMgr.GetCurrentState().StateType);
                Assert.Equal("Tester", result.playerVsItem.selfNameLabel.text);
                Assert.Equal("Rival", result.playerVsItem.targetNameLabel.text);
                Assert.Equal(won, result.winEffectObj.activeSelf);
            }, data);
        }

        // An arena fight (one general of row 3 against two of row 4) fought to its end on the Match
        // scene; the replay it records, gzipped and in base64, takes the place of REPLAY in a copy
        // of the data folder's answers.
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
            string folder = Path.Combine(Path.GetTempPath(), "replay-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(ServerTests.DataFolder("Replay")))
            {
                string text = File.ReadAllText(file).Replace("REPLAY", Convert.ToBase64String(bytes.ToArray()));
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
            GeneralsCard card = MainCard(generals, templateId);
            card.mGridIndex = grid;
            return card.GenerateMatchInfo();
        }

        static GeneralsCard MainCard(IGenerals generals, int templateId)
        {
            GeneralsTemplate t = generals.GetGeneralsTemplate(templateId);
            return new GeneralsCard(t, 1, generals.GetAppearanceData(t.mAvatar), generals, null, null, 1, 0, 0, null, null);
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
