/*
 * Draws one row of the pet PvE list, showing the reward exp, the unlock level and the sweep count,
 * and enables or grays its buttons. Clicks go back to the owner through onClickPetPveItem, with a
 * flag that marks a sweep. getSweepNeedVipLevel must be set before SetData, which calls it without
 * a null check, and Destory removes the button handlers that SetData adds.
 */
using UnityEngine;

public class PetPveItem : MonoBehaviour
{
    /// <summary>
    /// Returns the VIP level needed to sweep and writes the player's VIP level to the out
    /// parameter.
    /// </summary>
    public delegate int GetSweepNeedVipLevel(out int myVipLevel);
    public delegate void OnClickPetPveItem(PetDuplicate info, bool isSweep);

	public UIRichText openLevelLabel;
	public UIRichText itemExpLabel;
    public UIButton fightBtn;
    public UIButton mutiFightBtn;
    public UILabel mutiFightLabel;

    public GetSweepNeedVipLevel getSweepNeedVipLevel;
    public OnClickPetPveItem onClickPetPveItem;

    public UISprite m_BgSprite;
    public GameObject m_mashSprite;
    public UIPaintAllWidgets paintAllWidgets;
    
    private PetDuplicate mInfo;
    private int needVipLevel, vipLevel;   

    public void SetData(PetDuplicate info, int userLevel, int challengeNum)
    {
        mInfo = info;
        // Called unguarded, so the delegate must be assigned before SetData.
        needVipLevel = getSweepNeedVipLevel(out vipLevel);

        itemExpLabel.text = string.Format(LanguageMgr.languageData.petPve_addExp, mInfo.mRewardExp);
        openLevelLabel.text = string.Format(LanguageMgr.languageData.petPve_masterOpenLevel, mInfo.mNeedLevel);
        mutiFightLabel.text = string.Format(LanguageMgr.languageData.petPve_sweep, challengeNum);
        // The sweep button is enabled only while challenges remain; a locked duplicate disables it
        // again below.
        mutiFightBtn.isEnabled = challengeNum > 0;
        // EventDelegate.Set replaces the click list, so repeated SetData calls on a pooled row do
        // not stack handlers.
        EventDelegate.Set(fightBtn.onClick, OnClickFightHandler);
        EventDelegate.Set(mutiFightBtn.onClick, OnClickMutiFightHandler);

        // Example: mNeedLevel 30 with userLevel 25 locks the row, which shows the unlock label,
        // disables both buttons and grays all widgets.
        bool isOpenLevel = mInfo.mNeedLevel <= userLevel;

        NGUITools.SetActive(openLevelLabel.gameObject, !isOpenLevel);
        NGUITools.SetActive(m_mashSprite.gameObject, false);

        // Reset first, because a pooled row may still be grayed from an earlier SetData.
        paintAllWidgets.ResetAllWidget();
        fightBtn.isEnabled = true;
        if (!isOpenLevel)
        {
            fightBtn.isEnabled = false;
            mutiFightBtn.isEnabled = false;
            paintAllWidgets.GrayAllWidgets();
        }

        // Ids 1, 2 and 3 each choose a background sprite; any other id keeps the sprite the row
        // already had.
        if (mInfo.mPetDuplicateId == 1)
        {
            m_BgSprite.spriteName = "chuji";
        }
        if (mInfo.mPetDuplicateId == 2)
        {
            m_BgSprite.spriteName = "zhongji";
        }
        if (mInfo.mPetDuplicateId == 3)
        {
            m_BgSprite.spriteName = "gaoji";
        }
    }

    void OnClickFightHandler()
    {
        if (onClickPetPveItem != null)
        {
            onClickPetPveItem(mInfo, false);
        }
    }

    void OnClickMutiFightHandler()
    {
        if (onClickPetPveItem != null)
        {
            onClickPetPveItem(mInfo, true);
        }
    }

    public void Destory()
    {
        EventDelegate.Remove(fightBtn.onClick, OnClickFightHandler);
        EventDelegate.Remove(mutiFightBtn.onClick, OnClickMutiFightHandler);
    }
}
