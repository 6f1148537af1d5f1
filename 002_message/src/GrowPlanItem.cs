/*
 * Draws one grow plan row: title, required level, reward gold and a claim button whose state
 * follows the plan status. SetData stores the plan's required level and the callback, then binds
 * the button. A click passes that level to the callback, which the panel routes to the server
 * request. Dispose unbinds the button.
 */
using UnityEngine;

public class GrowPlanItem : MonoBehaviour
{
    public delegate void ClickGetBtnSendRewardRequest(int lev);

    public UIRichText titleLabel;
    public UIRichText descLabel;
    public UILabel countLabel;
    public UISprite getIconSprite;
    public UIButton getButton;
    public UILabel needLvLabel;
    private ClickGetBtnSendRewardRequest clickGetBtnSendRewardRequest;
    /// <summary>
    /// Required level captured in SetData; a click reports this value, so it is refreshed each time
    /// the row is reused.
    /// </summary>
    private int preLevel;

    public void SetData(VipGrowPlan growPlan, int playerLevel, ClickGetBtnSendRewardRequest mClickGetBtnSendRewardRequest)
    {
        titleLabel.text = string.Format("{1}{0}",growPlan.mNeedLevel,LanguageMgr.languageData.gp_titleLabel);
        // Format slots: 0 is the reward gold, 1 is the localized label before the cash icon, and 2
        // is the localized text after the amount.
        descLabel.text = string.Format("<font name='UI/Font/FZY3JW' size='18' color='#e8d3a5'><effect style='shadow' color='#251a10' x='1' y='1'>{1}</effect></font><img name='cash' basewidth = '18'></img><font name='Arial' size='20' color='#e8d3a5'>{0}</font>{2}", growPlan.mRewardGold, LanguageMgr.languageData.gp_canRecStr, LanguageMgr.languageData.rewardInfo_God);
        needLvLabel.text = string.Format("{1}{0}", growPlan.mNeedLevel,LanguageMgr.languageData.gp_playerLevel);
        preLevel = growPlan.mNeedLevel;
        countLabel.text = growPlan.mRewardGold.ToString();
        switch (growPlan.mStatus)
        {
            // Button visible but disabled, and no received icon.
            case VipGrowPlanStatus.VGPS_CanntRecive:
                NGUITools.SetActive(getIconSprite.gameObject, false);
                NGUITools.SetActive(getButton.gameObject, true);
                getButton.isEnabled = false;
                break;
            // Button visible and clickable, and no received icon.
            case VipGrowPlanStatus.VGPS_CanRecive:
                NGUITools.SetActive(getIconSprite.gameObject, false);
                NGUITools.SetActive(getButton.gameObject, true);
                getButton.isEnabled = true;
                break;
            case VipGrowPlanStatus.VGPS_Recived:
                NGUITools.SetActive(getIconSprite.gameObject, true);
                // Received hides the button; the other cases show it again, so a pooled row
                // reused for another status gets its button back.
                NGUITools.SetActive(getButton.gameObject, false);
                break;
        }
        this.clickGetBtnSendRewardRequest = mClickGetBtnSendRewardRequest;
        // EventDelegate.Set replaces any earlier handler, so calling SetData again on a pooled row
        // leaves a single binding.
        EventDelegate.Set(getButton.onClick, OnClickGetBtnHandler);
    }

    void OnClickGetBtnHandler()
    {
        // With no callback stored, a click does nothing.
        if (clickGetBtnSendRewardRequest != null)
            clickGetBtnSendRewardRequest(preLevel);
    }

    public void Dispose(ClickGetBtnSendRewardRequest clickGetBtnSendRewardRequest)
    {
        EventDelegate.Remove(getButton.onClick, OnClickGetBtnHandler);
    }
}
