/*
 * Drives the recharge-reward panel for one activityId. On open it wires the window and the
 * welfare, user and charge modules to the handlers here. It then finds the matching WelfareCharge,
 * sorts its tiers with WelfareProcessComparer and passes them to PayRewardsWindow.SetData. A
 * diamond change triggers a server re-query, and a successful query or reward claim rebuilds the
 * same view through FreshData. The pay button asks for charge info and, on success, swaps to the
 * charge view, while OnCloseView detaches each handler that OnOpenView attached.
 */
using System;
using System.Collections.Generic;

public class PayRewardsController : GameUIController
{
    /// <summary>
    /// Must be set before the view opens, since OnOpenView and FreshData look up the WelfareCharge
    /// by it.
    /// </summary>
    public long activityId { private get; set; }

    /// <summary>
    /// Reusable buffer of tiers, cleared and refilled on every rebuild; sorting it leaves the order
    /// of the module's own mChargeProcess list unchanged.
    /// </summary>
    List<WelfareProcessBaseInfo> sortList = new List<WelfareProcessBaseInfo>();

    protected override void OnOpenView()
    {
        base.OnOpenView();
        IWelfare welfareModule = GetGameModule<IWelfare>();
        IUser userModule = GetGameModule<IUser>();
        PayRewardsWindow ui = GameView<PayRewardsWindow>();
        ui.onGetRewardsVoListHandler = OnGetRewardsVoListHandler;
        ui.mOnRewardBtnHandler = OnGetRewardBtnHandler;
        // Plain assignment replaces any take-reward callback the welfare module held, while the
        // query and diamond callbacks below are added alongside others.
        welfareModule.mOnTakeWelfareRewardCb = OnTakeWelfareHandler;
        welfareModule.mOnQueryWelfareChargeCb += OnQueryWelfareChargeHandler;
        userModule.mOnDiamondChangeUICb += OnResChange;
        GetGameModule<ICharge>().mOnGetChargeInfoCb = OnGetChargeInfoCbHandle;
        EventDelegate.Set(ui.payMoneyBt.onClick, OnPayMoneyClickHandler);
        WelfareCharge data = welfareModule.mChargeWelfare.Find(p => p.activityId == activityId);

        sortList.Clear();

        sortList.AddRange(data.mChargeProcess);
        // Tiers end up CanRecive first, then CannotRecive, then HasRecived; within one status,
        // lower mNeedProcess comes first.
        sortList.Sort(new WelfareProcessComparer());

        ui.SetData(data, sortList, 
                   GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem);
    }

    protected override void OnCloseView()
    {
        base.OnCloseView();
        IUser userModule = GetGameModule<IUser>();
        IWelfare welfareModule = GetGameModule<IWelfare>();
        PayRewardsWindow ui = GameView<PayRewardsWindow>();
        ui.onGetRewardsVoListHandler -= OnGetRewardsVoListHandler;
        ui.mOnRewardBtnHandler -= OnGetRewardBtnHandler;
        userModule.mOnDiamondChangeUICb -= OnResChange;
        welfareModule.mOnQueryWelfareChargeCb -= OnQueryWelfareChargeHandler;
        welfareModule.mOnTakeWelfareRewardCb -= OnTakeWelfareHandler;
        ICharge chargeModule = GetGameModule<ICharge>();
        chargeModule.mOnGetChargeInfoCb -= OnGetChargeInfoCbHandle;
        EventDelegate.Remove(ui.payMoneyBt.onClick, OnPayMoneyClickHandler);
    }

    /// <summary>
    /// Any diamond change, whatever its value, re-queries this activity's charge welfare; the
    /// refreshed data arrives through OnQueryWelfareChargeHandler.
    /// </summary>
    void OnResChange(int value)
    {
        IWelfare module = GetGameModule<IWelfare>();
        module.SendQueryWelfareChargeRequest(activityId);
    }

    void OnQueryWelfareChargeHandler(int error_code, long activityId)
    {
        // Error code 0 means success; any other code goes to ProcessErrorCode and the panel keeps
        // its current data.
        if (error_code == 0)
        {
            FreshData();
        }
        else
        {
            ProcessErrorCode(error_code);
        }
    }

