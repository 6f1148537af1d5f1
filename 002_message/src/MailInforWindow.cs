/*
 * Fills the mail detail window according to mail type. A day label is built from the creation time
 * and wrapped in rich-text markup. Message mails show the friend panel with the sender's
 * quality-coloured name. Each other handled type shows the other panel, with localized titles and
 * bodies that may include rank, date and the reward string. Types without a case change nothing,
 * so the previous content stays.
 */
using UnityEngine;

public class MailInforWindow : UIBasePane {
    public UIButton closeBtn;
    public UIRichText tittleRT;
    public UILabel inforLabel;
    public UIButton repleyBtn;
    public GameObject friendObj;
    public GameObject otherObj;

    Mail mMail;

    public void SetData(Mail mail, string rewardStr)
    {
        mMail = mail;
        int days = TimeUtil.GetTimeDiffDays(mail.mCreateTime);
        // Zero days gives the "today" text; any other count, for example 3, is formatted into
        // mail_dayBefore.
        string dayStr = days == 0 ? LanguageMgr.languageData.mail_today : string.Format(LanguageMgr.languageData.mail_dayBefore, days);
        string dayAfter = "<font name='UI/Font/FZY3JW' size='18' color='#c0886c'><effect style='shadow' color='#251a10bf' x='1' y='1'>（" + dayStr + "）</effect></font>";
        switch (mail.mType)
        {
            case MailType.MT__TYPE_MESSAGE:
                NGUITools.SetActive(friendObj, true);
                NGUITools.SetActive(otherObj, false);
                // The sender name is coloured by the quality of mSendMainTemplate, encoded with
                // NGUIText.EncodeColor.
                tittleRT.text = string.Format(LanguageMgr.languageData.mail_friendMessage
                    , 
                    "<font name='UI/Font/FZDHTJW' size='25' color='#" + NGUIText.EncodeColor(CardUtil.GetGeneralCardTextColor(mail.mSendMainTemplate.mQua)) + "'>" + mail.mName + "</font>" )
                    + dayAfter;
                inforLabel.text = mail.mInfo;
                break;
            case MailType.MT__TYPE_PVP:
                NGUITools.SetActive(friendObj, false);
                NGUITools.SetActive(otherObj, true);
                tittleRT.text = LanguageMgr.languageData.mail_arenaRankReward + dayAfter;
                // The creation time is converted to a date and formatted with a localized pattern
                // before it goes into the rank reward text.
                string time = TimeUtil.ConvertIntDateTime(mail.mCreateTime).ToString(LanguageMgr.languageData.mail_yearMonthDay);
                inforLabel.text = LanguageMgr.languageData.mailInfor_Dear + "\n" + string.Format(LanguageMgr.languageData.mail_arenaRankRewardInfo, time, mail.mRank, rewardStr);
                break;
            case MailType.MT__TYPE_CONTEST:
                NGUITools.SetActive(friendObj, false);
                NGUITools.SetActive(otherObj, true);
                // Unlike the PVP title, the contest title carries no day label.
                tittleRT.text = LanguageMgr.languageData.mail_competitionRankReward;
                inforLabel.text = LanguageMgr.languageData.mailInfor_Dear + "\n" + string.Format(LanguageMgr.languageData.mail_competitionRankRewardInfo, mMail.mRank, rewardStr);
                break;
            case MailType.MT__TYPE_GMT:
                NGUITools.SetActive(friendObj, false);
                NGUITools.SetActive(otherObj, true);
                tittleRT.text = mMail.mName + dayAfter;
                // Info with rewards gives the info, a full-width comma and the reward text.
                // Rewards without info give only the reward text. With no rewards the info is
                // shown as is, even when empty.
                if (!string.IsNullOrEmpty(mMail.mInfo) && mMail.mRewards.Count > 0)
                {
                    inforLabel.text = mMail.mInfo + "，" + string.Format(LanguageMgr.languageData.mail_gmtRewardInfo, rewardStr);
                }
                else if (string.IsNullOrEmpty(mMail.mInfo) && mMail.mRewards.Count > 0)
                {
                    inforLabel.text = string.Format(LanguageMgr.languageData.mail_gmtRewardInfo, rewardStr);
                }
                else
                {
                    inforLabel.text = mMail.mInfo;
                }
                break;

            case MailType.MT__TYPE_GUILD:
                NGUITools.SetActive(friendObj, false);
                NGUITools.SetActive(otherObj, true);
                tittleRT.text = LanguageMgr.languageData.mail_guild_title;
                inforLabel.text = LanguageMgr.languageData.mail_guild_content;
                break;

            case MailType.MT__TYPE_USERNAME:
                NGUITools.SetActive(friendObj, false);
                NGUITools.SetActive(otherObj, true);
                tittleRT.text = LanguageMgr.languageData.mail_userName_title;
                inforLabel.text = LanguageMgr.languageData.mail_userName_content;
                break;

        }
    }
}
