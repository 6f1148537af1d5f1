/*
 * Opens and closes the award centre window and connects it to the IRewardCenter module. OnOpenView
 * subscribes to the module's take-reward callback, wires the window's handlers and shows the
 * rewards sorted oldest first; OnCloseView undoes each of those steps. A take click sends a
 * request through the module, and the module's reply reaches OnTakeOneRewardCB, which reloads the
 * window.
 */
using UnityEngine;
using System.Collections.Generic;
using ArtSharedDll;
using System;

public class AwardCenterController : GameUIController {
    public UIVoidDelegate onCloseHandler;
    List<RewardCenterInfo> resourceInfos = new List<RewardCenterInfo>();
    protected override void OnCloseView()
    {
        base.OnCloseView();
        CoverMask(false);
        IRewardCenter rewardModule = GetGameModule<IRewardCenter>();
        rewardModule.mOnTakeOneRewardCB -= this.OnTakeOneRewardCB;

        var view = GameView<AwardCenterWindow>();
        EventDelegate.Remove(view.closeBtn.onClick, OnClickCloseBtnHandler);
        view.onGetRewardsVoListHandler -= OnGetRewardsVoListHandler;
        // Method groups create new delegates here, but removal matches by target and method, so
        // the delegates set in OnOpenView are found and removed.
        view.Dispose(SendTakeRewardBtnClick, GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem);
    }

    protected override void OnOpenView()
    {
        CoverMask(true);
        IRewardCenter rewardModule = GetGameModule<IRewardCenter>();
        rewardModule.mOnTakeOneRewardCB += this.OnTakeOneRewardCB;
        resourceInfos = rewardModule.mRewards;
        EventDelegate.Set(GameView<AwardCenterWindow>().closeBtn.onClick, OnClickCloseBtnHandler);
        AwardCenterWindow view = GameView<AwardCenterWindow>();
        view.mAwardCenterTakeBtnClickHandler = SendTakeRewardBtnClick;
        view.onSmallHeadItemClickHandler = GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem;
        view.onGetRewardsVoListHandler = OnGetRewardsVoListHandler;
        view.SetData(CompareDatas(resourceInfos));
    }

    List<GameSmallHeadItemVO> OnGetRewardsVoListHandler(List<ResourceRewardInfo> infoList)
    {
        return GetController<CardLogicController>(GameViewTag.cardLogic).GetRewardsListVO(infoList);
    }


    void FreshData()
    {
        IRewardCenter rewardModule = GetGameModule<IRewardCenter>();
        AwardCenterWindow view = GameView<AwardCenterWindow>();
        // Reloads from the module's list without passing it through CompareDatas.
        view.SetData(rewardModule.mRewards);
    }


    /// <summary>
    /// A ret of 0 means success: it plays the click sound and shows the success tip. Any other
    /// value goes to ProcessErrorCode. Both paths reload the list, and onCloseHandler is called
    /// afterwards in either case.
    /// </summary>
    public void OnTakeOneRewardCB(int ret, List<ResourceRewardInfo> showInfo)
    {
        if (ret == 0)
        {
            SoundManager.PlayUISound(UISound.Click_Btn1);
            ShowMessageTip(LanguageMgr.languageData.registerRaw_ReceiveSuccess);
            FreshData();
        }
        else
        {
            FreshData();
            ProcessErrorCode(ret, GameUIController.ShowMessageType.messageTip);
        }
        if (onCloseHandler != null)
        {
            onCloseHandler();
        }
    }

    /// <summary>
    /// 按照时间排序
    /// </summary>
    List<RewardCenterInfo> CompareDatas(List<RewardCenterInfo> mReWInfos)
    {
        // Bubble sort by ascending mGenerateTime, done in place on the list passed in, which is
        // also the list returned. For example, times 30,10,20 become 10,30,20 and then 10,20,30 in
        // the first pass. Equal times are never swapped, so their order is kept.
        for (int i = 0; i < mReWInfos.Count; i++)
        {
            for (int j = 0; j < mReWInfos.Count - 1; j++)
            {
                if (mReWInfos[j].mGenerateTime > mReWInfos[j + 1].mGenerateTime)
                {
                    RewardCenterInfo tempInfo = mReWInfos[j];
                    mReWInfos[j] = mReWInfos[j + 1];
                    mReWInfos[j + 1] = tempInfo;
                }
            }
        }

        return mReWInfos;
    }

    void SendTakeRewardBtnClick(long mReward_id)
    {
        IRewardCenter rewardModule = GetGameModule<IRewardCenter>();
        rewardModule.SendTakeRewardRequest(mReward_id);
    }

    void OnClickCloseBtnHandler()
    {
        SetViewActive(false);
    }

     /// <summary>
     /// Returns the seconds elapsed since 1970-01-01 converted to local time, truncated to int.
     /// </summary>
     public static int ConvertDateTimeInt(DateTime time)
        {
            System.DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            return (int)(time - startTime).TotalSeconds;
        }

}
