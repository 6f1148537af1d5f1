/*
 * Drives the mail list screen. On open it copies the mail module's list, installs the module
 * callbacks and shows tab 0. Each tab change sorts the copy with MailComparer and filters it by
 * mail type before giving it to MailWindow. Row buttons for reply, friend-invite answer and detail
 * call back here. These send requests through IMail or open LeaveMessageController or
 * MailInforController, and results appear as message tips.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MailController : GameUIController
{
    List<Mail> mailList = new List<Mail>();
    int mSelectIndex;

    long curSendId;
    bool agreeOrRefuse;

    protected override void OnOpenView()
    {
        base.OnOpenView();
        CoverMask(true, null);
        ShowMenu(true, CloseThis);
        MailWindow window = GameView<MailWindow>();
        window.menuComp.onSeletItemTriggerHandler = OnSelectItemHandler;

        IMail module = GetGameModule<IMail>();
        mailList.Clear();
        // mailList is a copy, so later sorting and filtering never reorder the module's own list;
        // the copy is refilled only when the view reopens.
        mailList.AddRange(module.mMailLists);
        module.mOnSendLeaveMessageCB = OnSendLevaeMessageCallBack;
        module.mOnProcessFriendInviteCb = OnSendFamousGeneralRewardCallBack;

        mSelectIndex = 0;
        OnSelectItemHandler(mSelectIndex);
    }

    protected override void OnCloseView()
    {
        base.OnCloseView();
        CoverMask(false, null);
        MailWindow window = GameView<MailWindow>();
        window.menuComp.onSeletItemTriggerHandler -= OnSelectItemHandler;
        window.Dispose(OnReplyBtnClickHandler, OnAgreeOrRefuseHanlder, OnCheckBtnClickHandler);

        IMail module = GetGameModule<IMail>();
        module.mOnSendLeaveMessageCB -= OnSendLevaeMessageCallBack;
    }

    void CloseThis()
    {
        SetViewActive(false);
        GetController<LobbyMainController>(GameViewTag.lobbyMain).SetViewActive(true);
    }

    void OnSelectItemHandler(int curItemIndex)
    {
        mSelectIndex = curItemIndex;
        MailWindow window = GameView<MailWindow>();
        window.menuComp.selectIndex = mSelectIndex;
        ChangeItemCategory();
    }

    void ChangeItemCategory()
    {
        ArrayList itemArr = null;
        // List.Sort is not stable, so mails that compare equal may swap places between refreshes.
        mailList.Sort(new MailComparer());

        // Tab 0 lists every mail. Tab 1 lists application, response, message and message-response
        // types, and tab 2 lists PVP, contest, GMT, guild and username mails. Any other index
        // leaves itemArr null.
        switch (mSelectIndex)
        {
            case 0:
                itemArr = new ArrayList(mailList);
                break;
            case 1:
                List<Mail> typeOneList = mailList.FindAll(item =>
                    {
                        return item.mType == MailType.MT_TYPE_APPLICATION || item.mType == MailType.MT__TYPE_RESPONSE
                            || item.mType == MailType.MT__TYPE_MESSAGE || MailType.MT__TYPE_MESSAGE_RESPONSE == item.mType;
                    });
                itemArr = new ArrayList(typeOneList);
                break;
            case 2:
                List<Mail> typeTwoList = mailList.FindAll(item =>
                    {
                        return item.mType == MailType.MT__TYPE_PVP || item.mType == MailType.MT__TYPE_CONTEST 
                            || item.mType == MailType.MT__TYPE_GMT || item.mType == MailType.MT__TYPE_GUILD || MailType.MT__TYPE_USERNAME == item.mType;
                    });
                itemArr = new ArrayList(typeTwoList);
                break;
        }
        MailWindow window = GameView<MailWindow>();
        window.SetData(itemArr, OnReplyBtnClickHandler, OnAgreeOrRefuseHanlder, OnCheckBtnClickHandler);
    }

    void OnReplyBtnClickHandler(long mSendId)
    {
        // Kept because the leave-message view returns only the text; OnSendMessageHandler pairs
        // that text with this id.
        curSendId = mSendId;
        var leMeCtr = GetController<LeaveMessageController>(GameViewTag.leaveMessage);
        leMeCtr.onSendMessageHandler = OnSendMessageHandler;
        // When the leave-message view closes, the send handler is detached from
        // LeaveMessageController.
        leMeCtr.closeCallBack = () =>
        {
            leMeCtr.onSendMessageHandler -= OnSendMessageHandler;
        };
        leMeCtr.SetViewActive(true);
    }

    void OnAgreeOrRefuseHanlder(long mailId, bool isAgree)
    {
        // Remembered because the invite result callback gets only a return code and the mail, and
        // must still pick the agree or refuse message.
        agreeOrRefuse = isAgree;
        GetGameModule<IMail>().SendProcessFriendInviteRequest(mailId, isAgree);
    }
        
    void OnSendMessageHandler(string messages)
    {
        GetGameModule<IMail>().SendLeaveMessageRequest(curSendId, messages);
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

    void OnSendFamousGeneralRewardCallBack(int ret, Mail m)
    {
        if (ret == 0)
        {
            if (agreeOrRefuse)
            {
                ShowMessageTip(LanguageMgr.languageData.mail_FriendAgressSucess);
            }
            else
            {
                ShowMessageTip(LanguageMgr.languageData.mail_FriendRufuseSucess);
            }
            // Re-runs the current tab to re-sort and redraw from mailList; the list is not re-read
            // from the module here.
            OnSelectItemHandler(mSelectIndex);
        }
        else
        {
            ProcessErrorCode(ret, GameUIController.ShowMessageType.messageTip);
        }
    }

    void OnCheckBtnClickHandler(Mail mail, string rewardStr)
    {
        MailInforController mailInforCtr = GetController<MailInforController>(GameViewTag.mailInfor);
        mailInforCtr.SetInfor(mail, rewardStr);
        mailInforCtr.SetViewActive(true);
    }

}

/// <summary>
/// Sort order: application mails with status 0 or 1 come before all other mails. Within that group,
/// and for all other pairs, mails compare by TimeUtil.GetTimeDiffDays of mCreateTime, smaller
/// first.
/// </summary>
class MailComparer : IComparer<Mail>
{
    public int Compare(Mail mail0, Mail mail1)
    {
        // Example: an application with status 1 and GetTimeDiffDays 3, compared with a PVP mail at
        // 0, returns -1, so the application sorts first; two PVP mails at 2 and 5 give
        // 2.CompareTo(5) = -1.
        if (mail0.mType == MailType.MT_TYPE_APPLICATION)
        {
            if (mail0.mStatus == 0 || mail0.mStatus == 1)
            {
                if (mail1.mType == MailType.MT_TYPE_APPLICATION)
                {
                    if (mail1.mStatus == 0 || mail1.mStatus == 1)
                    {
                        return TimeUtil.GetTimeDiffDays(mail0.mCreateTime).CompareTo(TimeUtil.GetTimeDiffDays(mail1.mCreateTime));
                    }
                    return -1;
                }
                return -1;
            }

            if (mail1.mType == MailType.MT_TYPE_APPLICATION)
            {
                if (mail1.mStatus == 0 || mail1.mStatus == 1)
                {
                    return 1;
                }
                return TimeUtil.GetTimeDiffDays(mail0.mCreateTime).CompareTo(TimeUtil.GetTimeDiffDays(mail1.mCreateTime));
            }
            return TimeUtil.GetTimeDiffDays(mail0.mCreateTime).CompareTo(TimeUtil.GetTimeDiffDays(mail1.mCreateTime));
        }
            
        if (mail1.mType == MailType.MT_TYPE_APPLICATION)
        {
            if (mail1.mStatus == 0 || mail1.mStatus == 1)
            {
                return 1;
            }

            return TimeUtil.GetTimeDiffDays(mail0.mCreateTime).CompareTo(TimeUtil.GetTimeDiffDays(mail1.mCreateTime));
        }

        return TimeUtil.GetTimeDiffDays(mail0.mCreateTime).CompareTo(TimeUtil.GetTimeDiffDays(mail1.mCreateTime));
    }
}
