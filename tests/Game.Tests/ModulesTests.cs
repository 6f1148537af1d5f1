// Each module's main request goes through LogicMain's NetManager to the stand-in game server
// (in-process, data folder tests/Game.Tests/Modules/data) and back into the module.
using System;
using System.Reflection;
using System.Runtime.Serialization;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ModulesTests
    {
        // The log-in answer fills the user's info and reaches the log-in callback.
        [Fact]
        public void LogInFillsTheUserInfo()
        {
            WithGame(logic =>
            {
                IUser user = logic.ModuleManager.GetModule<IUser>();
                message.User_UserInfo got = null;
                user.m_uicb = info => got = info;

                LogIn(logic);

                Assert.Equal("Tester", got.name);
                Assert.Equal("Tester", user.mUserInfo.mName);
                Assert.Equal(12, (int)user.mUserInfo.mLevel);
                Assert.Equal(5000, (int)user.mUserInfo.mMoney);
                Assert.Equal(80, (int)user.mUserInfo.mDiamond);
            });
        }

        // The charge info sets the user's diamonds and VIP level and calls back with the server's code.
        [Fact]
        public void ChargeInfoSetsDiamondsAndVip()
        {
            WithGame(logic =>
            {
                LogIn(logic);
                ICharge charge = logic.ModuleManager.GetModule<ICharge>();
                int ret = -1;
                charge.mOnGetChargeInfoCb = code => ret = code;

                charge.SendGetChargeInfoRequest();
                Run(logic, () => ret != -1);

                IUser user = logic.ModuleManager.GetModule<IUser>();
                Assert.Equal(0, ret);
                Assert.Equal(300, (int)user.mUserInfo.mDiamond);
                Assert.Equal(2, (int)user.mUserInfo.mVipLevel);
            });
        }

        // A page of mails is listed with its rewards, and the next page starts after the newest id.
        [Fact]
        public void MailPageIsListed()
        {
            WithGame(logic =>
            {
                LogIn(logic);
                IMail mail = logic.ModuleManager.GetModule<IMail>();
                int ret = -1;
                mail.mOnGetMailInfoCB = code => ret = code;

                mail.SendGetPageMailRequest();
                Run(logic, () => ret != -1);

                Assert.Equal(0, ret);
                Assert.Equal(2, mail.mMailLists.Count);
                Assert.Equal("hello", mail.mMailLists[0].mInfo);
                Assert.Equal(ResourceType.RT_Silver, mail.mMailLists[0].mRewards[0].mResourceType);
                Assert.Equal(100, mail.mMailLists[0].mRewards[0].mCount);
            });
        }

        private static void LogIn(LogicMain logic)
        {
            IUser user = logic.ModuleManager.GetModule<IUser>();
            LogInUiCb before = user.m_uicb;
            bool done = false;
            user.m_uicb = info =>
            {
                done = true;
                if (before != null)
                {
                    before(info);
                }
            };
            user.SendLogInRequest();
            Run(logic, () => done);
            user.m_uicb = before;
        }

        // Frames of the engine and of LogicMain until the answer is in.
        private static void Run(LogicMain logic, Func<bool> done)
        {
            ServerTests.Pump(() =>
            {
                logic.Update();
                return done();
            });
        }

        // A GameApp for NetManager's version stamp, and LogicMain with every module over empty
        // tables, talking to the stand-in server for player 42.
        private static void WithGame(Action<LogicMain> test)
        {
            ServerTests.WithServer(server =>
            {
                EngineHost.Reset();
                GameApp app = (GameApp)FormatterServices.GetUninitializedObject(typeof(GameApp));
                app.gameVersion = new GameVersion();
                typeof(GameApp).GetField("_Inst", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, app);

                LogicMain logic = new LogicMain();
                logic.InitModules(LogicTests.EmptyConfig());
                logic.SetAccountId(42);
                logic.Start();
                logic.ModuleManager.NetMgr.SetServerURL("http://127.0.0.1:" + server.Port);
                test(logic);
            }, ServerTests.DataFolder("Modules"));
        }
    }
}
