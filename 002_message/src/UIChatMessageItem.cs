/*
 * Lays out one chat bubble from a UIChatMessage. It uses the right-hand content block for the
 * player's own messages and the left-hand one for everyone else, then fills in the head, faction
 * duty, VIP badge, text and background. SetData drives everything: fight shares and system
 * messages branch off early into ShowAsFightReport and ShowAsSystem, while player text goes on to
 * colour, layout and send-status handling. Init runs once to cache the content labels' starting
 * positions and hook the buttons to the item's delegates.
 */
using System;
using UnityEngine;
using Logic;


public class UIChatMessageItem : UIStyleStateItem {

    /// <summary>
    /// Pixel widths for the content label and its background: the background is the label width
    /// plus 30, never below the minimum for its kind, with 34 added to the minimum when a VIP badge
    /// shows.
    /// </summary>
    const int DEFAULT_CONTENT_WIDTH = 448;
    const int WIDTH_CONTENT_BACK_GREATER_CONTENT = 30;
    const int DEFAULT_CONTENT_BACK_WIDTH = 478;
    const int MIN_CONTENT_BACK_WIDTH = 116;
    const int MIN_CONTENT_BACK_WIDTH_PRIVATE_CHAT = 268;
    const int VIP_WIDTH = 34;
    const int WIDTH_OFFSET_HINT_TO_CONTENT = 10;

    #region 头像部分

    public UISprite imgSysHead;
    public UIEventListener listenerHead;
    public CardHeadTexture cardHead;

    public UISprite imgHeadBack;

    public UISprite imgHeadBottomBg;

    #endregion

    /// <summary>
    /// Shared by the report, head and resend callbacks; each receives the message currently shown
    /// by this item.
    /// </summary>
    public delegate void OnItemClick(UIChatMessage chatMessage);

    
    public UIChatMessageItemContent itemContenLeft;
    public UIChatMessageItemContent itemContenRight;

    public GameObject ojFactionDuty;
    public UILabel labelFactionDuty;

    /// <summary>
    /// Colours applied in SetData and ShowAsSystem: system names and text share one colour, and
    /// high-VIP text switches to the VIP colour with an outline.
    /// </summary>
    private static readonly Color sysNameColor = new Color32(120, 236, 26, 255);
    private static readonly Color sysContentColor = new Color32(120, 236, 26, 255);
    private static readonly Color normalContentColor = new Color32(232, 211, 165, 255);
    private static readonly Color vipContentColor = new Color32(255, 240, 6, 255);
    private static readonly Color vipContentOutlineColor = new Color32(89, 33, 14, 255);
    /// <summary>
    /// Mirrors styleState so the code can branch on the enum instead of comparing strings.
    /// </summary>
    private State mState;

    public enum State
    {
        self,
        other
    }

    /// <summary>
    /// Tells the style-state base class that this item's states are the State enum values.
    /// </summary>
    protected override Type stateType
    {
        get
        {
            return typeof(State);
        }
    }

    /// <summary>
    /// Filled once by Init. Each layout moves the content label back to one of these, so a label
    /// shown for several messages in turn never keeps an earlier position.
    /// </summary>
    Vector3 contentOriginSelfLeftPos;
    Vector3 contentOriginSelfRightPos;
    Vector3 contentOriginOtherPos;



    /// <summary>
    /// The side chosen by the last SetData; layout helpers and click handlers act on it and on
    /// curChatMessage.
    /// </summary>
    UIChatMessageItemContent curContent;
    UIChatMessage curChatMessage;
    public OnItemClick onClickReport;
    public OnItemClick onClickHead;
	public OnItemClick onClickResend;
    public UIButton btTanhao;
    /// <summary>
    /// Set by ShowVIP and read later in SetData to raise the minimum background width, so ShowVIP
    /// has to run before that width is computed.
    /// </summary>
    Boolean isShowVip = false;


