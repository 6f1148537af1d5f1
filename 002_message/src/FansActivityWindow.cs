/*
 * Draws the fans activity panel in three parts: the progress reward with its slider, buy-out and
 * take controls; the daily respect block; and the one-time charge gift. Once hasTaken is set, the
 * respect and charge blocks show their done markers and hide their buttons, whatever their own
 * flags say.
 */
using UnityEngine;

public class FansActivityWindow : UIBasePane
{
    public UIButton ruleBtn;
    public UISlider slider;
    public UILabel curScoreLable;

    // 进度奖励
    public FansGiftHeadItem headItem;
    public GameObject buyObj;
    public UILabel moneyLabel;
    public UIButton buyOutBtn;
    public UIButton takeBtn;
    public GameObject iconGuangObj;
    public GameObject yilingquObj;

    // 每日致敬
    public UIRichText fansActi_WinRT;
    public UIRichText everyDayRespectRT;
    public UILabel respectScoreLabel;
    public UIButton respectBtn;
    public GameObject hasRespectObj;
    public GameObject modelEffectObj;

    // 一次性礼包
    public UILabel firstChargeScoreLabel;
    public UIButton firstChargeBtn;
    public GameObject hasFirstChargeObj;

    public void SetData(int curScore, int needScore, 
        GameSmallHeadItemVO itemVO, GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler,
        int buyOutNeedGold, int userGold, bool hasTaken, int respectScore, bool hasRespect,
        int firstChargeScore, bool hasFirstCharge)
    {
        // 进度奖励相关
        slider.value = curScore * 1.0f / needScore;
        curScoreLable.text = curScore.ToString() + "[88d52c]/" + needScore + "[-]";
        if (null != itemVO)
        {
            headItem.SetData(itemVO, onSmallHeadItemClickHandler);
        }
        
        // When the score is reached, buy-out hides and the take button and glow show until the
        // reward is taken. Below it, the cost shows in red when userGold is short, e.g. 50 gold
        // against a cost of 80.
        if (curScore >= needScore)
        {
            NGUITools.SetActive(buyObj, false);
            NGUITools.SetActive(takeBtn.gameObject, true && !hasTaken);
            NGUITools.SetActive(iconGuangObj, true && !hasTaken);
        }
        else
        {
            NGUITools.SetActive(buyObj, true);
            NGUITools.SetActive(takeBtn.gameObject, false);
            NGUITools.SetActive(iconGuangObj, false);
            moneyLabel.text = buyOutNeedGold.ToString();
            moneyLabel.color = (userGold < buyOutNeedGold) ? Color.red : Color.white;
        }
        NGUITools.SetActive(yilingquObj, hasTaken);

        //每日致敬相关
        fansActi_WinRT.text = string.Format(LanguageMgr.languageData.FansActi_WinRT, "<effect style='outline' color='#361300' x='2' y='2'><gradient topColor='#fff600' bottomColor='#e88b03'>", "</gradient></effect>");
        everyDayRespectRT.text = string.Format(LanguageMgr.languageData.FansActi_EveryDayRespectRT, "<font name='Arial' size='22' color='#88d52c'><effect style='shadow' color='#000000' x='2' y='2'>"
            + "1" + "</effect></font>");
        respectScoreLabel.text = "+" + respectScore.ToString();
        // hasRespect ? true : hasTaken is the same as hasRespect || hasTaken.
        NGUITools.SetActive(modelEffectObj, hasRespect ? true : hasTaken);
        NGUITools.SetActive(hasRespectObj, hasRespect ? true : hasTaken);
        // The button shows only while both flags are false, the exact opposite of the markers
        // above.
        NGUITools.SetActive(respectBtn.gameObject, !hasRespect && !hasTaken);

        // 一次性礼包相关
        firstChargeScoreLabel.text = "+" + firstChargeScore.ToString();
        NGUITools.SetActive(hasFirstChargeObj, hasFirstCharge ? true : hasTaken);
        NGUITools.SetActive(firstChargeBtn.gameObject, !hasFirstCharge && !hasTaken);
    }

    /// <summary>
    /// Removes the click handler from the head item and turns the model effect off.
    /// </summary>
    public void Dispose(GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
    {
        if (null != headItem)
        {
            headItem.Dispose(onSmallHeadItemClickHandler);
        }

        NGUITools.SetActive(modelEffectObj, false);
    }
}
