/*
 * Shows the faction shop. SetData takes the faction info and a countdown callback, sets the
 * upgrade button and building numbers, and keeps both for later. ShowTabPanel then fills the item
 * container for one tab and reads that stored info for the refresh countdown, so SetData must come
 * first. The scroll position saved by GetScrollBarValue is restored once by the next ShowTabPanel,
 * and Dispose removes the container handlers that ShowTabPanel set.
 */
using Spark;
using System;
using System.Collections;
using UnityEngine;

public class FactionShopWindow : UIBasePane
{
    public UISelectOneComp tabMenu;
    public UISprite redPointSpecialItem;
    public UISprite redPointNormalItem;
    public PropShopItemContainer propItemContainer;
    public GameObject emptyTipGo;

    public UILabel shopLevel;
    public UILabel buildValue;
    public UIRichText needBuildValue;
    public UILabel UpgradeMaxLevelTips;
    public UILabel contributeLabel;

    public UITimeCountDownLabel specialCountDownLabel;
    private UITimeCountDownLabel.OnTimeCountFinishHandler mOnTimeCountFinishHandler;
    public UILabel normalDescTips;

    public UIButton btnUpgrade;

    /// <summary>
    /// Saved scroll bar value; the next ShowTabPanel applies it and then sets it back to 0.
    /// </summary>
    private float mScrollValue;
    private MyFactionInfo mMyFactionInfo;

    public float scrollValue
    {
        get
        {
            return mScrollValue;
        }
    }

    private void ShowRedPoint(bool specialRedPoint = false, bool normalRedPoint = false)
    {
        NGUITools.SetActive(redPointSpecialItem.gameObject, specialRedPoint);
        NGUITools.SetActive(redPointNormalItem.gameObject, normalRedPoint);
    }

    public void SetData(MyFactionInfo myFactionInfo, UITimeCountDownLabel.OnTimeCountFinishHandler onTimeCountFinishHandler)
    {
        mOnTimeCountFinishHandler = onTimeCountFinishHandler;
        mMyFactionInfo = myFactionInfo;
        // The button needs enough building points and a shop level below 20, and only the leader
        // sees it. For example, a cost of 500 with 600 points at level 19 shows it to the leader,
        // while 400 points hides it.
        bool showUpgradeBtn = mMyFactionInfo.mShop.mUpgradeNeedBuild <= mMyFactionInfo.mFactionbuilding && mMyFactionInfo.mShopLevel < 20;
        NGUITools.SetActive(btnUpgrade.gameObject, mMyFactionInfo.mPosition == FactionPosition.FP_Leader && showUpgradeBtn);
        shopLevel.text = "Lv." + myFactionInfo.mShopLevel;
        buildValue.text = myFactionInfo.mFactionbuilding.ToString();
        needBuildValue.text = string.Format("<font name='Arial' size='22'>{0}</font>", myFactionInfo.mShop.mUpgradeNeedBuild) + LanguageMgr.languageData.faction_construct;
        contributeLabel.text = myFactionInfo.mRemainContribute.ToString();
        // At level 20 or above the upgrade cost row is hidden and the max level tip is shown
        // instead.
        if (myFactionInfo.mShopLevel >= 20)
        {
            NGUITools.SetActive(UpgradeMaxLevelTips.gameObject, true);
            NGUITools.SetActive(needBuildValue.transform.parent.gameObject, false);
        }
        else
        {
            NGUITools.SetActive(UpgradeMaxLevelTips.gameObject, false);
            NGUITools.SetActive(needBuildValue.transform.parent.gameObject, true);
        }
    }

    public void ShowTabPanel(int tabIndex, ArrayList data, GeneralShopItem.OnClickShopItemHandler onClickPropShopItemHandler, GeneralShopItem.OnGetRealResNum onGetRealResNumHandler, GeneralShopItem.OnGetUserLevelHandler onGetUserLevelHandler, GeneralShopItem.OnClickShopItemHeadHandler onClickShopItemHeadHandler)
    {
        NGUITools.SetActive(emptyTipGo.gameObject, data.Count == 0);
        propItemContainer.onClickPropShopItemHandler = onClickPropShopItemHandler;
        propItemContainer.onGetRealResNumHandler = onGetRealResNumHandler;
        propItemContainer.onGetUserLevelHandler = onGetUserLevelHandler;
        propItemContainer.onClickShopItemHeadHandler = onClickShopItemHeadHandler;

        propItemContainer.SetGameItemData(data);
        // Restores the saved position and then clears it, so a later call with no new
        // GetScrollBarValue in between applies scroll value 0.
        propItemContainer.scrollView.verticalScrollBar.value = mScrollValue;
        ReSetScrollBarValue();
        if(tabIndex == 0)//tab index =0
        {
            NGUITools.SetActive(specialCountDownLabel.gameObject, true);
            NGUITools.SetActive(normalDescTips.gameObject, false);
            // Remaining time is the next refresh time minus now, floored at 0: a refresh time of
            // 1000 with now at 1200 shows 0 rather than a negative count.
            specialCountDownLabel.SetValue(Math.Max(0, mMyFactionInfo.mShop.mNextRefreshRandTime - TimeUtil.GetNowUnixTicks()), true);
            specialCountDownLabel.onCountFinishHandler = mOnTimeCountFinishHandler;
        }
        else
        {
            NGUITools.SetActive(specialCountDownLabel.gameObject, false);
            NGUITools.SetActive(normalDescTips.gameObject, true);
        }
    }

    public void GetScrollBarValue()
    {
        mScrollValue = propItemContainer.scrollView.verticalScrollBar.value;
    }

    private void ReSetScrollBarValue()
    {
        mScrollValue = 0;
    }

    public void Dispose(GeneralShopItem.OnClickShopItemHandler onClickPropShopItemHandler, GeneralShopItem.OnGetRealResNum onGetRealResNumHandler, GeneralShopItem.OnGetUserLevelHandler onGetUserLevelHandler, GeneralShopItem.OnClickShopItemHeadHandler onClickShopItemHeadHandler)
    {
        // Removes only delegates equal to the ones passed in, so callers pass the same instances
        // they gave to ShowTabPanel.
        propItemContainer.onClickPropShopItemHandler -= onClickPropShopItemHandler;
        propItemContainer.onGetRealResNumHandler -= onGetRealResNumHandler;
        propItemContainer.onGetUserLevelHandler -= onGetUserLevelHandler;
        propItemContainer.onClickShopItemHeadHandler -= onClickShopItemHeadHandler;
    }
}
