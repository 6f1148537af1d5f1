/*
 * Shows one mail's details and lets the player reply to its sender. SetInfor stores the mail and
 * reward text, and must run before the view opens. OnOpenView passes them to MailInforWindow and
 * wires the close and reply buttons. A reply goes through LeaveMessageController and IMail, and
 * the send result comes back as a message tip.
 */
using System.Collections.Generic;

public class MailInforController : GameUIController
{
    Mail mMail;
    string mRewardStr;

    protected override void OnOpenView()
    {
        base.OnOpenView();
        CoverMask(true, null);
        MailInforWindow window = GameView<MailInforWindow>();
        EventDelegate.Set(window.closeBtn.onClick, CloseThis);
        EventDelegate.Set(window.repleyBtn.onClick, OnClickReplyBtn);
        window.SetData(mMail, mRewardStr);

        IMail module = GetGameModule<IMail>();
        // Plain assignment replaces any send-result handler already on the module, so while this
        // view is open the result arrives here.
        module.mOnSendLeaveMessageCB = OnSendLevaeMessageCallBack;
    }

    protected override void OnCloseView()
    {
        MailInforWindow window = GameView<MailInforWindow>();
        EventDelegate.Remove(window.closeBtn.onClick, CloseThis);
        EventDelegate.Remove(window.repleyBtn.onClick, OnClickReplyBtn);

        IMail module = GetGameModule<IMail>();
        module.mOnSendLeaveMessageCB -= OnSendLevaeMessageCallBack;

        CoverMask(false, null);
        base.OnCloseView();
    }

    public void SetInfor(Mail mail, string rewardStr)
    {
        mMail = mail;
        mRewardStr = rewardStr;
    }

    void CloseThis()
    {
        SetViewActive(false);
    }

    void OnClickReplyBtn()
    {
        var leMeCtr = GetController<LeaveMessageController>(GameViewTag.leaveMessage);
        leMeCtr.onSendMessageHandler = OnSendMessageHandler;
        leMeCtr.closeCallBack = () =>
        {
            leMeCtr.onSendMessageHandler -= OnSendMessageHandler;
        };
        leMeCtr.SetViewActive(true);
    }

    void OnSendMessageHandler(string messages)
    {
        // The reply goes to mMail.mSendId, from the mail set through SetInfor.
        GetGameModule<IMail>().SendLeaveMessageRequest(mMail.mSendId, messages);
    }

    void OnSendLevaeMessageCallBack(int ret)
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
}
