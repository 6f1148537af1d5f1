/*
 * Drives a rewards page whose tiers unlock once a shared purchase total reaches each tier's
 * required count. OnOpenView wires the window's delegates, the claim-result callback, the
 * charge-info callback and two buttons, then RefreshData copies the module's tier list, sorts it
 * with AllPeopleWelfareComparer against the current total, and hands it to the window. A claim
 * click goes from the item through the window to OnReceiveRewardBtnHander, which sends a request
 * keyed by the tier's required count; the result callback then redraws this page and the activity
 * menu. OnCloseView detaches everything OnOpenView attached.
 */
using UnityEngine;
using System.Collections.Generic;

public class AllPeopleRewardsController : GameUIController
{
    /// <summary>
    /// Reused buffer so sorting never reorders the module's own mAllPeopleWelfares list.
    /// </summary>
    private List<AllPeopleWelfare> sortList = new List<AllPeopleWelfare>();
    protected override void OnOpenView()
    {
        IAllPeopleWelfare gameLogic = GetGameModule<IAllPeopleWelfare>();
        AllPeopleRewardsWindow window = GameView<AllPeopleRewardsWindow>();
        // Plain assignment replaces any handler already on these fields, so reopening the view
        // never stacks duplicate handlers.
        window.onGetRewardsVoHandler = new AllPeopleRewardsWindow.OnGetRewardsVoHandler(OnGetRewardsVOHandler);
        window.onReceiveRewardBtnHander = new AllPeopleRewardsItem.OnReceiveRewardBtnHandler(OnReceiveRewardBtnHander);

        gameLogic.mOnTakeAllPeopLeWelfareRewardCb = new OnTakeAllPeopLeWelfareRewardCb(OnTackAllPepleWelfareRewardsCB);

        // The charge button only requests charge info here; the charge view opens in
        // OnGetChargeInfoCbHandle once that request succeeds.
        GetGameModule<ICharge>().mOnGetChargeInfoCb = new OnGetChargeInfoCb(OnGetChargeInfoCbHandle);

        EventDelegate.Set(window.chargeBt.onClick, OnGoToChargeHandler);
        EventDelegate.Set(window.goToBuyBt.onClick, OnGoToGlowPlanHandler);

        RefreshData();
    }

    private void OnGoToChargeHandler()
    {
        GetGameModule<ICharge>().SendGetChargeInfoRequest();
    }

    private void OnGetChargeInfoCbHandle(int error_code)
    {
        // On success the lobby-menu views are closed before the charge view is shown; any other
        // code goes to the shared error-message path.
        if (error_code == (int)ErrorCode.OperateSucess)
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

    private void OnGoToGlowPlanHandler()
    {
        GetController<ActivityMainMenuController>(GameViewTag.activityMainMenu).OnSelectTabMenu(ActivityTabType.growPlan, -1L);
    }

    private GameSmallHeadItemVO OnGetRewardsVOHandler(DailyQuestResourceReward mReward)
    {
        GameSmallHeadItemVO vo = GameSmallHeadItemVOUtil.CreatSmallHeadItemVO(mReward, mReward.mRewardCount);
        return vo;
    }

    private void OnReceiveRewardBtnHander(AllPeopleWelfare aw)
    {
        IAllPeopleWelfare gameLogic = GetGameModule<IAllPeopleWelfare>();
        // The tier is identified to the server by its required purchase count, not by an id.
        gameLogic.SendTakeRewardRequest(aw.mNeedBuyCount);
    }

    private void OnTackAllPepleWelfareRewardsCB(int errCode)
    {
        // Zero is treated as success here; the list is rebuilt so the claimed tier moves to the
        // received group, and the activity menu refreshes too.
        if (errCode == 0)
        {
            ShowMessageTip(LanguageMgr.languageData.activity_RewardAchieveSuccess);
            RefreshData();
            GetController<ActivityMainMenuController>(GameViewTag.activityMainMenu).RefreshData(true);
        }
        else
        {
            ProcessErrorCode(errCode, ShowMessageType.messageTip);
        }
    }

    private void RefreshData()
    {
        IAllPeopleWelfare gameLogic = GetGameModule<IAllPeopleWelfare>();
        AllPeopleRewardsWindow window = GameView<AllPeopleRewardsWindow>();

        sortList.Clear();
        sortList.AddRange(gameLogic.mAllPeopleWelfares);
        AllPeopleWelfareComparer itemComparer = new AllPeopleWelfareComparer();
        // haveBuyCount must be set before Sort, because the comparer's status of each tier depends
        // on it.
        itemComparer.haveBuyCount = gameLogic.mTotalBuyCount;

        sortList.Sort(itemComparer);
        window.SetData(sortList, GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem, gameLogic.mTotalBuyCount);
    }

    protected override void OnCloseView()
    {
        IAllPeopleWelfare gameLogic = GetGameModule<IAllPeopleWelfare>();
        AllPeopleRewardsWindow window = GameView<AllPeopleRewardsWindow>();
        // Removing a newly built delegate works because delegate equality compares target and
        // method, so this matches the instance added in OnOpenView.
        window.onGetRewardsVoHandler -= new AllPeopleRewardsWindow.OnGetRewardsVoHandler(OnGetRewardsVOHandler);


        window.onReceiveRewardBtnHander -= new AllPeopleRewardsItem.OnReceiveRewardBtnHandler(OnReceiveRewardBtnHander);

        gameLogic.mOnTakeAllPeopLeWelfareRewardCb -= new OnTakeAllPeopLeWelfareRewardCb(OnTackAllPepleWelfareRewardsCB);

        ICharge gcharge = GetGameModule<ICharge>();
        gcharge.mOnGetChargeInfoCb -= new OnGetChargeInfoCb(OnGetChargeInfoCbHandle);

        EventDelegate.Remove(window.chargeBt.onClick, OnGoToChargeHandler);
        EventDelegate.Remove(window.goToBuyBt.onClick, OnGoToGlowPlanHandler);
    }
}
/// <summary>
/// Orders tiers by claim status, highest status value first, then by ascending required count.
/// Example with haveBuyCount 50: unclaimed tier needing 10 scores 2, tier needing 100 scores 1, a
/// claimed tier needing 20 scores 0, so the order is 10, 100, 20.
/// </summary>
internal class AllPeopleWelfareComparer : IComparer<AllPeopleWelfare>
{
    public int haveBuyCount = 0;

    public int Compare(AllPeopleWelfare x, AllPeopleWelfare y)
    {
        int xResult = GetStatusValue(x.mNeedBuyCount, x.mHasRecived);
        int yResult = GetStatusValue(y.mNeedBuyCount, y.mHasRecived);

        if (xResult != yResult)
        {
            // Negating the comparison sorts larger status values first.
            return -xResult.CompareTo(yResult);
        }
        else
        {
            return x.mNeedBuyCount.CompareTo(y.mNeedBuyCount);
        }
    }

    /// <summary>
    /// Received wins over everything; otherwise a tier is claimable when the total has reached its
    /// required count (equal counts as reached).
    /// </summary>
    private int GetStatusValue(int needBuyCount, bool haveReceive)
    {
        if (haveReceive)
        {
            return 0;
        }
        else if (needBuyCount > haveBuyCount)
        {
            return 1;
        }
        else
        {
            return 2;
        }
    }
}
