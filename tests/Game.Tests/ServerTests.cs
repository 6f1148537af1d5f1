using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using ProtoBuf;
using Spark;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The stand-in game server runs in-process on a free loopback port, with the data folder
    // tests/Game.Tests/Server/data.
    public class ServerTests
    {
        // A request body built as NetManager.MakeWWW builds it (protobuf, gzip, Tools.Encryption)
        // and sent through WWW is answered with a plain BaseResponse carrying the guide as its guid
        // step and the act's response filled from Charge.getChargeInfo.json.
        [Fact]
        public void EncryptedRequestIsAnsweredWithTheActsResponse()
        {
            WithServer(server =>
            {
                message.Charge_getChargeInfoRequest request = new message.Charge_getChargeInfoRequest();
                request.user_id = 42;
                message.BaseResponse reply = Send(server, "Charge.getChargeInfo", request, 7);

                Assert.Equal(0, reply.ret);
                Assert.Equal(7, reply.guid_step);
                message.Charge_getChargeInfoResponse response = Serializer.Deserialize<message.Charge_getChargeInfoResponse>(new MemoryStream(reply.data));
                Assert.Equal(300, response.left_gold);
                Assert.Equal(1700000000, response.quarter_info.quarter_end_time);
                Assert.Equal(2, response.golds_info[0].has_buy_count);
            });
        }

        // The charge-result query that ChargeModule sends after a purchase is answered unpaid, even
        // where the data folder says otherwise.
        [Fact]
        public void ChargeResultIsAnsweredUnpaid()
        {
            WithServer(server =>
            {
                message.Charge_queryChargeResultRequest request = new message.Charge_queryChargeResultRequest();
                request.charge_id = 1;
                message.BaseResponse reply = Send(server, "Charge.queryVouchInfo", request, 1);

                message.Charge_queryChargeResultResponse response = Serializer.Deserialize<message.Charge_queryChargeResultResponse>(new MemoryStream(reply.data));
                Assert.NotEqual(0, response.ret);
            });
        }

        // HttpPush's socket (Spark.HTTPSocket), sending HttpPush's request, gets one Push_Base per
        // chunk: a ping first, then the push from push.json, with rising versions.
        [Fact]
        public void PushChannelDeliversOnePushPerChunk()
        {
            WithServer(server =>
            {
                EngineHost.Reset();
                HTTPSocket socket = new HTTPSocket();
                List<message.Push_Base> pushes = new List<message.Push_Base>();
                socket.AddEventListener(SocketEvent.DATA, e => pushes.Add(Serializer.Deserialize<message.Push_Base>(new MemoryStream(((SocketEvent)e).data.GetBytes()))), 0);
                socket.ConnectAndSend("127.0.0.1", server.Port,
                    "GET /sub/127world.b10/127user42/127pay42.b10/127ping/127guild0.b10/127system HTTP/1.1 \r\nHost: 127.0.0.1\r\nConnection: Keep-Alive\r\n\r\n");

                Pump(() => pushes.Count >= 2);
                socket.Close();

                Assert.Equal(0u, pushes[0].type);
                Assert.NotEqual(0u, Serializer.Deserialize<message.Push_Ping>(new MemoryStream(pushes[0].data)).serverTime);
                Assert.Equal(3u, pushes[1].type);
                Assert.True(pushes[1].v > pushes[0].v);
                Assert.Equal(5, Serializer.Deserialize<message.Push_Charge>(new MemoryStream(pushes[1].data)).charge_id);
            });
        }

        // MakeWWW reads GameApp.Inst.gameVersion; the GameApp is set without its Awake, whose
        // LogWrapper.Init would silence the log for every later test.
        // A request sent by NetManager is answered by the stand-in and read back into the
        // registered callback.
        [Fact]
        public void NetManagerRequestReachesItsCallback()
        {
            WithServer(server =>
            {
                EngineHost.Reset();
                GameApp app = (GameApp)FormatterServices.GetUninitializedObject(typeof(GameApp));
                app.gameVersion = new GameVersion();
                typeof(GameApp).GetField("_Inst", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, app);
                NetManager net = new NetManager(new LogicMain());
                net.SetServerURL("http://127.0.0.1:" + server.Port);
                message.Charge_getChargeInfoResponse got = null;
                net.RegisterMessage(typeof(message.Charge_getChargeInfoRequest), typeof(message.Charge_getChargeInfoResponse), "Charge.getChargeInfo",
                    (ret, msg) => got = msg as message.Charge_getChargeInfoResponse);
                net.SendRequest(new message.Charge_getChargeInfoRequest());

                Pump(() =>
                {
                    net.Update();
                    return got != null;
                });
                Assert.Equal(300, got.left_gold);
            });
        }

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

        // A purchase through PluginMgr reaches the platform SDK stand-in, whose answer comes back
        // through PluginMgr.OnPluginCallback on a following frame: not paid.
        [Fact]
        public void PurchaseThroughPluginMgrIsUnpaid()
        {
            EngineHost.Reset();
            PlatformSdk.Sdk.Register();
            int retCode = 0;
            bool answered = false;
            PluginMgr.PluginCallback cb = (code, msg) =>
            {
                retCode = code;
                answered = true;
            };
            // A charge screen another test left open may still listen; this purchase is this test's alone.
            PluginMgr.PluginCallback before = PluginMgr.purchaseCb;
            PluginMgr.purchaseCb = cb;
            try
            {
                new GameObject("PluginMgr").AddComponent<PluginMgr>();
                PluginMgr.CallPluginMethod(PluginMethod.Purchase, "60 gold", 600, 10, "1_42", "gold60");
                Pump(() => answered);
                Assert.NotEqual(0, retCode);
            }
            finally
            {
                PluginMgr.purchaseCb = before;
                AndroidJavaBridge.Handler = null;
            }
        }

        private static message.BaseResponse Send(GameServer.Server server, string act, IExtensible request, int guide)
        {
            MemoryStream plain = new MemoryStream();
            Serializer.NonGeneric.Serialize(plain, request);
            MemoryStream zipped = new MemoryStream();
            using (GZipStream gzip = new GZipStream(zipped, CompressionMode.Compress, true))
            {
                plain.WriteTo(gzip);
            }
            byte[] body = Tools.Encryption.EncryptData(zipped.ToArray());
            Dictionary<string, string> headers = new Dictionary<string, string>();
            headers["Content-Type"] = "application/octet-stream";
            headers["Content-Encoding"] = "gzip";
            WWW www = new WWW(string.Format("http://127.0.0.1:{0}/?act={1}&version=1.0.0&userId=42&key=k&klmc_ss=s&requestSerNum=1&guide={2}",
                server.Port, act, guide), body, headers);
            Pump(() => www.isDone);
            Assert.True(string.IsNullOrEmpty(www.error), www.error);
            return Serializer.Deserialize<message.BaseResponse>(new MemoryStream(www.bytes));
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
            GameServer.Server server = new GameServer.Server(0, dataFolder ?? DataFolder("Server"), null);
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
