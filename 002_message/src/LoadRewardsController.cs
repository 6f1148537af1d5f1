/*
 * Drives the login-reward window. On open it hooks the window's reward-list and claim-button
 * callbacks and the welfare module's claim-result callback. It then finds the login welfare entry
 * whose activityId matches, sorts a copy of its process steps with WelfareProcessComparer, and
 * passes them to the window. A claim click sends a take-reward request for that step. A zero error
 * code shows a tip, refreshes the activity menu and rebuilds the sorted list the same way; any
 * other code is reported as a message tip. activityId must be set before opening, because the
 * lookup reads it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class LoadRewardsController : GameUIController
{
    
    protected override void OnOpenView()
    {
        base.OnOpenView();
        var mWelfare = GetGameModule<IWelfare>();

        var view = GameView<LoadRewardsWindow>();


        view.onGetRewardsVoListHandler = OnGetRewardsVoListHandler;

        view.mOnRewardBtnHandler = OnGetRewardBtnHandler;

        // Assigned with = rather than +=, so this replaces whatever claim-result handler the
        // welfare module held before.
        mWelfare.mOnTakeWelfareRewardCb = OnTakeWelfareHandler;

        var vo = mWelfare.mLoginWelfare.Find(p => p.activityId == activityId);

        // sortList is reused on every refresh, so it is emptied first. Sorting this separate list
        // leaves vo.mLoginProcess in its own order.
        sortList.Clear();

        sortList.AddRange(vo.mLoginProcess);

        sortList.Sort(new WelfareProcessComparer());

        view.SetData(vo, sortList, GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem);
    }

    protected override void OnCloseView()
    {
        base.OnCloseView();
        var mWelfare = GetGameModule<IWelfare>();

        var view = GameView<LoadRewardsWindow>();

        view.onGetRewardsVoListHandler -= OnGetRewardsVoListHandler;
        view.mOnRewardBtnHandler -= OnGetRewardBtnHandler;
        mWelfare.mOnTakeWelfareRewardCb -= OnTakeWelfareHandler;
    }

    List<GameSmallHeadItemVO> OnGetRewardsVoListHandler(List<DailyQuestResourceReward> rInfos)
    {
        return CreateVOList(rInfos);
    }

    void OnGetRewardBtnHandler(WelfareProcessBaseInfo info)
    {
        // The claim is identified by reward type, this activity and the clicked step's mId.
        GetGameModule<IWelfare>().SendTakeWelfareRewardRequest(WelfareRewardType.WRT__LOGIN, activityId, info.mId);
    }

    void OnTakeWelfareHandler(int error_code, WelfareRewardType type)
    {
        // Success rebuilds the view from the module's data rather than patching the clicked item.
        if (error_code == 0)
        {
            ShowMessageTip(LanguageMgr.languageData.activity_RewardAchieveSuccess);
            GetController<ActivityMainMenuController>(GameViewTag.activityMainMenu).RefreshData(true);

            var mWelfare = GetGameModule<IWelfare>();

            var view = GameView<LoadRewardsWindow>();

            var vo = mWelfare.mLoginWelfare.Find(p => p.activityId == activityId);

            sortList.Clear();

            sortList.AddRange(vo.mLoginProcess);

            sortList.Sort(new WelfareProcessComparer());

            view.SetData(vo, sortList, GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem);
        }
        else
        {
            ProcessErrorCode(error_code, ShowMessageType.messageTip);
        }
    }

    /// <summary>
    /// Holds the sorted steps passed to the window, and is refilled on open and after each
    /// successful claim.
    /// </summary>
    List<WelfareProcessBaseInfo> sortList = new List<WelfareProcessBaseInfo>();

    /// <summary>
    /// Only settable from outside; it is read by the welfare lookup and by the claim request.
    /// </summary>
    public long activityId
    {
        private get;
        set;
    }

    List<GameSmallHeadItemVO> CreateVOList(List<DailyQuestResourceReward> rewardList)
    {
        var roList = new List<GameSmallHeadItemVO>();
        foreach (var r in rewardList)
        {
            roList.Add(CreateVO(r));
        }
        return roList;
    }

    GameSmallHeadItemVO CreateVO(DailyQuestResourceReward reward)
    {
        return GameSmallHeadItemVOUtil.CreatSmallHeadItemVO(reward, reward.mRewardCount);
    }
}
