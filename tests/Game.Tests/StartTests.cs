// The start: GameApp from the Entry scene to the lobby, as a player runs it, against the stand-in
// server in-process: the returning player host/data/User.login.json gives, and a new player
// (NewPlayer/data).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class StartTests
    {
        const int kFrameLimit = 30 * 120;

        // First run: language choice, download view and asset check, config load, login screen,
        // SDK sign-in and server list, start (Index.getKey), log in (User.login), and the lobby's
        // main screen shows the level from the server's reply over its 3D backdrop, its chat the
        // line pushed, and the profile its head opens shows the name.
        [Fact]
        public void PlayerGoesFromTheEntrySceneToTheLobby()
        {
            Play(ServerData(), () =>
            {
                StartFromTheLoginScreen();

                LobbyMainWindow lobby = RunUntilOpen<LobbyMainWindow>();
                Assert.Equal("Lobby", Application.loadedLevelName);
                Assert.Equal("5", lobby.levelLabel.text);
                // The 3D backdrop: the day or night scene under the spawner's scene parent.
                AssetSpawner spawner = UnityEngine.Object.FindObjectOfType<AssetSpawner>();
                Assert.NotNull(spawner._BGSceneParent.GetComponentInChildren<ArtSharedDll.MatchSceneData>());

                // The head opens the player's profile, which shows the name.
                Click(lobby.headCollider.gameObject);
                LobbyUserInfoWindow profile = RunUntilOpen<LobbyUserInfoWindow>();
                Assert.Equal("Hero", profile.nameLabel.text);
                // The push channel brings the server's chat line, which the lobby's chat shows.
                Click(lobby.chatBtn.gameObject);
                ChatWindow chat = RunUntilOpen<ChatWindow>();
                RunUntil(() => Array.Exists(chat.GetComponentsInChildren<UILabel>(), label => label.text == "Welcome to the world, Hero!"));
            });
        }

        // A new player: Index.getKey says there is no player yet, so the create-player screen
        // opens; its start sends the name (User.createNewUser), and the avatar cutscene takes the
        // player into the guided match. The match is fought through its three enemy rounds, the
        // spine screen closes onto the lobby's main screen, whose guide step speaks until the
        // player taps it; the lobby shows the new player's level and name.
        [Fact]
        public void NewPlayerCreatesAPlayerAndFightsTheGuidedMatchIntoTheLobby()
        {
            Play(ServerTests.DataFolder("NewPlayer"), () =>
            {
                StartFromTheLoginScreen();

                LoginCreatePlayerWindow create = RunUntilOpen<LoginCreatePlayerWindow>();
                create.nameInput.value = "Newbie";
                Click(create.startGameBtn.gameObject);

                RunUntil(() => Application.loadedLevelName == "Match");
                MatchStateParam param = (MatchStateParam)GameApp.Inst.StateMgr.GetCurrentState().GetParam();
                Assert.Equal(MatchType.MT_GuideShow, param.mType);
                BattlePanel2 battle = RunUntilOpen<BattlePanel2>();
                Assert.Equal("1/3", battle._progressCtrl.stageLabel.text);
                Match.MatchLogicManager fight = ((MatchSceneManager)GameApp.Inst.CurrSceneMgr)._Logic;

                RunUntilOpen<SpinePanel>();
                Assert.Equal(3, fight.GetCurRound());
                Assert.True(fight.mAwayTeam.IsAllDead());

                LobbyMainWindow lobby = RunUntilOpen<LobbyMainWindow>();
                GameGuideUI guide = RunUntilOpen<GameGuideUI>();
                RunUntil(() => !guide.dialogueItem.isInAni);
                Click(guide.dialogueItem.box.gameObject);
                RunUntil(() => UnityEngine.Object.FindObjectOfType<GameGuideUI>() == null);

                Assert.Equal("1", lobby.levelLabel.text);
                Click(lobby.headCollider.gameObject);
                Assert.Equal("Newbie", RunUntilOpen<LobbyUserInfoWindow>().nameLabel.text);
            });
        }

        // The settings screen's English button returns to the start, which loads the English tables
        // and texts and logs in again: the settings screen reads in English; its Chinese button
        // brings the Chinese back.
        [Fact]
        public void LanguageIsSwitchedToEnglishAndBack()
        {
            Play(ServerData(), () =>
            {
                StartFromTheLoginScreen();
                Assert.Equal("Language", SwitchLanguage(language => language.engBtn));
                Assert.Equal(ArtSharedDll.ELocaleType.en, GameApp.Inst.LocaleType);
                Assert.Equal("语言", SwitchLanguage(language => language.cnBtn));
            });
        }

        // From the lobby: the profile's settings, the language button; the start logs in again and
        // the settings screen's language row shows its title.
        static string SwitchLanguage(Func<GameSettingLanguage, UIButton> button)
        {
            Click(RunUntilOpen<LobbyMainWindow>().headCollider.gameObject);
            Click(RunUntilOpen<LobbyUserInfoWindow>().settingBt.gameObject);
            GameSettingItem row = Array.Find(RunUntilOpen<GameSettingWindow>().GetComponentsInChildren<GameSettingItem>(), item => item.language.mOnSetLanguage != null);
            Click(button(row.language).gameObject);
            LoginSelectServerWindow login = RunUntilOpen<LoginSelectServerWindow>();
            RunUntil(() => login.changeServerBtn.isEnabled || login.serverRichText.text != LanguageMgr.languageData.login_wairtForServerList);
            Click(login.startGameBtn.gameObject);
            Click(RunUntilOpen<LobbyMainWindow>().headCollider.gameObject);
            Click(RunUntilOpen<LobbyUserInfoWindow>().settingBt.gameObject);
            row = Array.Find(RunUntilOpen<GameSettingWindow>().GetComponentsInChildren<GameSettingItem>(), item => item.language.mOnSetLanguage != null);
            return row.tittleLabel.text;
        }

        internal static void StartFromTheLoginScreen()
        {
            SelectLanguageWindow picker = RunUntilOpen<SelectLanguageWindow>();
            Click(picker.confirmBt.gameObject);

            LoginSelectServerWindow login = RunUntilOpen<LoginSelectServerWindow>();
            RunUntil(() => login.changeServerBtn.isEnabled || login.serverRichText.text != LanguageMgr.languageData.login_wairtForServerList);
            Click(login.startGameBtn.gameObject);
        }

        // Starts the game from the Entry scene as a first run in a folder of its own, against the
        // stand-in server answering from serverData, and runs play.
        internal static void Play(string serverData, Action play)
        {
            string[] settings = { "UNITY_DATA", "SDK_USER", "GAME_SERVER_URL", "UNITY_HOSTS" };
            string[] oldSettings = Array.ConvertAll(settings, Environment.GetEnvironmentVariable);
            string data = Path.Combine(Path.GetTempPath(), "start-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("UNITY_DATA", data);
            Environment.SetEnvironmentVariable("SDK_USER", "10001");
            bool encryptionWasOff = Tools.Encryption.EncryptKey == null;
            FieldInfo[] logState = typeof(LogWrapper).GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static);
            object[] logValues = Array.ConvertAll(logState, f => f.GetValue(null));
            FieldInfo map = typeof(Tools.Encryption).GetField("mRotStrMap", BindingFlags.NonPublic | BindingFlags.Static);
            try
            {
                // The server answers from a copy of the folder whose chat server is this one.
                string answers = Path.Combine(data, "answers");
                Directory.CreateDirectory(answers);
                foreach (string file in Directory.GetFiles(serverData))
                {
                    File.Copy(file, Path.Combine(answers, Path.GetFileName(file)));
                }
                using (GameServer.Server server = new GameServer.Server(0, answers))
                {
                    server.Start();
                    string login = Path.Combine(answers, "User.login.json");
                    if (File.Exists(login))
                    {
                        File.WriteAllText(login, File.ReadAllText(login).Replace("127.0.0.1:8800", "127.0.0.1:" + server.Port));
                    }
                    // The server read the request key; the game, a process of its own, reads it again
                    // in GameApp.Awake, and InitEncryption may fill its table only once.
                    ((Dictionary<byte, byte>)map.GetValue(null)).Clear();
                    string loopback = "127.0.0.1:" + server.Port;
                    Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://" + loopback);
                    Environment.SetEnvironmentVariable("UNITY_HOSTS", "assets.example=" + loopback + ";track.example=" + loopback);
                    EngineHost.Reset();
                    // Other tests leave a bare GameApp as the instance; the one the scene starts must be the first.
                    typeof(GameApp).GetField("_Inst", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                    // The data folder was read once per process; this run is a first run in its own folder.
                    typeof(GameAppData).GetProperty("persistentDataPath").SetValue(null, Application.persistentDataPath);
                    PlatformSdk.Sdk.Register();
                    Host.Scenes.Register();
                    EngineHost.LoadScene("Entry");
                    play();
                }
            }
            finally
            {
                // GameApp made the log final and read the request key; later tests start afresh.
                for (int i = 0; i < logState.Length; i++)
                {
                    if (!logState[i].IsLiteral && !logState[i].IsInitOnly)
                    {
                        logState[i].SetValue(null, logValues[i]);
                    }
                }
                if (encryptionWasOff)
                {
                    Tools.Encryption.EncryptKey = null;
                    ((Dictionary<byte, byte>)map.GetValue(null)).Clear();
                }
                for (int i = 0; i < settings.Length; i++)
                {
                    Environment.SetEnvironmentVariable(settings[i], oldSettings[i]);
                }
                EngineHost.Reset();
                // The picker filled the item list its shared language-list prefab keeps; later
                // tests load both prefabs afresh.
                Resources.UnloadAsset(Resources.Load("UI/Prefab/Item/LanguageSelectList"));
                Resources.UnloadAsset(Resources.Load("UI/Prefab/SelectLanguageWindow"));
            }
        }

        internal static string ServerData()
        {
            for (DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string data = Path.Combine(dir.FullName, "host", "data");
                if (Directory.Exists(data))
                {
                    return data;
                }
            }
            return null;
        }

        internal static T RunUntilOpen<T>() where T : Component
        {
            T found = null;
            RunUntil(() => (found = UnityEngine.Object.FindObjectOfType<T>()) != null);
            return found;
        }

        // The clock counts frames; the network answers in real time, so frames are paced.
        internal static void RunUntil(Func<bool> done)
        {
            for (int i = 0; i < kFrameLimit && !done(); i++)
            {
                EngineHost.Frame();
                System.Threading.Thread.Sleep(2);
            }
            Assert.True(done());
        }

        internal static void Click(GameObject go)
        {
            UICamera.Notify(go, "OnPress", true);
            UICamera.Notify(go, "OnPress", false);
            UICamera.Notify(go, "OnClick", null);
            EngineHost.Frame();
        }
    }
}
