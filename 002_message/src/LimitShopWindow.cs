/*
 * Lays out the shop list with one pooled LimitShopItem per commodity, in the given order. Each
 * item gets reward view objects from onGetRewardsVoListHandler and the shared buy handler. The
 * window then sets the date range and a day count plus sub-day countdown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LimitShopWindow : UIBasePane
{
    public UIButton roleBt;
    public UIPrefabPool rewardsItemPool;
    public UIGridPlusComp grid;
    public UIScrollView scrollView;

    public UILabel acitivityTimeLable;/* 活动时间 */
    public UILabel dayLabel;          /* 天 */
    public UITimeCountDownLabel timeLable;  /* 倒计时 */
    public UIWidget helpWidget;

    public OnGetRewardsVoListHandler onGetRewardsVoListHandler;
    public LimitShopItem.OnBuyHalfShopBtnHandler mOnBuyHalfShopBtnHandler;
    private bool init;
    private List<LimitShopItem> aItems = new List<LimitShopItem>();

    public delegate List<GameSmallHeadItemVO> OnGetRewardsVoListHandler(List<DailyQuestResourceReward> rInfos);

    public void SetData(List<HalfShopCommodity> mCurChargeInfos, int mBeginTime, int mEndTime, GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler, int userMoney)
    {
        int dataLen = mCurChargeInfos.Count;

        rewardsItemPool.SetSpawnCount<LimitShopItem>(dataLen, ref aItems);

        // Four or more entries size the helper widget to the full list, e.g. 5 rows of cell height
        // 200 give 1027; fewer entries use the panel's view height.
        helpWidget.height = (int)((dataLen >= 4) ? (grid.cellHeight * dataLen + 27) : scrollView.panel.GetViewSize().y);

        for (int i = 0; i < dataLen; ++i)
        {
            var commodity = mCurChargeInfos[i];

            // onGetRewardsVoListHandler must be assigned before this call because it is invoked
            // for each commodity.
            aItems[i].SetData(commodity, onGetRewardsVoListHandler(commodity.mRewards), scrollView, onSmallHeadItemClickHandler, mOnBuyHalfShopBtnHandler, userMoney);
        }
        grid.repositionNow = true;

        acitivityTimeLable.text = string.Format("{0:yyyy.MM.dd}~{1:yyyy.MM.dd}", TimeUtil.ConvertIntDateTime(mBeginTime), TimeUtil.ConvertIntDateTime(mEndTime));

        DateTime endDT = TimeUtil.ConvertIntDateTime(mEndTime - TimeUtil.GetNowUnixTicks());
        // Whole days, truncated by the cast; the countdown below gets only the remainder under one
        // day.
        int mdayCount = (int)(TimeUtil.ConvertIntDateTime(mEndTime) - DateTime.Now).TotalDays;
        dayLabel.text = (mdayCount <= 0) ? string.Empty : (mdayCount + LanguageMgr.languageData.activityreward_dayname);
        timeLable.SetValue(mEndTime - TimeUtil.GetNowUnixTicks() - mdayCount * 24 * 3600);
    }
}
