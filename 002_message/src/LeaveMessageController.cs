/*
 * Runs a popup for typing and sending a short message. On open it fills any unset title, hint or
 * button text with language defaults, binds input-change, close and send handlers, and loads the
 * filtered word list. Each input change updates the counter and send button and masks filtered
 * words with asterisks. Send checks the user's level against the mail module's requirement, passes
 * the text to onSendMessageHandler, then closes through closeCallBack.
 */
using System.Collections.Generic;
using UnityEngine;

public class LeaveMessageController : GameUIController
{
    public delegate void OnSendMessageHandler(string  messages);

    private LeaveMessageWindow chatUI;
    /// <summary>
    /// Indices into illegalityWords found in the current input, rebuilt from scratch on each
    /// change.
    /// </summary>
    private List<int> illeWordIndex = new List<int>();
    private List<string> illegalityWords;

    /// <summary>
    /// Callers may set these three texts before opening; only null values are replaced, so an empty
    /// string stays empty.
    /// </summary>
    public string tittleText;
    public string inputText;
    public string btnText;
    public OnSendMessageHandler onSendMessageHandler;
    public EventDelegate.Callback closeCallBack;

    protected override void OnOpenView()
    {
        base.OnOpenView();
        CoverMask(true, null);

        if (tittleText == null)
        {
            tittleText = LanguageMgr.languageData.chat_ChatLabel;
        }
        if (inputText == null)
        {
            inputText = LanguageMgr.languageData.chat_inputYourChatLabel;
        }
        if (btnText == null)
        {
            btnText = LanguageMgr.languageData.chat_ReplyLeaveMessage;
        }

        chatUI = this.GameView<LeaveMessageWindow>();
        EventDelegate.Set(chatUI.contentInput.onChange,new EventDelegate.Callback(OnInputValueChangeHandler));
        EventDelegate.Set(chatUI.closeBtn.onClick, new EventDelegate.Callback(CloseThis));
        EventDelegate.Set(chatUI.sendBtn.onClick,new EventDelegate.Callback(SendMesseage));

        // Read on each open, so the word list comes from the module at that moment.
        illegalityWords = GetGameModule<IIllegalityWords>().KeyWords;

        chatUI.SetData(tittleText, inputText, btnText);
    }

    protected override void OnCloseView()
    {
        CoverMask(false, null);
        EventDelegate.Remove(chatUI.contentInput.onChange, new EventDelegate.Callback(OnInputValueChangeHandler));
        EventDelegate.Remove(chatUI.closeBtn.onClick, new EventDelegate.Callback(CloseThis));
        EventDelegate.Remove(chatUI.sendBtn.onClick, new EventDelegate.Callback(SendMesseage));
        chatUI = null;
        base.OnCloseView();
    }

    private void OnInputValueChangeHandler()
    {
        // 计算字数
        chatUI.wordNumLabel.text = "(" + chatUI.contentInput.value.Length + "/60)";

        // 检测是否过滤文字
        #region        
        chatUI.sendBtn.isEnabled = chatUI.contentInput.value.Length > 0;

        // Each found word is replaced with asterisks of the same length, e.g. a three-letter word
        // becomes "***". Length does not change, so the counter and send-button state set above
        // stay correct after masking.
        illeWordIndex.Clear();
        for (int i = 0; i < illegalityWords.Count; i++)
        {
            if (chatUI.contentInput.value.Contains(illegalityWords[i]))
            {
                illeWordIndex.Add(i);
            }
        }
        for (int i = 0; i < illeWordIndex.Count; i++)
        {
            string replaceWords = new string('*', illegalityWords[illeWordIndex[i]].Length);
            chatUI.contentInput.value = chatUI.contentInput.value.Replace(illegalityWords[illeWordIndex[i]], replaceWords);
        }

        // The warning shows whenever the text contains '*', including an asterisk the user typed.
        NGUITools.SetActive(chatUI.illegalityLabelObj, chatUI.contentInput.value.Contains("*"));
        #endregion
    }

    /// <summary>
    /// Below the required level only a tip is shown and the popup stays open with its text.
    /// </summary>
    private void SendMesseage()
    {
        int userLevel = this.GetGameModule<IUser>().mUserInfo.mLevel;
        int needLevel = this.GetGameModule<IMail>().GetLeaveMeeesgeNeedLevel();

        if(userLevel < needLevel)
        {
            ShowMessageTip(string.Format(LanguageMgr.languageData.chat_ChatNeedLevel, needLevel));
            return;
        }

        if (onSendMessageHandler != null)
        {
            onSendMessageHandler(chatUI.contentInput.value);
        }

        CloseThis();
    }

    /// <summary>
    /// closeCallBack runs before the view hides, on both the close button and after a send.
    /// </summary>
    private void CloseThis()
    {
        if (closeCallBack != null)
        {
            closeCallBack();
        }

        SetViewActive(false);
    }
}
