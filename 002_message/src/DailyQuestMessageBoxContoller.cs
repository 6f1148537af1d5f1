/*
 * Controls the score-box popup. On open it finds the reward entry whose required score equals
 * NeedScore, turns that entry's resources into head-item view objects and hands them to the view
 * with the reward status, so NeedScore must be set before the view opens. Claiming sends a request
 * carrying NeedScore. On success, the module's callback closes the popup and refreshes the
 * daily-quest screen. The button and callback wiring made on open is removed on close.
 */
using System.Collections.Generic;
using ArtSharedDll;


public class DailyQuestMessageBoxContoller : GameUIController
{
    private List<DailyQuestResourceReward> mRewardResource;
    private DailyQuestRewardStatus mRewardsStaus;

    private int needScore;
    public int NeedScore
    {
        private get { return needScore; }
        set { needScore = value; }
    }

    protected override void OnOpenView()
    {
        CoverMask(true);
        DailyQuestMessageBox mDailyQuestMessageBox = GameView<DailyQuestMessageBox>();
        EventDelegate.Set(mDailyQuestMessageBox.closeBtn.onClick, CloseThis);
        EventDelegate.Set(mDailyQuestMessageBox.takeOnBtn.onClick, TakeOnBtnOnClick);
        EventDelegate.Set(mDailyQuestMessageBox.confirmBtn.onClick, ConfirmBtnOnClick);
        IDailyQuest mDailyQuest = GetGameModule<IDailyQuest>();
        // Assigned with =, this replaces whatever callback the module held before.
        mDailyQuest.mOnTakeScoreRewardCB = OnTakeScoreRewardCB;
        List<DailyQuestReward> rewardsList = mDailyQuest.mRewards;
        // If several rewards share the score, the last match wins. If none matches, the two fields
        // keep the values from an earlier open, or null on the first open.
        for (int i = 0; i < rewardsList.Count; i++)
        {
            if (rewardsList[i].mNeedScore == NeedScore)
            {
                mRewardResource = rewardsList[i].mRewards;
                mRewardsStaus = rewardsList[i].mStatus;
            }
        }

        List<GameSmallHeadItemVO> smallVOItems = new List<GameSmallHeadItemVO>();
        for (int i=0;i<mRewardResource.Count;i++)
        {
            smallVOItems.Add(GameSmallHeadItemVOUtil.CreatSmallHeadItemVO(mRewardResource[i], mRewardResource[i].mRewardCount));
        }
        mDailyQuestMessageBox.SetData(smallVOItems, NeedScore, mRewardsStaus,GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem);
    }

    protected override void OnCloseView()
    {
        CoverMask(false);
        DailyQuestMessageBox mDailyQuestMessageBox = GameView<DailyQuestMessageBox>();
        EventDelegate.Remove(mDailyQuestMessageBox.closeBtn.onClick, CloseThis);
        EventDelegate.Remove(mDailyQuestMessageBox.takeOnBtn.onClick, TakeOnBtnOnClick);
        EventDelegate.Remove(mDailyQuestMessageBox.confirmBtn.onClick, ConfirmBtnOnClick);
        IDailyQuest mDailyQuest = GetGameModule<IDailyQuest>();
        mDailyQuest.mOnTakeScoreRewardCB -= OnTakeScoreRewardCB;
        base.OnCloseView();
    }

    public void OnTakeScoreRewardCB(int error_code,int score)
    {
        // Zero means success: show the tip, close the popup, then ask the daily-quest controller
        // to refresh so the box status updates. Any other code goes to the shared error handling.
        if (error_code == 0)
        {
            ShowMessageTip(LanguageMgr.languageData.registerRaw_ReceiveSuccess);
            CloseThis();
            GetController<DailyQuestContoller>(GameViewTag.dailyQuest).FreshData();
        }
        else
        {
            ProcessErrorCode(error_code);
        }
    }

    #region 事件处理方法和关闭界面的方法
    /// <summary>
    /// This button is shown whenever the reward cannot be claimed, whether it is not yet reachable
    /// or already received, so it only closes the popup.
    /// </summary>
    private void TakeOnBtnOnClick()
    {
        CloseThis();
    }

    private void ConfirmBtnOnClick()
    {
        IDailyQuest mIDailyQuest = GetGameModule<IDailyQuest>();
        mIDailyQuest.SendTakeScoreRewardRequest(NeedScore);
    }

    public void CloseThis()
    {
        SetViewActive(false);
    }
    #endregion
}
