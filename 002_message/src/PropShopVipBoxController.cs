/*
 * Runs the VIP box tab of the prop shop. On open it covers the screen with the mask, sets a back
 * action that returns to the lobby, hooks the recharge button and the tab menu, and selects tab 2.
 * Tab 2 is the VIP box list itself; tabs 0 and 1 hand off to the lobby menu or to a shop query.
 * FreshView pulls the reward list from the IVip module, sorts it with VipBoxRewardComparer and
 * pushes it to the window with the current diamonds. Clicking a box that is not yet received opens
 * VipBoxBuyController, with FreshView as its success callback, so the list re-sorts after a
 * purchase.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spark;
using ArtSharedDll;
public class PropShopVipBoxController : GameUIController
{
    /// <summary>
    /// Last tab index chosen, written back to the tab menu so direct calls also move the highlight.
    /// </summary>
    int selectIndex;
    List<VipBoxReward> vipBoxs;
    protected override void OnOpenView()
    {
        base.OnOpenView();
        CoverMask(true);
        ShowMenu(true, () =>
        {
            SetViewActive(false);
            // The back action hides this view and shows the lobby main view in its place.
            GetController<LobbyMainController>(GameViewTag.lobbyMain).SetViewActive(true);
        });

        PropShopVipBoxWindow window = GameView<PropShopVipBoxWindow>();

        EventDelegate.Set(window.rechargeBtn.onClick, OnClickRechargeBtn);
        window.tabMenu.onSeletItemTriggerHandler = OnSeletItemTriggerHandler;

        // Index 2 falls into the else branch, so opening the view loads and shows the VIP box list
        // at once.
        OnSeletItemTriggerHandler(2);
    }

    protected override void OnCloseView()
    {
        PropShopVipBoxWindow window = GameView<PropShopVipBoxWindow>();


        EventDelegate.Remove(window.rechargeBtn.onClick, OnClickRechargeBtn);
        window.tabMenu.onSeletItemTriggerHandler = OnSeletItemTriggerHandler;

        // Removes the item click handler from the scroll component and from each of its items.
        window.Dispose(OnClickItemHandler);

        CoverMask(false);
        base.OnCloseView();
    }

    private void OnClickRechargeBtn()
    {
        SetViewActive(false);
        GetController<ChargeController>(GameViewTag.charge).SetViewActive(true);
    }

    private void OnSeletItemTriggerHandler(int curIndex)
    {
        selectIndex = curIndex;
        PropShopVipBoxWindow window = GameView<PropShopVipBoxWindow>();
        // Keeps the tab highlight in step when this handler is called from code rather than from a
        // tap.
        window.tabMenu.selectIndex = selectIndex;

        // Only 0 and 1 are special; any other index, not just 2, refreshes the VIP box list.
        if (selectIndex == 0)
        {
            GetController<LobbyMenuController>(GameViewTag.lobbyMenu).OnPropItemShopHandler();
        }
        else if (selectIndex == 1)
        {
            GetGameModule<IShop>().SendQueryShopBuyInfoRequest(ShopType.ST_Item);
            // Marks the lobby menu's shop query state as normal right after the item shop query is
            // sent.
            GetController<LobbyMenuController>(GameViewTag.lobbyMenu).queryShopInfoState = LobbyMenuController.QueryShopInfoState.normal;
        }
        else
        {
            FreshView();
        }
    }

    private void FreshView()
    {
        vipBoxs = GetGameModule<IVip>().mVipBoxRewards;
        // List<T> is a reference type, so this sorts the module's own list in place, not a copy.
        vipBoxs.Sort(new VipBoxRewardComparer());
        // The window API takes an ArrayList, so the sorted list is copied into one.
        ArrayList dataSource = new ArrayList(vipBoxs);
        PropShopVipBoxWindow window = GameView<PropShopVipBoxWindow>();
        // The refresh dot follows the free-refresh flag, the shop dot is forced off, and the VIP
        // box dot follows whether any box can be bought.
        window.ShowRedPoint(GetGameModule<IRefreshGeneral>().mHasCanFreeRefresh, false, GetGameModule<IVip>().mHasCanBuyBox);
        window.SetData(dataSource, GetGameModule<IUser>().mUserInfo.mDiamond, OnClickItemHandler);
    }


    /// <summary>
    /// Boxes already received only show a tip; every other status opens the buy dialog.
    /// </summary>
    void OnClickItemHandler(VipBoxReward box)
    {
        if (box.mStatus == VipBoxRewardStatus.VBRS_Recived)
        {
            ShowMessageTip(LanguageMgr.languageData.VipBox_haveBuy);
        }
        else
        {
            VipBoxBuyController vipBoxBuyController = GetController<VipBoxBuyController>(GameViewTag.vipBoxBuy);
            // Box and callback must be set before SetViewActive(true), because the buy controller
            // reads them when its view opens.
            vipBoxBuyController.Box = box;
            vipBoxBuyController.OnBuySuccessCB = FreshView;
            vipBoxBuyController.SetViewActive(true);
        }
    }


}

/// <summary>
/// Orders boxes by status rank: CanRecive first, then CanntRecive, then Recived. Within the same
/// status it sorts by ascending VIP level. For example, a CanRecive box at level 5 sorts before a
/// Recived box at level 1, because the status rule returns -1 before levels are compared.
/// </summary>
class VipBoxRewardComparer : IComparer<VipBoxReward>
{
    public int Compare(VipBoxReward box1, VipBoxReward box2)
    {
        if (box1.mStatus == VipBoxRewardStatus.VBRS_CanRecive && box2.mStatus == VipBoxRewardStatus.VBRS_CanRecive)
        {
            return box1.mVipLevel.CompareTo(box2.mVipLevel);
        }
        else if (box1.mStatus == VipBoxRewardStatus.VBRS_CanRecive && box2.mStatus == VipBoxRewardStatus.VBRS_CanntRecive)
        {
            return -1;
        }
        else if (box1.mStatus == VipBoxRewardStatus.VBRS_CanRecive && box2.mStatus == VipBoxRewardStatus.VBRS_Recived)
        {
            return -1;
        }
        else if (box1.mStatus == VipBoxRewardStatus.VBRS_CanntRecive && box2.mStatus == VipBoxRewardStatus.VBRS_CanRecive)
        {
            return 1;
        }
        else if (box1.mStatus == VipBoxRewardStatus.VBRS_CanntRecive && box2.mStatus == VipBoxRewardStatus.VBRS_CanntRecive)
        {
            return box1.mVipLevel.CompareTo(box2.mVipLevel);
        }
        else if (box1.mStatus == VipBoxRewardStatus.VBRS_CanntRecive && box2.mStatus == VipBoxRewardStatus.VBRS_Recived)
        {
            return -1;
        }
        else if (box1.mStatus == VipBoxRewardStatus.VBRS_Recived && box2.mStatus == VipBoxRewardStatus.VBRS_CanRecive)
        {
            return 1;
        }
        else if (box1.mStatus == VipBoxRewardStatus.VBRS_Recived && box2.mStatus == VipBoxRewardStatus.VBRS_CanntRecive)
        {
            return 1;
        }
        else
        {
            // Reached for two Recived boxes and for any status pair not listed above; both fall
            // back to comparing levels.
            return box1.mVipLevel.CompareTo(box2.mVipLevel);
        }
    }
}
