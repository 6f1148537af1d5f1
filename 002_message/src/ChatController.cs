/*
 * Drives the chat window. On open it binds the send button, the input fields and the channel tabs
 * and sets the chat module's result callbacks; on close it removes each of them. The visible
 * channel is rebuilt from the chat module into UIChatMessage wrappers and pushed to the window
 * when the tab changes, when a message is pushed for that channel, and when a send result arrives.
 * Sending checks the input, starts the input cooldown, clears the box and issues a request;
 * private messages also need a target name other than the player's own. Each keystroke runs the
 * input filter, updates the 40-character counter, recomputes whether sending is allowed and masks
 * blocked words with asterisks.
 */
using Spark;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChatController : GameUIController
{
    private ChatWindow ui;
    private IChat chatModule;
    private MyInputFilter inputFilter = new MyInputFilter(true);
    private List<string> illegalityWords;
    /// <summary>
    /// Reused buffer holding the indexes of blocked words found in the current input.
    /// </summary>
    private List<int> illeWordIndex = new List<int>();
    /// <summary>
    /// Reused on every refresh: it is cleared and refilled. 512 is only the starting capacity.
    /// </summary>
    private List<UIChatMessage> uiMessageList = new List<UIChatMessage>(512);

    public ChatChannel curChannel;
    private string userName;
    /// <summary>
    /// Private target set by StartPrivateChat. Its id is used only while the typed target name
    /// still equals this name.
    /// </summary>
    public string sendToPlayerName;
    public long sendToPlayerId;
    /// <summary>
    /// Computed once when the view opens, by comparing the player level with the chat module's
    /// required level.
    /// </summary>
    private bool isLevelLimit;//等级未到

    protected override void OnOpenView()
    {
        ShowMenu(true, OnWndCloseHandle);
        this.userName = GameApp.Inst.ModuleMgr.GetModule<IUser>().mUserInfo.mName;
        this.chatModule = GameApp.Inst.ModuleMgr.GetModule<IChat>();
        this.illegalityWords = this.GetGameModule<IIllegalityWords>().KeyWords;
        this.isLevelLimit = this.GetGameModule<IUser>().mUserInfo.mLevel < this.chatModule.GetChatNeedLevel();
        this.ui = this.GameView<ChatWindow>();
        EventDelegate.Set(this.ui.btSend.onClick, OnBtClickSend);
        EventDelegate.Set(this.ui.uiInputMessage.onChange, OnInputValueChangeHandler);
        EventDelegate.Set(this.ui.uiInputTargetName.onChange, OnInputTargetNameValueChangeHandler);
        
        // Plain assignment replaces any handler the module held before; OnCloseView removes these
        // with -=.
        this.chatModule.mOnPushChatMessage = OnPushChatMessage;
        this.chatModule.mOnSendChatCb = OnSendChatCb;
        this.chatModule.mOnShareFightReplayCb = OnShareFightReplayCb;

        IMail mailModule = this.GetGameModule<IMail>();
        IFriend friendModule = this.GetGameModule<IFriend>();

        ui.tabChannel.onSeletItemTriggerHandler = OnChannelTabChange;
        this.curChannel = ChatChannel.CC_World;
        // The World tab is index 0.
        ui.tabChannel.selectIndex = Channel2Index(curChannel);
        ui.SetLevelLimit(isLevelLimit, chatModule.GetChatNeedLevel());
        // The input state switches between private and public layout only when the player meets
        // the level requirement.
        if (!isLevelLimit)
        {
            ui.uiInputState.SetData(curChannel == ChatChannel.CC_Private);
        }
        
        // Every scroll row forwards the clicks from its message items to these three handlers.
        for (int i = 0; i < ui.chatScrollItems.Length; i++)
        {
            ui.chatScrollItems[i].onItemHeadClick = OnItemHeadClick;
            ui.chatScrollItems[i].onItemReportClick = OnItemReportClick;
            ui.chatScrollItems[i].onItemResendClick = OnItemResendClick;
        }        

        // The counter starts at zero and send stays disabled until CheckCanSend sees text.
        ui.labelInputNum.text = "0/40";
        NGUITools.SetActive(ui.labelSensitiveHint.gameObject, false);
        ui.isCanSend = false;
        ui.SetBtSendEnable(ui.isCanSend && !isLevelLimit);

        // The first refresh runs one frame later, through a coroutine on the window.
        ui.StartCoroutine(DelayRefreshChannel());
    }

    private int Channel2Index(ChatChannel channel)
    {
        // Any channel not listed maps to index 0, the same as World.
        int index = 0;
        switch (channel)
        {
            case ChatChannel.CC_World:
                index = 0;
                break;
            case ChatChannel.CC_Faction:
                index = 1;
                break;
            case ChatChannel.CC_Private:
                index = 2;
                break;
        }
        return index;
    }

    private ChatChannel Index2Channel(int index)
    {
        // Any index other than 1 or 2 falls back to World.
        ChatChannel result = ChatChannel.CC_World;
        if(index == 1)
        {
            result = ChatChannel.CC_Faction;
        }
        else if(index == 2)
        {
            result = ChatChannel.CC_Private;
        }

        return result;
    }

    IEnumerator DelayRefreshChannel()
    {
        yield return null;
        RefrshCurChannel();
    }

    protected override void OnCloseView()
    {
        // Mirrors each binding made in OnOpenView. The window reference is cleared afterwards, so
        // nothing here may run after close.
        EventDelegate.Remove(ui.btSend.onClick, OnBtClickSend);
        EventDelegate.Remove(ui.uiInputMessage.onChange, OnInputValueChangeHandler);
        EventDelegate.Remove(ui.uiInputTargetName.onChange, OnInputTargetNameValueChangeHandler);

        ui.tabChannel.onSeletItemTriggerHandler -= OnChannelTabChange;

        this.chatModule.mOnPushChatMessage -= OnPushChatMessage;
        this.chatModule.mOnSendChatCb -= OnSendChatCb;
        this.chatModule.mOnShareFightReplayCb -= OnShareFightReplayCb;

        IMail mailModule = this.GetGameModule<IMail>();
        IFriend friendModule = this.GetGameModule<IFriend>();

        for (int i = 0; i < ui.chatScrollItems.Length; i++)
        {
            ui.chatScrollItems[i].onItemHeadClick -= OnItemHeadClick;
            ui.chatScrollItems[i].onItemReportClick -= OnItemReportClick;
            ui.chatScrollItems[i].onItemResendClick -= OnItemResendClick;
        }

        ui = null;
    }

    private void OnWndCloseHandle()
    {
        SetViewActive(false);
        this.GetController<LobbyMainController>(GameViewTag.lobbyMain).SetViewActive(true);
    }

    private void OnBtClickSend()
    {
        string message = ui.uiInputMessage.value;
        // An empty message does nothing, even though the button may be enabled.
        if (string.IsNullOrEmpty(message))
        {
            return;
        }

        // Public channels send with receiver id -1 and an empty receiver name.
        if (curChannel != ChatChannel.CC_Private)
        {
            ui.StartCdInput();
            ui.uiInputMessage.value = string.Empty;
            chatModule.SendChatRequest(curChannel, message, -1, string.Empty,-1);
        }
        else
        {
            string recieveName = ui.uiInputTargetName.value;
            if (string.IsNullOrEmpty(recieveName))
            {
                return;
            }

            // Compared with the user name cached at open; sending to yourself shows a tip and
            // stops.
            if (recieveName == userName)
            {
                ShowMessageTip(LanguageMgr.languageData.chat_error_target);
                return;
            }

            ui.StartCdInput();
            ui.uiInputMessage.value = string.Empty;
            // Example: StartPrivateChat stored name "A" with id 42. If the field still reads "A"
            // the request carries 42; if the user typed "B", it carries -1 and "B".
            if (sendToPlayerName == recieveName)
            {
                chatModule.SendChatRequest(curChannel, message, sendToPlayerId, sendToPlayerName,-1);
            }
            else
            {
                chatModule.SendChatRequest(curChannel, message, -1, recieveName,-1);
            }
            // Only the private branch refreshes right away. Public channels are redrawn by
            // OnSendChatCb or OnPushChatMessage.
            RefrshCurChannel();
        }
    }

    private void RefrshCurChannel()
    {
        // Static setting shared by all UIChatMessage instances, re-read on every refresh.
        UIChatMessage.contentChangeColorNeedVip = chatModule.GetChatChangeColorVipLevel();
        uiMessageList.Clear();
        // The faction channel gets its own item height. The wrappers below are built after this
        // call and take ui.messageFixedHeigth.
        ui.SetItemHeight(curChannel == ChatChannel.CC_Faction);
        List<ChatMessageBase> messageList = chatModule.GetChannelMessages(curChannel);        
        foreach (ChatMessageBase message in messageList)
        {
            uiMessageList.Add(new UIChatMessage(message, ui.messageFixedHeigth));
        }
        ui.RefreshChannel(uiMessageList);
        LogWrapper.LogInfo(curChannel + " 刷新数据量:" + uiMessageList.Count);
        // Send availability is rechecked because the channel rules may differ from before.
        CheckCanSend();
    }

    private void OnChannelTabChange(int curItemIndex)
    {
        ChatChannel preChannel = curChannel;
        curChannel = Index2Channel(curItemIndex);

        // Switching to faction while not in a faction puts the previous tab back and shows a hint.
        // Reselecting faction while already on it skips the check.
        if (curChannel == ChatChannel.CC_Faction)
        {
            if (curChannel != preChannel)
            {
                IFaction faction = this.GetGameModule<IFaction>();
                if (!faction.IsInFaction())
                {
                    curChannel = preChannel;
                    ui.tabChannel.selectIndex = Channel2Index(curChannel);
                    ShowMessageTip(LanguageMgr.languageData.chat_open_faction_hint);
                }
            }
        }

        // Runs even when the tab was reverted, which redraws the previous channel.
        RefrshCurChannel();

        if (!isLevelLimit)
        {
            ui.uiInputState.SetData(curChannel == ChatChannel.CC_Private);
        }
    }

    /// <summary>
    /// 点击头像
    /// </summary>
    private void OnItemHeadClick(UIChatMessage chatMessage)
    {
        ChatDialogCtrl dialogCtrl = this.GetController<ChatDialogCtrl>(GameViewTag.chatDialog);
        dialogCtrl.curDialogPlayerChatMsg = chatMessage.playerChatMesaage;
        dialogCtrl.SetViewActive(true);
    }

    private void OnItemReportClick(UIChatMessage chatMessage)
    {
        PlayerFightShareMessage chatMsg = chatMessage.GetRealMessage<PlayerFightShareMessage>();
        // Reads the message as a fight share and asks to play its replay.
        chatModule.SendPlayReplayRequest(chatMsg.mOwnerId, chatMsg.mReplayId,chatMsg.mReplayeFrom);
    }

    private void OnItemResendClick(UIChatMessage chatMessage)
    {
        PlayerChatMessage chatMsg = chatMessage.playerChatMesaage;
        // A resend goes to the current channel with no target and passes the original message id
        // as the last argument.
        chatModule.SendChatRequest(curChannel, chatMsg.mInfo, -1, string.Empty,chatMsg.mId);
    }

    public void StartPrivateChat(PlayerChatMessage playerChatMessage)
    {
        // Switches the channel and tab directly, then stores the sender as the private target and
        // fills in the name field.
        curChannel = ChatChannel.CC_Private;
        ui.tabChannel.selectIndex = Channel2Index(curChannel);
        sendToPlayerId = playerChatMessage.mSendId;
        sendToPlayerName = playerChatMessage.mSendName;
        ui.uiInputTargetName.value = sendToPlayerName;
        if (!isLevelLimit)
        {
            ui.uiInputState.SetData(curChannel == ChatChannel.CC_Private);
        }       
        RefrshCurChannel();
    }

    private void OnPushChatMessage(ChatChannel c)
    {
        // Pushes for other channels are ignored; they show up when that tab is opened.
        if (curChannel == c)
        {
            RefrshCurChannel();
        }
    }
    
    private void OnSendChatCb(int ret, ChatChannel c, ChatMessageBase msg)
    {
        // Result code 7013 on the faction channel while faction is shown closes the chat window
        // after a tip, skipping the refresh.
        if(curChannel == c && c == ChatChannel.CC_Faction && ret == 7013)
        {
            ShowMessageTip(LanguageMgr.languageData.chat_faction_fired_hint);
            OnWndCloseHandle();
            return;
        }

        if (curChannel == c)
        {
            RefrshCurChannel();
        }
        // Any other non-zero result goes to the shared error display after the refresh.
        if(ret != 0)
        {
            this.ProcessErrorCode(ret, GameUIController.ShowMessageType.messageTip);
        }
    }

    private void OnShareFightReplayCb(int ret)
    {
    }

    /// <summary>
    /// 校验是否可发送
    /// </summary>
    private void CheckCanSend()
    {
        if (curChannel == ChatChannel.CC_Private)
        {
            // Private chat needs both a message and a target name; other channels need only the
            // message.
            ui.isCanSend = ui.uiInputMessage.value.Length > 0 && ui.uiInputTargetName.value.Length > 0;
            ui.SetBtSendEnable(ui.isCanSend && !isLevelLimit);
        }
        else
        {
            ui.isCanSend = ui.uiInputMessage.value.Length > 0;
            ui.SetBtSendEnable(ui.isCanSend && !isLevelLimit);
        }
    }

    private void OnInputTargetNameValueChangeHandler()
    {
        // A non-null filter result replaces the field. Null leaves the text as typed.
        string afterNameText = inputFilter.Filter(ui.labelTargetName.trueTypeFont, ui.uiInputTargetName.value);
        if (null != afterNameText)
        {
            ui.uiInputTargetName.value = afterNameText;
        }
        CheckCanSend();
    }

    private void OnInputValueChangeHandler()
    {
        string afterInputText = inputFilter.Filter(ui.labelInputMessage.trueTypeFont, ui.uiInputMessage.value);
        if (null != afterInputText)
        {
            ui.uiInputMessage.value = afterInputText;
        }
        // Example: 12 characters shows "12/40". At 40 or more the counter switches to the hint
        // color.
        ui.labelInputNum.text = ui.uiInputMessage.value.Length + "/40";

        if (ui.uiInputMessage.value.Length >= 40)
        {
            ui.labelInputNum.color = ui.colorCharNumHint;
        }
        else
        {
            ui.labelInputNum.color = ui.colorCharNumNormal;
        }

        // Runs before masking; the masking keeps the length, so the result stays valid.
        CheckCanSend();

        illeWordIndex.Clear();
        // First collects which blocked words occur, then replaces every occurrence with asterisks
        // of equal length, for example a three-character word becomes "***".
        for (int i = 0; i < illegalityWords.Count; i++)
        {
            if (ui.uiInputMessage.value.Contains(illegalityWords[i]))
            {
                illeWordIndex.Add(i);
            }
        }
        for (int i = 0; i < illeWordIndex.Count; i++)
        {
            string replaceWord = new string('*', illegalityWords[illeWordIndex[i]].Length);
            ui.uiInputMessage.value = ui.uiInputMessage.value.Replace(illegalityWords[illeWordIndex[i]], replaceWord);
        }
        // The hint appears whenever the text holds any '*', including one the user typed.
        NGUITools.SetActive(ui.labelSensitiveHint.gameObject, ui.uiInputMessage.value.Contains("*"));
    }
}
