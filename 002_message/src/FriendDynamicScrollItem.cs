/*
 * One row of the dynamic friend scroll. It spawns FriendItem views for the row's data, gives each
 * the row's click handlers and fills each with a friend, recommended user or blacklist entry, then
 * repositions the grid. The handler fields are set by FriendDynamicScorllComp and copied onto
 * every FriendItem on each fill; Dispose removes them and releases each item's button bindings.
 */
using System.Collections;
using System.Collections.Generic;
using Spark;

public class FriendDynamicScrollItem : UIDynamicScrollItem
{
    public UIGridPlusComp grid;
    public UIPrefabPool prefabPool;

    public FriendItem.OnClickUserHandler onClickItemHeadHandler;
    public FriendItem.OnClickUserHandler clickReceiveBtnHandler;
    public FriendItem.OnClickUserHandler clickGaveBtnHandler;
    public FriendItem.OnClickMenuHandler clickMenuBtnHandler;
    public FriendItem.OnClickUserHandler clickInviteBtnHandler;
    public FriendItem.OnClickUserHandler clickRemoveBtnHandler;

    /// <summary>
    /// Passed by ref to prefabPool.SetSpawnCount, after which the fill loop indexes it up to
    /// itemArr.Count; SetFriendSendAndGive and Dispose walk the whole list.
    /// </summary>
    private List<FriendItem> friendItems = new List<FriendItem>();

    /// <summary>
    /// 设置显示数据
    /// </summary>
    /// <param name="itemArr">显示的数据</param>
    public override void SetGameItemData(ArrayList itemArr)
    {
        prefabPool.SetSpawnCount(itemArr.Count, ref friendItems);
        base.SetGameItemData(itemArr);
        for (int i = 0; i < itemArr.Count; i++)
        {
            friendItems[i].onClickItemHeadHandler = onClickItemHeadHandler;
            friendItems[i].clickReceiveBtnHandler = clickReceiveBtnHandler;
            friendItems[i].clickGaveBtnHandler = clickGaveBtnHandler;
            friendItems[i].clickMenuBtnHandler = clickMenuBtnHandler;
            friendItems[i].clickInviteBtnHandler = clickInviteBtnHandler;
            friendItems[i].clickRemoveBtnHandler = clickRemoveBtnHandler;
            // The first entry decides the kind of every entry. A list starting with a Friend uses
            // the Friend overload throughout, one starting with a RecommendUser uses the recommend
            // overload, and anything else is bound as a blacklist BasePlayerInfo. An empty list
            // skips the loop, so itemArr[0] is never read.
            if (itemArr[0] is Friend)
            {
                friendItems[i].SetData(itemArr[i] as Friend);
            }
            else if (itemArr[0] is RecommendUser)
            {
                friendItems[i].SetData(itemArr[i] as RecommendUser);
            }
            else
            {
                friendItems[i].SetData(itemArr[i] as BasePlayerInfo);

            }
        }
        grid.Reposition();
    }

    public void SetFriendSendAndGive(bool isFriendSendAndGiveOpen)
    {
        for (int i = 0; i < friendItems.Count; i++)
        {
            // Only friend-type items have receive and give controls driven by the switch;
            // recommended and blacklist items are left as they are.
            if (friendItems[i].ItemType == FriendItem.FriendItemType.Friend)
            {
                friendItems[i].SetFriendSendAndGive(isFriendSendAndGiveOpen);
            }
        }
    }

    public void Dispose(FriendItem.OnClickUserHandler onClickItemHeadHandler, FriendItem.OnClickUserHandler clickReceiveBtnHandler,
        FriendItem.OnClickUserHandler clickGaveBtnHandler, FriendItem.OnClickMenuHandler clickMenuBtnHandler,
        FriendItem.OnClickUserHandler clickInviteBtnHandler, FriendItem.OnClickUserHandler clickRemoveBtnHandler)
    {
        for (int i = 0; i < friendItems.Count; i++)
        {
            friendItems[i].onClickItemHeadHandler -= onClickItemHeadHandler;
            friendItems[i].clickReceiveBtnHandler -= clickReceiveBtnHandler;
            friendItems[i].clickGaveBtnHandler -= clickGaveBtnHandler;
            friendItems[i].clickMenuBtnHandler -= clickMenuBtnHandler;
            friendItems[i].clickInviteBtnHandler -= clickInviteBtnHandler;
            friendItems[i].clickRemoveBtnHandler -= clickRemoveBtnHandler;
            friendItems[i].Dispose();
        }
    }
}
