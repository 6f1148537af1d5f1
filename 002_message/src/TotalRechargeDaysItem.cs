/*
 * Shows one cumulative recharge reward tier: a title naming the day and required amount, a
 * horizontal strip of pooled reward icons, and a claim button. SetData fills all of it and ends by
 * setting styleState from the tier's state, which SetState parses to enable or disable the button.
 * Clicking the button passes mWhichOne to the stored handler. Dispose removes the button listener
 * and the icons' click handler.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TotalRechargeDaysItem : UIStyleStateItem
{
    public delegate List<GameSmallHeadItemVO> OnGetRewardsVoListHandler(List<DailyQuestResourceReward> rInfos);
    public delegate void OnClickItemGetBtnHandler(int which);

    public OnClickItemGetBtnHandler mOnClickItemGetBtnHandler;

    public UILabel tittleLabel;
    public UIButton getBtn;
    public UIScrollView horizontalScollView;
    public UIGridPlusComp grid;
    public UIPrefabPool prefabPool;

    private bool init = false;
    private TotalRechargeDaysOne mTotalRDOne;
    private List<GameSmallHeadItem> smallItems = new List<GameSmallHeadItem>();

    /// <summary>
    /// SetState parses styleState with Enum.Parse against this type, so styleState must hold a
    /// GetOrNot member name or the parse throws.
    /// </summary>
    protected override System.Type stateType
    {
        get { return typeof(GetOrNot); }
    }

    protected override void SetState()
    {
        base.SetState();
        switch ((GetOrNot)Enum.Parse(typeof(GetOrNot), styleState))
        {
            case GetOrNot.canGet:
                this.getBtn.isEnabled = true;
                break;

            case GetOrNot.canNotGet:
                this.getBtn.isEnabled = false;
                break;

            // haveGet leaves the button's enabled flag as it was.
            case GetOrNot.haveGet:
                break;
        }
    }

    public void SetData(TotalRechargeDaysOne totalRDOne, OnGetRewardsVoListHandler onGetRewardsVoListHandler,
                             GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler,
                             UIScrollView verticalScrollView, OnClickItemGetBtnHandler onClickItemGetBtnHandler)
    {
        // A different tier object resets init, so the button listener is set again below.
        if (this.mTotalRDOne == null || this.mTotalRDOne != totalRDOne)
        {
            this.init = false;
        }

        this.mTotalRDOne = totalRDOne;
        // mWhichOne is 1-based: tier 1 reads activityTRD_dayStrs[0].
        this.tittleLabel.text = string.Format(LanguageMgr.languageData.activityTRD_itemTittle, LanguageMgr.languageData.activityTRD_dayStrs[this.mTotalRDOne.mWhichOne -1],
                                              this.mTotalRDOne.mNeedMoney);

        List<GameSmallHeadItemVO> itemVOList = onGetRewardsVoListHandler(this.mTotalRDOne.mRewards);
        int itemCount = itemVOList.Count;
        this.prefabPool.SetSpawnCount<GameSmallHeadItem>(itemCount, ref this.smallItems);
        for (int i = 0; i < itemVOList.Count; i++)
        {
            this.smallItems[i].SetData(itemVOList[i], onSmallHeadItemClickHandler, false);
            // Each icon forwards drags to both the horizontal strip and the outer vertical list,
            // so the strip can scroll sideways inside a vertically scrolling page.
            UIBidirectionalDragScrollView dragScrollView = NGUITools.AddMissingComponent<UIBidirectionalDragScrollView>(smallItems[i].gameObject);
            dragScrollView.horizontalScrollView = this.horizontalScollView;
            dragScrollView.verticalScrollView = verticalScrollView;
        }

        // The grid is repositioned before ResetPosition so the strip resets against the new
        // layout.
        this.grid.Reposition();
        this.horizontalScollView.ResetPosition();

        if (!this.init)
        {
            EventDelegate.Set(this.getBtn.onClick, this.OnGetBtnClickHandler);
            this.init = true;
        }

        this.mOnClickItemGetBtnHandler = onClickItemGetBtnHandler;

        // The state is set last, after the icons and the click handler are in place.
        styleState = mTotalRDOne.mState.ToString();
    }

    private void OnGetBtnClickHandler()
    {
        if (this.mOnClickItemGetBtnHandler != null)
        {
            this.mOnClickItemGetBtnHandler(this.mTotalRDOne.mWhichOne);
        }
    }

    public void Dispose(GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler, OnClickItemGetBtnHandler onClickItemGetBtnHandler)
    {
        EventDelegate.Remove(this.getBtn.onClick, this.OnGetBtnClickHandler);
        for (int i = 0; i < this.smallItems.Count; i++)
        {
            this.smallItems[i].Dispose(onSmallHeadItemClickHandler);
        }

        this.mOnClickItemGetBtnHandler -= onClickItemGetBtnHandler;
    }
}
