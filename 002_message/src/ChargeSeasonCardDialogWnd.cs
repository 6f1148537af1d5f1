/*
 * View for the season card offer. SetData turns the card's rewards, in list order, into small head
 * items in a pooled grid. It then writes the same price-and-gold equation as the month card view
 * and switches between the buy and renew states.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChargeSeasonCardDialogWnd : UIBasePane
{
    public UIButton confirmBt;
    public UIButton cancleBt;
    public UIButton renewBt;
    public UILabel labelRewardGold;
    public UIRichText richTxtHint;

    public GameObject ojRemainDay;
    public UIRichText richTxtRemainDay;

    public UIGridPlusComp grid;
    public UIPrefabPool gridPrefabPool;

    /// <summary>
    /// Passed by ref to the prefab pool, which sets it to the items spawned for the reward count;
    /// the loop then indexes the view objects with the same index, so both lists need the same
    /// length.
    /// </summary>
    public List<GameSmallHeadItem> items = new List<GameSmallHeadItem>();

    public void SetData(SeasonCard seasonCard, GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler, int rmb, int goldReward, int goldDaily, int day, int remainDay)
    {

        List<GameSmallHeadItemVO> vos = CreateVOList(seasonCard.mRewards);
        gridPrefabPool.SetSpawnCount(vos.Count, ref items);
        for (int i = 0; i < items.Count; i++) {
            items[i].SetData(vos[i], onSmallHeadItemClickHandler, true);

            // A drag-scroll component is added only where missing, so dragging over a reward still
            // scrolls the list and repeated calls add no duplicates.
            NGUITools.AddMissingComponent<UIDragScrollView>(items[i].gameObject);
        }
        // Lays the respawned items out again.
        grid.repositionNow = true;

        // One-off gold plus daily gold times days, e.g. 500 + 50 x 90 = 5000.
        int totalGold = goldReward + goldDaily * day;
        SetHintRitchTxt(rmb, goldReward, goldDaily, day, totalGold);
        labelRewardGold.text = goldReward.ToString();

        // Any positive remainDay shows the renew button and the days left; 0 or -1 shows the plain
        // confirm button.
        if (remainDay > 0)
        {
            NGUITools.SetActive(confirmBt.gameObject, false);
            NGUITools.SetActive(renewBt.gameObject, true);
            NGUITools.SetActive(ojRemainDay, true);
            richTxtRemainDay.text = string.Format("<font name='Arial' size='25' color='#fdf522'>{0}</font>{1}", remainDay, LanguageMgr.languageData.limRG_day);
        }
        else
        {
            NGUITools.SetActive(confirmBt.gameObject, true);
            NGUITools.SetActive(renewBt.gameObject, false);
            NGUITools.SetActive(ojRemainDay, false);
        }
    }

    private List<GameSmallHeadItemVO> CreateVOList(List<DailyQuestResourceReward> rewardList)
    {
        List<GameSmallHeadItemVO> lst = new List<GameSmallHeadItemVO>();

        foreach (var reward in rewardList) {
            lst.Add(CreateVO(reward));
        }
        return lst;
    }

    private GameSmallHeadItemVO CreateVO(DailyQuestResourceReward reward)
    {
        // The reward's own count is passed as the amount to display.
        return GameSmallHeadItemVOUtil.CreatSmallHeadItemVO(reward, reward.mRewardCount);
    }

    private void SetHintRitchTxt(int rmb, int goldReward, int goldDaily, int day, int totalGold)
    {
        richTxtHint.text = string.Format(
                "<font name='Arial' size='28' color='#ffffff'><i><gradient topColor='#fffbc9' bottomColor='#f2bf76'><effect style='outline' color='#4b300a' x='2' y='2'>{0}</effect></gradient></i></font>" +
                " <font name='UI/Font/FZDHTJW' size='20' color='#fffdbe'>{5}</font>=<font name='Arial' size='22' color='#fffdbe'>{1}</font>{6}+<font name='Arial' size='22' color='#fffdbe'>{2}</font>{7}" +
                "x<font name='Arial' size='22' color='#fffdbe'>{3}</font>{8}" +
                "<font name='Arial' size='28' color='#ffffff'><i><gradient topColor='#fffbc9' bottomColor='#f2bf76'><effect style='outline' color='#4b300a' x='2' y='2'>{4}</effect></gradient></i></font> <font name='UI/Font/FZDHTJW' size='20' color='#fffdbe'>{9}</font>",
                rmb, goldReward, goldDaily, day, totalGold, LanguageMgr.languageData.charge_money, LanguageMgr.languageData.rewardInfo_God, LanguageMgr.languageData.rewardInfo_God, LanguageMgr.languageData.charge_day_total, LanguageMgr.languageData.rewardInfo_God);
    }
}
