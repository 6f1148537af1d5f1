/*
 * Renders one faction message-board entry as a chat-style row. SetData uses the right-side content
 * block for the local player's messages and the left-side one for everyone else, and sets the
 * matching style state. It then fills the head icon, VIP badge, text, level, position, name and
 * timestamp. The content label is sized by MakeContentLabelPerfect, and the background bubble is
 * then set to the label width plus 30, never below 296. Init caches the labels' original positions
 * once, on the first SetData, before any label is moved.
 */
using UnityEngine;
using Logic;


public class UIFactionNoteMessageItem : UIStyleStateItem
{
    /// <summary>
    /// Wrap width for multi-line text, and the horizontal offset from the left to the right anchor
    /// for own messages.
    /// </summary>
    private const int DEFAULT_CONTENT_WIDTH = 448;
    /// <summary>
    /// Padding added to the label width to get the bubble width.
    /// </summary>
    private const int WIDTH_CONTENT_BACK_GREATER_CONTENT = 30;
    private const int DEFAULT_CONTENT_BACK_WIDTH = 478;
    /// <summary>
    /// Smallest bubble width for both sides.
    /// </summary>
    private const int MIN_CONTENT_BACK_WIDTH = 296;
    private const int MIN_CONTENT_BACK_WIDTH_PRIVATE_CHAT = 268;
    private const int WIDTH_OFFSET_HINT_TO_CONTENT = 10;

    public GameObject ojVip;
    public UILabel labelVip;

    public UIEventListener listenerHead;
    public CardHeadTexture cardHead;
    public UISprite imgHeadBack;
    public UISprite imgHeadBottomBg;

    public UILabel labelLevel;
    public UILabel labelPositionName;

    private State mState;


    private static readonly Color sysNameColor = new Color32(120,236,26,255);
    private static readonly Color sysContentColor = new Color32(120, 236, 26, 255);
    private static readonly Color normalContentColor = new Color32(232, 211, 165, 255); 
    


    /// <summary>
    /// Filled once in Init from the prefab's layout.
    /// </summary>
    private Vector3 contentOriginSelfLeftPos;
    private Vector3 contentOriginSelfRightPos;
    private Vector3 contentOriginOtherPos;


    public UIFactionNoteMessageItemContent itemContenLeft;
    public UIFactionNoteMessageItemContent itemContenRight;

    private UIFactionNoteMessageItemContent curContent;
    private UIFactionNoteMessage curChatMessage;

    public OnItemClick onClickHead;

    private bool hasInit = false;


    public enum State
    {
        self,
        other
    }

    private void Init()
    {
        if (hasInit)
            return;
        hasInit = true;

        // The right-anchor point is the left point shifted by 448, so a right-pivoted single line
        // ends where a wrapped line's right edge would.
        contentOriginSelfLeftPos = itemContenRight.labelContent.transform.localPosition;
        contentOriginSelfRightPos = contentOriginSelfLeftPos + new Vector3(DEFAULT_CONTENT_WIDTH, 0);
        contentOriginOtherPos = itemContenLeft.labelContent.transform.localPosition;
    }

