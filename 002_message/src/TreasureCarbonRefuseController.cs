/*
 * Runs the avoid-war popup, which lets the player buy a period free from battles with an item or
 * with currency. OnOpenView fills the window with the end time, the item count and the price, and
 * attaches handlers with EventDelegate.Set and +=; OnCloseView removes them. A send may first ask
 * for confirmation depending on the time of day. A successful reply through mOnAvoidWarCb closes
 * the popup.
 */
using System;
using UnityEngine;

/// <summary>
/// 图录-碎片掠夺-免战窗口控制器
/// </summary>
public class TreasureCarbonRefuseController : GameUIController
{
    protected override void OnCloseView()
    {
        base.OnCloseView();
        CoverMask(false, null);
        TreasureCarbonRefuseWindow pane = GameView<TreasureCarbonRefuseWindow>();
        EventDelegate.Remove(pane.mCloseBtn.onClick, CloseThisView);
        EventDelegate.Remove(pane.mDoPropBtn.onClick, OnUseProp);
        EventDelegate.Remove(pane.mDoMoneyBtn.onClick, OnUserMoney);
        ISnatchTreasure snatch = GetGameModule<ISnatchTreasure>();
        snatch.mOnAvoidWarCb -= OnAvoidWarHandler;
    }

    protected override void OnOpenView()
    {
        CoverMask(true, null);
        base.OnOpenView();
        TreasureCarbonRefuseWindow pane = GameView<TreasureCarbonRefuseWindow>();
        EventDelegate.Set(pane.mCloseBtn.onClick, CloseThisView);
        EventDelegate.Set(pane.mDoPropBtn.onClick, OnUseProp);
        EventDelegate.Set(pane.mDoMoneyBtn.onClick, OnUserMoney);
        ISnatchTreasure snatch = GetGameModule<ISnatchTreasure>();
        pane.SetData(snatch.mAvoidWarEndTime, ItemLogicUtil.GetItemsCountByType(ItemType.IT_AvoidWar), snatch.GetAvoidWarNeedGold());
        // Added with += rather than assigned, so the compose window's own avoid-war handler keeps
        // receiving replies while this popup is open.
        snatch.mOnAvoidWarCb += OnAvoidWarHandler;
    }

    private void OnAvoidWarHandler(int error_code)
    {
        if (error_code == 0)
        {
            CloseThisView();
        }
        else
        {
            ProcessErrorCode(error_code, ShowMessageType.messageTip);
        }
    }

    private void OnUseProp()
    {
        // Type 1 means use the avoid-war item; type 0 (OnUserMoney) means pay the gold price.
        RefuseBattle(1);
    }

    private void OnUserMoney()
    {
        RefuseBattle(0);
    }

    private void RefuseBattle(int type)
    {
        ISnatchTreasure snatch = GetGameModule<ISnatchTreasure>();
        DateTime today = DateTime.Today;
        DateTime cycTime = today.AddHours(10);
        // Between midnight and 10:00 local time a confirmation box appears first. It shows the
        // cash or item icon and the cost: the gold price for type 0, or 1 for the item.
        if (DateTime.Now >= today && DateTime.Now < cycTime)
        {
            string iconName = string.Format("<img name='{0}'></img>", type == 0 ? "cash" : "mianzhanpai");
            string msg = string.Format(LanguageMgr.languageData.treasureCarbonRefuse_confirm, iconName, type == 0 ? snatch.GetAvoidWarNeedGold() : 1);
            MessageBox(LanguageMgr.languageData.operation_title, msg, delegate ()
            {
                CloseMessageBox();
                DoRefuseBattle(type);
            }, true, null, string.Empty, string.Empty, null, true, UIRichText.Direction.Center, false, string.Empty);
        }
        else
        {
            DoRefuseBattle(type);
        }
    }

    private void DoRefuseBattle(int type)
    {
        ISnatchTreasure snatch = GetGameModule<ISnatchTreasure>();
        // Item path: a non-positive item id from ItemLogicUtil sends nothing and shows the
        // illegal-argument tip.
        if (type > 0)
        {
            int itemId = ItemLogicUtil.GetUseItemIdByType(ItemType.IT_AvoidWar);
            if (itemId > 0)
            {
                snatch.SendAvoidWarRequest(itemId);
                ShowMessageTip(LanguageMgr.languageData.treasureCarbon_freeBattle4Hour);
            }
            else
            {
                ShowMessageTip(LanguageMgr.languageData.ilegalArgument);
            }
        }
        else
        {
            // Currency path: the check is the user's mDiamond against GetAvoidWarNeedGold. The
            // tips appear as soon as the request is sent, before the server replies.
            if (GetGameModule<IUser>().mUserInfo.mDiamond >= snatch.GetAvoidWarNeedGold())
            {
                snatch.SendAvoidWarRequest(0);
                ShowMessageTip(LanguageMgr.languageData.treasureCarbon_get4HourFree);
            }
            else
            {
                ShowMessageTip(LanguageMgr.languageData.text_lackGold);
            }
        }
    }

    private void CloseThisView()
    {
        SetViewActive(false);
    }
}
