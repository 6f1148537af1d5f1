/// <summary>
/// Popup opened when a chat sender's head is clicked. ChatController sets curDialogPlayerChatMsg
/// before activating it, and every button acts on that message's sender id. On open it masks the
/// screen, binds the six buttons and sets result callbacks on the chat, mail and friend modules;
/// close removes each of them. Player info, add friend, blacklist and leave message send requests
/// whose results come back to the callbacks, which show a success tip or pass the code to
/// ProcessErrorCode. Private chat closes this popup and hands the message to
/// ChatController.StartPrivateChat.
/// </summary>
public class ChatDialogCtrl : GameUIController
{
    private ChatDialogWnd ui;
    private IChat chatModule;

    /// <summary>
    /// Must be set before the view opens, because OnOpenView passes it to the window right away.
    /// </summary>
    public PlayerChatMessage curDialogPlayerChatMsg;

    protected override void OnOpenView()
    {
        CoverMask(true,null);
        this.chatModule = GetGameModule<IChat>();
        this.ui = GameView<ChatDialogWnd>();
        EventDelegate.Set(ui.btPlayerForm.onClick, OnBtClickPlayerForm);
        EventDelegate.Set(ui.btAddFriend.onClick, OnBtClickAddFriend);
        EventDelegate.Set(ui.btPrivateChat.onClick, OnBtClickPrivateChat);
        EventDelegate.Set(ui.btLeaveMessage.onClick, OnBtClickLeaveMessage);
        EventDelegate.Set(ui.btAddBlackList.onClick, OnBtClickAddBlackList);
        EventDelegate.Set(ui.btDialogExit.onClick, OnBtClickDialogExit);

        // Chat and mail callbacks are set with plain assignment, which replaces earlier handlers.
        // Friend callbacks are added with +=. OnCloseView removes all of them with -=.
        this.chatModule.mOnQueryChatUserDetialInfoCB = OnSucQureryUserDetailInfoHandler;

        IMail mailModule = this.GetGameModule<IMail>();
        mailModule.mOnSendLeaveMessageCB = OnSendLevaeMessageCallBack;

        IFriend friendModule = this.GetGameModule<IFriend>();
        friendModule.mOnInviteUserToFriendCb += OnInviteUserToFriendCbHandle;
        friendModule.mOnAddBlackCb += OnAddBlackCbHandle;

        ui.SetData(curDialogPlayerChatMsg);
    }

    protected override void OnCloseView()
    {
        CoverMask(false);
        EventDelegate.Remove(ui.btPlayerForm.onClick, OnBtClickPlayerForm);
        EventDelegate.Remove(ui.btAddFriend.onClick, OnBtClickAddFriend);
        EventDelegate.Remove(ui.btPrivateChat.onClick, OnBtClickPrivateChat);
        EventDelegate.Remove(ui.btLeaveMessage.onClick, OnBtClickLeaveMessage);
        EventDelegate.Remove(ui.btAddBlackList.onClick, OnBtClickAddBlackList);
        EventDelegate.Remove(ui.btDialogExit.onClick, OnBtClickDialogExit);

        this.chatModule.mOnQueryChatUserDetialInfoCB -= OnSucQureryUserDetailInfoHandler;

        IMail mailModule = this.GetGameModule<IMail>();
        mailModule.mOnSendLeaveMessageCB -= OnSendLevaeMessageCallBack;

        IFriend friendModule = this.GetGameModule<IFriend>();
        friendModule.mOnInviteUserToFriendCb -= OnInviteUserToFriendCbHandle;
        friendModule.mOnAddBlackCb -= OnAddBlackCbHandle;

        ui = null;
    }

    private void OnBtClickDialogExit()
    {
        SetViewActive(false);
    }

    /// <summary>
    /// 玩家信息
    /// </summary>
    private void OnBtClickPlayerForm()
    {
        chatModule.SendQueryPlayerDetailInfoRequest(curDialogPlayerChatMsg.mSendId);
    }

    /// <summary>
    ///  添加好友
    /// </summary>
    private void OnBtClickAddFriend()
    {
        IFriend friendModule = this.GetGameModule<IFriend>();
        friendModule.SendInviteUserToFriendRequest(curDialogPlayerChatMsg.mSendId);
    }

    /// <summary>
    ///  私聊
    /// </summary>
    private void OnBtClickPrivateChat()
    {
        // Closes this popup first, then the chat controller switches to the private channel aimed
        // at this sender.
        OnBtClickDialogExit();
        ChatController chatCtrl = this.GetController<ChatController>(GameViewTag.chat);        
        chatCtrl.StartPrivateChat(curDialogPlayerChatMsg);

    }

    /// <summary>
    /// 留言
    /// </summary>
    private void OnBtClickLeaveMessage()
    {

        LeaveMessageController leMeCtr = this.GetController<LeaveMessageController>(GameViewTag.leaveMessage);
        // The close callback removes this handler, so the leave-message view stops calling back
        // here once it closes.
        leMeCtr.onSendMessageHandler = OnSendMessageHandler;
        leMeCtr.closeCallBack = delegate()
        {
            leMeCtr.onSendMessageHandler -= OnSendMessageHandler;
        };
        leMeCtr.tittleText = LanguageMgr.languageData.chat_ChatLabel;
        leMeCtr.inputText = LanguageMgr.languageData.chat_leave_message;
        leMeCtr.btnText = LanguageMgr.languageData.chat_ChatLabel;
        leMeCtr.SetViewActive(true);

    }

    /// <summary>
    /// 黑名单
    /// </summary>
    private void OnBtClickAddBlackList()
    {
        IFriend friendModule = this.GetGameModule<IFriend>();
        friendModule.SendAddBlackRequest(curDialogPlayerChatMsg.mSendId);
    }

    #region cb
    private void OnSucQureryUserDetailInfoHandler(int errorCode, PvpTargetUserInfo info)
    {
        // On success the player-info view opens with the returned data; otherwise the code goes to
        // the error display.
        if (errorCode == 0)
        {
            PlayerInfoController playerInfoCtrl = this.GetController<PlayerInfoController>(GameViewTag.playerInfo);
            playerInfoCtrl.pvpTargetUserInfo = info;
            playerInfoCtrl.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(errorCode, GameUIController.ShowMessageType.messageTip);
        }
    }

    private void OnSendMessageHandler(string messages)
    {
        IMail mailModule = this.GetGameModule<IMail>();
        // Sends the typed text as a leave message to the chat sender.
        mailModule.SendLeaveMessageRequest(curDialogPlayerChatMsg.mSendId, messages);
    }

    private void OnSendLevaeMessageCallBack(int ret)
    {
        if (ret == 0)
        {
            ShowMessageTip(LanguageMgr.languageData.mail_sendMessageSuccess);
        }
        else
        {
            ProcessErrorCode(ret, GameUIController.ShowMessageType.messageTip);
        }
    }

    private void OnInviteUserToFriendCbHandle(int ret)
    {
        if (ret == 0)
        {
            ShowMessageTip(LanguageMgr.languageData.friend_InviteSuccess);
        }
        else
        {
            ProcessErrorCode(ret, GameUIController.ShowMessageType.messageTip);
        }
    }

    private void OnAddBlackCbHandle(int ret)
    {
        if (ret == 0)
        {
            ShowMessageTip(LanguageMgr.languageData.friendMenu_AddBlackSuccess);
        }
        else
        {
            ProcessErrorCode(ret, GameUIController.ShowMessageType.messageTip);
        }
    }
    #endregion
}
