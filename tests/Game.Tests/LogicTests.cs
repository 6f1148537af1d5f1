using System;
using System.Reflection;
using System.Runtime.Serialization;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class LogicTests
    {
        // Every table present and empty (the XML texts with one unread element, as their readers walk the
        // children), with the one VIP row the user module needs for its cap
        // and a zero row for every constant the modules read at start.
        internal static GameConfigData EmptyConfig()
        {
            GameConfigData config = new GameConfigData();
            foreach (FieldInfo f in typeof(GameConfigData).GetFields())
            {
                if (typeof(ScriptableObject).IsAssignableFrom(f.FieldType))
                {
                    f.SetValue(config, Activator.CreateInstance(f.FieldType));
                }
                else if (f.FieldType == typeof(string))
                {
                    f.SetValue(config, "<config><none /></config>");
                }
            }
            VipInfo vip = new VipInfo();
            vip.mLevel = 0;
            config.vip_exp.mInfos.Add(vip);
            foreach (ConstType t in Enum.GetValues(typeof(ConstType)))
            {
                ConstConfig c = new ConstConfig();
                c.mKey = t;
                config.const_template.mConsts.Add(c);
            }
            return config;
        }

        // InitModules builds every module and Start hands them all their lookups.
        [Fact]
        public void InitModulesBuildsEveryModule()
        {
            LogicMain logic = new LogicMain();
            logic.InitModules(EmptyConfig());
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
            logic.InitModules(EmptyConfig());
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
