using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The stand-in game server runs in-process on a free loopback port, with the data folder
    // tests/Game.Tests/Server/data.
    public class ServerTests
    {

        // NetManager.InitPushService, as the user module calls it with the log-in reply's chat
        // server, opens HttpPush on the stand-in's push channel; the push from push.json reaches the
        // handler registered with RegisterPushMessage.
        [Fact]
        public void PushReachesItsRegisteredHandler()
        {
            WithServer(server =>
            {
                EngineHost.Reset();
                LogicMain logic = new LogicMain();
                logic.InitModules(GameServer.Registrations.EmptyConfig());
                logic.SetAccountId(42);
                NetManager net = logic.ModuleManager.NetMgr;
                message.Push_Charge got = null;
                net.RegisterPushMessage(PushType.PT_Charge, typeof(message.Push_Charge), msg => got = msg as message.Push_Charge);
                net.InitPushService("127.0.0.1:" + server.Port, 0, logic.ModuleManager.GetModule<IFaction>());

                Pump(() =>
                {
                    net.Update();
                    return got != null;
                });
                Assert.Equal(5, got.charge_id);
            });
        }

        // ChargeModule's charge-result query after a purchase comes back unpaid: its callback is
        // told nothing was got and the diamonds stay as they were.
        [Fact]
        public void ChargeModuleQueryIsAnsweredUnpaid()
        {
            WithServer(server =>
            {
                EngineHost.Reset();
                GameApp app = (GameApp)FormatterServices.GetUninitializedObject(typeof(GameApp));
                app.gameVersion = new GameVersion();
                typeof(GameApp).GetField("_Inst", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, app);
                LogicMain logic = new LogicMain();
                logic.InitModules(GameServer.Registrations.EmptyConfig());
                logic.Start();
                logic.ModuleManager.NetMgr.SetServerURL("http://127.0.0.1:" + server.Port);
                ICharge charge = logic.ModuleManager.GetModule<ICharge>();
                bool answered = false;
                bool paid = true;
                charge.mOnQueryChargeInfoCb = (got, first, type, addGold, addMonthCard) =>
                {
                    answered = true;
                    paid = got;
                };
                charge.SendQueryChargeInfoRequest(1);

                Pump(() =>
                {
                    logic.Update();
                    return answered;
                });
                Assert.False(paid);
                Assert.Equal(0, (int)logic.ModuleManager.GetModule<IUser>().mUserInfo.mDiamond);
            });
        }

        internal static void Pump(Func<bool> done)
        {
            DateTime deadline = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < deadline)
            {
                EngineHost.Frame();
                Thread.Sleep(5);
            }
            Assert.True(done(), "no answer within 30 s");
        }

        // Frames of the engine and of LogicMain until the answer is in.
        internal static void Pump(LogicMain logic, Func<bool> done)
        {
            Pump(() =>
            {
                logic.Update();
                return done();
            });
        }

        // Starts the server (which reads the request-body key, DATA/key, when no one has yet) and
        // afterwards puts Tools.Encryption back as it found it: InitEncryption may run only once.
        internal static void WithServer(Action<GameServer.Server> test, string dataFolder = null)
        {
            bool initialised = Tools.Encryption.EncryptKey == null;
            GameServer.Server server = new GameServer.Server(0, dataFolder ?? DataFolder("Server"));
            try
            {
                server.Start();
                test(server);
            }
            finally
            {
                server.Dispose();
                if (initialised)
                {
                    Tools.Encryption.EncryptKey = null;
                    FieldInfo map = typeof(Tools.Encryption).GetField("mRotStrMap", BindingFlags.NonPublic | BindingFlags.Static);
                    ((Dictionary<byte, byte>)map.GetValue(null)).Clear();
                }
            }
        }

        internal static string DataFolder(string name)
        {
            for (DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string candidate = Path.Combine(dir.FullName, "tests", "Game.Tests", name, "data");
                if (Directory.Exists(candidate))
                {
                    return candidate;
                }
            }
            throw new DirectoryNotFoundException("tests/Game.Tests/" + name + "/data");
        }
    }
}
