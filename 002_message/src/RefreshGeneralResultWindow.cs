/*
 * Fills the result pane after a general is drawn. Both SetData overloads load the card model,
 * start its show animation after 0.5 seconds, reveal the stars one by one, show the name in a
 * quality-based color and show the silver reward. They differ in the button text and cost line:
 * one chooses by draw type and free timer, the other, for limited draws, by whether score can pay.
 * The bottom tip comes from RefreshGeneralTipsUtil, except for regular draws that are not
 * high-level, where it is cleared.
 */
using System.Collections;
using UnityEngine;

public class RefreshGeneralResultWindow : UIBasePane
{
    public CardModelContainer modelLoader;
    public GameResourceItem gameResourceItem;
    public UIRichText bottomRichText;
    public UILabel cardNameLabel;
    public UIRichText consumeDesc;
    public UIButton refreshGeneralBtn;
    public UIButton generalDetailBtn;
    public UIButton closeBtn;
    public RefreshGeneralItem.GetConsumeItemInfo getConsumeItemInfo;
    public BoxCollider boxCollider;
    public GameObject[] stars;
    public UILabel btnLabel;

    public void SetData(GeneralsTemplate generalsTemplate, RefreshGeneral refreshGeneral, int rewar_silver, int coinNum)
    {
        this.btnLabel.text = LanguageMgr.languageData.refreshGeneral_continueRefresh;
        this.modelLoader.SetData(generalsTemplate.mAppearanceData, false, false);
        base.StartCoroutine(PlayCardModel(0.5f));
        this.SetStar(generalsTemplate.mStar);
        this.cardNameLabel.text = generalsTemplate.mName;
        this.cardNameLabel.color = CardUtil.GetGeneralCardTextColor(generalsTemplate.mQua);
        this.gameResourceItem.SetData(rewar_silver);
        // Low-level draws show the stored item count from getConsumeItemInfo, in ff0000 (red) when
        // it is zero or less and in ffe485 otherwise. The out string is not used here.
        if (refreshGeneral.mType == RefreshGeneralType.RGT_Low_Level)
        {
            string str;
            int num = getConsumeItemInfo(out str);
            this.consumeDesc.text = string.Format(LanguageMgr.languageData.refreshGen_storageItem, num, (num <= 0) ? "ff0000" : "ffe485");
        }
        else if (refreshGeneral.mFreeTime <= TimeUtil.GetNowUnixTicks())
        {
            // Reached when mFreeTime is at or before now, so the next draw is shown as free.
            this.consumeDesc.text = string.Format(LanguageMgr.languageData.refreshGen_free);
        }
        else
        {
            // The player's coin count picks the color. For a cost of 300, 250 coins shows the
            // amount in ff0000, while 300 coins shows it in ffe485.
            this.consumeDesc.text = string.Format(@"<img name='cash'></img><font name='Arial' color='#{1}'>{0}</font>", refreshGeneral.mCostGold, coinNum < refreshGeneral.mCostGold ? "ff0000" : "ffe485");
        }
        if (refreshGeneral.mType == RefreshGeneralType.RGT_High_Level)
        {
            RefreshGeneralTipsUtil.RefreshPromptDesc(this.bottomRichText, refreshGeneral.mNextHighGeneral);
        }
        else
        {
            this.bottomRichText.text = string.Empty;
        }
    }

    public void SetData(GeneralsTemplate generalsTemplate, LimitRefreshGeneral refreshGeneral, int rewar_silver, int coinNum)
    {
        this.modelLoader.SetData(generalsTemplate.mAppearanceData, false, false);
        base.StartCoroutine(PlayCardModel(0.5f));
        this.SetStar(generalsTemplate.mStar);
        this.cardNameLabel.text = generalsTemplate.mName;
        this.cardNameLabel.color = CardUtil.GetGeneralCardTextColor(generalsTemplate.mQua);
        this.gameResourceItem.SetData(rewar_silver);
        // When score can pay, the cost text is hidden entirely rather than cleared.
        if (refreshGeneral.mCanScoreRefresh)
        {
            this.btnLabel.text = LanguageMgr.languageData.activity_LimitRGBy_Score;
            NGUITools.SetActive(this.consumeDesc.gameObject, false);
        }
        else
        {
            this.btnLabel.text = LanguageMgr.languageData.activity_LimitRGOn_Once;
            NGUITools.SetActive(this.consumeDesc.gameObject, true);
            this.consumeDesc.text = string.Format(@"<img name='cash'></img><font name='Arial' color='#{1}'>{0}</font>", refreshGeneral.mGoldCost, coinNum < refreshGeneral.mGoldCost ? "ff0000" : "ffe485");
        }
        RefreshGeneralTipsUtil.RefreshPromptDesc(this.bottomRichText, refreshGeneral.mNextHighGeneral);
    }

    private IEnumerator PlayCardModel(float time)
    {
        yield return new WaitForSeconds(time);
        this.modelLoader.PlayDefalutShowAnimation();
    }

    /// <summary>
    /// Hides the first five stars at once and then lets ShowStart reveal them, so stars must hold
    /// at least five entries.
    /// </summary>
    private void SetStar(int mStar)
    {
        for (int i = 0; i < 5; i++)
        {
            NGUITools.SetActive(this.stars[i], false);
        }

        base.StartCoroutine(ShowStart(mStar));
    }

    /// <summary>
    /// Waits 0.1 s before each star. For mStar 3 and five stars, stars 0 to 2 turn on at 0.1, 0.2
    /// and 0.3 s, and stars 3 and 4 stay off. The loop spans the whole array, so the pass takes 0.1
    /// s per entry.
    /// </summary>
    private IEnumerator ShowStart(int mStar)
    {
        for (int i = 0; i < this.stars.Length; i++)
        {
            yield return new WaitForSeconds(0.1f);
            NGUITools.SetActive(this.stars[i], i < mStar);
        }
    }
}
