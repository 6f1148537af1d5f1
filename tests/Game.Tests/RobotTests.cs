using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class RobotTests
    {
        /// <summary>
        /// An empty MonoBehaviour, used only as a host for StartCoroutine.
        /// </summary>
        private class Loader : MonoBehaviour
        {
        }

        // A TestPveBot, set up as the robot's start sets it up, against the in-process stand-in
        // server answering from robot/data: it logs in through its LoginAction, the user module
        // takes in the account and its PvE section from User.login, and the bot challenges the
        // section's open level, whose start answer gives the battle.
        [Fact]
        public void TestPveBotLogsInAndChallengesTheOpenLevel()
        {
            EngineHost.Reset();
            // True when no encryption key is set yet, so the finally block resets Tools.Encryption
            // only if this run was the one to fill it.
            bool initialised = Tools.Encryption.EncryptKey == null;
            string data = Path.Combine(Path.GetTempPath(), "robot-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(data);
            // Goes two directory levels above the folder StartTests.ServerData returns, then into
            // robot/data.
            string shipped = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(StartTests.ServerData())), "robot", "data");
            foreach (string file in Directory.GetFiles(shipped))
            {
                File.Copy(file, Path.Combine(data, Path.GetFileName(file)));
            }
            // Port 0 lets the server take a free port, read back as server.Port.
            GameServer.Server server = new GameServer.Server(0, data);
            try
            {
                server.Start();
                string login = Path.Combine(data, "User.login.json");
                // This must come after Start, because the real port is known only then.
                File.WriteAllText(login, File.ReadAllText(login).Replace("127.0.0.1:8800", "127.0.0.1:" + server.Port));

                GameObject app = new GameObject("GameApp");
                app.SetActive(false);
                // GameApp.Inst reads this static field, and Load needs it for LocaleType.
                typeof(GameApp).GetField("_Inst", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, app.AddComponent<GameApp>());
                GameConfigData config = new GameConfigData();
                Loader loader = new GameObject("Robot").AddComponent<Loader>();
                bool loaded = false;
                loader.StartCoroutine(Load(config, loader, () => loaded = true));
                // Frames of the engine advance the coroutine until Load calls done.
                Pump(() => loaded, () => EngineHost.Frame());

                Robot.TestPveBot bot = new Robot.TestPveBot();
                // Account id 1000 is the id the assertions expect from User.login.
                bot.Init(1000, new System.Random(1), config);
                bot.Logic.ModuleManager.NetMgr.SetServerURL("http://127.0.0.1:" + server.Port);
                MatchStateParam battle = null;
                bot.Logic.ModuleManager.GetModule<IPve>().mOnStartChallengeCB += (ret, param) => battle = param;
                bot.Start();
                // The only stop condition is the challenge callback firing with a battle
                // parameter.
                Pump(() => battle != null, bot.Update);

                IUser user = bot.Logic.ModuleManager.GetModule<IUser>();
                Assert.Equal(1000L, user.mUserInfo.mId);
                Assert.Equal("robot", user.mUserInfo.mName);
                Assert.Equal(1, battle.mLevelId);
            }
            finally
            {
                server.Dispose();
                // Clears the instance so later tests do not see this GameApp.
                typeof(GameApp).GetField("_Inst", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                Directory.Delete(data, true);
                if (initialised)
                {
                    Tools.Encryption.EncryptKey = null;
                    FieldInfo map = typeof(Tools.Encryption).GetField("mRotStrMap", BindingFlags.NonPublic | BindingFlags.Static);
                    ((Dictionary<byte, byte>)map.GetValue(null)).Clear();
                }
                EngineHost.Reset();
            }
        }

        private static IEnumerator Load(GameConfigData config, MonoBehaviour runner, Action done)
        {
            yield return config.LoadAsync(runner, "Locale/" + GameApp.Inst.LocaleType);
            done();
        }

        private static void Pump(Func<bool> done, Action step)
        {
            // This is a wall-clock limit: each step is followed by a 5 ms sleep, and the final
            // assert fails if done is still false after 10 s.
            DateTime deadline = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < deadline)
            {
                step();
                Thread.Sleep(5);
            }
            Assert.True(done(), "not done within 10 s");
        }
    }
}