    /// <summary>
    /// Refreshes the activity main menu first, then rebuilds this panel with the same
    /// lookup-and-sort steps as OnOpenView.
    /// </summary>
    void FreshData()
    {
        GetController<ActivityMainMenuController>(GameViewTag.activityMainMenu).RefreshData(true);

        PayRewardsWindow ui = GameView<PayRewardsWindow>();
        IWelfare welfareModule = GetGameModule<IWelfare>();
        WelfareCharge data = welfareModule.mChargeWelfare.Find(p => p.activityId == activityId);

        sortList.Clear();

        sortList.AddRange(data.mChargeProcess);
        sortList.Sort(new WelfareProcessComparer());
        ui.SetData(data, sortList,
                    GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem);
    }

    void OnPayMoneyClickHandler()
    {
        // Only requests charge info; opening the charge view waits for OnGetChargeInfoCbHandle.
        GetGameModule<ICharge>().SendGetChargeInfoRequest();
    }

    List<GameSmallHeadItemVO> OnGetRewardsVoListHandler(List<DailyQuestResourceReward> rInfos)
    {
        return CreateVOList(rInfos);
    }

    void OnGetRewardBtnHandler(WelfareProcessBaseInfo info)
    {
        // Claims the tier's reward under the charge reward type; the result returns through
        // OnTakeWelfareHandler.
        GetGameModule<IWelfare>().SendTakeWelfareRewardRequest(WelfareRewardType.WRT_CHARGE,
                                                               activityId, info.mId);
    }

    void OnTakeWelfareHandler(int error_code, WelfareRewardType type)
    {
        if (error_code == 0)
        {
            ShowMessageTip(LanguageMgr.languageData.activity_RewardAchieveSuccess);
            FreshData();
        }
        else
        {
            ProcessErrorCode(error_code);
        }
    }

    #region 获取奖励显示VO列表以及VO
    /// <summary>
    /// Maps each reward to one VO in order; an empty list yields an empty result.
    /// </summary>
    List<GameSmallHeadItemVO> CreateVOList(List<DailyQuestResourceReward> rewardList)
    {
        List<GameSmallHeadItemVO> resultList = new List<GameSmallHeadItemVO>();
        foreach (DailyQuestResourceReward reward in rewardList)
        {
            resultList.Add(this.CreateVO(reward));
        }
        return resultList;
    }

    GameSmallHeadItemVO CreateVO(DailyQuestResourceReward reward)
    {
        return GameSmallHeadItemVOUtil.CreatSmallHeadItemVO(reward, reward.mRewardCount);
    }
    #endregion

    void OnGetChargeInfoCbHandle(int error_code)
    {
        // On success closes views back to the lobby menu tag and shows the charge view; other
        // codes go to ProcessErrorCode.
        if (error_code == 0)
        {
            CloseAllView(GameViewTag.lobbyMenu);
            ChargeController chargeController = GetController<ChargeController>(GameViewTag.charge);
            chargeController.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(error_code);
        }
    }
}

/// <summary>
/// Orders tiers by status rank descending, then by mNeedProcess ascending. Example: CanRecive (2)
/// sorts before CannotRecive (1), which sorts before HasRecived (0), and two CannotRecive tiers
/// needing 300 and 100 come out as 100, 300.
/// </summary>
class WelfareProcessComparer : IComparer<WelfareProcessBaseInfo>
{
    public int Compare(WelfareProcessBaseInfo x, WelfareProcessBaseInfo y)
    {
        if (x.mStatus != y.mStatus)
        {
            int xValue = GetStatusValue(x.mStatus);
            // Negating the comparison puts higher ranks first.
            return -xValue.CompareTo(GetStatusValue(y.mStatus));
        }

        return x.mNeedProcess.CompareTo(y.mNeedProcess);
    }

    int GetStatusValue(WelfareStatus status)
    {
        switch (status)
        {
            case WelfareStatus.WS_CannotRecive:
                return 1;
            case WelfareStatus.WS_CanRecive:
                return 2;
            case WelfareStatus.WS_HasRecived:
                return 0;
        }
        // Statuses outside the three listed share rank 0 with HasRecived.
        return 0;
    }
}
