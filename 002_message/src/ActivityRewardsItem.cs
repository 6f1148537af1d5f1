using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One row of a welfare list (total pay, total spend, logins, tasks, single pay): what it asks
/// for, the progress, its rewards, and the take button while the reward can be taken.
/// </summary>
public class ActivityRewardsItem : MonoBehaviour
{
    public enum WelffareState
    {
        pay,
        cost,
        load,
        task,
    }

    public delegate void OnReceiveRewardBtnHandler(WelfareProcessBaseInfo info);
    public delegate void OnReceiveChargeRewardBtnHandler(ChargeRewardProcess info);
    public delegate void OnClickRewardItemHandler(WelfareProcessBaseInfo info);

    public UILabel titleLabel;
    public UILabel progressLabel;
    public UIButton getBtn;
    public GameObject hasReceivedGo;
    public UIPrefabPool rewardPool;
    public UIGridPlusComp rewardGrid;

    public OnClickRewardItemHandler mOnClickRewardItemHandler;

    private List<GameSmallHeadItem> mRewardItems = new List<GameSmallHeadItem>();

    public void SetData(WelfareProcessBaseInfo info, List<GameSmallHeadItemVO> rewards, UIScrollView scrollView,
        GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler, OnReceiveRewardBtnHandler onRewardBtnHandler, WelffareState state)
    {
        titleLabel.text = GetTitle(info, state);
        progressLabel.text = Mathf.Min(info.mCurProcess, info.mNeedProcess) + "/" + info.mNeedProcess;
        ShowRewards(rewards, onSmallHeadItemClickHandler);
        ShowStatus(info.mStatus == WelfareStatus.WS_CanRecive, info.mStatus == WelfareStatus.WS_HasRecived);
        EventDelegate.Set(getBtn.onClick, () =>
        {
            if (onRewardBtnHandler != null)
            {
                onRewardBtnHandler(info);
            }
        });
        // An unfinished task row leads to where the task is done.
        UIEventListener.Get(gameObject).onClick = go =>
        {
            if (mOnClickRewardItemHandler != null && info.mStatus == WelfareStatus.WS_CannotRecive)
            {
                mOnClickRewardItemHandler(info);
            }
        };
    }

    public void SetData(ChargeRewardProcess info, List<GameSmallHeadItemVO> rewards, UIScrollView scrollView,
        GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler, OnReceiveChargeRewardBtnHandler onChargeRewardBtnHandler)
    {
        titleLabel.text = string.Format(LanguageMgr.languageData.activityRewards_OncePay, info.mNeedProcess);
        progressLabel.text = string.Empty;
        ShowRewards(rewards, onSmallHeadItemClickHandler);
        ShowStatus(info.mStatus == ChargeRewardStatus.CRS_CanRecive, info.mStatus == ChargeRewardStatus.CRS_HasRecied);
        EventDelegate.Set(getBtn.onClick, () =>
        {
            if (onChargeRewardBtnHandler != null)
            {
                onChargeRewardBtnHandler(info);
            }
        });
        UIEventListener.Get(gameObject).onClick = null;
    }

    private void ShowRewards(List<GameSmallHeadItemVO> rewards, GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
    {
        rewardPool.SetSpawnCount(rewards.Count, ref mRewardItems);
        for (int i = 0; i < rewards.Count; i++)
        {
            mRewardItems[i].SetData(rewards[i], onSmallHeadItemClickHandler);
        }
        rewardGrid.repositionNow = true;
    }

    private void ShowStatus(bool canReceive, bool hasReceived)
    {
        NGUITools.SetActive(getBtn.gameObject, !hasReceived);
        getBtn.isEnabled = canReceive;
        NGUITools.SetActive(hasReceivedGo, hasReceived);
    }

    private static string GetTitle(WelfareProcessBaseInfo info, WelffareState state)
    {
        LanguageData text = LanguageMgr.languageData;
        switch (state)
        {
            case WelffareState.pay:
                return string.Format(text.activityRewards_TotalPay, info.mNeedProcess);
            case WelffareState.cost:
                return string.Format(text.activityRewards_TotalConsume, info.mNeedProcess);
            case WelffareState.load:
                return string.Format(text.activityRewards_TotalLogin, info.mNeedProcess);
        }
        WelfareQuestProcess quest = info as WelfareQuestProcess;
        if (quest == null)
        {
            return text.activityRewards_WelfareTask;
        }
        switch (quest.mType)
        {
            case WelfareQuestType.WQT_EquipStar:
                return string.Format(text.activityRewards_EquipStar, quest.mNeedProcess, quest.mCond);
            case WelfareQuestType.WQT_ArenaRank:
                return string.Format(text.activityRewards_ArenaRank, quest.mNeedProcess);
            case WelfareQuestType.WQT_ComposeTreasure:
                return string.Format(text.activityRewards_ComposeTreasure, quest.mNeedProcess, quest.mCond);
            case WelfareQuestType.WQT_PveUseCatchMagicWeapon:
                return string.Format(text.activityRewards_PveUseCatchMagicWeapon, quest.mNeedProcess);
            case WelfareQuestType.WQT_FightSpiritStar:
                return string.Format(text.activityRewards_FightSpiritStar, quest.mNeedProcess, quest.mCond);
            case WelfareQuestType.WQT_MysticRefresh:
                return string.Format(text.activityRewards_MysticRefresh, quest.mNeedProcess);
            case WelfareQuestType.WQT_MysticBuy:
                return string.Format(text.activityRewards_MysticBuy, quest.mNeedProcess);
            case WelfareQuestType.WQT_FinishPve:
                return string.Format(text.activityRewards_FinishPve, quest.mNeedProcess);
            case WelfareQuestType.WQT_FinishMagicWeaponDuplicate:
                return string.Format(text.activityRewards_FinishMagicWeaponDuplicate, quest.mNeedProcess);
        }
        return text.activityRewards_WelfareTask;
    }
}
