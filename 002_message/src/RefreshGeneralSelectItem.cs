/*
 * One clickable option in the draw-choice list. SetData stores the draw info, option type and coin
 * count, and SetState picks the background sprite and shows either the free text or the cost
 * widget. A click passes the stored info and type to onClickRefreshItem, but only when a handler
 * is assigned.
 */
using UnityEngine;

public class RefreshGeneralSelectItem : MonoBehaviour
{
    public delegate void OnClickRefreshItem(RefreshGeneral info, RefreshGeneralType refreshType);

    public UISprite bgSprite;
    public UILabel descLabel;
    public GameResourceItem resourceItem;
    public OnClickRefreshItem onClickRefreshItem;

    private RefreshGeneral mInfo;
    private RefreshGeneralType mRefreshType;
    private int mCoinNum;

    public void SetData(RefreshGeneral info, RefreshGeneralType refreshType, int coinNum)
    {
        this.mCoinNum = coinNum;
        this.mInfo = info;
        this.mRefreshType = refreshType;
        this.SetState();
    }

    private void SetState()
    {
        // For the single option the cost widget gets mCostGold even when the draw is free. It is
        // hidden and replaced by the free text while mFreeTime is at or before now.
        if (this.mRefreshType == RefreshGeneralType.RGT_High_Level)
        {
            this.bgSprite.spriteName = "xunbaoyici";
            this.resourceItem.SetData(this.mInfo.mCostGold, this.mCoinNum);
            if (this.mInfo.mFreeTime <= TimeUtil.GetNowUnixTicks())
            {
                this.descLabel.text = LanguageMgr.languageData.refreshGeneral_freeDesc;
                NGUITools.SetActive(this.descLabel.gameObject, true);
                NGUITools.SetActive(this.resourceItem.gameObject, false);
            }
            else
            {
                NGUITools.SetActive(this.descLabel.gameObject, false);
                NGUITools.SetActive(this.resourceItem.gameObject, true);
            }
        }
        else if (this.mRefreshType == RefreshGeneralType.RGT_High_Level_Multi)
        {
            this.bgSprite.spriteName = "xunshici";
            NGUITools.SetActive(this.descLabel.gameObject, false);
            NGUITools.SetActive(this.resourceItem.gameObject, true);
            this.resourceItem.SetData(this.mInfo.mMultiCostGold, this.mCoinNum);
        }
    }

    private void OnDestroy()
    {
    }

    private void OnClick()
    {
        if (this.onClickRefreshItem != null)
        {
            this.onClickRefreshItem(this.mInfo, this.mRefreshType);
        }
    }
}
