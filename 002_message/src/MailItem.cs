/*
 * Fills one row of a mail list from a Mail and turns its button clicks into calls on three public
 * delegates. SetData formats the mail's age and a joined reward text. It then sets button
 * visibility, title and body by mail type, and friend requests and their replies also branch on
 * mail status through two helpers. The mail and the reward text are kept in fields so the click
 * handlers can pass them out later. Button listeners are bound once, guarded by the init flag, and
 * Dispose unbinds them and clears the flag so a later SetData binds them again.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ProtoBuf;
using LitJson;

public class MailItem : MonoBehaviour
{
    public UIRichText tittleRT;
    public UIRichText dayTimeRT;
    public UILabel infoLabel;
    public UIGridPlusComp grid;
    public UIButton agreeBtn;
    public UIButton refuseBtn;
    public UIButton replyBtn;
    public UIButton checkBtn;
    public UISprite stateSprite;

    /// <summary>
    /// Set by whoever owns the row. Each delegate is checked for null before it is invoked, so
    /// leaving one unset only makes its button do nothing.
    /// </summary>
    public OnReplyBtnClick onReplyBtnClickHandler;
    public OnAgreeOrRefuse onAgreeOrRefuseHanlder;
    public OnCheckBtnClick onCheckBtnClickHandler;
    /// <summary>
    /// Mail last passed to SetData. The click handlers read their ids from here, so SetData must
    /// run before any button can be clicked.
    /// </summary>
    private Mail mMail;
    /// <summary>
    /// Reward names joined in SetData, handed unchanged to the check handler.
    /// </summary>
    private string mRewardStr;
    /// <summary>
    /// True while the button listeners are attached; stops SetData from binding them again when the
    /// row is reused.
    /// </summary>
    private bool init = false;

    public delegate void OnAgreeOrRefuse(long mailId, bool isAgree);
    public delegate void OnCheckBtnClick(Mail mail, string rewardStr);
    public delegate void OnReplyBtnClick(long mSendId);

    public void SetData(Mail mail)
    {
        mMail = mail;

        // Whole days since the mail was created. 0 selects the "today" text, and any other count
        // fills the days-ago format, e.g. 3 puts 3 into its placeholder.
        int diffDays = TimeUtil.GetTimeDiffDays(mMail.mCreateTime);
        if (diffDays == 0)
        {
            dayTimeRT.text = LanguageMgr.languageData.mail_today;
        }
        else
        {
            dayTimeRT.text = String.Format(LanguageMgr.languageData.mail_dayBefore, diffDays);
        }

        // Each reward name is followed by '、', then the last character is cut. Two rewards A and B
        // give "A、B、" and then "A、B"; no rewards leave the empty string.
        string rewardStr = string.Empty;
        if (mMail.mRewards.Count > 0)
        {
            for (int i = 0;i < mMail.mRewards.Count; i++)
            {
                rewardStr = rewardStr + ModuleUtility.GetRewardNameShowStr(mMail.mRewards[i]) + "、";
            }
            rewardStr = rewardStr.Remove(rewardStr.Length - 1);
        }
        mRewardStr = rewardStr;

        // Each mail type sets its own buttons, title and body. A type with no case here changes
        // only the day text and the stored reward string.
        switch (mMail.mType)
        {
            case MailType.MT_TYPE_APPLICATION: //玩家请求
                SetStateApplication();

                tittleRT.text = LanguageMgr.languageData.mail_friendInvite;
                // The sender name is wrapped in NGUI color tags, [rrggbb]name[-], with the color
                // taken from the quality of the sender's main template.
                infoLabel.text = string.Format(LanguageMgr.languageData.mail_FriendApplyContent, (" [" + NGUIText.EncodeColor(CardUtil.GetGeneralCardTextColor(mMail.mSendMainTemplate.mQua)) + "]" + mMail.mName + "[-] "));
                break;
            case MailType.MT__TYPE_RESPONSE: //玩家请求回复
                // The helper hides every control and writes title and body only for status 2 or 3.
                SetStateReponse();
                break;
            case MailType.MT__TYPE_MESSAGE: //玩家留言
                NGUITools.SetActive(agreeBtn.gameObject, false);
                NGUITools.SetActive(refuseBtn.gameObject, false);
                NGUITools.SetActive(replyBtn.gameObject, true);
                NGUITools.SetActive(checkBtn.gameObject, true);
                // Repositioning after the toggles makes the grid lay out only the buttons that are
                // now active.
                grid.Reposition();
                NGUITools.SetActive(stateSprite.gameObject, false);

                // The title wraps the sender's name in rich-text markup, using the same
                // quality-based color as friend requests.
                tittleRT.text = String.Format(LanguageMgr.languageData.mail_friendMessage, "<effect style='shadow' color='#251a10' x='1' y='1'><gradient topColor='#ffffff' bottomColor='#ffffff'><font name='UI/Font/FZY3JW.TTF' size='20' color='#" + NGUIText.EncodeColor(CardUtil.GetGeneralCardTextColor(mMail.mSendMainTemplate.mQua)) + "'>" + mMail.mName + "</font></gradient></effect>");
                infoLabel.text = mMail.mInfo;
                break;
            case MailType.MT__TYPE_MESSAGE_RESPONSE: //玩家留言回复
                NGUITools.SetActive(agreeBtn.gameObject, false);
                NGUITools.SetActive(refuseBtn.gameObject, false);
                NGUITools.SetActive(replyBtn.gameObject, false);
                NGUITools.SetActive(checkBtn.gameObject, false);
                NGUITools.SetActive(stateSprite.gameObject, false);

                tittleRT.text = string.Empty;
                infoLabel.text = mMail.mInfo;
                break;
            case MailType.MT__TYPE_PVP: //竞技排名奖励
                NGUITools.SetActive(agreeBtn.gameObject, false);
                NGUITools.SetActive(refuseBtn.gameObject, false);
                NGUITools.SetActive(replyBtn.gameObject, false);
                NGUITools.SetActive(checkBtn.gameObject, true);
                grid.Reposition();
                NGUITools.SetActive(stateSprite.gameObject, false);

                tittleRT.text = LanguageMgr.languageData.mail_arenaRankReward;
                // The creation time becomes a DateTime and is formatted with a localized date
                // pattern; the body then fills in date, rank and reward list.
                DateTime time = TimeUtil.ConvertIntDateTime(mMail.mCreateTime);
                string dateStr = time.ToString(LanguageMgr.languageData.mail_yearMonthDay);
                infoLabel.text = String.Format(LanguageMgr.languageData.mail_arenaRankRewardInfo, dateStr, mMail.mRank, rewardStr);
                break;
            case MailType.MT__TYPE_CONTEST: //比赛排名奖励
                NGUITools.SetActive(agreeBtn.gameObject, false);
                NGUITools.SetActive(refuseBtn.gameObject, false);
                NGUITools.SetActive(replyBtn.gameObject, false);
                NGUITools.SetActive(checkBtn.gameObject, true);
                grid.Reposition();
                NGUITools.SetActive(stateSprite.gameObject, false);

                tittleRT.text = LanguageMgr.languageData.mail_competitionRankReward;
                infoLabel.text = String.Format(LanguageMgr.languageData.mail_competitionRankRewardInfo, mMail.mRank, rewardStr);
                break;
            case MailType.MT__TYPE_GMT: //GM后台
                NGUITools.SetActive(agreeBtn.gameObject, false);
                NGUITools.SetActive(refuseBtn.gameObject, false);
                NGUITools.SetActive(replyBtn.gameObject, false);
                NGUITools.SetActive(checkBtn.gameObject, true);
                grid.Reposition();
                NGUITools.SetActive(stateSprite.gameObject, false);

                tittleRT.text = mMail.mName;
                // There are three body forms. Info plus the reward sentence joined by a full-width
                // comma; the reward sentence alone when info is null or empty; info alone when the
                // mail has no rewards.
                if (!string.IsNullOrEmpty(mMail.mInfo) && mMail.mRewards.Count > 0)
                {
                    infoLabel.text = mMail.mInfo + "，" + String.Format(LanguageMgr.languageData.mail_gmtRewardInfo, rewardStr);
                }
                else if (string.IsNullOrEmpty(mMail.mInfo) && mMail.mRewards.Count > 0)
                {
                    infoLabel.text = String.Format(LanguageMgr.languageData.mail_gmtRewardInfo, rewardStr);
                }
                else
                {
                    infoLabel.text = mMail.mInfo;
                }
                break;
            case MailType.MT__TYPE_GUILD: //仙盟奖励
                NGUITools.SetActive(agreeBtn.gameObject, false);
                NGUITools.SetActive(refuseBtn.gameObject, false);
                NGUITools.SetActive(replyBtn.gameObject, false);
                NGUITools.SetActive(checkBtn.gameObject, true);
                grid.Reposition();
                NGUITools.SetActive(stateSprite.gameObject, false);

                tittleRT.text = LanguageMgr.languageData.mail_guild_title;
                infoLabel.text = LanguageMgr.languageData.mail_guild_content;
                break;
            case MailType.MT__TYPE_USERNAME: //修改玩家昵称奖励
                NGUITools.SetActive(agreeBtn.gameObject, false);
                NGUITools.SetActive(refuseBtn.gameObject, false);
                NGUITools.SetActive(replyBtn.gameObject, false);
                NGUITools.SetActive(checkBtn.gameObject, true);
                grid.Reposition();
                NGUITools.SetActive(stateSprite.gameObject, false);

                tittleRT.text = LanguageMgr.languageData.mail_userName_title;
                infoLabel.text = LanguageMgr.languageData.mail_userName_content;        
                break;
        }

        // Listeners are attached only on the first SetData after creation or after Dispose, so
        // reusing the row for another mail only swaps mMail.
        if (!init)
        {
            EventDelegate.Set(replyBtn.onClick, OnReplyBtnClickHandler);
            EventDelegate.Set(agreeBtn.onClick, OnAgreeBtnClickHandler);
            EventDelegate.Set(refuseBtn.onClick, OnRefuseBtnClickHandler);
            EventDelegate.Set(checkBtn.onClick, OnCheckBtnClickHandler);
            init = true;
        }
    }

    /// <summary>
    /// Friend-request layout by status. 0 and 1 show agree and refuse; 2 and 3 hide all buttons and
    /// show an accepted or refused stamp sprite; any other status changes nothing.
    /// </summary>
    void SetStateApplication()
    {
        switch (mMail.mStatus)
        {
            case 0: //请求中
            case 1: //请求已读
                NGUITools.SetActive(agreeBtn.gameObject, true);
                NGUITools.SetActive(refuseBtn.gameObject, true);
                NGUITools.SetActive(replyBtn.gameObject, false);
                NGUITools.SetActive(checkBtn.gameObject, false);
                NGUITools.SetActive(stateSprite.gameObject, false);
                grid.Reposition();
                break;
            case 2: //同意
                NGUITools.SetActive(agreeBtn.gameObject, false);
                NGUITools.SetActive(refuseBtn.gameObject, false);
                NGUITools.SetActive(replyBtn.gameObject, false);
                NGUITools.SetActive(checkBtn.gameObject, false);
                NGUITools.SetActive(stateSprite.gameObject, true);
                stateSprite.spriteName = "yitongyi";
                break;
            case 3: //拒绝
                NGUITools.SetActive(agreeBtn.gameObject, false);
                NGUITools.SetActive(refuseBtn.gameObject, false);
                NGUITools.SetActive(replyBtn.gameObject, false);
                NGUITools.SetActive(checkBtn.gameObject, false);
                NGUITools.SetActive(stateSprite.gameObject, true);
                stateSprite.spriteName = "yijuejue";
                break;
        }
    }

    /// <summary>
    /// Reply to a friend request. Every button and the stamp are hidden, and only statuses 2 and 3
    /// write a title and body naming the responder.
    /// </summary>
    void SetStateReponse()
    {
        NGUITools.SetActive(agreeBtn.gameObject, false);
        NGUITools.SetActive(refuseBtn.gameObject, false);
        NGUITools.SetActive(replyBtn.gameObject, false);
        NGUITools.SetActive(checkBtn.gameObject, false);
        NGUITools.SetActive(stateSprite.gameObject, false);
        switch (mMail.mStatus)
        {
            case 0: //请求中
            case 1: //请求已读
                break;
            case 2: //同意
                tittleRT.text = LanguageMgr.languageData.mail_FriendReponseAgree;
                infoLabel.text = string.Format(LanguageMgr.languageData.mail_FriendReponseAgreeContent, " [" + NGUIText.EncodeColor(CardUtil.GetGeneralCardTextColor(mMail.mSendMainTemplate.mQua)) + "]" + mMail.mName + "[-] ");
                break;
            case 3: //拒绝
                tittleRT.text = LanguageMgr.languageData.mail_FriendReponseRefuse;
                infoLabel.text = string.Format(LanguageMgr.languageData.mail_FriendReponseRefuseContent, " [" + NGUIText.EncodeColor(CardUtil.GetGeneralCardTextColor(mMail.mSendMainTemplate.mQua)) + "]" + mMail.mName + "[-] ");
                break;
        }
    }

    /// <summary>
    /// Passes the sender id so the owner can reply to that player.
    /// </summary>
    void OnReplyBtnClickHandler()
    {
        if (onReplyBtnClickHandler != null)
        {
            onReplyBtnClickHandler(mMail.mSendId);
        }
    }

    /// <summary>
    /// Agree and refuse share one delegate and are told apart by the bool: true here, false in the
    /// refuse handler.
    /// </summary>
    void OnAgreeBtnClickHandler()
    {
        if (onAgreeOrRefuseHanlder != null)
        {
            onAgreeOrRefuseHanlder(mMail.mId, true);
        }
    }

    void OnRefuseBtnClickHandler()
    {
        if (onAgreeOrRefuseHanlder != null)
        {
            onAgreeOrRefuseHanlder(mMail.mId, false);
        }
    }

    /// <summary>
    /// Passes the whole mail together with the reward text built in SetData.
    /// </summary>
    void OnCheckBtnClickHandler()
    {
        if(onCheckBtnClickHandler != null)
        {
            onCheckBtnClickHandler(mMail, mRewardStr);
        }
    }

    /// <summary>
    /// Unbinds the four listeners and resets init so the next SetData binds them again.
    /// </summary>
    public void Dispose()
    {
        EventDelegate.Remove(replyBtn.onClick, OnReplyBtnClickHandler);
        EventDelegate.Remove(agreeBtn.onClick, OnAgreeBtnClickHandler);
        EventDelegate.Remove(refuseBtn.onClick, OnRefuseBtnClickHandler);
        EventDelegate.Remove(checkBtn.onClick, OnCheckBtnClickHandler);
        init = false;
    }
}
