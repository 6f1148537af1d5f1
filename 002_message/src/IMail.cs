/*
 * Declares a mail box with a new-mail flag and a mail list. It sends page, leave-message and
 * friend-invite requests, each with a settable callback. GetLeaveMeeesgeNeedLevel gives the level
 * a leave message needs.
 */
using System.Collections.Generic;
using message;

public interface IMail
{
    int GetLeaveMeeesgeNeedLevel();

    bool mHasNewMail { get; set; }

    List<Mail> mMailLists { get; }

    void SendGetPageMailRequest();

    OnGetMailInfoCB mOnGetMailInfoCB { get; set; }

    void SendLeaveMessageRequest(long reciverId, string info);

    OnSendLeaveMessageCB mOnSendLeaveMessageCB { get; set; }

    /// <summary>
    /// Mail ids are long, and agree carries the accept or decline choice.
    /// </summary>
    void SendProcessFriendInviteRequest(long mail_id, bool agree);

    OnProcessFriendInviteCb mOnProcessFriendInviteCb { get; set; }
}
