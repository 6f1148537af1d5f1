/*
 * Scroll component for the friend list that passes the controller's six click handlers and the
 * send-and-give switch down to each pooled scroll item. The handlers are copied before the base
 * call, because FriendDynamicScrollItem.SetGameItemData copies these fields onto its FriendItems;
 * the switch is applied after the base call. Dispose walks every pooled item to unsubscribe the
 * same handlers.
 */
using UnityEngine;

public class FriendDynamicScorllComp : UIDynamicScorllComp
{
    public FriendItem.OnClickUserHandler onClickItemHeadHandler;
    public FriendItem.OnClickUserHandler clickReceiveBtnHandler;
    public FriendItem.OnClickUserHandler clickGaveBtnHandler;
    public FriendItem.OnClickMenuHandler clickMenuBtnHandler;
    public FriendItem.OnClickUserHandler clickInviteBtnHandler;
    public FriendItem.OnClickUserHandler clickRemoveBtnHandler;

    /// <summary>
    /// Can only be set from outside; it is read only when an item is given a page, so a change
    /// takes effect at the next assignment.
    /// </summary>
    public bool isFriendSendAndGiveOpen { private get; set; }

    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        FriendDynamicScrollItem dynItem = item as FriendDynamicScrollItem;
        dynItem.onClickItemHeadHandler = onClickItemHeadHandler;
        dynItem.clickReceiveBtnHandler = clickReceiveBtnHandler;
        dynItem.clickGaveBtnHandler = clickGaveBtnHandler;
        dynItem.clickMenuBtnHandler = clickMenuBtnHandler;
        dynItem.clickInviteBtnHandler = clickInviteBtnHandler;
        dynItem.clickRemoveBtnHandler = clickRemoveBtnHandler;
        base.SetDynamicScrollItemIndex(item, pageIndex, force);
        dynItem.SetFriendSendAndGive(isFriendSendAndGiveOpen);
    }

    public void Dispose(FriendItem.OnClickUserHandler onClickItemHeadHandler, FriendItem.OnClickUserHandler clickReceiveBtnHandler,
        FriendItem.OnClickUserHandler clickGaveBtnHandler, FriendItem.OnClickMenuHandler clickMenuBtnHandler,
        FriendItem.OnClickUserHandler clickInviteBtnHandler, FriendItem.OnClickUserHandler clickRemoveBtnHandler)
    {
        // Each entry of dynamicItems is cast to FriendDynamicScrollItem and then cleans up its own
        // FriendItems.
        for (int i = 0; i < dynamicItems.Length; i++)
        {
            FriendDynamicScrollItem dynItem = dynamicItems[i] as FriendDynamicScrollItem;
            dynItem.onClickItemHeadHandler -= onClickItemHeadHandler;
            dynItem.clickReceiveBtnHandler -= clickReceiveBtnHandler;
            dynItem.clickGaveBtnHandler -= clickGaveBtnHandler;
            dynItem.clickMenuBtnHandler -= clickMenuBtnHandler;
            dynItem.clickInviteBtnHandler -= clickInviteBtnHandler;
            dynItem.clickRemoveBtnHandler -= clickRemoveBtnHandler;
            dynItem.Dispose(onClickItemHeadHandler, clickReceiveBtnHandler, clickGaveBtnHandler, clickMenuBtnHandler, clickInviteBtnHandler, clickRemoveBtnHandler);
        }
    }
}
