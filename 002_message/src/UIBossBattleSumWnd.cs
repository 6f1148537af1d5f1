/*
 * Writes the boss fight summary text. There are four branches over three localized templates.
 * Damage figures are shown when there is no end account, or when the boss died and otherKill is
 * false. A no-kill text is shown when the account has no killer. A text naming the killer, colored
 * by general quality, is shown when otherKill is true. The font tags are passed in as format
 * arguments.
 */
using UnityEngine;

public class UIBossBattleSumWnd : UIBasePane
{
    public UIButton btExit;
    public UILabel labelAward;
    public UIRichText richTxtInfo;

    public void SetData(int damage, int addDamage, int addPrestion, bool otherKill, WorldBossEndAccount endReward)
    {
        labelAward.text = "+" + addPrestion;
        // A null account still gets the damage figures, the same as the own-kill branch below.
        if (endReward == null)
        {
            richTxtInfo.text = string.Format(LanguageMgr.languageData.boss_richTxt_battle_sum1,
                " <font name='Arial' size='22' color='#fee0c5'>", damage, "</font>\n",
                " <font name='Arial' size='22' color='#fee0c5'>", addDamage, "</font>");
        }
        else if (endReward.mKillPlayer == null)
        {
            richTxtInfo.align = UIRichText.Direction.Left;
            richTxtInfo.text = LanguageMgr.languageData.boss_richTxt_battle_sum2;
        }
        else if (!otherKill)
        {
            richTxtInfo.text = string.Format(LanguageMgr.languageData.boss_richTxt_battle_sum1,
                " <font name='Arial' size='22' color='#fee0c5'>", damage, "</font>\n",
                " <font name='Arial' size='22' color='#fee0c5'>", addDamage, "</font>");
        }
        else
        {

            richTxtInfo.align = UIRichText.Direction.Left;
            // The killer's general quality is turned into a hex color for the font tag, with
            // fee0c5 used when there is no general template.
            richTxtInfo.text = string.Format(LanguageMgr.languageData.boss_richTxt_battle_sum3,
                " <font name='FZY3JW' size='22' color='#", endReward.mKillPlayer.mGeneralsTemplate != null ? NGUIText.EncodeColor(CardUtil.GetGeneralCardTextColor(endReward.mKillPlayer.mGeneralsTemplate.mQua)) : "fee0c5", "'>", endReward.mKillPlayer.mName, "</font> ");
        }
    }
}
