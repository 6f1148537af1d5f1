/*
 * Drives the friend screen. When the view opens it binds the window's buttons, the list-item
 * callbacks and the friend module's response callbacks, and when it closes it unbinds the same
 * set. A menu tab (0 friends, 1 recommended users, 2 blacklist) is drawn in one of two ways. The
 * friend tab is drawn at once from the module's friend list; the other two are drawn only after a
 * request whose success callback stores the returned list and redraws. Most click handlers check
 * conditions locally and send a module request. The matching callback then shows a tip or
 * processes the error code, and usually rebuilds the list through ChangeItemCategory. mSelectIndex
 * is the shared state that tells each callback which tab to redraw.
 */
using System.Collections;
using System.Collections.Generic;
using System;

public class FriendController : GameUIController
{
    /// <summary>
    /// Refers to the module's own mFriendList object (assigned in OnOpenView), so sorting it in
    /// ChangeItemCategory also reorders the module's list.
    /// </summary>
    private List<Friend> friends;
    /// <summary>
    /// Filled only by GetRecommendCb from the module's mRecommendList; tab 1 is drawn from it.
    /// </summary>
    private List<RecommendUser> recoUsers;
    /// <summary>
    /// Filled only by QueryBlackCb from the module's mBlackList; tab 2 is drawn from it.
    /// </summary>
    private List<BasePlayerInfo> blackUsers;
    /// <summary>
    /// A new ArrayList copy of the current tab's list, handed to the window and rebuilt on every
    /// ChangeItemCategory call.
    /// </summary>
    private ArrayList dataSource;
    /// <summary>
    /// Current tab index (0 friends, 1 recommended, 2 blacklist); every callback that redraws uses
    /// this value.
    /// </summary>
    int mSelectIndex;

    private int canReceiveCount;//可领取体力的好友数量
    /// <summary>
    /// Set by the receive handlers before the request, so TakeFriendEnduranceCb can choose between
    /// the bulk tip and the single tip.
    /// </summary>
    private bool isAllReceive;//全部领取
    /// <summary>
    /// Captured in AllGaveBtnClick before the request; GiveFriendEnduranceCb reports this number
    /// rather than recounting after the response.
    /// </summary>
    private int canSendCount;//可赠送体力的好友数量
    private bool isAllGive;//全部赠送
    /// <summary>
    /// Taken from the module's mCanRecive only when the friend tab is drawn; the other tabs pass
    /// its last value on unchanged.
    /// </summary>
    private bool isShowRedPoint;

    protected override void OnOpenView()
    {
        base.OnOpenView();
        // Paired with CoverMask(false) in OnCloseView.
        CoverMask(true);
        // The back action hides this view and reactivates the lobby main view.
        ShowMenu(true, () => { SetViewActive(false); GetController<LobbyMainController>(GameViewTag.lobbyMain).SetViewActive(true); });

        IFriend friendModule = GetGameModule<IFriend>();
        friends = friendModule.mFriendList;

        FriendWindow friendView = GameView<FriendWindow>();
        friendView.menuComp.onSeletItemTriggerHandler = OnSelectItemHandler;
        EventDelegate.Set(friendView.allReceivedBtn.onClick, AllReceiveBtnClick);
        EventDelegate.Set(friendView.allGaveBtn.onClick, AllGaveBtnClick);
        EventDelegate.Set(friendView.nameInput.onChange, NameInputOnChange);
        EventDelegate.Set(friendView.searchBtn.onClick, SearchBtnClick);
        EventDelegate.Set(friendView.changeBtn.onClick, ChangeBtnClick);

        friendView.SetCallBack(OnClickItemHeadHandler, ClickReceiveBtnHandler, ClickGaveBtnHandler, ClickMenuBtnHandler, ClickInviteBtnHandler, ClickRemoveBtnHandler);

        // Module callbacks are assigned with =, which replaces any earlier subscriber; OnCloseView
        // removes each of them with -=.
        friendModule.mOnQueryBalckCb = QueryBlackCb;

        friendModule.mOnTakeFriendEnduranceCb = TakeFriendEnduranceCb;
        friendModule.mOnGiveFriendEnduranceCb = GiveFriendEnduranceCb;
        friendModule.mOnQueryPlayerDetailInfoCb = QueryPlayerDetailInfoCb;
        friendModule.mOnInviteUserToFriendCb = InviteUserToFriendCb;
        friendModule.mOnRemoveBlackCb = RemoveBlackCb;

        friendModule.mOnGetRecommendByNameCb = GetRecommendByNameCb;
        friendModule.mOnGetRecommendCb = GetRecommendCb;

        // Opens on the friend tab, which is drawn straight from the cached friend list without a
        // request.
        mSelectIndex = 0;
        OnSelectItemHandler(mSelectIndex);
    }

