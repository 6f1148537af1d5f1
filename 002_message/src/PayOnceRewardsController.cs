/*
 * Controls the charge-reward activity window. On open it subscribes to diamond changes,
 * charge-reward query and claim results, and charge-info results. It also wires the window's
 * callbacks and pay button, then shows the activity's steps sorted by ChargeRewardProcessComparer.
 * The activity is looked up by mActivityId on every read, so mActivityId must be set before
 * opening. A diamond change sends a query; a successful query stores the returned activity id and
 * redraws, as does a successful claim. A successful pay-button reply calls CloseAllView with the
 * lobby-menu tag and opens the charge view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityExtension;

public class PayOnceRewardsController : GameUIController
{
    protected override void OnOpenView()
    {
        base.OnOpenView();
        IUser user = GetGameModule<IUser>();
        // Added with +=, so other diamond listeners stay subscribed; the claim callback below uses
        // = and replaces its previous holder.
        user.mOnDiamondChangeUICb += OnResChange;

        IChargeRewards mChargeRewards = GetGameModule<IChargeRewards>();
        mChargeRewards.mOnTakeChargeRewardsCb = OnTakeWelfareHandler;
        mChargeRewards.mOnQueryChargeRewardsInfoCb += OnQueryWelfareChargeHandler;

        var view = GameView<PayOnceRewardsWindow>();


        view.onGetRewardsVoListHandler = OnGetRewardsVoListHandler;

        view.mOnChargeRewardBtnHandler = OnGetRewardBtnHandler;

        EventDelegate.Set(view.payMoneyBt.onClick,OnPayMoneyClickHandler);        
        GetGameModule<ICharge>().mOnGetChargeInfoCb = OnGetChargeInfoCbHandle;

        sortList.Clear();

        sortList.AddRange(mCurActivity.mCurChargeInfos);

        sortList.Sort(new ChargeRewardProcessComparer());
        view.SetData(sortList, mCurActivity.mBeginTime, mCurActivity.mEndTime, GetController<CardLogicController> (GameViewTag.cardLogic).HandleClickSmallItem);       
    }

    protected override void OnCloseView()
    {
        base.OnCloseView();
        IUser user = GetGameModule<IUser>();
        IChargeRewards mChargeRewards = GetGameModule<IChargeRewards>();
        var view = GameView<PayOnceRewardsWindow>();
        view.onGetRewardsVoListHandler -= OnGetRewardsVoListHandler;
        view.mOnChargeRewardBtnHandler -= OnGetRewardBtnHandler;
        user.mOnDiamondChangeUICb -= OnResChange;
        mChargeRewards.mOnQueryChargeRewardsInfoCb -= OnQueryWelfareChargeHandler;
        mChargeRewards.mOnTakeChargeRewardsCb -= OnTakeWelfareHandler;
      
        ICharge icharge = GetGameModule<ICharge>();
        icharge.mOnGetChargeInfoCb -= OnGetChargeInfoCbHandle;        
        EventDelegate.Remove(view.payMoneyBt.onClick,OnPayMoneyClickHandler); 
    }

    /// <summary>
    /// The default parameter lets this serve as the diamond callback and also be called with no
    /// arguments by the delayed retry.
    /// </summary>
    void OnResChange(int value = 0)
    {
        IChargeRewards chargeRewards = GetGameModule<IChargeRewards>();
        chargeRewards.SendQueryChargeRewardsInfoRequest(mActivityId);     
    }

    void OnQueryWelfareChargeHandler(int error_code,long activity_id)
    {
        if (error_code == 0)
        {
            // The id returned by the server replaces mActivityId, so mCurActivity resolves to that
            // activity from now on.
            mActivityId = activity_id;
            FreshData();
        }
        else
        {
            ProcessErrorCode(error_code, ShowMessageType.messageTip);
        }
    }

    void OnTakeWelfareHandler(int error_code)
    {
        if (error_code == 0)
        {
            ShowMessageTip(LanguageMgr.languageData.activity_RewardAchieveSuccess);

            FreshData();
        }
        else
        {
            ProcessErrorCode(error_code, ShowMessageType.messageTip);
            // When both package-capacity helpers map the error code to PackageCount, a re-query is
            // scheduled two seconds later. It runs only if the view is still active by then.
            if (PackageCapacityUtil.GetResourceTypeByFullCode(error_code) == PackageType.PackageCount && PackageCapacityUtil.GetResourceTypeByMaxFullCode(error_code) == PackageType.PackageCount)
            {
                GameApp.Inst.DelayAction(2.0f, () =>
                {
                    if (IsActive())
                    {
                        OnResChange();
                    }
                   
                });
            } 
        }
    }

    void FreshData()
    {
        // The activity is re-read through mCurActivity, so data updated by the module's query is
        // what gets drawn.
        GetController<ActivityMainMenuController>(GameViewTag.activityMainMenu).RefreshData(true);  
        var view = GameView<PayOnceRewardsWindow>();

        sortList.Clear();

        sortList.AddRange(mCurActivity.mCurChargeInfos);

        sortList.Sort(new ChargeRewardProcessComparer());
        view.SetData(sortList, mCurActivity.mBeginTime, mCurActivity.mEndTime, GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem);
    }

    /// <summary>
    /// No caching: each access asks the module again by mActivityId.
    /// </summary>
    private ChargeRewardActivity mCurActivity
    { 
        get { return GetCurActivity(); }
    }

    private ChargeRewardActivity GetCurActivity()
    {
        return GetGameModule<IChargeRewards>().GetChargeRewardActivityById(mActivityId);         
    }

    private void OnPayMoneyClickHandler()
    {
        GetGameModule<ICharge>().SendGetChargeInfoRequest();
    }

    List<ChargeRewardProcess> sortList = new List<ChargeRewardProcess>();

    public long mActivityId
    {
        get;
        set;
    }

    List<GameSmallHeadItemVO> OnGetRewardsVoListHandler(List<DailyQuestResourceReward> rInfos)
    {
        return CreateVOList(rInfos);
    }

    void OnGetRewardBtnHandler(ChargeRewardProcess chargeReward)
    {
        // A claim is identified by the activity id and the step's mNeedProcess value.
        GetGameModule<IChargeRewards>().SendTakeChargeRewardsRequest(mActivityId, chargeReward.mNeedProcess);
    }

    List<GameSmallHeadItemVO> CreateVOList(List<DailyQuestResourceReward> rewardList)
    {
        var roList = new List<GameSmallHeadItemVO >();
        foreach(var r in rewardList)
        {
            roList.Add(CreateVO(r));
        }
        return roList;
    }

    GameSmallHeadItemVO CreateVO(DailyQuestResourceReward reward)
    {
        return GameSmallHeadItemVOUtil.CreatSmallHeadItemVO(reward, reward.mRewardCount);
    }

    void OnGetChargeInfoCbHandle(int error_code)
    {
        if (error_code == 0)
        {
            CloseAllView(new GameViewTag[] { GameViewTag.lobbyMenu });
            ChargeController controller = GetController<ChargeController>(GameViewTag.charge);
            controller.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(error_code, ShowMessageType.messageTip);
        }
    }
 }
    
/// <summary>
/// Orders steps by ascending mSortId, breaking ties by ascending mNeedProcess. For example, (sort
/// 1, need 100) comes before (1, 300), which comes before (2, 50).
/// </summary>
class ChargeRewardProcessComparer : IComparer<ChargeRewardProcess>
{
    public int Compare(ChargeRewardProcess x, ChargeRewardProcess y)
    {
        if(x.mSortId != y.mSortId)
        {
            return x.mSortId.CompareTo(y.mSortId);
        }
        else
        {
            return x.mNeedProcess.CompareTo(y.mNeedProcess);
        }
    }
}
