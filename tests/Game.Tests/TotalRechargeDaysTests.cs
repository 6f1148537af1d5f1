using System;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The recharge-days tab of the activities screen, opened through the activity menu in the
    // lobby, its requests sent through NetManager to the stand-in server, whose replies come from
    // TotalRechargeDays/data.
    public class TotalRechargeDaysTests
    {
        public TotalRechargeDaysTests()
        {
            EngineHost.Reset();
        }

        // The activity menu, asked (as the lobby's icon asks it) for the recharge-days activity
        // the game flags name, queries its days and opens on its tab: a row a day, the taken one
        // marked so; the reached day's take button takes its reward, with its tip and gold, and
        // its row then shows it taken.
        [Fact]
        public void RechargeDaysTabTakesReachedDay()
        {
            ServerTests.WithServer(server =>
            {
                LogicMain logic;
                LobbyStateHandler state = Screens1Tests.OpenLobby(server, out logic);
                GameApp.Inst.UILockMgr = new GameObject("UILock").AddComponent<UILock>();
                GameObject mask = new GameObject("MaskPanel");
                mask.AddComponent<UIPanel>();
                GameApp.Inst.maskPanel = mask.AddComponent<UIGameMaskPanel>();
                mask.SetActive(false);
                new GameObject("Camera").AddComponent<Camera>().gameObject.AddComponent<UICamera>();
                IRegisterReward flags = logic.ModuleManager.GetModule<IRegisterReward>();
                int queried = -1;
                flags.mOnQueryGameFlagCB = ret => queried = ret;
                flags.SendQueryGameFlagRequest();
                ServerTests.Pump(logic, () => queried == 0);
                ActivityMainMenuController menu = (ActivityMainMenuController)state.controllerRegister.GetRegistController(GameViewTag.activityMainMenu);
                menu.onSelectPreSendRequestHanlder = ok =>
                {
                    if (ok)
                    {
                        menu.SetViewActive(true);
                    }
                };
                GameBaseController tab = state.controllerRegister.GetRegistController(GameViewTag.activityTotalRechargeDays);

                menu.OnSelectTabMenu(ActivityTabType.totalRechargeDays, 6);
                ServerTests.Pump(logic, () => tab.IsActive());
                TotalRechargeDaysItem[] days = tab.GameView<PayOnceRewardsWindow>().GetComponentsInChildren<TotalRechargeDaysItem>();
                Assert.Equal(new[] { "第一天累计充值10金币", "第二天累计充值60金币" }, Array.ConvertAll(days, d => d.tittleLabel.text));
                Assert.Equal(new[] { "haveGet", "canGet" }, Array.ConvertAll(days, d => d.styleState));
                Assert.True(days[1].getBtn.isEnabled);

                GameBaseController tip = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.messageTip);
                UICamera.Notify(days[1].getBtn.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => tip.IsActive());
                Assert.Equal("奖励领取成功", tip.GameView<MessageTipWindow>().innerText.text);
                Assert.Equal(50, (int)logic.ModuleManager.GetModule<IUser>().mUserInfo.mDiamond);
                Assert.Equal("haveGet", days[1].styleState);
            }, ServerTests.DataFolder("TotalRechargeDays"));
        }
    }
}
