using System;
using System.Reflection;
using System.Runtime.Serialization;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class LogicTests
    {
        // InitModules builds every module and Start hands them all their lookups.
        [Fact]
        public void InitModulesBuildsEveryModule()
        {
            LogicMain logic = new LogicMain();
            logic.InitModules(GameServer.Registrations.EmptyConfig());
            logic.Start();

            Assert.NotNull(logic.ModuleManager.GetModule<IUser>());
            Assert.NotNull(logic.ModuleManager.GetModule<IVip>());
            Assert.NotNull(logic.ModuleManager.GetModule<IReplay>());
            Assert.NotNull(logic.ModuleManager.GetModule<IFactionDuplicate>());
            Assert.NotNull(logic.ModuleManager.GetModule<ILimitRefresh>());
            Assert.NotNull(logic.ModuleManager.GetModule<IRegisterReward>());
            Assert.NotNull(logic.ModuleManager.GetModule<IGenerals>());
        }

        // The log-in request goes out through the net manager under the act the user module
        // registered, for the account id that was set.
        [Fact]
        public void LogInRequestIsQueuedUnderItsAct()
        {
            GameApp app = (GameApp)FormatterServices.GetUninitializedObject(typeof(GameApp));
            app.gameVersion = new GameVersion();
            typeof(GameApp).GetField("_Inst", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, app);

            LogicMain logic = new LogicMain();
            logic.InitModules(GameServer.Registrations.EmptyConfig());
            logic.SetAccountId(1001);
            logic.Start();
            NetManager net = logic.ModuleManager.NetMgr;
            net.SetServerURL("http://127.0.0.1:9");
            SendRequestInfo sent = null;
            net.SendRequestHandlerFunc = delegate(SendRequestInfo req) { sent = req; };

            logic.ModuleManager.GetModule<IUser>().SendLogInRequest();

            Assert.NotNull(sent);
            Assert.Equal(typeof(message.User_LoginRequest), sent.mRequestType);
            Assert.Equal("User.login", sent.mInfo.call_name_);
            Assert.Equal(typeof(message.User_LoginResponse), sent.mInfo.res_type_);
            Assert.Equal(1001, logic.GetAccountId());
        }
    }
}
