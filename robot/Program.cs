// The robot client's start: runs the bots the command line names against the game server.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Robot.Helper;
using UnityEngine;

namespace Robot
{
    // Robot <bot type> [start account] [parallel count] [pause ms] [log level], as CommandLine reads
    // them. The game server is GAME_SERVER_URL, else http://127.0.0.1:<GAME_SERVER_PORT or 8800>,
    // as for the platform SDK stand-in.
    public static class Program
    {
        // Runs the config load, which the engine steps as a coroutine.
        class Loader : MonoBehaviour
        {
        }

        static bool sLoaded;

        public static int Main(string[] args)
        {
            LogWrapper.SetLogLevel(CommandLine.GetLogLevel());

            RobotRegister register = new RobotRegister();
            foreach (Type type in new[] { typeof(TestBot), typeof(TestPveBot), typeof(RandomBot) })
            {
                register.RegisterRobot(type.Name, type);
            }
            string botType = CommandLine.GetRunRobot();
            if (register.CreateRobot(botType ?? "") == null)
            {
                Console.Error.WriteLine("Robot <TestBot|TestPveBot|RandomBot> [start account] [parallel count] [pause ms] [log level]");
                return 1;
            }

            // The game's settings (version, locale) without the game: GameApp's Awake starts the
            // game, so the component stays on an inactive object and is only made the instance.
            Tools.Encryption.InitEncryption();
            GameObject app = new GameObject("GameApp");
            app.SetActive(false);
            typeof(GameApp).GetField("_Inst", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, app.AddComponent<GameApp>());

            GameConfigData config = new GameConfigData();
            Loader loader = new GameObject("Robot").AddComponent<Loader>();
            loader.StartCoroutine(Load(config, loader));
            while (!sLoaded)
            {
                EngineHost.Frame();
            }

            string url = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
            if (string.IsNullOrEmpty(url))
            {
                url = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("GAME_SERVER_PORT") ?? "8800");
            }
            System.Random ran = new System.Random();
            List<AbstractBot> bots = new List<AbstractBot>();
            for (int i = 0; i < CommandLine.GetParallelNumber(); i++)
            {
                AbstractBot bot = register.CreateRobot(botType);
                bot.Init(CommandLine.GetStartAccountID() + i, ran, config);
                bot.Logic.ModuleManager.NetMgr.SetServerURL(url);
                bot.Start();
                bots.Add(bot);
            }

            int pause = CommandLine.GetSleepTime();
            while (true)
            {
                IoService.Run();
                EngineHost.Frame();
                foreach (AbstractBot bot in bots)
                {
                    bot.Update();
                }
                Thread.Sleep(pause);
            }
        }

        static IEnumerator Load(GameConfigData config, MonoBehaviour runner)
        {
            yield return config.LoadAsync(runner, "Locale/" + GameApp.Inst.LocaleType);
            sLoaded = true;
        }
    }
}