    protected override void OnCloseView()
    {
        FriendWindow friendView = GameView<FriendWindow>();

        friendView.menuComp.onSeletItemTriggerHandler -= OnSelectItemHandler;
        EventDelegate.Remove(friendView.allReceivedBtn.onClick, AllReceiveBtnClick);
        EventDelegate.Remove(friendView.allGaveBtn.onClick, AllGaveBtnClick);
        EventDelegate.Remove(friendView.nameInput.onChange, NameInputOnChange);
        EventDelegate.Remove(friendView.searchBtn.onClick, SearchBtnClick);
        EventDelegate.Remove(friendView.changeBtn.onClick, ChangeBtnClick);
        // Passes the same six handlers down so every list item can unsubscribe them.
        friendView.Dispose(OnClickItemHeadHandler, ClickReceiveBtnHandler, ClickGaveBtnHandler, ClickMenuBtnHandler, ClickInviteBtnHandler, ClickRemoveBtnHandler);


        IFriend friendModule = GetGameModule<IFriend>();
        friendModule.mOnQueryBalckCb -= QueryBlackCb;

        friendModule.mOnTakeFriendEnduranceCb -= TakeFriendEnduranceCb;
        friendModule.mOnGiveFriendEnduranceCb -= GiveFriendEnduranceCb;
        friendModule.mOnQueryPlayerDetailInfoCb -= QueryPlayerDetailInfoCb;
        friendModule.mOnInviteUserToFriendCb -= InviteUserToFriendCb;
        friendModule.mOnRemoveBlackCb -= RemoveBlackCb;

        friendModule.mOnGetRecommendByNameCb -= GetRecommendByNameCb;
        friendModule.mOnGetRecommendCb -= GetRecommendCb;

        CoverMask(false);
        base.OnCloseView();
    }
    /// <summary>
    /// 选择菜单条目回调
    /// </summary>
    /// <param name="curItemIndex"></param>
    private void OnSelectItemHandler(int curItemIndex)
    {
        mSelectIndex = curItemIndex;
        FriendWindow friendWindow = GameView<FriendWindow>();
        IFriend friendModule = GetGameModule<IFriend>();
        // Only tab 0 is drawn at once. Tabs 1 and 2 just send a request, and the menu highlight
        // and list change only when GetRecommendCb or QueryBlackCb reports retCode 0.
        switch (curItemIndex)
        {
            case 0:
                friendWindow.menuComp.selectIndex = mSelectIndex;
                ChangeItemCategory(curItemIndex);
                break;
            case 1:
                friendModule.SendGetRecommendRequest();
                break;
            case 2:
                friendModule.SendQueryBalckRequest();
                break;
        }
    }
    /// <summary>
    /// 改变条目类型
    /// </summary>
    /// <param name="index"></param>
    private void ChangeItemCategory(int index)
    {
        FriendWindow friendWindow = GameView<FriendWindow>();
        IFriend friendModule = GetGameModule<IFriend>();
        int friendCount = friendModule.mFriendList.Count;
        // Remaining receives are 30 minus those already taken; for example, 12 taken gives 18.
        int canReceiveCount = 30 - friendModule.mHasRecivedEnduranceCount;
        int friendCanReceiveCount = FriendCanReceiveCount();
        int friendCanSendCount = FriendCanSendCount();
        bool isFriendSendAndGiveOpen = friendModule.IsFriendSendAndGiveOpen();
        switch (index)
        {
            case 0:
                isShowRedPoint = friendModule.mCanRecive;
                // Orders friends by receive flag, then send flag, then level descending (see
                // FriendComparer).
                friends.Sort(new FriendComparer());
                dataSource = new ArrayList(friends);
                break;
            case 1:
                dataSource = new ArrayList(recoUsers);
                break;
            case 2:
                dataSource = new ArrayList(blackUsers);
                break;
        }

        // The friend count and both endurance counters always come from the friend list, whichever
        // tab is shown.
        friendWindow.SetData(dataSource, friendCount, canReceiveCount, friendCanReceiveCount, friendCanSendCount, isShowRedPoint, isFriendSendAndGiveOpen);
    }

