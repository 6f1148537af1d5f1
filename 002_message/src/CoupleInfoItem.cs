/*
 * Fills a partner card's name, coloured by card quality, and a three-line rich-text effect
 * description, then reports the item's height from that text.
 */
using UnityEngine;

public class CoupleInfoItem : MonoBehaviour
{
    public UILabel coupleNameLabel = null;
    public UIRichText effectDescLabel = null;

    public void SetData(GeneralsTemplate generalCard, SkillInfo skillInfo, float skillParam, CoupleExpTemplate nowLevelInfo)
    {
        coupleNameLabel.text = generalCard.mName;
        coupleNameLabel.color = CardUtil.GetGeneralCardTextColor(generalCard.mQua);
        string skillEffectStr = string.Empty;
        // With no skill, the first line stays empty but the newline is still added.
        if (skillInfo != null)
        {
            skillEffectStr = "【" + LanguageMgr.languageData.couple_effect + "】<font color='#FFDCC2'>" + CardUtil.GetCoupleSkillDesc(skillInfo, skillParam, "#88d52c") + "</font>";
        }
        // mTriggerPort is divided by 100 (1250 shows as "12.5"), while mAddHpPercent is multiplied
        // by 100 (0.05 shows as "5.0"), both with one decimal.
        string triggerRateEffectStr = "【" + LanguageMgr.languageData.couple_trigger + "】" + string.Format(LanguageMgr.languageData.couple_triggerEffect, ((float)(nowLevelInfo.mTriggerPort) * 1.0f / 100f).ToString("f1"));
        string addHpPercentEffectStr = "【" + LanguageMgr.languageData.couple_addBlood + "】" + string.Format(LanguageMgr.languageData.couple_bloodEffect, ((float)(nowLevelInfo.mAddHpPercent) * 100f * 1.0f).ToString("f1"));
        effectDescLabel.text = skillEffectStr + "\n" + triggerRateEffectStr + "\n" + addHpPercentEffectStr;
    }

    public int GetCoupleInfoItemTotalHeight()
    {
        // Adds a fixed 72 to the measured text height.
        return effectDescLabel.GetTextHeight() + 72;
    }
}