    /// <summary>
    /// Keeps Init to one run, so positions are captured before this item's first layout moves any
    /// label.
    /// </summary>
    bool hasInit = false;
    void Init()
    {
        if (hasInit)
        {
            return;
        }
        hasInit = true;

        this.contentOriginSelfLeftPos =itemContenRight.labelContent.transform.localPosition;
        // The self single-line origin is the left origin shifted by the full wrapped width of 448,
        // so a right-pivoted short line ends where a wrapped line would end.
        this.contentOriginSelfRightPos = contentOriginSelfLeftPos + new Vector3(DEFAULT_CONTENT_WIDTH, 0, 0);
        this.contentOriginOtherPos = itemContenLeft.labelContent.transform.localPosition;

        //初始化事件回调
        EventDelegate.Set(itemContenLeft.btReport.onClick, OnBtClickReport);
        EventDelegate.Set(itemContenRight.btReport.onClick, OnBtClickReport);
        // Both content blocks have a report button and both route to OnBtClickReport; resend has a
        // single button.
        EventDelegate.Set(btTanhao.onClick, OnBtClickResend);
    }

	public void SetData(UIChatMessage chatMessage)
    {
        Init();
        curChatMessage = chatMessage;

        bool isSelf = chatMessage.IsSelfMessage();
        bool isMultiLine = chatMessage.isMultiLine;

        // Setting styleState switches the visual style between self and other; the matching
        // content block is then chosen explicitly.
        this.mState = (isSelf?State.self:State.other);
        this.styleState = this.mState.ToString();

        if(this.mState == State.self)
        {
            this.curContent = itemContenRight;
        }else
        {
            this.curContent = itemContenLeft;
        }

        ShowHead(chatMessage);
        SetFaction(chatMessage);
        // Fight shares stop here: they show the report block instead of the text label and skip
        // the colour and width work.
        if(chatMessage.GetMessageType() == ChatMessageBaseType.CMBT_FightShare)
        {
            ShowAsFightReport(chatMessage);
            ShowVIP(chatMessage);
            return;
        }else
        {
            this.SetShowReport(false);
        }

        // Every text message first resets colour and effect to the defaults, because this item may
        // have shown VIP or system styling before.
        curContent.labelContent.text = chatMessage.GetMessageContent();
        curContent.labelContent.color = normalContentColor;
        curContent.labelContent.effectStyle = UILabel.Effect.Shadow;
        curContent.labelContent.effectColor = new Color(0, 0, 0, 1);
        //系统特殊情况
        if(chatMessage.GetMessageType() == ChatMessageBaseType.CMBT_System)
        {
            // System messages carry no PlayerChatMessage, so this branch returns before ShowVIP
            // and before anything reads m.
            curContent.labelContent.color = sysContentColor;
            ShowAsSystem(chatMessage);
            return;
        }
        ShowVIP(chatMessage);
        // From here on the message is a player message; m supplies the VIP level, sender name,
        // main card and send status.
        PlayerChatMessage m = chatMessage.playerChatMesaage;
        //玩家vip在给定vip以上的时候会有特效
        if(m.mVipLevel >= UIChatMessage.contentChangeColorNeedVip)
        {
            //当vip很高的时候可以换文字的颜色和描边
            curContent.labelContent.color = vipContentColor;
            curContent.labelContent.effectStyle = UILabel.Effect.Outline;
            curContent.labelContent.effectColor = vipContentOutlineColor;
        }
        //坐标计算
        if (isSelf)
        {
            // The label is sized first because the background width below is derived from its
            // resulting width.
            MakeContentLabelPerfect(isSelf,isMultiLine);
            // Private sends keep the larger minimum of 268 and show sender and recipient names
            // instead of the single name; other own messages drop to 116.
            int contentBackMinWidth = MIN_CONTENT_BACK_WIDTH_PRIVATE_CHAT;
            //显示私聊发送状态
            if (chatMessage.GetMessageType() == ChatMessageBaseType.CMBT_PrivateSend)
            {
                PlayerPrivateChatSendMessage pSendMessage = chatMessage.GetRealMessage<PlayerPrivateChatSendMessage>();
                NGUITools.SetActive(curContent.labelPlayerName.gameObject, false);
                NGUITools.SetActive(curContent.ojChatVS, true);
                curContent.labelChatMyName.text = pSendMessage.mSendName;
                curContent.labelChatTargetName.text = pSendMessage.mRecivedName;
            }else
            {
                NGUITools.SetActive(curContent.labelPlayerName.gameObject, true);
                NGUITools.SetActive(curContent.ojChatVS, false);
                curContent.labelPlayerName.text = m.mSendName;
                contentBackMinWidth = MIN_CONTENT_BACK_WIDTH;
                SetNameColor(curContent.labelPlayerName, m);
            }
            // Example: a 60-pixel single line gives 90, and with a VIP badge the minimum is 116 +
            // 34 = 150, so the background becomes 150. A 448-pixel wrapped label gives 478, above
            // any minimum.
            int contentBackWidth = curContent.labelContent.width + WIDTH_CONTENT_BACK_GREATER_CONTENT;

            if (isShowVip)
            {
                contentBackMinWidth += VIP_WIDTH;
            }
            if (contentBackWidth < contentBackMinWidth)
            {
                contentBackWidth = contentBackMinWidth;
            }

            curContent.imgContentBack.width = contentBackWidth;
            //私聊自己专属
            if (m.mStatus == PlayerChatMessageStatusType.PCMT_Normal)
            {
                // Normal status hides all three status widgets. Any other status shows the hint
                // label, with the dot for a missing name or a blacklist and imgTanhao for every
                // remaining status.
                NGUITools.SetActive(curContent.imgDot.gameObject, false);
                NGUITools.SetActive(curContent.imgTanhao.gameObject, false);
                NGUITools.SetActive(curContent.labelHint.gameObject, false);
            }else
            {
                float xOffset = curContent.imgContentBack.transform.localPosition.x - contentBackWidth;
                if (m.mStatus == PlayerChatMessageStatusType.PCMT_NoName)
                {
                    NGUITools.SetActive(curContent.imgTanhao.gameObject, false);
                    NGUITools.SetActive(curContent.labelHint.gameObject, true);
                    NGUITools.SetActive(curContent.imgDot.gameObject, true);
                    curContent.labelHint.text = LanguageMgr.languageData.chat_player_not_exist;
                }else if (m.mStatus == PlayerChatMessageStatusType.PCMT_InBlack)
                {
                    NGUITools.SetActive(curContent.imgTanhao.gameObject, false);
                    NGUITools.SetActive(curContent.labelHint.gameObject, true);
                    NGUITools.SetActive(curContent.imgDot.gameObject, true);
                    curContent.labelHint.text = LanguageMgr.languageData.chat_already_add_to_black;
                }
                else
                {
                    NGUITools.SetActive(curContent.imgTanhao.gameObject, true);
                    NGUITools.SetActive(curContent.labelHint.gameObject, true);
                    NGUITools.SetActive(curContent.imgDot.gameObject, false);
                    curContent.labelHint.text = LanguageMgr.languageData.chat_net_error;
                }
                // Recomputes the anchored positions of hint, imgTanhao and dot after the
                // background width changed above.
                curContent.labelHint.UpdateAnchors();
                curContent.imgTanhao.UpdateAnchors();
                curContent.imgDot.UpdateAnchors();
            }

        }else
        {
            // Other players: name and colour are set before layout, and the minimum is always 116,
            // plus 34 with VIP.
            curContent.labelPlayerName.text = m.mSendName;
            SetNameColor(curContent.labelPlayerName, m);
            MakeContentLabelPerfect(isSelf,isMultiLine);
            int contentBackWidth = curContent.labelContent.width + WIDTH_CONTENT_BACK_GREATER_CONTENT;
            int contentBackMinWidth = MIN_CONTENT_BACK_WIDTH;
            if (isShowVip)
            {
                contentBackMinWidth += VIP_WIDTH;
            }
            if (contentBackWidth < contentBackMinWidth)
            {
                contentBackWidth = contentBackMinWidth;
            }
            curContent.imgContentBack.width = contentBackWidth;
        }
    }

