/*
 * Drives the faction message-board window: on open it caches the player name, faction module,
 * banned word list and view, wires the send, close and input-change handlers and registers
 * OnSendNoteCb as the module's send-result callback; on close it unwires them and drops its
 * references. The message list is built one frame after opening, and again after every successful
 * send, by wrapping each stored leave message with the view's fixed height and handing the list to
 * the window. Every input change filters the text, updates the 0/40 counter, rechecks the send
 * button and masks banned words.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class FactionNoteController : GameUIController
{
    private FactionNoteWindow ui;

    private IFaction factionModule;

    //当前窗口信息
    private PlayerChatMessage curDialogPlayerChatMsg;
    private List<int> illeWordIndex = new List<int>();   //敏感词序号
    private List<string> illegalityWords;                     //自定义非法词汇
    private string userName;    //玩家姓名
    private MyInputFilter inputFilter = new MyInputFilter(true);    //聊天内容输入过滤

    // 当前消息列表
    private List<UIFactionNoteMessage> uiMessageList = new List<UIFactionNoteMessage>(512);

    #region impl

    protected override void OnOpenView()
    {
        CoverMask(true);
        userName = GetGameModule<IUser>().mUserInfo.mName;
        factionModule = GetGameModule<IFaction>();
        illegalityWords = GetGameModule<IIllegalityWords>().KeyWords;
        ui = GameView<FactionNoteWindow>();

        EventDelegate.Set(ui.btSend.onClick, OnBtClickSend);
        EventDelegate.Set(ui.btnClosed.onClick, OnCloseHandler);
        EventDelegate.Set(ui.uiInputMessage.onChange, OnInputValueChangeHandler);

        // Plain assignment replaces whatever callback the module held; OnCloseView removes it
        // again.
        factionModule.mOnLeaveFactionMessageCb = OnSendNoteCb;

        ui.uiInputState.SetData(false);

        for (int i = 0; i < ui.chatScrollItems.Length; i++)
        {
            ui.chatScrollItems[i].onItemHeadClick = OnItemHeadClick;
        }
        ui.labelInputNum.text = "0/40";
        NGUITools.SetActive(ui.labelSensitiveHint.gameObject, false);
        ui.isCanSend = false;
        ui.SetBtSendEnable(ui.isCanSend);
        ui.SetNoteTimeLimit(factionModule.mFactionInfo.mRemainLeaveMessageCount);
        // The coroutine runs on the window and waits one frame before building the list.
        ui.StartCoroutine(DelayRefreshChannel());
    }
    protected override void OnCloseView()
    {
        CoverMask(false);
        EventDelegate.Remove(ui.btSend.onClick, OnBtClickSend);
        EventDelegate.Remove(ui.btnClosed.onClick, OnCloseHandler);
        EventDelegate.Remove(ui.uiInputMessage.onChange, OnInputValueChangeHandler);
        factionModule.mOnLeaveFactionMessageCb -= OnSendNoteCb;

        for (int i = 0; i < ui.chatScrollItems.Length; i++)
        {
            ui.chatScrollItems[i].onItemHeadClick -= OnItemHeadClick;
        }

        factionModule = null;
        ui = null;
    }

    IEnumerator DelayRefreshChannel()
    {
        yield return null; ;
        RefrshCurChannel();
    }

    private void OnCloseHandler()
    {
        SetViewActive(false);
    }

    private void OnItemHeadClick(UIFactionNoteMessage noteMessage)
    { }

    private void OnBtClickSend()
    {
        string strInputMessage = ui.uiInputMessage.value;
        if (string.IsNullOrEmpty(strInputMessage))
        {
            return;
        }

        // The field is cleared before the request goes out; the outcome arrives later through
        // OnSendNoteCb.
        ui.uiInputMessage.value = string.Empty;

        factionModule.SendLeaveFactionMessageRequest(strInputMessage);
    }
    //刷新留言界面
    private void RefrshCurChannel()
    {

        uiMessageList.Clear();
        List<FactionLeaveMessage> messageLists = factionModule.mFactionInfo.mLeaveMessage;
        foreach (FactionLeaveMessage message in messageLists)
        {
            uiMessageList.Add(new UIFactionNoteMessage(message, ui.messageFixedHeigth));
        }

        ui.RefreshChannel(uiMessageList);
        CheckCanSend();
    }
    //发送留言回调
    private void OnSendNoteCb(int ret)
    {
        // Zero means success: the list is rebuilt from the module's stored messages and the
        // remaining-count label refreshed; any other code is shown as a tip.
        if (ret == 0)
        {
            RefrshCurChannel();
            ui.SetNoteTimeLimit(factionModule.mFactionInfo.mRemainLeaveMessageCount);
        }
        else
        {
            ProcessErrorCode(ret, ShowMessageType.messageTip);
        }
    }
    //检查input输入内容
    private void CheckCanSend()
    {
        ui.isCanSend = ui.uiInputMessage.value.Length > 0;
        ui.SetBtSendEnable(ui.isCanSend);

        // A remaining count of zero overrides the text check, so with text typed and no sends left
        // the button stays off.
        if (factionModule.mFactionInfo.mRemainLeaveMessageCount == 0)
        {
            ui.SetBtSendEnable(false);
        }
    }

    private void OnInputValueChangeHandler()
    {
        string filterValue = inputFilter.Filter(ui.labelInputMessage.trueTypeFont, ui.uiInputMessage.value);
        // A null result from the filter leaves the value untouched.
        if (filterValue != null)
        {
            ui.uiInputMessage.value = filterValue;
        }

        ui.labelInputNum.text = ui.uiInputMessage.value.Length.ToString() + "/40";
        // At 40 or more characters the counter switches to the hint color.
        if (ui.uiInputMessage.value.Length >= 40)
        {
            ui.labelInputNum.color = ui.colorCharNumHint;
        }
        else
        {
            ui.labelInputNum.color = ui.colorCharNumNormal;
        }

        CheckCanSend();

        illeWordIndex.Clear();

        // Indices of every banned word found are collected first, then each one is replaced by
        // asterisks of the same length, so the counter stays valid; for example a banned word abc
        // inside xabcx becomes x***x.
        for (int i = 0; i < illegalityWords.Count; i++)
        {
            if (ui.uiInputMessage.value.Contains(illegalityWords[i]))
            {
                illeWordIndex.Add(i);
            }
        }

        for (int i = 0; illeWordIndex.Count > i; i++)
        {
            string messageReplace = new string('*', illegalityWords[illeWordIndex[i]].Length);
            ui.uiInputMessage.value = ui.uiInputMessage.value.Replace(illegalityWords[illeWordIndex[i]], messageReplace);
        }
        // The warning shows whenever the text contains any asterisk after masking.
        NGUITools.SetActive(ui.labelSensitiveHint.gameObject, ui.uiInputMessage.value.Contains("*"));
    }
    #endregion
}
