/*
 * Runs the grow plan screen. OnOpenView registers callbacks on the activity and charge modules and
 * on the panel buttons, then fills the panel; OnCloseView removes the same set. Buying goes
 * through a VIP check, a confirm box and a diamond check before SendBuyGrowPlanRequest, and the
 * server result comes back in OnBuyGrowPlanCb. Claiming a level reward goes from a row's callback
 * to SendTakeGrowPlanRequest and returns through OnTakeGrowPlanCb. Both success paths reload the
 * panel from module state through RefreshData. A diamond shortage leads to a charge info request,
 * whose callback opens the charge view.
 */
using System.Collections.Generic;

using UnityEngine;
using Spark;

public class GrowPlanController : GameUIController
{
    bool mShowGrowPlanPanel;

    protected override void OnOpenView()
    {
        GrowPlanPanel panel = GameView<GrowPlanPanel>();
        IAmazingActivity amazingActivity = GetGameModule<IAmazingActivity>();
        // Plain assignment replaces any callback already stored in these fields; OnCloseView
        // removes them again with -=.
        amazingActivity.mOnBuyGrowPlanCb = OnBuyGrowPlanCb;
        amazingActivity.mOnTakeGrowPlanCb = OnTakeGrowPlanCb;
        EventDelegate.Set(panel.buyGrowPlanBtn.onClick, OnClickOpenGrowPlanButton);
        UIEventListener.Get(panel.buySucceedPanel).onClick = OnClickSucceed;
        GetGameModule<ICharge>().mOnGetChargeInfoCb = OnGetChargeInfoCbHandle;
        EventDelegate.Set(panel.payBtn.onClick, OnClickMonthCardBuy);
        RefreshData();
    }

    protected override void OnCloseView()
    {
        GrowPlanPanel panel = GameView<GrowPlanPanel>();
        IAmazingActivity amazingActivity = GetGameModule<IAmazingActivity>();
        amazingActivity.mOnTakeGrowPlanCb -= OnTakeGrowPlanCb;
        amazingActivity.mOnBuyGrowPlanCb -= OnBuyGrowPlanCb;
        ICharge charge = GetGameModule<ICharge>();
        charge.mOnGetChargeInfoCb -= OnGetChargeInfoCbHandle;
        EventDelegate.Remove(panel.buyGrowPlanBtn.onClick, OnClickOpenGrowPlanButton);
        UIEventListener.Get(panel.buySucceedPanel).onClick -= OnClickSucceed;
        EventDelegate.Remove(panel.payBtn.onClick, OnClickMonthCardBuy);
    }

    private void RefreshData()
    {
        IAmazingActivity ia = GetGameModule<IAmazingActivity>();
        GrowPlanPanel panel = GameView<GrowPlanPanel>();
        // SendTakeGrowPlanRequest is handed down to each row, which calls it with that row's
        // required level.
        panel.SetData(ia.mGrowPlans, GetGameModule<IUser>().mUserInfo.mLevel, ia.mGrowPlanHasOpen, ia.GetGrowPlanOpenNeedGold(), SendTakeGrowPlanRequest);
    }

    private void OnClickOpenGrowPlanButton()
    {
        IUser userInfo = GetGameModule<IUser>();
        IAmazingActivity amz = GetGameModule<IAmazingActivity>();
        // Once the plan is bought, the button does nothing.
        if (!amz.mGrowPlanHasOpen)
        {
            if (amz.GetGrowPlanOpenNeedVipLevel() > userInfo.mUserInfo.mVipLevel)
            {
                ShowMessageTip("Vip." + amz.GetGrowPlanOpenNeedVipLevel() + LanguageMgr.languageData.gp_canBuyGrowPlan);
            }
            else
            {
                string desc = string.Format(string.Format(LanguageMgr.languageData.gp_infoDescLabel, amz.GetGrowPlanOpenNeedGold(),amz.GetGrowPlanRewardGold()));
                
                MessageBox(LanguageMgr.languageData.confirmBox_title, desc,
                             delegate
                             {
                                 // The diamond check runs when the player confirms, not when the
                                 // box opens, so it sees the balance at that moment.
                                 if (userInfo.mUserInfo.mDiamond < amz.GetGrowPlanOpenNeedGold())
                                 {
                                     MessageBox(LanguageMgr.languageData.confirmBox_title, LanguageMgr.languageData.text_lackGold,
                                                delegate
                                                {
                                                    CloseMessageBox();
                                                    // Sends a charge info request; the charge view opens
                                                    // from OnGetChargeInfoCbHandle once the reply
                                                    // arrives.
                                                    OnClickMonthCardBuy();
                                                }, true,
                                                delegate
                                                {
                                                    CloseMessageBox();
                                                }, LanguageMgr.languageData.FansActi_FirstChargeBtnLabel, string.Empty, null, true);
                                     return;
                                 }
                                 amz.SendBuyGrowPlanRequest();
                             },true);
            }
        }
    }

    private void OnBuyGrowPlanCb(int ret)
    {
        // 0 means success; any other code goes to ProcessErrorCode and is shown as a tip.
        if (ret == 0)
        {            
            CloseMessageBox();
            GrowPlanPanel panel = GameView<GrowPlanPanel>();
            // true plays the slide-in tween and shows the success banner; clicking the banner
            // later hides it through OnClickSucceed.
            panel.CloseSucceedPanel(true);
            RefreshData();
        }
        else
        {
            ProcessErrorCode(ret, ShowMessageType.messageTip);
        }
    }

    private bool AllGrowAwardsRecived()
    {
        bool flag = false;
        IAmazingActivity igrowplan = GetGameModule<IAmazingActivity>();
        for (int i = 0; i < igrowplan.mGrowPlans.Count; i++)
        {
            if (igrowplan.mGrowPlans[i].mStatus != VipGrowPlanStatus.VGPS_Recived)
            {
                flag = true;
            }
        }
        return flag;
    }

    private void SendTakeGrowPlanRequest(int level)
    {
        IAmazingActivity igrowplan = GetGameModule<IAmazingActivity>();
        igrowplan.SendTakeGrowPlanRequest(level);
    }

    private void OnTakeGrowPlanCb(int ret)
    {
        if (ret == 0)
        {
            ShowMessageTip(LanguageMgr.languageData.activity_RewardAchieveSuccess);
            IAmazingActivity igrowplan = GetGameModule<IAmazingActivity>();
            RefreshData();
        }
        else
        {
            ProcessErrorCode(ret, ShowMessageType.messageTip);
        }
    }

    private void OnClickSucceed(GameObject go)
    {
        GrowPlanPanel panel = GameView<GrowPlanPanel>();
        panel.CloseSucceedPanel(false);
    }

    private void OnClickMonthCardBuy()
    {
        ICharge icharge = GetGameModule<ICharge>();
        icharge.SendGetChargeInfoRequest();
    }

    void OnGetChargeInfoCbHandle(int error_code)
    {
        if (error_code == 0)
        {
            CloseAllView(new GameViewTag[] { GameViewTag.lobbyMenu });
            // The charge view is shown only after a successful charge info reply.
            ChargeController controller = GetController<ChargeController>(GameViewTag.charge);
            controller.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(error_code, ShowMessageType.messageTip);
        }
    }
}
