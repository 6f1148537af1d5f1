/*
 * Fills the chat popup from one PlayerChatMessage. Head image, border, background and name color
 * all come from the main card's quality, and the name is the sender's name. The faction row is
 * hidden when the faction name is null or empty, and the VIP row is hidden when the VIP level is
 * 0.
 */
using UnityEngine;
using Logic;

public class ChatDialogWnd : UIBasePane
{
    public UIButton btPlayerForm;
    public UIButton btAddFriend;
    public UIButton btPrivateChat;
    public UIButton btLeaveMessage;
    public UIButton btAddBlackList;
    public UIButton btDialogExit;
    public CardHeadTexture dialogCarHead;
    public UISprite imgDialogHeadBack;
    public UISprite imgDialogHeadBottomBg;
    public UILabel lableDialogName;

    public GameObject ojFaction;
    public UILabel labelFaction;
    public GameObject ojVip;
    public UILabel labelVip;

    public void SetData(PlayerChatMessage playerChatMessage)
    {
        // The head path and the value 3 are passed through unchanged to the head texture.
        dialogCarHead.SetData(playerChatMessage.mMainCard.mHead, "UI/HeadIcon/", 3);
       
        imgDialogHeadBack.spriteName = CardUtil.GetGeneralCardBorderSpr(playerChatMessage.mMainCard.mQua, CardUtil.CardStandard.small);
        imgDialogHeadBottomBg.spriteName = CardUtil.GetGeneralCardBgSpr(playerChatMessage.mMainCard.mQua);
        lableDialogName.color = CardUtil.GetGeneralCardTextColor(playerChatMessage.mMainCard.mQua);
        lableDialogName.text = playerChatMessage.mSendName;

        if (string.IsNullOrEmpty(playerChatMessage.mFactionName))
        {
            NGUITools.SetActive(ojFaction, false);
        }
        else
        {
            NGUITools.SetActive(ojFaction, true);
            labelFaction.text = playerChatMessage.mFactionName;
        }
        
        if (playerChatMessage.mVipLevel == 0)
        {
            NGUITools.SetActive(ojVip, false);
        }
        else
        {
            NGUITools.SetActive(ojVip, true);
            // The VIP level is shown as a bitmap number with the prefix "v".
            labelVip.text = UIUtil.GetBitmapNumberWithPrefix(playerChatMessage.mVipLevel, "v");
        }
    }
}
