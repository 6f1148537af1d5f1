/*
 * Drives the popup menu for one faction member. It binds each button of FactionMenuWindow on open,
 * unbinds them on close, and turns clicks into requests on the faction, friend and mail modules.
 * Every request follows one pattern: the handler adds its own callback to the module's event and
 * sends the request with the member's user id, and the callback removes itself before acting on
 * the return code. Most successes show a tip and reload the faction hall's current tab, and
 * failures go to ProcessErrorCode. The member info must be assigned before the view opens, because
 * binding and every request read it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 军团的弹出菜单（队员详细信息，添加好友，加入黑名单，转让团长，弹劾团长，踢出军团，任命副团长等）
/// </summary>
public class FactionMenuController : GameUIController {

    /// <summary>
    /// Target of every action in this menu. OnCloseView does not clear it, so the leave-message
    /// send still uses it after the menu itself has closed.
    /// </summary>
    private FactionMemberInfo mFactionMemberInfo;

    /// <summary>
    /// Write-only, so callers set it before opening the view and this class never hands it back.
    /// </summary>
    public FactionMemberInfo factionMemberInfo { set { mFactionMemberInfo = value; } }

    protected override void OnOpenView()
    {
        base.OnOpenView();

        // Paired with CoverMask(false) in OnCloseView, so the mask stays up for as long as the
        // menu is open.
        CoverMask(true);

        // EventDelegate.Set replaces the button's callback list rather than appending, so opening
        // the menu again does not stack duplicate handlers.
        FactionMenuWindow view = GameView<FactionMenuWindow>();
        //关闭按钮
        EventDelegate.Set(view.closeBtn.onClick, CloseThis);
        //角色信息
        EventDelegate.Set(view.targetInfoBtn.onClick, OnOpenPlayerInfoWindowHandler);
        //添加好友
        EventDelegate.Set(view.friendBtn.onClick, OnAddFriendHandler);
        //留言
        EventDelegate.Set(view.noteBtn.onClick, OnOpenLeaveMessageWindowHandler);
        //添加黑名单
        EventDelegate.Set(view.addBlackBtn.onClick, OnAddBlackHandler);
        //选择副团长or撤销副团长
        EventDelegate.Set(view.selectSecondMasterBtn.onClick, OnSeclectSecondMasterHandler);
        //转会团长
        EventDelegate.Set(view.transfMasterBtn.onClick, OnTransfMasterHandler);
        //弹劾会长
        EventDelegate.Set(view.impeachBtn.onClick, OnImpeachMasterHandler);
        //踢出该成员
        EventDelegate.Set(view.quitFactionBtn.onClick, OnQuitFactionHandler);
        // The window chooses its layout from the viewer's own faction position together with the
        // target's position, so both must be current at this point.
        IFaction faction = GetGameModule<IFaction>();
        view.SetData(faction.mFactionInfo.mPosition, mFactionMemberInfo);
    }

    protected override void OnCloseView()
    {
        // Each Remove mirrors a Set in OnOpenView. A button added to one list must be added to the
        // other as well.
        FactionMenuWindow view = GameView<FactionMenuWindow>();
        //关闭按钮
        EventDelegate.Remove(view.closeBtn.onClick, CloseThis);
        //角色信息
        EventDelegate.Remove(view.targetInfoBtn.onClick, OnOpenPlayerInfoWindowHandler);
        //添加好友
        EventDelegate.Remove(view.friendBtn.onClick, OnAddFriendHandler);
        //留言
        EventDelegate.Remove(view.noteBtn.onClick, OnOpenLeaveMessageWindowHandler);
        //添加黑名单
        EventDelegate.Remove(view.addBlackBtn.onClick, OnAddBlackHandler);
        //选择副团长or撤销副团长
        EventDelegate.Remove(view.selectSecondMasterBtn.onClick, OnSeclectSecondMasterHandler);
        //转会团长
        EventDelegate.Remove(view.transfMasterBtn.onClick, OnTransfMasterHandler);
        //弹劾会长
        EventDelegate.Remove(view.impeachBtn.onClick, OnImpeachMasterHandler);
        //踢出该成员
        EventDelegate.Remove(view.quitFactionBtn.onClick, OnQuitFactionHandler);
        CoverMask(false);
        // The base close runs last, after the handlers are detached and the mask is cleared.
        base.OnCloseView();
    }

    //关闭自己
    private void CloseThis()
    {
        SetViewActive(false);
    }


    #region 角色信息(军团大厅)
    //打开角色信息的弹出窗口
    private void OnOpenPlayerInfoWindowHandler()
    {
        IFaction faction = GetGameModule<IFaction>();
        // Subscribe before sending, so a reply that arrives immediately still reaches the
        // callback.
        faction.mOnQueryPlayerDetailInfoCb += OnQueryPlayerInfoCb;
        GetGameModule<IFaction>().SendQueryMemberDetailInfoRequest(mFactionMemberInfo.mUserId);
    }

    private void OnQueryPlayerInfoCb(int error_code, PvpTargetUserInfo info)
    {
        IFaction faction = GetGameModule<IFaction>();
        // The callback removes itself first, so a later query made by another screen does not run
        // this menu's logic.
        faction.mOnQueryPlayerDetailInfoCb -= OnQueryPlayerInfoCb;
        // The returned PvpTargetUserInfo is not used here. On success the menu only closes, and on
        // failure it stays open and shows the error tip.
        if (error_code == (int)ErrorCode.OperateSucess) {
            CloseThis();
        }
        else
            ProcessErrorCode(error_code, ShowMessageType.messageTip);
    }
    #endregion
    #region 添加好友（队员菜单）
    /// <summary>
    /// 添加好友
    /// </summary>
    private void OnAddFriendHandler()
    {
        IFriend friend = GetGameModule<IFriend>();
        // Same subscribe-then-send pattern as the player query, on the friend module's invite
        // event.
        friend.mOnInviteUserToFriendCb += AddFriendCb;
        GetGameModule<IFriend>().SendInviteUserToFriendRequest(mFactionMemberInfo.mUserId);
    }

    private void AddFriendCb(int retCode)
    {
        IFriend friend = GetGameModule<IFriend>();
        friend.mOnInviteUserToFriendCb -= AddFriendCb;
        if (retCode == (int)ErrorCode.OperateSucess) {
            ShowMessageTip(LanguageMgr.languageData.faction_addFriend);
            RefreshFactionHallPanel();
        }
        else
            ProcessErrorCode(retCode, ShowMessageType.messageTip);
        // Closes on both success and failure, unlike the player-info query, which closes only on
        // success.
        CloseThis();
    }
    #endregion
    #region 留言窗口

    /// <summary>
    /// 留言窗口
    /// </summary>
    private void OnOpenLeaveMessageWindowHandler()
    {
        // The menu closes before the message window opens. The reply is then handled by
        // SendLeaveMessageCB, which has no menu left to close.
        CloseThis();
        LeaveMessageController leaveMessageCtr = GetController<LeaveMessageController>(GameViewTag.leaveMessage);
        // The message window calls back into this controller with the typed text, and that text is
        // sent to the stored member.
        leaveMessageCtr.onSendMessageHandler = OnSendMessageHandler;
        leaveMessageCtr.btnText = LanguageMgr.languageData.chat_ChatLabel;
        leaveMessageCtr.SetViewActive(true);
    }

    private void OnSendMessageHandler(string messages)
    {
        IMail mail = GetGameModule<IMail>();
        // Subscription happens per send, and SendLeaveMessageCB removes it once the reply arrives.
        mail.mOnSendLeaveMessageCB += SendLeaveMessageCB;
        GetGameModule<IMail>().SendLeaveMessageRequest(mFactionMemberInfo.mUserId, messages);
    }

    private void SendLeaveMessageCB(int retCode)
    {
        IMail mail = GetGameModule<IMail>();
        mail.mOnSendLeaveMessageCB -= SendLeaveMessageCB;
        // There is no CloseThis here, because OnOpenLeaveMessageWindowHandler already closed the
        // menu.
        if (retCode == (int)ErrorCode.OperateSucess) {
            ShowMessageTip(LanguageMgr.languageData.friend_InviteSuccess);
        }
        else {
            ProcessErrorCode(retCode, ShowMessageType.messageTip);
        }
    }

    #endregion
    #region 拉黑操作(队员菜单)
    /// <summary>
    /// 添加到黑名单
    /// </summary>
    private void OnAddBlackHandler()
    {
        IFriend friend = GetGameModule<IFriend>();
        // Blacklisting does not refresh the faction hall. Only the tip is shown before the menu
        // closes.
        friend.mOnAddBlackCb += AddBlackCb;
        GetGameModule<IFriend>().SendAddBlackRequest(mFactionMemberInfo.mUserId);
    }

    //添加黑名单之后回调
    private void AddBlackCb(int retCode)
    {
        IFriend friend = GetGameModule<IFriend>();
        friend.mOnAddBlackCb -= AddBlackCb;
        if (retCode == (int)ErrorCode.OperateSucess)
            ShowMessageTip(LanguageMgr.languageData.friendMenu_AddBlackSuccess);
        else
            ProcessErrorCode(retCode, ShowMessageType.messageTip);

        CloseThis();
    }
    #endregion
    #region 军团成员详细
    //任命副军团长(队员菜单)
    /// <summary>
    /// 选择副团长
    /// </summary>
    private void OnSeclectSecondMasterHandler()
    {
        // Branches on the target's current rank: an FP_Normal member gets a set-vice-leader
        // request, and any other rank gets an unset request. FactionMenuWindow.SetData labels the
        // button with the same rule.
        if(mFactionMemberInfo.mPosition == FactionPosition.FP_Normal) {//设置副团长
            IFaction faction = GetGameModule<IFaction>();
            faction.mOnSetViceLeaderCb += OnSetViceLeaderCb;
            GetGameModule<IFaction>().SendSetViceLeaderRequest(mFactionMemberInfo.mUserId);
        }
        else {//撤销副团长
            IFaction faction = GetGameModule<IFaction>();
            faction.mOnUnsetViceLeaderCb += OnUnSetViceLeaderCb;
            GetGameModule<IFaction>().SendUnsetViceLeaderRequest(mFactionMemberInfo.mUserId);
        }
    }

    private void OnSetViceLeaderCb(int retCode)
    {
        IFaction faction = GetGameModule<IFaction>();
        // Each branch has its own event and callback, so each callback removes only the
        // subscription its branch added.
        faction.mOnSetViceLeaderCb -= OnSetViceLeaderCb;
        if (retCode == (int)ErrorCode.OperateSucess) {
            ShowMessageTip(LanguageMgr.languageData.faction_setSuccess);
            // A rank change alters the hall's member list, so the open tab is reloaded.
            RefreshFactionHallPanel();
        }
        else
            ProcessErrorCode(retCode, ShowMessageType.messageTip);
        CloseThis();
    }
    private void OnUnSetViceLeaderCb(int retCode)
    {
        IFaction faction = GetGameModule<IFaction>();
        faction.mOnUnsetViceLeaderCb -= OnUnSetViceLeaderCb;
        if (retCode == (int)ErrorCode.OperateSucess) {
            ShowMessageTip(LanguageMgr.languageData.faction_unsetSuccess);
            RefreshFactionHallPanel();
        }
        else
            ProcessErrorCode(retCode, ShowMessageType.messageTip);

        CloseThis();
    }
    #endregion
    #region 团长操作
    //转让团长(队员菜单)
    /// <summary>
    /// 转会团长
    /// </summary>
    private void OnTransfMasterHandler()
    {
        IFaction faction = GetGameModule<IFaction>();
        // The callback is subscribed as soon as the button is pressed, before the player confirms
        // the dialog. The request itself is sent only from the confirm action.
        faction.mOnChangeFactionLeaderCb += OnChangeFactionLeaderCb;
        string title = string.Empty;
        // The dialog text is built from two parts: the highlighted leader-title string and the
        // member's name in rich text. They fill the {0} and {1} slots of faction_changeLeader.
        string importantMsg = ConfirmStrFormatUtil.GetImportant2Text(LanguageMgr.languageData.faction_leader);
        // Rich-text font tag with a shadow effect. {0} is the member name, and {1} is the hex
        // colour that NGUIText.EncodeColor produces from the card quality colour of the member's
        // main template.
        string generalName = string.Format("<font name='UI/Font/FZDHTJW' size='22' color='#{1}'><effect style='shadow' color='#251a10' x='1' y='1'></effect>{0}</font>", mFactionMemberInfo.mName,
            NGUIText.EncodeColor(CardUtil.GetGeneralCardTextColor(mFactionMemberInfo.mMainTemplate.mQua)));
        string msg = string.Format(LanguageMgr.languageData.faction_changeLeader, importantMsg, generalName);
        MessageBox(title, msg, () =>
        {
            // The dialog closes before the request goes out, so the reply's tip and menu close
            // appear without it.
            CloseMessageBox();
            GetGameModule<IFaction>().SendChangeFactionLeaderRequest(mFactionMemberInfo.mUserId);
        }
        , true);
    }

    private void OnChangeFactionLeaderCb(int retCode)
    {
        IFaction faction = GetGameModule<IFaction>();
        faction.mOnChangeFactionLeaderCb -= OnChangeFactionLeaderCb;
        if (retCode == (int)ErrorCode.OperateSucess) {
            ShowMessageTip(LanguageMgr.languageData.faction_changeSuccess);
            RefreshFactionHallPanel();
        }
        else
            ProcessErrorCode(retCode, ShowMessageType.messageTip);

        CloseThis();
    }

    //弹劾会长(队员菜单)
    /// <summary>
    /// 弹劾会长
    /// </summary>
    private void OnImpeachMasterHandler()
    {
        IFaction faction = GetGameModule<IFaction>();
        // Same confirm-then-send flow as the leader transfer, but the message has only the
        // member's name, in slot {0}.
        faction.mOnReplaceFactionLeaderCb += OnReplaceFactionLeaderCb;
        string title = string.Empty;
        string generalName = string.Format("<font name='UI/Font/FZDHTJW' size='22' color='#{1}'><effect style='shadow' color='#251a10' x='1' y='1'></effect>{0}</font>", mFactionMemberInfo.mName,
            NGUIText.EncodeColor(CardUtil.GetGeneralCardTextColor(mFactionMemberInfo.mMainTemplate.mQua)));
        string msg = string.Format(LanguageMgr.languageData.faction_replaceLeader, generalName);
        MessageBox(title, msg, () =>
        {
            CloseMessageBox();
            GetGameModule<IFaction>().SendReplaceFactionLeaderRequest(mFactionMemberInfo.mUserId);
        }
        , true);
    }

    private void OnReplaceFactionLeaderCb(int retCode)
    {
        IFaction faction = GetGameModule<IFaction>();
        faction.mOnReplaceFactionLeaderCb -= OnReplaceFactionLeaderCb;
        // After a successful impeachment the hall's current tab is reloaded so that the new leader
        // shows.
        if (retCode == (int)ErrorCode.OperateSucess)
        {
            ShowMessageTip(LanguageMgr.languageData.faction_replaceLeaderSucc);
            RefreshFactionHallPanel();
        }
        else
            ProcessErrorCode(retCode, ShowMessageType.messageTip);

        CloseThis();
    }
    #endregion
    #region 剔除队员
    //剔除队员(队员菜单)
    /// <summary>
    /// 踢出该成员
    /// </summary>
    private void OnQuitFactionHandler()
    {
        IFaction faction = GetGameModule<IFaction>();
        // Kicking also asks for confirmation first. The callback is subscribed before the player
        // answers.
        faction.mOnKickMemberCb += OnKickMemberCb;
        string title = string.Empty;
        string generalName = string.Format("<font name='UI/Font/FZDHTJW' size='22' color='#{1}'><effect style='shadow' color='#251a10' x='1' y='1'></effect>{0}</font>", mFactionMemberInfo.mName, 
            NGUIText.EncodeColor(CardUtil.GetGeneralCardTextColor(mFactionMemberInfo.mMainTemplate.mQua)));
        // faction_kickOut takes the coloured member name as its only argument.
        string msg = string.Format(LanguageMgr.languageData.faction_kickOut, generalName);
        MessageBox(title, msg, () =>
        {
            CloseMessageBox();
            GetGameModule<IFaction>().SendKickMemberRequest(mFactionMemberInfo.mUserId);
        }
        , true);

    }

    private void OnKickMemberCb(int retCode)
    {
        IFaction faction = GetGameModule<IFaction>();
        faction.mOnKickMemberCb -= OnKickMemberCb;
        if (retCode == (int)ErrorCode.OperateSucess) {
            ShowMessageTip(LanguageMgr.languageData.faction_kickOutSucc);
            // Reloading the hall tab removes the kicked member from the visible list.
            RefreshFactionHallPanel();
        }
        else
            ProcessErrorCode(retCode, ShowMessageType.messageTip);
        CloseThis();
    }
    #endregion

    /// <summary>
    /// 刷新军团大厅界面
    /// </summary>
    private void RefreshFactionHallPanel()
    {
        // The hall is reloaded only when it is active. Otherwise nothing is refreshed here.
        FactionHallController factionHallCtr = GetController<FactionHallController>(GameViewTag.factionHall);
        if (factionHallCtr.IsActive())
        {
            // Re-selecting the tab that is already current reloads that tab's content without
            // switching tabs.
            factionHallCtr.OnTabSelectHandler(factionHallCtr.curTabIndex);
        }
    }

}