    /// <summary>
    /// Shared gate for both receive paths. It shows a tip and returns false when no receives remain
    /// (30 minus received is 0 or less) or when the user's endurance is at or above its maximum.
    /// For example, with 30 already received it shows the receive-count tip without checking
    /// endurance.
    /// </summary>
    private bool ReceiveBtnClickPreproccess()
    {
        IFriend friendModule = GetGameModule<IFriend>();
        int canReceiveCount = 30 - friendModule.mHasRecivedEnduranceCount;
        if (canReceiveCount > 0)
        {
            UserInfo userInfo = GetGameModule<IUser>().mUserInfo;
            if (userInfo.mEndurance >= userInfo.mMaxEndurance)
            {
                ShowMessageTip(LanguageMgr.languageData.friend_EnduranceMax);
                return false;
            }
            return true;
        }
        ShowMessageTip(LanguageMgr.languageData.friend_EnduranceReceiveCount);
        return false;
    }
    /// <summary>
    /// 全部领取回调
    /// </summary>
    private void AllReceiveBtnClick()
    {
        if (ReceiveBtnClickPreproccess())
        {
            isAllReceive = true;
            // Passes 0 as the user id for the bulk receive, whereas ClickReceiveBtnHandler passes
            // the friend's id.
            GetGameModule<IFriend>().SendTakeFriendEnduranceRequest(0);
        }
    }
    /// <summary>
    /// 全部赠送回调
    /// </summary>
    private void AllGaveBtnClick()
    {
        // Unlike receiving, giving has no local precondition check before the request.
        isAllGive = true;
        canSendCount = FriendCanSendCount();
        GetGameModule<IFriend>().SendGiveFriendEnduranceRequest(0);
    }
    /// <summary>
    /// 输入框改变回调
    /// </summary>
    private void NameInputOnChange()
    {
        FriendWindow friendWindow = GameView<FriendWindow>();
        // Search stays disabled while the input is null or empty.
        friendWindow.searchBtn.isEnabled = !string.IsNullOrEmpty(friendWindow.nameInput.value);
    }
    /// <summary>
    /// 搜索按钮
    /// </summary>
    private void SearchBtnClick()
    {
        FriendWindow friendWindow = GameView<FriendWindow>();
        GetGameModule<IFriend>().SendGetRecommendByNameRequest(friendWindow.nameInput.value);
    }
    /// <summary>
    /// 换一批按钮
    /// </summary>
    private void ChangeBtnClick()
    {
        GetGameModule<IFriend>().SendGetRecommendRequest();
    }
    /// <summary>
    /// 点击头像Item
    /// </summary>
    private void OnClickItemHeadHandler(long userId)
    {
        // The response is handled in QueryPlayerDetailInfoCb, which opens the player info view.
        GetGameModule<IFriend>().SendQueryPlayerDetailInfoRquest(userId);
    }
    /// <summary>
    /// 点击领取按钮
    /// </summary>
    /// <param name="userId"></param>
    private void ClickReceiveBtnHandler(long userId)
    {
        if (ReceiveBtnClickPreproccess())
        {
            isAllReceive = false;
            GetGameModule<IFriend>().SendTakeFriendEnduranceRequest(userId);
        }
    }
    /// <summary>
    /// 点击赠送按钮
    /// </summary>
    /// <param name="userId"></param>
    private void ClickGaveBtnHandler(long userId)
    {
        isAllGive = false;
        GetGameModule<IFriend>().SendGiveFriendEnduranceRequest(userId);
    }
    /// <summary>
    /// 点击菜单按钮
    /// </summary>
    /// <param name="friend"></param>
    private void ClickMenuBtnHandler(Friend friend)
    {
        FriendMenuController plyaerMenu = GetController<FriendMenuController>(GameViewTag.friendMenu);
        plyaerMenu.friend = friend;
        // After the menu adds or removes a blacklist entry, the current tab is redrawn.
        plyaerMenu.RemveOrAddBlackCB = () =>
        {
            ChangeItemCategory(mSelectIndex);
        };
        plyaerMenu.SetViewActive(true);
    }