    public void SetData(UIFactionNoteMessage chatMessage)
    {
        Init();

        curChatMessage = chatMessage;

        bool isSelf = chatMessage.IsSelfMessage();
        bool isMultiline = chatMessage.isMultiLine;

        mState = isSelf ? State.self : State.other;
        // Produces "self" or "other", matching the enum returned by stateType.
        this.styleState = mState.ToString();


        if (mState == State.self)
            curContent = itemContenRight;
        else
            curContent = itemContenLeft;

        ShowHead(chatMessage);
        ShowVIP(chatMessage);

        curContent.labelContent.text = chatMessage.GetMessageContent();
        curContent.labelContent.color = normalContentColor;

        ShowLevel(chatMessage);

        if (isSelf)
        {
            MakeContentLabelPerfect(isSelf, isMultiline);
            curContent.labelPlayerName.text = chatMessage.mNoteMessage.mName;
            curContent.labelTime.transform.localPosition = new Vector3(346, 42.13f);
            // mSayTime is converted by TimeUtil and shown to the second.
            curContent.labelTime.text = (TimeUtil.ConvertIntDateTime(chatMessage.mNoteMessage.mSayTime)).ToString("yyyy-MM-dd HH:mm:ss");
            int backWidth = MIN_CONTENT_BACK_WIDTH;
            SetNameColor(curContent.labelPlayerName, chatMessage);
            // Worked example: a label 200 wide gives 230, which is raised to 296; a label 400 wide
            // gives 430.
            int minBackWidth = curContent.labelContent.width + WIDTH_CONTENT_BACK_GREATER_CONTENT;
            if (minBackWidth < backWidth)
                minBackWidth = backWidth;
            curContent.imgContentBack.width = minBackWidth;
        }
        else
        {
            curContent.labelPlayerName.text = chatMessage.mNoteMessage.mName;
            // Other players' timestamps sit further left than one's own.
            curContent.labelTime.transform.localPosition = new Vector3(260.52f, 42.13f);
            curContent.labelTime.text = (TimeUtil.ConvertIntDateTime(chatMessage.mNoteMessage.mSayTime)).ToString("yyyy-MM-dd HH:mm:ss");
            SetNameColor(curContent.labelPlayerName, chatMessage);
            MakeContentLabelPerfect(isSelf, isMultiline);
            int backWidth = curContent.labelContent.width + WIDTH_CONTENT_BACK_GREATER_CONTENT;
            if (backWidth < MIN_CONTENT_BACK_WIDTH)
                backWidth = MIN_CONTENT_BACK_WIDTH;
            curContent.imgContentBack.width = backWidth;
        }

    }
    /// <summary>
    /// Multi-line text is fixed at 448 wide and grows in height; single-line text resizes freely to
    /// fit. Own single-line text is right-pivoted at the right anchor so it grows leftward, while
    /// multi-line text is left-pivoted at the left anchor.
    /// </summary>
    void MakeContentLabelPerfect(bool isSelf, bool isMultLine)
    {
        if (isSelf)
        {
            if (isMultLine)
            {
                curContent.labelContent.width = 448;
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
                curContent.labelContent.width = 448;
                curContent.labelContent.overflowMethod = UILabel.Overflow.ResizeHeight;
            }
            else
            {
                curContent.labelContent.overflowMethod = UILabel.Overflow.ResizeFreely;
            }
            // Other players' text keeps the label's existing pivot and always starts at the
            // left-block origin.
            curContent.labelContent.MakePixelPerfect();
            curContent.labelContent.transform.localPosition = contentOriginOtherPos;
        }
    }

    void ShowHead(UIFactionNoteMessage chatMessage)
    {
        FactionLeaveMessage p = chatMessage.mNoteMessage;
        
        cardHead.SetData(p.mGeneralsTemplate.mHead, "UI/HeadIcon/", 3);
        NGUITools.SetActive(cardHead.gameObject, true);
        NGUITools.SetActive(imgHeadBottomBg.gameObject, true);
        imgHeadBack.spriteName = CardUtil.GetGeneralCardBorderSpr(p.mGeneralsTemplate.mQua, CardUtil.CardStandard.small);
        imgHeadBottomBg.spriteName = CardUtil.GetGeneralCardBgSpr(p.mGeneralsTemplate.mQua);

        // One's own head is not clickable; other players' heads call OnBtClickHead.
        if (chatMessage.IsSelfMessage())
        {
            listenerHead.onClick = null;
        }
        else
        {
            listenerHead.onClick = OnBtClickHead;
        }
        // The drag component is added only if missing, so dragging on the head still scrolls the
        // list.
        NGUITools.AddMissingComponent<UIDragScrollView>(listenerHead.gameObject);
    }
    void SetNameColor(UILabel labelName, UIFactionNoteMessage playerChatMessage)
    {
        labelName.color = CardUtil.GetGeneralCardTextColor(playerChatMessage.mNoteMessage.mGeneralsTemplate.mQua);
    }
    void ShowLevel( UIFactionNoteMessage chatMessage)
    {
        labelLevel.text = "Lv. " + chatMessage.mNoteMessage.mLevel;
        this.labelPositionName.text = chatMessage.GetPositionName();
        // The position label is hidden when the sender has no position name.
        NGUITools.SetActive(this.labelPositionName.gameObject, !string.IsNullOrEmpty(chatMessage.GetPositionName()));
    }
    void ShowVIP(UIFactionNoteMessage chatMessage)
    {
        // VIP level 0 hides the badge; otherwise the level is shown as bitmap digits with a "v"
        // prefix.
        if (chatMessage.mNoteMessage.mVipLevel == 0)
            SetShowVip(false);
        else
        {
            SetShowVip(true);
            labelVip.text = UIUtil.GetBitmapNumberWithPrefix(chatMessage.mNoteMessage.mVipLevel, "v");
        }
    }
    void SetShowVip(bool isShow)
    {
        NGUITools.SetActive(ojVip, isShow);
    }
    //--------------------Event Listener ----------------------//
    public void OnBtClickHead(GameObject go)
    {
        // Reports the message last passed to SetData.
        if (onClickHead != null)  onClickHead(curChatMessage);
    }
    public delegate void OnItemClick(UIFactionNoteMessage chatMessage);

    protected override System.Type stateType
    {
        get { return typeof(State); }
    }
}
