/*
 * Holds the widgets of the faction message board and renders the message list the controller
 * builds. RefreshChannel hides every row under each scroll item, measures each message with
 * helpLabel to set its multi-line flag, passes the messages to the dynamic scroll and then moves
 * the scroll bar to value 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FactionNoteWindow : UIBasePane
{
    /// <summary>
    /// Row height given to every message by the controller; 108 matches the row spacing used in the
    /// scroll item.
    /// </summary>
    public int messageFixedHeigth = 108;

    public UILabel emptyListTips;

    public UIButton btnClosed;

    public FactionNoteDynamicScroll chatDynamicScroll;

    public FactionNoteDynamicScrollItem[] chatScrollItems;

    public UILabel helpLabel;

    public UIButton btSend;

    public UIScrollView scrollView;

    public UIScrollBar scrallBar;

    public UILabel labelInputMessage;                    //UIInput

    public UIInput uiInputMessage;                          //聊天输入框

    public UIChatInputState uiInputState;

    public UILabel labelInputNum;                        //输入框中的字数显示

    public UILabel labelSensitiveHint;                  //警告提示

    public UILabel noteTimeLimit;                       //留言次数限制

    public bool isCanSend;

    public Color colorCharNumNormal;                    //白色

    public Color colorCharNumHint;                      //红色




    public void SetNoteTimeLimit(int times)//显示留言剩余次数
    {
        noteTimeLimit.text = string.Format(LanguageMgr.languageData.faction_noteNum, times);
    }
    public void RefreshChannel(List<UIFactionNoteMessage> messageList)
    {
        NGUITools.SetActive(emptyListTips.gameObject, messageList.Count == 0);

        //先隐藏掉所有的子Item
        for (int i = 0; i < chatScrollItems.Length; i++)
        {
            // j holds the child count and listIndex walks it, deactivating every child before new
            // data arrives.
            for (int j = chatScrollItems[i].transform.childCount, listIndex = 0; listIndex < j; ++listIndex)
            {
                NGUITools.SetActive(chatScrollItems[i].transform.GetChild(listIndex).gameObject, false);
            }
        }

        System.Collections.ArrayList chatDynamicData = new System.Collections.ArrayList();
        for (int i = 0; i < messageList.Count; i++)
        {
            UIFactionNoteMessage chatMessage = messageList[i];
            // The message text is put into helpLabel and sized with MakePixelPerfect so its height
            // can be compared with its font size.
            helpLabel.text = chatMessage.GetMessageContent();
            helpLabel.MakePixelPerfect();
            chatMessage.isMultiLine = IsLabelMultiLine(helpLabel);
            chatDynamicData.Add(chatMessage);
        }
        chatDynamicScroll.SetGameItemData(chatDynamicData);

        scrallBar.value = 1f;
        scrollView.UpdatePosition();
    }

    public bool IsLabelMultiLine(UILabel lable)
    {
        // A label counts as multi-line when its height differs from its font size; with size 22, a
        // height of 22 means one line and 44 means more.
        return lable.height != lable.fontSize;
    }

    public void SetBtEnable(UIButton bt, bool isEnable)
    {
        bt.isEnabled = isEnable;
    }
    public void SetGameObjectActive(GameObject oj, bool active)
    {
        NGUITools.SetActive(oj, active);
    }

    public void SetBtSendEnable(bool enable)
    {
        SetBtEnable(btSend, enable);
    }
}