    /// <summary>
    /// 是否是你的好友
    /// </summary>
    private bool IsYourFriend(long userId)
    {
        // Linear scan of the friend list by user id; returns false for an empty list.
        for (int i = 0; i < friends.Count; i++)
        {
            if (userId == friends[i].mBaseInfo.mUserId)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 是否是你的黑名单
    /// </summary>
    private bool IsYourBlack(long userId)
    {
        // Linear scan of blackUsers by user id; blackUsers holds whatever QueryBlackCb last
        // stored.
        for (int i = 0; i < blackUsers.Count; i++)
        {
            if (userId == blackUsers[i].mUserId)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 邀请按钮点击逻辑处理
    /// </summary>
    /// <param name="userId"></param>
    /// <returns></returns>
    public bool InviteBtnClickProcess(long userId)
    {
        // Checks run in this order: self, existing friend, blacklisted, friend cap. The first
        // check that fails shows its tip and returns false, so a blacklisted user while 50 friends
        // exist only triggers the blacklist tip.
        if (userId == GetGameModule<IUser>().mUserInfo.mId)
        {
            ShowMessageTip(LanguageMgr.languageData.friend_InviteYourself);
            return false;
        }
        else if (IsYourFriend(userId))
        {
            ShowMessageTip(LanguageMgr.languageData.friend_IsYourFriend);
            return false;
        }
        else if (GetGameModule<IFriend>().IsInBlackList(userId))
        {
            ShowMessageTip(LanguageMgr.languageData.friend_IsYourBlack);
            return false;
        }
        // Invites are refused once there are 50 or more friends.
        if (friends.Count >= 50)
        {
            ShowMessageTip(LanguageMgr.languageData.friend_FriendCeil);
            return false;
        }
        return true;
    }
    /// <summary>
    /// 点击邀请按钮
    /// </summary>
    /// <param name="userId"></param>
    private void ClickInviteBtnHandler(long userId)
    {
        if (InviteBtnClickProcess(userId))
        {
            GetGameModule<IFriend>().SendInviteUserToFriendRequest(userId);
        }
    }
    /// <summary>
    /// 点击移除按钮
    /// </summary>
    /// <param name="userId"></param>
    private void ClickRemoveBtnHandler(long userId)
    {
        // The remove request is sent only from the confirm action, which also closes the box.
        MessageBox(string.Empty, LanguageMgr.languageData.friend_RemoveSureHint, () =>
        {
            GetGameModule<IFriend>().SendRemoveBlackRequest(userId);
            CloseMessageBox();
        }, true, null);
    }
    /// <summary>
    /// 查询黑名单回调
    /// </summary>
    /// <param name="retCode"></param>
    private void QueryBlackCb(int retCode)
    {
        // On success the blacklist tab is highlighted and drawn here, completing the tab switch
        // started in OnSelectItemHandler.
        if (retCode == 0)
        {
            blackUsers = GetGameModule<IFriend>().mBlackList;
            FriendWindow friendWindow = GameView<FriendWindow>();
            friendWindow.menuComp.selectIndex = mSelectIndex;
            ChangeItemCategory(mSelectIndex);
        }
        else
        {
            ProcessErrorCode(retCode);
        }
    }
    /// <summary>
    /// 领取好友体力回调
    /// </summary>
    private void TakeFriendEnduranceCb(int retCode, int recived_count)
    {
        if (retCode == 0)
        {
            if (isAllReceive)
            {
                // A bulk receive formats the received count into both placeholders of the tip,
                // while a single receive shows a fixed tip.
                if (recived_count > 0)
                {
                    ShowMessageTip(string.Format(LanguageMgr.languageData.friend_EnduranceReceive, recived_count, recived_count));
                }
            }
            else
            {
                if (recived_count > 0)
                {
                    ShowMessageTip(LanguageMgr.languageData.friend_EnduranceReceiveOne);
                }
            }
            // Reregisters the back action, which closes this view and reactivates the lobby main view.
            ShowMenu(true, () => { SetViewActive(false); GetController<LobbyMainController>(GameViewTag.lobbyMain).SetViewActive(true); });
        }
        else
        {
            ProcessErrorCode(retCode);
        }

        // Runs whatever retCode is, so a failed response with a count of 0 or less shows the
        // no-receive tip after the error handling.
        if (recived_count <= 0)
        {
            ShowMessageTip(LanguageMgr.languageData.friend_EnduranceNoReceive);
        }

        // Redraws the current tab from the module's lists.
        ChangeItemCategory(mSelectIndex);
    }
    /// <summary>
    /// 可领取体力数
    /// </summary>
    /// <returns></returns>
    private int FriendCanReceiveCount()
    {
        // Counts friends whose mCanRecive flag is set; 0 for an empty list.
        int canReceiveCount = 0;
        for (int i = 0; i < friends.Count; i++)
        {
            if (friends[i].mCanRecive)
            {
                canReceiveCount++;
            }
        }
        return canReceiveCount;
    }
    /// <summary>
    /// 可赠送体力数
    /// </summary>
    /// <returns></returns>
    private int FriendCanSendCount()
    {
        // Counts friends whose mCanSend flag is set; 0 for an empty list.
        int canSendCount = 0;
        for (int i = 0; i < friends.Count; i++)
        {
            if (friends[i].mCanSend)
            {
                canSendCount++;
            }
        }
        return canSendCount;
    }
    /// <summary>
    /// 赠送好友体力回调
    /// </summary>
    private void GiveFriendEnduranceCb(int retCode)
    {
        if (retCode == 0)
        {
            // A bulk give reports canSendCount as it was captured before the request.
            if (isAllGive)
            {
                ShowMessageTip(string.Format(LanguageMgr.languageData.friend_EnduranceGave, canSendCount));
            }
            else
            {
                ShowMessageTip(LanguageMgr.languageData.friend_EnduranceGaveOne);
            }
        }
        else
        {
            ProcessErrorCode(retCode);
        }
        // Redraws whatever retCode is.
        ChangeItemCategory(mSelectIndex);
    }
    /// <summary>
    /// 查询玩家详细信息回调
    /// </summary>
    private void QueryPlayerDetailInfoCb(int retCode, PvpTargetUserInfo info)
    {
        if (retCode == 0)
        {
            // On success, opens the player info view with the returned details.
            PlayerInfoController goalPlayerInfo = GetController<PlayerInfoController>(GameViewTag.playerInfo);
            goalPlayerInfo.pvpTargetUserInfo = info;
            goalPlayerInfo.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(retCode);
        }
    }
    /// <summary>
    /// 邀请用户的回调
    /// </summary>
    private void InviteUserToFriendCb(int retCode)
    {
        if (retCode == 0)
        {
            ShowMessageTip(LanguageMgr.languageData.friend_InviteSuccess);
        }
        else
        {
            ProcessErrorCode(retCode);
        }
        ChangeItemCategory(mSelectIndex);
    }
    /// <summary>
    /// Response to the confirmed remove from ClickRemoveBtnHandler: shows a tip or handles the
    /// error, then redraws the current tab.
    /// </summary>
    private void RemoveBlackCb(int retCode)
    {
        if (retCode == 0)
        {
            ShowMessageTip(LanguageMgr.languageData.friend_RemoveBlackSuccess);
        }
        else
        {
            ProcessErrorCode(retCode);
        }
        ChangeItemCategory(mSelectIndex);
    }

    private void GetRecommendByNameCb(int retCode, BasePlayerInfo info)
    {
        if (retCode == 0)
        {
            // A name search opens a separate result view instead of redrawing the recommended tab.
            FriendSearchPlayerController searchPlayer = GetController<FriendSearchPlayerController>(GameViewTag.friendSearchPlayer);
            searchPlayer.Player = info;
            searchPlayer.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(retCode);
        }
    }

    private void GetRecommendCb(int retCode)
    {
        if (retCode == 0)
        {
            // Both OnSelectItemHandler (tab 1) and the change button send this request; on success
            // tab mSelectIndex is highlighted and redrawn.
            recoUsers = GetGameModule<IFriend>().mRecommendList;
            FriendWindow friendWindow = GameView<FriendWindow>();
            friendWindow.menuComp.selectIndex = mSelectIndex;
            ChangeItemCategory(mSelectIndex);
        }
        else
        {
            ProcessErrorCode(retCode);
        }
    }
}

/// <summary>
/// Sorts friends into four groups in this order: can receive and send, receive only, send only,
/// neither; within a group the higher mBaseInfo.mLevel comes first. For example, a level-10 friend
/// who can receive and send sorts before a level-40 friend who can only receive (returns -1). Two
/// friends in the same group at levels 20 and 30 give -(20.CompareTo(30)) = 1, so the level-30
/// friend comes first.
/// </summary>
internal class FriendComparer : IComparer<Friend>
{
    public int Compare(Friend fri0, Friend fri1)
    {
        if (fri0.mCanRecive)
        {
            if (fri1.mCanRecive)
            {
                if (fri0.mCanSend)
                {
                    if (fri1.mCanSend)
                    {
                        return -fri0.mBaseInfo.mLevel.CompareTo(fri1.mBaseInfo.mLevel);
                    }
                    else
                    {
                        return -1;
                    }
                }
                else
                {
                    if (fri1.mCanSend)
                    {
                        return 1;
                    }
                    else
                    {
                        return -fri0.mBaseInfo.mLevel.CompareTo(fri1.mBaseInfo.mLevel);
                    }
                }
            }
            else
            {
                // The receive flag outranks the send flag, so a receivable friend precedes any
                // friend who is not receivable.
                return -1;
            }
        }
        else
        {
            if (fri1.mCanRecive)
            {
                return 1;
            }
            else
            {
                if (fri0.mCanSend)
                {
                    if (fri1.mCanSend)
                    {
                        return -fri0.mBaseInfo.mLevel.CompareTo(fri1.mBaseInfo.mLevel);
                    }
                    else
                    {
                        return -1;
                    }
                }
                else
                {
                    if (fri1.mCanSend)
                    {
                        return 1;
                    }
                    else
                    {
                        return -fri0.mBaseInfo.mLevel.CompareTo(fri1.mBaseInfo.mLevel);
                    }
                }
            }
        }
    }
}