    /// <summary>
    /// Multi-line text is fixed at 448 wide with ResizeHeight, so it wraps and grows in height;
    /// single-line text uses ResizeFreely, so the label fits the text. Own single lines pivot Right
    /// at the right origin and own wrapped lines pivot Left at the left origin. Other senders
    /// always return to their one origin with the pivot left as it is. MakePixelPerfect recomputes
    /// the size after the overflow change.
    /// </summary>
    private void MakeContentLabelPerfect(bool isSelf,bool isMultLine)
    {
        if (isSelf)
        {
            if (isMultLine)
            {
                curContent.labelContent.width = DEFAULT_CONTENT_WIDTH;
                curContent.labelContent.overflowMethod = UILabel.Overflow.ResizeHeight;
                curContent.labelContent.pivot = UIWidget.Pivot.Left;
                curContent.labelContent.MakePixelPerfect();
                curContent.labelContent.transform.localPosition = contentOriginSelfLeftPos;
            }
            else
            {
                curContent.labelContent.overflowMethod = UILabel.Overflow.ResizeFreely;
                curContent.labelContent.pivot = UIWidget.Pivot.Right;
                curContent.labelContent.MakePixelPerfect();
                curContent.labelContent.transform.localPosition = contentOriginSelfRightPos;
            }
        }
        else
        {
            if (isMultLine)
            {
                curContent.labelContent.width = DEFAULT_CONTENT_WIDTH;
                curContent.labelContent.overflowMethod = UILabel.Overflow.ResizeHeight;
            }
            else
            {
                curContent.labelContent.overflowMethod = UILabel.Overflow.ResizeFreely;

            }
            curContent.labelContent.MakePixelPerfect();
            curContent.labelContent.transform.localPosition = contentOriginOtherPos;
            
        }

    }

