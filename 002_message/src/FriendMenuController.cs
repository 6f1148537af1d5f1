/// <summary>
/// The menu of one friend: delete the friend or put the player on the block list. Set friend and
/// RemveOrAddBlackCB before opening; the callback runs after either change.
/// </summary>
public class FriendMenuController : GameUIController
{
    /// <summary>
    /// Must be set before opening; OnOpenView reads its name and level at once.
    /// </summary>
    public Friend friend;
    public ControllerVoidDelegate RemveOrAddBlackCB;

    protected override void OnOpenView()
    {
        CoverMask(true);
        ContainerConfirmBoxWindow view = GameView<ContainerConfirmBoxWindow>();
        // The confirm button deletes the friend and the cancel button blocks, so both are actions;
        // only the force-close button just closes.
        EventDelegate.Set(view.confirmBt.onClick, OnClickDelFriend);
        EventDelegate.Set(view.cancleBt.onClick, OnClickAddBlack);
        EventDelegate.Set(view.forceCloseBt.onClick, CloseThisView);

        IFriend friendModule = GetGameModule<IFriend>();
        // Subscribed on open and removed on close, so this menu only hears the results while it is
        // open.
        friendModule.mOnRemoveFriendCb += OnRemoveFriendCb;
        friendModule.mOnAddBlackCb += OnAddBlackCb;

        BasePlayerInfo info = friend.mBaseInfo;
        view.SetData(info.mName, "Lv." + info.mLevel, true, LanguageMgr.languageData.friendMenu_DelFriendBtnLabel, LanguageMgr.languageData.friendMenu_AddBlackBtnLabel, true, true);
    }

    protected override void OnCloseView()
    {
        CoverMask(false);
        ContainerConfirmBoxWindow view = GameView<ContainerConfirmBoxWindow>();
        EventDelegate.Remove(view.confirmBt.onClick, OnClickDelFriend);
        EventDelegate.Remove(view.cancleBt.onClick, OnClickAddBlack);
        EventDelegate.Remove(view.forceCloseBt.onClick, CloseThisView);

        IFriend friendModule = GetGameModule<IFriend>();
        friendModule.mOnRemoveFriendCb -= OnRemoveFriendCb;
        friendModule.mOnAddBlackCb -= OnAddBlackCb;
    }

    private void OnClickDelFriend()
    {
        // Deleting asks first and sends only on confirmation; blocking is sent straight away.
        MessageBox(string.Empty, string.Format(LanguageMgr.languageData.friendMenu_RemoveSure, friend.mBaseInfo.mName), () =>
        {
            CloseMessageBox();
            GetGameModule<IFriend>().SendRemoveFriendRequest(friend.mBaseInfo.mUserId);
        }, true, null);
    }

    private void OnClickAddBlack()
    {
        GetGameModule<IFriend>().SendAddBlackRequest(friend.mBaseInfo.mUserId);
    }

    private void OnRemoveFriendCb(int error_code)
    {
        OnChangeDone(error_code, LanguageMgr.languageData.friendMenu_DelFriendSuccess);
    }

    private void OnAddBlackCb(int error_code)
    {
        OnChangeDone(error_code, LanguageMgr.languageData.friendMenu_AddBlackSuccess);
    }

    private void OnChangeDone(int error_code, string tip)
    {
        // On error the menu stays open and RemveOrAddBlackCB does not run. On success the tip is
        // shown, the menu closes and then the callback runs.
        if (error_code != 0)
        {
            ProcessErrorCode(error_code);
            return;
        }
        ShowMessageTip(tip);
        SetViewActive(false);
        if (RemveOrAddBlackCB != null)
        {
            RemveOrAddBlackCB();
        }
    }

    private void CloseThisView()
    {
        SetViewActive(false);
    }
}
