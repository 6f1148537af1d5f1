/*
 * Drives a consumption-rewards page for one activity, chosen by activityId before the view opens.
 * On open it attaches to the consumption-query, diamond-change, claim-result and charge-info
 * callbacks and the pay button, then RefreshData looks up that activity's consumption record,
 * sorts a copy of its tiers and pushes record and tiers to the window. A diamond change triggers a
 * fresh consumption query, whose success callback refreshes the activity menu and this page;
 * claiming sends a consume-type reward request whose result refreshes both the same way.
 * OnCloseView removes what was attached.
 */
using UnityEngine;
using System.Collections.Generic;

public class CostRewardsController : GameUIController
{
    private List<WelfareProcessBaseInfo> sortList = new List<WelfareProcessBaseInfo>();

    /// <summary>
    /// Only this controller reads the id; callers set it before opening so RefreshData and requests
    /// target the right activity.
    /// </summary>
    public long activityId { private get; set; }

    protected override void OnOpenView()
    {
        base.OnOpenView();
        IWelfare welfareModule = GetGameModule<IWelfare>();
        IUser userModule = GetGameModule<IUser>();
        CostRewardsWindow window = GameView<CostRewardsWindow>();
        window.onGetRewardsVoListHandler = new CostRewardsWindow.OnGetRewardsVoListHandler(OnGetRewardsVoListHandler);
        window.mOnRewardBtnHandler = new ActivityRewardsItem.OnReceiveRewardBtnHandler(OnGetRewardBtnHandler);

        // These two use += and are removed with -= on close; the claim and charge callbacks below
        // are plain assignments that replace any earlier handler.
        welfareModule.mOnQueryWelfareConmuseCb += new OnQueryWelfareConmuseCb(OnQueryWelfareConmuseHandler);
        userModule.mOnDiamondChangeUICb += new OnDiamondChange(OnResChange);
        welfareModule.mOnTakeWelfareRewardCb = new OnTakeWelfareRewardCb(OnTakeWelfareHandler);

        GetGameModule<ICharge>().mOnGetChargeInfoCb = new OnGetChargeInfoCb(OnGetChargeInfoCbHandle);

        EventDelegate.Set(window.payMoneyBt.onClick, OnPayMoneyClickHandler);

        RefreshData(activityId);
    }

    protected override void OnCloseView()
    {
        base.OnCloseView();
        IWelfare welfareModule = GetGameModule<IWelfare>();
        IUser userModule = GetGameModule<IUser>();
        CostRewardsWindow window = GameView<CostRewardsWindow>();
        window.onGetRewardsVoListHandler -= new CostRewardsWindow.OnGetRewardsVoListHandler(OnGetRewardsVoListHandler);
        welfareModule.mOnQueryWelfareConmuseCb -= new OnQueryWelfareConmuseCb(OnQueryWelfareConmuseHandler);
        window.mOnRewardBtnHandler -= new ActivityRewardsItem.OnReceiveRewardBtnHandler(OnGetRewardBtnHandler);
        userModule.mOnDiamondChangeUICb -= new OnDiamondChange(OnResChange);
        welfareModule.mOnTakeWelfareRewardCb -= new OnTakeWelfareRewardCb(OnTakeWelfareHandler);

        ICharge gcharge = GetGameModule<ICharge>();
        gcharge.mOnGetChargeInfoCb -= new OnGetChargeInfoCb(OnGetChargeInfoCbHandle);

        EventDelegate.Remove(window.payMoneyBt.onClick, OnPayMoneyClickHandler);
    }

    private void OnResChange(int value)
    {
        // Diamond spending can change consumption progress, so the record is re-queried rather
        // than updated locally.
        GetGameModule<IWelfare>().SendQueryWelfareConmuseRequest(activityId);
    }

    /// <summary>
    /// The activityId parameter hides the property, so the page is refreshed with the id the query
    /// reports.
    /// </summary>
    private void OnQueryWelfareConmuseHandler(int error_code, long activityId)
    {
        if (error_code == 0)
        {
            GetController<ActivityMainMenuController>(GameViewTag.activityMainMenu).RefreshData(true);
            RefreshData(activityId);
        }
        else
        {
            ProcessErrorCode(error_code, ShowMessageType.messageTip);
        }
    }

    private void OnPayMoneyClickHandler()
    {
        GetGameModule<ICharge>().SendGetChargeInfoRequest();
    }

    private List<GameSmallHeadItemVO> OnGetRewardsVoListHandler(List<DailyQuestResourceReward> rInfos)
    {
        return CreateVOList(rInfos);
    }

    private void OnGetRewardBtnHandler(WelfareProcessBaseInfo info)
    {
        // The request carries the consume reward type, the current activity and the clicked tier's
        // mId.
        GetGameModule<IWelfare>().SendTakeWelfareRewardRequest(WelfareRewardType.WRT__CONSUME, activityId, info.mId);
    }

    private void OnTakeWelfareHandler(int error_code, WelfareRewardType type)
    {
        if (error_code == 0)
        {
            ShowMessageTip(LanguageMgr.languageData.activity_RewardAchieveSuccess);
            GetController<ActivityMainMenuController>(GameViewTag.activityMainMenu).RefreshData(true);
            RefreshData(activityId);
        }
        else
        {
            ProcessErrorCode(error_code, ShowMessageType.messageTip);
        }
    }

    private void RefreshData(long id)
    {
        CostRewardsWindow window = GameView<CostRewardsWindow>();
        IWelfare welfareModule = GetGameModule<IWelfare>();
        // Relies on the module's list holding an entry with this activityId; the first match is
        // used.
        WelfareConsume consume = welfareModule.mConsumeWelfare.Find(p => p.activityId == id);

        sortList.Clear();
        sortList.AddRange(consume.mConsumeProcess);
        // Sorting a copy leaves mConsumeProcess in its original order, which the window still
        // reads for the progress markers.
        sortList.Sort(new WelfareProcessComparer());
        window.SetData(consume, sortList, GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem);
    }

    private List<GameSmallHeadItemVO> CreateVOList(List<DailyQuestResourceReward> rewardList)
    {
        List<GameSmallHeadItemVO> voList = new List<GameSmallHeadItemVO>();
        foreach (DailyQuestResourceReward reward in rewardList)
        {
            voList.Add(CreateVO(reward));
        }
        return voList;
    }

    private GameSmallHeadItemVO CreateVO(DailyQuestResourceReward reward)
    {
        return GameSmallHeadItemVOUtil.CreatSmallHeadItemVO(reward, reward.mRewardCount);
    }

    private void OnGetChargeInfoCbHandle(int error_code)
    {
        // Success closes the lobby-menu views and shows the charge view; otherwise the error code
        // is reported as a tip.
        if (error_code == 0)
        {
            CloseAllView(GameViewTag.lobbyMenu);
            ChargeController cc = GetController<ChargeController>(GameViewTag.charge);
            cc.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(error_code, ShowMessageType.messageTip);
        }
    }
}
