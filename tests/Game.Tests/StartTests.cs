// The start: GameApp from the Entry scene to the lobby, as a player runs it, against the stand-in
// server in-process. GameApp, the state handlers and the login screens do not all compile yet;
// until they do, this test stays behind HOST_START (it also needs a reference to host/Host.csproj).
#if HOST_START
using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class StartTests
    {
        const int kFrameLimit = 30 * 120;

        // First run: language choice, download view and asset check, config load, login screen,
        // SDK sign-in and server list, start; the server's empty answers make a new player, who
        // names the hero, sees the avatar cutscene and reaches the lobby's main screen.
        [Fact]
        public void NewPlayerGoesFromTheEntrySceneToTheLobby()
        {
            string data = Path.Combine(Path.GetTempPath(), "start-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("UNITY_DATA", data);
            Environment.SetEnvironmentVariable("SDK_USER", "10001");
            using (GameServer.Server server = new GameServer.Server(0, null, null))
            {
                server.Start();
                string loopback = "127.0.0.1:" + server.Port;
                Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://" + loopback);
                Environment.SetEnvironmentVariable("UNITY_HOSTS", "assets.example=" + loopback + ";track.example=" + loopback);
                EngineHost.Reset();
                PlatformSdk.Sdk.Register();
                Host.Scenes.Register();
                EngineHost.LoadScene("Entry");

                SelectLanguageWindow picker = RunUntilOpen<SelectLanguageWindow>();
                Click(picker.confirmBt.gameObject);

                LoginSelectServerWindow login = RunUntilOpen<LoginSelectServerWindow>();
                RunUntil(() => login.changeServerBtn.isEnabled || login.serverRichText.text != LanguageMgr.languageData.login_wairtForServerList);
                Click(login.startGameBtn.gameObject);

                LoginCreatePlayerWindow create = RunUntilOpen<LoginCreatePlayerWindow>();
                create.nameInput.value = "Hero";
                Click(create.startGameBtn.gameObject);

                ChooseAvatarCutsceneWindow cutscene = RunUntilOpen<ChooseAvatarCutsceneWindow>();
                Click(cutscene._skipBtn.gameObject);

                RunUntilOpen<LobbyMainWindow>();
                Assert.Equal("Lobby", Application.loadedLevelName);
            }
        }

        static T RunUntilOpen<T>() where T : Component
        {
            T found = null;
            RunUntil(() => (found = UnityEngine.Object.FindObjectOfType<T>()) != null);
            return found;
        }

        // The clock counts frames; the network answers in real time, so frames are paced.
        static void RunUntil(Func<bool> done)
        {
            for (int i = 0; i < kFrameLimit && !done(); i++)
            {
                EngineHost.Frame();
                System.Threading.Thread.Sleep(2);
            }
            Assert.True(done());
        }

        static void Click(GameObject go)
        {
            UICamera.Notify(go, "OnClick", null);
            EngineHost.Frame();
        }
    }
}
#endif
