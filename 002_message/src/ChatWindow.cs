/*
 * Chat panel view: it holds the widget references, runs the send-button cooldown, switches between
 * the input area and a level-limit notice, and feeds messages into the dynamic scroll list.
 * RefreshChannel measures each message with a hidden helper label to decide whether it wraps, then
 * hands the list to ChatDynamicScroll and moves the scroll bar to its end. StartCdInput, Update
 * and SetBtSendEnable share the cooldown state: while isCd is set, outside requests to enable the
 * send button are ignored and only Update re-enables it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChatWindow : UIBasePane {

	public int cdTime = 5;
    public int messageFixedHeigth = 108;

    //Ui
    public ChatDynamicScroll chatDynamicScroll;
    public ChatDynamicScrollItem[] chatScrollItems;
    public int normalItemHeight = 108;
    public int factionItemHeight = 128;
    public UILabel helpLabel;

    public UIButton btSend;
    public UIScrollView scrollView;
    public UIScrollBar scrallBar;

    public UISelectOneComp tabChannel;

    public UILabel labelSend;

    public UILabel labelInputMessage;
    public UIInput uiInputMessage;
    public UIChatInputState uiInputState;
    public UIInput uiInputTargetName;
    public UILabel labelTargetName;

    public UILabel labelInputNum;

    bool isCd = false;
    float timeFlag;
    int intCdTime;



    /// <summary>
    /// Checked when the cooldown ends: the send button is re-enabled only if this is true.
    /// </summary>
    public bool isCanSend;

    public UILabel labelSensitiveHint;
    #region 等级限制



    public GameObject ojInputContent;
    public GameObject ojLevelLimit;
    public UIRichText richTxtLevelLimit;
    
    

    /// <summary>
    /// 设置想来等级显示的内容
    /// </summary>
    /// <param name="isLevelLimit">是否是限制等级</param>
    /// <param name="limitLevel"></param>
    public void SetLevelLimit(bool isLevelLimit,int limitLevel)
    {
        NGUITools.SetActive(ojInputContent, !isLevelLimit);
        NGUITools.SetActive(ojLevelLimit, isLevelLimit);
        if(isLevelLimit)
        {
            // Passes the level plus an opening and a closing Arial font tag as format arguments,
            // so the localized hint decides where the Lv. prefix sits.
            richTxtLevelLimit.text = String.Format(LanguageMgr.languageData.chat_player_level_hint, limitLevel,"<font name='Arial'>Lv.","</font>");
        }

    }
    #endregion
    #region 数字颜色
    public Color colorCharNumNormal;
    public Color colorCharNumHint;




    /// <summary>
    /// Starts the cooldown at cdTime seconds: the button is disabled and its label shows the whole
    /// seconds left, e.g. 5s.
    /// </summary>
    public void StartCdInput()
    {
        isCd = true;
        timeFlag = cdTime;
        SetBtEnable(btSend, false);
        intCdTime = cdTime;
        labelSend.text = intCdTime + "s";


    }

    /// <summary>
    /// The faction channel uses the taller 128 spacing and the others use 108; the value goes to
    /// every scroll item and to messageFixedHeigth.
    /// </summary>
    public void SetItemHeight(bool isFaction)
    {

        int gapHeight = normalItemHeight;
        if(isFaction)
        {
            gapHeight = factionItemHeight;
        }
        for (int i = 0; i < chatScrollItems.Length; i++)
        {
            chatScrollItems[i].gapHeight = gapHeight;
        }
        messageFixedHeigth = gapHeight;
    }
    #endregion
    #region 刷新频道显示
    public void RefreshChannel(List<UIChatMessage> messageList)
    {
		for(int i=0;i<chatScrollItems.Length;i++)
		{
			//先将所有的气泡都隐藏
			int childCount = chatScrollItems[i].transform.childCount;
			for(int j=0;j<childCount;j++)
			{
				NGUITools.SetActive(chatScrollItems[i].transform.GetChild(j).gameObject,false);
			}
		}

        // Fight shares skip measuring and are always single-line; other messages are put into
        // helpLabel and sized with MakePixelPerfect first.
        ArrayList arrayList = new ArrayList();
        for (int i = 0; i < messageList.Count; i++)
        {
            UIChatMessage targetMessage = messageList[i];
            if (!targetMessage.IsAlwaysOneLine())
            {
                //大概计算下高度
                helpLabel.text = targetMessage.GetMessageContent();
                helpLabel.MakePixelPerfect();
                targetMessage.isMultiLine = IsLabelMultiLine(helpLabel);
            }
            else
            {
                targetMessage.isMultiLine = false;
            }

            arrayList.Add(targetMessage);

            
        }

        chatDynamicScroll.SetGameItemData(arrayList);

        // Value 1 is the scroll bar's end, and UpdatePosition applies it to the scroll view.
        scrallBar.value = 1f;
        scrollView.UpdatePosition();
    }

    /// <summary>
    /// A single line is assumed when the label's height equals its font size; any other height
    /// counts as wrapped.
    /// </summary>
    public bool IsLabelMultiLine(UILabel lable)
    {
        return !(lable.height == lable.fontSize);
    }

    #endregion

    #region 其他
    public void SetBtEnable(UIButton bt,bool isEnable)
    {
        bt.isEnabled = isEnable;
    }

    public void SetGameObjectActive(GameObject oj,bool active)
    {
        NGUITools.SetActive(oj, active);
    }

    public void Update()
    {
        if (isCd)
        {
            // Unscaled time keeps the countdown independent of the game time scale. Example with
            // cdTime 5: at 4.7 seconds left the ceiling is still 5, at 3.9 it becomes 4 and the
            // label reads 4s.
            timeFlag -= Time.unscaledDeltaTime;
            int tnowTIme = Mathf.CeilToInt(timeFlag);
            if (tnowTIme != intCdTime && tnowTIme >= 0)
            {
                intCdTime = tnowTIme;
                labelSend.text = intCdTime + "s";
            }
            if (timeFlag < 0)
            {
                isCd = false;
                if(isCanSend)
                    SetBtEnable(btSend, true);
                labelSend.text = LanguageMgr.languageData.chat_send;

            }
        }
    }

    public void SetBtSendEnable(bool enable)
    {
        // During the cooldown, outside requests are ignored so nothing re-enables the button
        // early.
        if (isCd)
            return;
        SetBtEnable(btSend, enable);
    }
    #endregion
}
