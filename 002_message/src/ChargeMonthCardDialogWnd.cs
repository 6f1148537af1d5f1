/*
 * View for the month card offer. SetData works out the period's total gold, writes a rich-text
 * equation of price, one-off gold, daily gold and days, and switches between the buy button and
 * the renew button with the days left.
 */
using UnityEngine;

public class ChargeMonthCardDialogWnd : UIBasePane
{
    public UIButton confirmBt;

    public UIButton cancleBt;

    public UIButton renewBt;

    public UILabel labelRewardGold;

    public UIRichText richTxtHint;

    public UILabel labelDailyGold;

    public GameObject ojRemainDay;

    public UIRichText richTxtRemainDay;

    /// <summary>
    /// Total is one-off gold plus daily gold times days, e.g. 300 + 100 x 30 = 3300. Any positive
    /// remainDay shows the renew state; 0 or the default -1 shows the plain confirm button.
    /// </summary>
    public void SetData(int rmb, int goldReward, int goldDaily, int day, int remainDay)
    {
        int totalGold = goldReward + goldDaily * day; 
        SetHintRitchTxt(rmb, goldReward, goldDaily, day, totalGold);
        labelRewardGold.text = goldReward.ToString();
        labelDailyGold.text = goldDaily.ToString();
        if (remainDay > 0) {
            NGUITools.SetActive(confirmBt.gameObject, false);
            NGUITools.SetActive(renewBt.gameObject, true);
            NGUITools.SetActive(ojRemainDay, true);
            richTxtRemainDay.text = string.Format("<font name='Arial' size='25' color='#fdf522'>{0}</font>{1}", remainDay, LanguageMgr.languageData.limRG_day);
        } else {
            NGUITools.SetActive(confirmBt.gameObject, true);
            NGUITools.SetActive(renewBt.gameObject, false);
            NGUITools.SetActive(ojRemainDay, false);
        }
    }

    /// <summary>
    /// Placeholders {0} to {4} are price, one-off gold, daily gold, days and total; {5} to {9} are
    /// localized labels, with the gold label filling {6}, {7} and {9}.
    /// </summary>
    private void SetHintRitchTxt(int rmb, int goldReward, int goldDaily, int day, int totalGold)
    {
        richTxtHint.text = string.Format(
                "<font name='Arial' size='28' color='#ffffff'><i><gradient topColor='#fffbc9' bottomColor='#f2bf76'><effect style='outline' color='#4b300a' x='2' y='2'>{0}</effect></gradient></i></font>" +
                " <font name='UI/Font/FZDHTJW' size='20' color='#fffdbe'>{5}</font>=<font name='Arial' size='22' color='#fffdbe'>{1}</font>{6}+<font name='Arial' size='22' color='#fffdbe'>{2}</font>{7}" +
                "x<font name='Arial' size='22' color='#fffdbe'>{3}</font>{8}" +
                "<font name='Arial' size='28' color='#ffffff'><i><gradient topColor='#fffbc9' bottomColor='#f2bf76'><effect style='outline' color='#4b300a' x='2' y='2'>{4}</effect></gradient></i></font> <font name='UI/Font/FZDHTJW' size='20' color='#fffdbe'>{9}</font>",
                rmb, goldReward, goldDaily, day, totalGold,LanguageMgr.languageData.charge_money,LanguageMgr.languageData.rewardInfo_God, LanguageMgr.languageData.rewardInfo_God,LanguageMgr.languageData.charge_day_total, LanguageMgr.languageData.rewardInfo_God);
    }
}