    /// <summary>
    /// A null playerChatMesaage marks a system message: the system sprite replaces the card head
    /// and the border comes from CardUtil with fixed arguments. Otherwise head, border and bottom
    /// background follow the sender's main card.
    /// </summary>
    private void ShowHead(UIChatMessage chatMessage)
    {
        PlayerChatMessage playerMessage = chatMessage.playerChatMesaage;
        if(playerMessage == null)
        {
            NGUITools.SetActive(cardHead.gameObject, false);
            NGUITools.SetActive(imgHeadBottomBg.gameObject, false);
            NGUITools.SetActive(imgSysHead.gameObject, true);
            imgHeadBack.spriteName = CardUtil.GetCardBorderName(1,-1, QualityType.none,true);

        }else
        {
            cardHead.SetData(playerMessage.mMainCard.mHead,"UI/HeadIcon/",3);
            NGUITools.SetActive(cardHead.gameObject, true);
            NGUITools.SetActive(imgHeadBottomBg.gameObject, true);
            NGUITools.SetActive(imgSysHead.gameObject, false);
            imgHeadBack.spriteName = CardUtil.GetGeneralCardBorderSpr(playerMessage.mMainCard.mQua, CardUtil.CardStandard.small);
            imgHeadBottomBg.spriteName = CardUtil.GetGeneralCardBgSpr(playerMessage.mMainCard.mQua);
        }

        if(chatMessage.IsSelfMessage() || chatMessage.GetMessageType() == ChatMessageBaseType.CMBT_System)
        {
            // Only other players' non-system messages keep a head click handler; clearing it drops
            // a handler left from an earlier message.
            listenerHead.onClick = null;
        }else
        {
            listenerHead.onClick = OnBtClickHead;
        }


		// Adds UIDragScrollView only if it is missing, so a drag that starts on the head still
		// scrolls the list.
		NGUITools.AddMissingComponent<UIDragScrollView> (listenerHead.gameObject);
    }

    void SetNameColor(UILabel labelName,PlayerChatMessage playerChatMessage)
    {
         labelName.color = CardUtil.GetGeneralCardTextColor(playerChatMessage.mMainCard.mQua);
    }

    /// <summary>
    /// Level 0 hides the badge; any other level shows it as a bitmap number prefixed with v. It
    /// reads playerChatMesaage, so it is only called for player messages.
    /// </summary>
    void ShowVIP(UIChatMessage chatMessage)
    {
        PlayerChatMessage playerMessage = chatMessage.playerChatMesaage;
        if(playerMessage.mVipLevel == 0)
        {
            SetShowVip(false);
            isShowVip = false;
        }else
        {
            SetShowVip(true);
            isShowVip = true;
            curContent.labelVip.text = UIUtil.GetBitmapNumberWithPrefix(playerMessage.mVipLevel, "v");
        }
    }

    /// <summary>
    /// The duty label shows only for faction messages whose sender is not FP_Normal: FP_Leader
    /// reads as leader and any other position as vice leader. Every other case hides it.
    /// </summary>
    void SetFaction(UIChatMessage chatMessage)
    {
        if(chatMessage.GetMessageType() == ChatMessageBaseType.CMBT_Faction)
        {
            PlayerFactionChatMessage playerFactionMessage = chatMessage.playerChatMesaage as PlayerFactionChatMessage;
            if (playerFactionMessage != null && playerFactionMessage.mPos != FactionPosition.FP_Normal)
            {
                NGUITools.SetActive(ojFactionDuty, true);
                labelFactionDuty.text = playerFactionMessage.mPos == FactionPosition.FP_Leader ? LanguageMgr.languageData.faction_leader : LanguageMgr.languageData.faction_ViceLeader;
            }else
            {
                NGUITools.SetActive(ojFactionDuty, false);
            }
        }else
        {
            NGUITools.SetActive(ojFactionDuty, false);
        }
    }

