/*
 * Draws the friend screen. menuComp's selected tab decides which header container and empty tip
 * show, the counters and button states come from the counts passed to SetData, and the player rows
 * are handed to friendScrollComp. SetCallBack gives the scroll component six row handlers. Dispose
 * subtracts the same six and passes them on to the scroll component's own Dispose, so it needs the
 * very delegates that were given to SetCallBack.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// The friend screen: three tabs (0 friends, 1 recommended players with a name search, 2 the block
/// list) over one scrolling list of players.
/// </summary>
public class FriendWindow : UIBasePane
{
    public UISelectOneComp menuComp;
    public FriendDynamicScorllComp friendScrollComp;

    public GameObject friendTabContainer;
    public UILabel friendCountLabel;
    public UILabel receiveCountLabel;
    public UIButton allReceivedBtn;
    public UIButton allGaveBtn;
    public GameObject redPoint;

    public GameObject recommendTabContainer;
    public UIInput nameInput;
    public UIButton searchBtn;
    public UIButton changeBtn;

    public GameObject emptyTipGo;
    public UILabel emptyTipLabel;

    /// <summary>
    /// friendCount is out of the friend limit of 50; receiveCount is how many takes are left today.
    /// </summary>
    public void SetData(ArrayList data, int friendCount, int receiveCount, int friendCanReceiveCount, int friendCanSendCount, bool showRedPoint, bool isFriendSendAndGiveOpen)
    {
        // On tab 2 (the block list) both header containers are hidden, leaving only the list and
        // the empty tip.
        int index = menuComp.selectIndex;
        NGUITools.SetActive(friendTabContainer, index == 0);
        NGUITools.SetActive(recommendTabContainer, index == 1);
        NGUITools.SetActive(redPoint, showRedPoint);

        friendCountLabel.text = friendCount + "/50";
        receiveCountLabel.text = LanguageMgr.languageData.friend_DayRecivedLabel + " " + receiveCount;
        // Receive-all needs three things: the feature open, at least one friend to take from, and
        // takes left today. For example, receiveCount 0 disables it even when
        // friendCanReceiveCount is 3.
        allReceivedBtn.isEnabled = isFriendSendAndGiveOpen && friendCanReceiveCount > 0 && receiveCount > 0;
        allGaveBtn.isEnabled = isFriendSendAndGiveOpen && friendCanSendCount > 0;
        // Reflects whatever the name input holds at the moment of this call.
        searchBtn.isEnabled = !string.IsNullOrEmpty(nameInput.value);

        // The recommended tab never shows the empty tip, even with no rows. On tab 0 or 2 an empty
        // list shows it, with the no-friends or empty-block-list text.
        bool empty = data.Count == 0 && index != 1;
        NGUITools.SetActive(emptyTipGo, empty);
        if (empty)
        {
            emptyTipLabel.text = index == 0 ? LanguageMgr.languageData.friend_FriendNoLabel : LanguageMgr.languageData.friend_BlackNoLabel;
        }

        friendScrollComp.isFriendSendAndGiveOpen = isFriendSendAndGiveOpen;
        friendScrollComp.SetGameItemData(data);
    }

    public void SetCallBack(FriendItem.OnClickUserHandler onClickItemHeadHandler, FriendItem.OnClickUserHandler clickReceiveBtnHandler,
        FriendItem.OnClickUserHandler clickGaveBtnHandler, FriendItem.OnClickMenuHandler clickMenuBtnHandler,
        FriendItem.OnClickUserHandler clickInviteBtnHandler, FriendItem.OnClickUserHandler clickRemoveBtnHandler)
    {
        // Plain assignment replaces any handler set earlier, whereas Dispose uses -=.
        friendScrollComp.onClickItemHeadHandler = onClickItemHeadHandler;
        friendScrollComp.clickReceiveBtnHandler = clickReceiveBtnHandler;
        friendScrollComp.clickGaveBtnHandler = clickGaveBtnHandler;
        friendScrollComp.clickMenuBtnHandler = clickMenuBtnHandler;
        friendScrollComp.clickInviteBtnHandler = clickInviteBtnHandler;
        friendScrollComp.clickRemoveBtnHandler = clickRemoveBtnHandler;
    }

    public void Dispose(FriendItem.OnClickUserHandler onClickItemHeadHandler, FriendItem.OnClickUserHandler clickReceiveBtnHandler,
        FriendItem.OnClickUserHandler clickGaveBtnHandler, FriendItem.OnClickMenuHandler clickMenuBtnHandler,
        FriendItem.OnClickUserHandler clickInviteBtnHandler, FriendItem.OnClickUserHandler clickRemoveBtnHandler)
    {
        // -= removes only these delegate instances; a handler assigned from a different delegate
        // stays attached.
        friendScrollComp.onClickItemHeadHandler -= onClickItemHeadHandler;
        friendScrollComp.clickReceiveBtnHandler -= clickReceiveBtnHandler;
        friendScrollComp.clickGaveBtnHandler -= clickGaveBtnHandler;
        friendScrollComp.clickMenuBtnHandler -= clickMenuBtnHandler;
        friendScrollComp.clickInviteBtnHandler -= clickInviteBtnHandler;
        friendScrollComp.clickRemoveBtnHandler -= clickRemoveBtnHandler;
        friendScrollComp.Dispose(onClickItemHeadHandler, clickReceiveBtnHandler, clickGaveBtnHandler, clickMenuBtnHandler, clickInviteBtnHandler, clickRemoveBtnHandler);
    }
}
