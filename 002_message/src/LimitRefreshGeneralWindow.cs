/*
 * Populates the timed general-refresh activity screen from one LimitRefreshGeneral snapshot in a
 * single SetData pass. It sets the reward labels, the activity date range, a day count plus a
 * sub-day countdown, and the player's score and rank line. It then picks a reward preview by rank
 * bracket or by score, and shows the refresh buttons that match whether score refresh is allowed.
 * When the free-refresh countdown ends it calls back through mFreshDataHandler so the owner can
 * reload. The showcase carousel and its page buttons are rebound on every call, and mEndTime is
 * kept for the remaining-time formatter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LimitRefreshGeneralWindow : UIBasePane
{
    /// <summary>
    /// 限时刷将界面
    /// </summary>

    public UIButton ruleBtn;
    public UIButton rankingBtn;
    public UIButton rewardPreviewardBtn;
    public UIButton freeBtn;
    public UIButton goldBtn;
    public UIButton IntegralBtn;

    public UIGridPlusComp btnGrid;                          // 物品格子
    public UITimeCountDownLabel freeCountDownLabel;       // 剩余免费时间
    public UILabel freeBtnLabel;                                   // 按钮文字

    public GameResourceItem needGoldItem;                   // 需要金币

    public UILabel mFreeRewardScore;
    public GameResourceItem mFreeRewardSilver;

    public UILabel mGoldRewardScore;
    public GameResourceItem mGoldRewardSilver;

    public UILabel mScoreRewardScore;
    public GameResourceItem mScoreRewardSilver;

    public UIGridPlusComp infoGrid;
    public GameObject freeInfoObj;
    public GameObject goldInfoObj;
    public GameObject scoreInfoBoj;




    public UILabel theActivityTimeLabel;                     // 活动时间文本
    public UITimeCountDownLabel countdownLabel;        // 活动倒计时文本
    public UIRichText descLabel;                                     //  刷新 刷新提示文本
    public DynamicModelCardInfoItemContainer dyscomp;

    public UISwipeComp swipComp;                             // 滑动控制
    public UIButton leftPageBt;                                      // 左翻按钮
    public UIButton rightPageBt;                                     // 右翻按钮
    public UIPrefabPool awardsPool;                          // 预览奖励pool
    public UIGridPlusComp awardsGrid;                      // 预览奖励grid
    public UILabel awardsTypeLabel;                          // 预览奖励类型
    public UIRichText myScoreInfoLabel;                      // 我的积分排行
    public UILabel dayLabel;
    public UIRichText theTimeRemainingLable;                 // 剩余时间文本
    /// <summary>
    /// Activity end in the integer Unix-seconds form that is compared against
    /// TimeUtil.GetNowUnixTicks; freshTime reads it.
    /// </summary>
    private int mEndTime;

    /// <summary>
    /// 刷新数据委托
    /// </summary>
    public FreshDataHandler mFreshDataHandler;

    /// <summary>
    /// 刷新数据委托
    /// </summary>
    public delegate void FreshDataHandler();

    private List<GameSmallHeadItem> headItems = new List<GameSmallHeadItem>();
    // 刷新按钮点击处理
    public RefreshGeneralItem.OnClickRefreshItem onClickRefreshItem;

    public void SetData(LimitRefreshGeneral mLimitRefreshGeneral, GameSmallHeadItem.OnGameSmallHeadItemClick mOnGameSmallHeadItemClick)
    {
        // The handler is dropped here and set again only at the end of this method, after the
        // swipe component is re-initialised and the page buttons have their first enabled states.
        swipComp.pcc.pageChangeHandler = null;

        mFreeRewardScore.text = "+" + mLimitRefreshGeneral.mFreeRewardScore.ToString();
        mFreeRewardSilver.SetData(mLimitRefreshGeneral.mFreeRewardSilver, -1);

        mGoldRewardScore.text = "+" + mLimitRefreshGeneral.mGoldRewardScore.ToString();
        mGoldRewardSilver.SetData(mLimitRefreshGeneral.mGoldRewardSilver, -1);

        mScoreRewardScore.text = "+" + mLimitRefreshGeneral.mScoreRewardScore.ToString();
        mScoreRewardSilver.SetData(mLimitRefreshGeneral.mFreeRewardSilver, -1);

        DateTime mBeginTimeDate = TimeUtil.ConvertIntDateTime(mLimitRefreshGeneral.mBeginTime);
        DateTime mEndTimeDate = TimeUtil.ConvertIntDateTime(mLimitRefreshGeneral.mEndTime);
        theActivityTimeLabel.text = string.Format("{0:yyyy.MM.dd}~{1:yyyy.MM.dd}", mBeginTimeDate, mEndTimeDate);

        mEndTime = mLimitRefreshGeneral.mEndTime;   // 传入结束时间
        DateTime endDT = TimeUtil.ConvertIntDateTime(mEndTime - TimeUtil.GetNowUnixTicks());
        // Whole days left, truncated toward zero by the cast; the countdown below gets only the
        // remainder. Example: with 2.5 days left, mdayCount is 2, the day label reads 2 plus the
        // day word, and the countdown starts at 216000 - 172800 = 43200 seconds. With under a day
        // left, the day label is emptied and the countdown gets all remaining seconds.
        int mdayCount = (int)(TimeUtil.ConvertIntDateTime(mEndTime) - DateTime.Now).TotalDays;
        LogWrapper.LogInfo("day" + mdayCount);
        dayLabel.text = mdayCount <= 0 ? string.Empty : mdayCount + LanguageMgr.languageData.limRG_day;
        countdownLabel.SetValue(mEndTime - TimeUtil.GetNowUnixTicks() - mdayCount * 24 * 3600);

        // 我的积分排名显示
        myScoreInfoLabel.text = string.Format("<gradient topColor='#fffbc9' bottomColor='#f2bf76'><effect style='outline' color='#4b300a' x='2' y='2'>{2}<font name='Arial'>{0}</font></effect></gradient> <font name='Arial' size='18' color='#ffdcc2'><effect style='shadow' color='#4b300a' x='2' y='2'></effect>{1}</font>",
                                                       mLimitRefreshGeneral.mScore,
                                                       mLimitRefreshGeneral.mRank <= 0 ? LanguageMgr.languageData.limRG_nonOnRank : "(NO." + mLimitRefreshGeneral.mRank + ")",
                                                      LanguageMgr.languageData.limRG_myScore);

        // 更新预览奖励
        List<LimitRefreshRankOneRewardTemplate> mRankRewardTemps = mLimitRefreshGeneral.mLimitRefreshRankReward;     // 排名获得的奖励
        List<DailyQuestResourceReward> mScoreRewardTemps = mLimitRefreshGeneral.mScoreRewards;                       // 积分获得的奖励
        // A rank of zero or less means the player is not ranked; the same test picks the
        // not-on-rank text in the score line above.
        int myRank = mLimitRefreshGeneral.mRank;                                                                     // 我的排行必须大于0

        headItems.Clear();
        List<GameSmallHeadItemVO> voList = new List<GameSmallHeadItemVO>();
        // Preview choice: a ranked player sees the rewards of their rank bracket, an unranked
        // player with a score above 60 sees the score rewards, and anyone else sees only the
        // no-reward label.
        if (myRank > 0)
        {
            int index = 0;
            for (int i = 0; i < mRankRewardTemps.Count; i++)
            {
                // Every bracket is scanned and the last one whose inclusive begin..end range holds
                // the rank is kept; if none matches, index stays 0 and the first bracket is shown.
                // Example: brackets 1-1, 2-10 and 11-50 with rank 7 give index 1.
                if (myRank >= mRankRewardTemps[i].mBeginRank && myRank <= mRankRewardTemps[i].mEndRank)
                {
                    index = i;
                }
            }

            voList.Clear();
            // The pool is sized to the bracket's reward count, so headItems and voList have equal
            // length for the loop below.
            awardsPool.SetSpawnCount<GameSmallHeadItem>(mRankRewardTemps[index].mRewards.Count, ref headItems);
            voList = CreateVOList(mRankRewardTemps[index].mRewards);
            awardsTypeLabel.text = LanguageMgr.languageData.activity_LimitRGAwardType_List;
        }
        else if (mLimitRefreshGeneral.mScore > 60)
        {
            voList.Clear();
            voList = CreateVOList(mScoreRewardTemps);
            awardsPool.SetSpawnCount<GameSmallHeadItem>(mScoreRewardTemps.Count, ref headItems);
            awardsTypeLabel.text = LanguageMgr.languageData.activity_LimitRGAwardType_Score;
        }
        else
        {
            // headItems was cleared above and is not refilled in this branch, so the reward loop
            // below sets no items.
            awardsTypeLabel.text = LanguageMgr.languageData.activity_LimitRGAwardType_No;
        }

        // 奖励设置
        for (int i = 0; i < headItems.Count; ++i)
        {
            // voList is indexed by headItems position; both branches that fill headItems build
            // voList from the same reward list.
            headItems[i].SetData(voList[i], mOnGameSmallHeadItemClick);
        }
        awardsGrid.repositionNow = true;

        //刷新：当前刷新提示
        RefreshGeneralTipsUtil.RefreshPromptDesc(descLabel, mLimitRefreshGeneral.mNextHighGeneral);

        // 判断按钮状态
        if (mLimitRefreshGeneral.mCanScoreRefresh)
        {
            // 界面显示
            NGUITools.SetActive(IntegralBtn.gameObject, true);
            // Score refresh replaces the free and gold buttons and their info rows; this branch
            // does not touch the free-refresh countdown.
            NGUITools.SetActive(freeBtn.gameObject, false);
            NGUITools.SetActive(goldBtn.gameObject, false);

            // 运营信息
            NGUITools.SetActive(freeInfoObj, false);
            NGUITools.SetActive(goldInfoObj, false);
            NGUITools.SetActive(scoreInfoBoj, true);

        }
        else
        {
            // 界面显示
            NGUITools.SetActive(IntegralBtn.gameObject, false);
            NGUITools.SetActive(freeBtn.gameObject, true);
            NGUITools.SetActive(goldBtn.gameObject, true);

            // 运营信息
            NGUITools.SetActive(freeInfoObj, true);
            NGUITools.SetActive(goldInfoObj, true);
            NGUITools.SetActive(scoreInfoBoj, false);

            // 免费刷新倒计时
            int FreeTime = 0;
                // Seconds until the next free refresh. Zero or less means a free refresh is
                // available now, so the countdown is hidden, the button is enabled and its label
                // is shown.
                FreeTime = mLimitRefreshGeneral.mFreeTime - TimeUtil.GetNowUnixTicks();

            NGUITools.SetActive(freeCountDownLabel.gameObject, FreeTime > 0);
            // 显示剩余时间
            freeCountDownLabel.SetValue(FreeTime);
            // When the countdown reaches zero, the button label is hidden and FreshTime asks the
            // owner through mFreshDataHandler to reload.
            freeCountDownLabel.onCountFinishHandler = () =>
            {
                NGUITools.SetActive(freeBtnLabel.gameObject, false);
                FreshTime();
            };

            //按钮显示免费状态
            freeBtn.isEnabled = (FreeTime <= 0);
            NGUITools.SetActive(freeBtnLabel.gameObject, (FreeTime <= 0));
        }
        // Both grids are flagged to re-position after buttons and info rows were shown or hidden.
        btnGrid.repositionNow = true;
        infoGrid.repositionNow = true;
        // 轮播将武将形象
        dyscomp.SetGameItemData(new ArrayList(mLimitRefreshGeneral.mShowGenerals));


        // Init runs before the page buttons read pageDownEnable and pageUpEnable, so they get the
        // state after Init.
        swipComp.Init(true);

        // EventDelegate.Set replaces earlier onClick delegates, so repeated SetData calls do not
        // stack page handlers.
        EventDelegate.Set(leftPageBt.onClick, () =>
        {
            LogWrapper.LogInfo("leftPageBt");
            swipComp.PageUp();
        });
        EventDelegate.Set(rightPageBt.onClick, () =>
        {
            LogWrapper.LogInfo("rightPageBt");
            swipComp.PageDown();
        });

        rightPageBt.isEnabled = swipComp.pcc.pageDownEnable;
        leftPageBt.isEnabled = swipComp.pcc.pageUpEnable;
        // 页面状态监听
        swipComp.pcc.pageChangeHandler = (curPageIndex, state) =>
        {
            // Keeps both page buttons in step with the swipe component on every page change.
            rightPageBt.isEnabled = swipComp.pcc.pageDownEnable;
            leftPageBt.isEnabled = swipComp.pcc.pageUpEnable;
        };
    }

    // 刷新时间
    void FreshTime()
    {
        if (mFreshDataHandler != null)
            mFreshDataHandler();
    }

    private void StartChestTimeCountDown(int happenTime)
    {
        // Seconds from now until happenTime, handed directly to the activity countdown label.
        int remindTime = happenTime - TimeUtil.GetNowUnixTicks();
        countdownLabel.SetValue(remindTime);
    }

    // 剩余时间
    private void freshTime()
    {
        // Remaining seconds are clamped at 0, so a past end time shows all zeros, then split into
        // days, hours, minutes and seconds. Example: 90061 seconds gives 1 day, 1 hour, 1 minute
        // and 1 second.
        int endTime = Mathf.Max(0, mEndTime - TimeUtil.GetNowUnixTicks());
        int danianday = endTime / (24 * 60 * 60);
        int shi = endTime % (24 * 60 * 60) / (60 * 60);
        int fen = endTime % (60 * 60) / 60;
        int miao = (endTime % (60 * 60)) % 60;
        theTimeRemainingLable.text = string.Format("<font name='Arial' >{0}</font>{4}<font name='Arial' >{1}</font>:<font name='Arial' >{2}</font>:<font name='Arial' >{3}</font>", danianday, shi, fen, miao, LanguageMgr.languageData.limRG_day);
    }

    /// <summary>
    /// Converts each reward in order, so output index i matches input index i.
    /// </summary>
    private List<GameSmallHeadItemVO> CreateVOList(List<DailyQuestResourceReward> rewardList)
    {
        List<GameSmallHeadItemVO> voList = new List<GameSmallHeadItemVO>();

        foreach (var reward in rewardList)
        {
            voList.Add(CreateVO(reward));
        }

        return voList;
    }

    // 创建平台物品数据列表
    private GameSmallHeadItemVO CreateVO(DailyQuestResourceReward reward)
    {
        return GameSmallHeadItemVOUtil.CreatSmallHeadItemVO(reward, reward.mRewardCount);
    }

    // 释放
    public void Destory()
    {
        // Stops any Invoke or InvokeRepeating of freshTime scheduled on this component; the
        // countdown labels are not stopped here.
        CancelInvoke("freshTime");
    }
}