    /// <summary>
    /// For own shares, the player name is shown and the private-send and status widgets are hidden,
    /// as an earlier own message may have left them on.
    /// </summary>
    void ShowAsFightReport(UIChatMessage chatMessage)
    {
        //战报很特殊
        if (chatMessage.IsSelfMessage())
        {
            SetShowReport(true);
            NGUITools.SetActive(curContent.labelPlayerName.gameObject, true);
            NGUITools.SetActive(curContent.ojChatVS, false);
            NGUITools.SetActive(curContent.imgDot.gameObject, false);
            NGUITools.SetActive(curContent.imgTanhao.gameObject, false);
            NGUITools.SetActive(curContent.labelHint.gameObject, false);
        }else
        {
            SetShowReport(true);
        }
        
        PlayerFightShareMessage fightMessage = chatMessage.GetRealMessage<PlayerFightShareMessage>();
        curContent.labelReportPlayerAttack.text = fightMessage.mAttackName;
        curContent.labelReportPlayerBeAttacked.text = fightMessage.mBeAttackName;
        curContent.labelPlayerName.text = fightMessage.mSendName;
        SetNameColor(curContent.labelPlayerName, fightMessage);//这里取主军还好
        SetNameColor(curContent.labelReportPlayerAttack, fightMessage);
        // The attacker label takes the sender's card colour and the defender label the colour of
        // mOwnerGenerals' quality.
        curContent.labelReportPlayerBeAttacked.color = CardUtil.GetGeneralCardTextColor(fightMessage.mOwnerGenerals.mQua);

        // Report bubbles get a fixed 478 background instead of one sized from text.
        curContent.imgContentBack.width = DEFAULT_CONTENT_BACK_WIDTH;
    }

    /// <summary>
    /// Lays system text out like another player's message, sizing the background from the label
    /// with the 116 minimum and no VIP extra.
    /// </summary>
    void ShowAsSystem(UIChatMessage chatMessage)
    {
        curContent.labelPlayerName.text = LanguageMgr.languageData.chat_sys;
        curContent.labelPlayerName.color = sysNameColor;
        SetShowVip(false);
        MakeContentLabelPerfect(false,chatMessage.isMultiLine);
        int contentbackWidth = curContent.labelContent.width + WIDTH_CONTENT_BACK_GREATER_CONTENT;
        if (contentbackWidth < MIN_CONTENT_BACK_WIDTH)
        {
            contentbackWidth = MIN_CONTENT_BACK_WIDTH;
        }
        curContent.imgContentBack.width = contentbackWidth;
    }

    /// <summary>
    /// Report block and text label are mutually exclusive: showing one hides the other.
    /// </summary>
    void SetShowReport(Boolean isShow)
    {
        NGUITools.SetActive(curContent.ojReport, isShow);
        NGUITools.SetActive(curContent.labelContent.gameObject, isShow==false);
    }

    void SetShowVip(Boolean isShow)
    {
        NGUITools.SetActive(curContent.ojVip, isShow);
    }

    /// <summary>
    /// Forwards curChatMessage only when a callback is assigned; otherwise the click does nothing.
    /// </summary>
    public void OnBtClickReport()
    {
        if (onClickReport != null)
        {
            onClickReport(curChatMessage);
        }
    }

    public void OnBtClickHead(GameObject go)
    {
        if (onClickHead != null)
        {
            onClickHead(curChatMessage);
        }
    }

	public void OnBtClickResend()
	{
		if (onClickResend != null)
		{
			onClickResend(curChatMessage);
		}
	}

    /// <summary>
    /// Editor context-menu entry that re-runs SetData on the current message with isTest raised for
    /// the duration.
    /// </summary>
    [ContextMenu("Excute")]
    void TestSetMessageType()
    {
        isTest = true;
        SetData(curChatMessage);
        isTest = false;
    }

    public PlayerChatMessageStatusType testMessageStatusType;
    bool isTest = false;
}
