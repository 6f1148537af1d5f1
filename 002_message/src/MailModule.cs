/*
 * Keeps the client's mail list and handles three server exchanges: fetching mails, leaving a
 * message for another player, and answering a friend invite. Start creates the mail list and
 * registers the three response handlers, so it must run before any request is sent or any mail is
 * looked up. Fetched mails are appended to the list, and mLastGetMailId remembers the highest id
 * seen so the next fetch can send it to the server. Each response handler passes the server's ret
 * code to its UI callback when one is set.
 */
using System.Collections.Generic;
using message;
using ProtoBuf;
using UnityEngine;
using Spark;

public class MailModule : GameModule, IMail
{
    /// <summary>
    /// Highest mail id received so far; it starts at 0, so the first fetch sends 0.
    /// </summary>
    long mLastGetMailId;
    IGenerals mGeneralsModule;
    IUser mUserModule;

    public MailModule(GameModuleManager modmgr)
        : base(modmgr)
    {
        this.mLastGetMailId = 0;
    }

    public override void UpdateModule()
    {
    }

    public override void Start()
    {
        this.mGeneralsModule = base.GetModule<IGenerals>();
        this.mUserModule = base.GetModule<IUser>();

        this.mMailLists = new List<Mail>();

        base.RegisterMessage(typeof(Mail_getMailsRequest), typeof(Mail_getMailsResponse),
            "Mail.getMails", ProcessGetPageMailResponse);

        base.RegisterMessage(typeof(Mail_sendMailRequest), typeof(Mail_sendMailResponse),
            "Mail.sendMail", ProcessLeaveMessageResponse);

        base.RegisterMessage(typeof(Mail_ProcessFriendInviteRequest),
            typeof(Mail_ProcessFriendInviteResponse), "Mail.ProcessFriendInvite",
            ProcessProcessFriendInviteResponse);
    }

    Mail GetMailById(long mailId) 
    {
        foreach (var m in this.mMailLists) 
        {
            if (m.mId == mailId) 
            {
                return m;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the level required to leave a message, taken from the constant config's first value,
    /// or 10 when that entry is missing.
    /// </summary>
    public int GetLeaveMeeesgeNeedLevel() 
    {
        var c = this.mUserModule.GetConstConfig(ConstType.CT_ChatAndLeaveNeedLevel);
        if (c != null) 
        {
            return c.mValue1;
        }
        return 10;
    }

    public void SendGetPageMailRequest()
    {
        var query = new Mail_getMailsRequest();
        query.mail_id = this.mLastGetMailId;
        this.SendRequest(query);
    }

    void ProcessGetPageMailResponse(int retCode, IExtensible retMsg)
    {
        var msg = retMsg as Mail_getMailsResponse;

        if (msg.ret == 0)
        {
            this.ProcessAddMails(msg.mails);
            // Only a successful fetch clears the new-mail flag.
            this.mHasNewMail = false;
        }
        if (this.mOnGetMailInfoCB != null)
        {
            this.mOnGetMailInfoCB(msg.ret);
        }
    }

    /// <summary>
    /// Appends mails without checking for ids already in the list. mLastGetMailId is raised to the
    /// largest id seen; for example, ids 5, 9 and 7 leave it at 9.
    /// </summary>
    void ProcessAddMails(List<Mail_oneMail> mails) 
    {
        foreach (var info in mails)
        {
            if (info.id > this.mLastGetMailId)
            {
                this.mLastGetMailId = info.id;
            }
            Mail omail = new Mail();
            omail.mId = info.id;
            omail.mType = (MailType)info.type;
            omail.mCreateTime = info.time;
            omail.mSendId = info.sender_id;
            omail.mName = info.name;
            omail.mSendMainTemplate = mGeneralsModule.GetGeneralsTemplate(info.template_id);
            // mStatus holds the server's is_old value here, and is later overwritten with the
            // friend-invite answer (1 for agree, 0 for refuse).
            omail.mStatus = info.is_old;
            omail.mRank = info.rank;
            omail.mInfo = info.message;
            foreach (var reward in info.rewards)
            {
                ResourceRewardInfo rri = new ResourceRewardInfo();
                rri.mResourceType = (ResourceType)reward.type;
                rri.mTemplateId = reward.id;
                rri.mCount = reward.count;
                omail.mRewards.Add(rri);
            }
            this.mMailLists.Add(omail);
        }
    }

    public void SendLeaveMessageRequest(long reciverId, string info) 
    {
        var query = new Mail_sendMailRequest();
        query.receive_id = reciverId;
        query.message = info;
        this.SendRequest(query);
    }

    void ProcessLeaveMessageResponse(int retCode, IExtensible retMsg)
    {
        var msg = retMsg as Mail_sendMailResponse;
        if (this.mOnSendLeaveMessageCB != null) 
        {
            this.mOnSendLeaveMessageCB(msg.ret);
        }
    }

    public void SendProcessFriendInviteRequest(long mail_id, bool agree) 
    {
        var query = new Mail_ProcessFriendInviteRequest();
        query.mail_id = mail_id;
        // The request carries an int flag: 1 for agree, 0 for refuse.
        query.is_agree = (agree ? 1 : 0);
        this.SendRequest(query);
    }

    void ProcessProcessFriendInviteResponse(int retCode, IExtensible retMsg) 
    {
        var msg = retMsg as Mail_ProcessFriendInviteResponse;
        // Stays null on failure or when the mail id is unknown, and the callback receives it as it
        // is.
        Mail info = null ;
        if (msg.ret == 0) 
        {
            info = this.GetMailById(msg.mail_id);
            if (info != null) 
            {
                info.mStatus = msg.is_agree;
            }
        }
        if (this.mOnProcessFriendInviteCb != null) 
        {
            this.mOnProcessFriendInviteCb(msg.ret, info);
        }
    }

    public OnProcessFriendInviteCb mOnProcessFriendInviteCb
    {
        get;
        set;
    }

    public OnSendLeaveMessageCB mOnSendLeaveMessageCB
    {
        get;
        set;
    }

    public OnGetMailInfoCB mOnGetMailInfoCB
    {
        get;
        set;
    }

    public bool mHasNewMail
    {
        get;
        set;
    }

    public List<Mail> mMailLists
    {
        get;
        private set;
    }
}
