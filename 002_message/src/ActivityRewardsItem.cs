/*
 * Shows one reward step, filled from either a welfare progress entry or a single top-up entry;
 * each SetData call clears the other source. Both paths fill the reward icons through SetRewards
 * and the buttons through SetButtons. SetButtons turns the step's status into one of the three
 * State names, used as the style state. OnClickReceive sends whichever entry is set to its
 * matching handler. A task step that cannot be claimed yet shows a go button that passes the
 * welfare entry to mOnClickRewardItemHandler.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One step of a welfare or top-up event: what it asks for, its rewards, and a claim button that
/// its style state (canReceive, hasReceive, cannotReceive) follows. A task step that is not
/// reached yet offers to go where it is done instead.
/// </summary>
public class ActivityRewardsItem : UIStyleStateItem
{
    /// <summary>
    /// The names double as style state names through ToString in SetButtons and stateType, so
    /// renaming one changes which style state is shown.
    /// </summary>
    public enum State
    {
        canReceive,
        hasReceive,
        cannotReceive,
    }

    /// <summary>
    /// Picks the title format in GetTitle; only task enables the go button.
    /// </summary>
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

    public UIRichText titleLabel;
    public UILabel progressLabel;
    public UIPrefabPool reItems;
    public UIGridPlusComp grid;
    public UIButton receiveBtn;
    public UIButton gotoBtn;

    /// <summary>
    /// Must be set before SetData, because the go button appears only if this handler is present
    /// when SetData runs.
    /// </summary>
    public OnClickRewardItemHandler mOnClickRewardItemHandler;

    private WelfareProcessBaseInfo mInfo;
    private ChargeRewardProcess mChargeInfo;
    private OnReceiveRewardBtnHandler mOnReceiveRewardBtnHandler;
    private OnReceiveChargeRewardBtnHandler mOnReceiveChargeRewardBtnHandler;
    private List<GameSmallHeadItem> mHeadItems = new List<GameSmallHeadItem>();

    public void SetData(WelfareProcessBaseInfo info, List<GameSmallHeadItemVO> rewards, UIScrollView scrollView,
        GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler, OnReceiveRewardBtnHandler onReceiveRewardBtnHandler, WelffareState welfareState)
    {
        mInfo = info;
        // Clearing the charge entry makes OnClickReceive send this welfare entry.
        mChargeInfo = null;
        mOnReceiveRewardBtnHandler = onReceiveRewardBtnHandler;
        titleLabel.text = GetTitle(info, welfareState);
        if (progressLabel != null)
        {
            // Progress is capped at the need: current 150 with need 100 shows "100/100".
            progressLabel.text = Mathf.Min(info.mCurProcess, info.mNeedProcess) + "/" + info.mNeedProcess;
        }
        SetRewards(rewards, scrollView, onSmallHeadItemClickHandler);

        State state = info.mStatus == WelfareStatus.WS_HasRecived ? State.hasReceive
            : info.mStatus == WelfareStatus.WS_CanRecive ? State.canReceive : State.cannotReceive;
        SetButtons(state, welfareState == WelffareState.task && mOnClickRewardItemHandler != null);
    }

    public void SetData(ChargeRewardProcess info, List<GameSmallHeadItemVO> rewards, UIScrollView scrollView,
        GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler, OnReceiveChargeRewardBtnHandler onReceiveChargeRewardBtnHandler)
    {
        // Top-up steps never show the go button and leave the progress label empty.
        mInfo = null;
        mChargeInfo = info;
        mOnReceiveChargeRewardBtnHandler = onReceiveChargeRewardBtnHandler;
        titleLabel.text = string.Format(LanguageMgr.languageData.activityRewards_OncePay, info.mNeedProcess);
        if (progressLabel != null)
        {
            progressLabel.text = string.Empty;
        }
        SetRewards(rewards, scrollView, onSmallHeadItemClickHandler);

        State state = info.mStatus == ChargeRewardStatus.CRS_HasRecied ? State.hasReceive
            : info.mStatus == ChargeRewardStatus.CRS_CanRecive ? State.canReceive : State.cannotReceive;
        SetButtons(state, false);
    }

    private void SetRewards(List<GameSmallHeadItemVO> rewards, UIScrollView scrollView, GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
    {
        // Resizes the pool to one icon per reward and fills mHeadItems with the same icons.
        reItems.SetSpawnCount<GameSmallHeadItem>(rewards.Count, ref mHeadItems);
        for (int i = 0; i < rewards.Count; i++)
        {
            mHeadItems[i].SetData(rewards[i], onSmallHeadItemClickHandler);
            // Drags on a reward move the event's list.
            UIDragScrollView drag = NGUITools.AddMissingComponent<UIDragScrollView>(mHeadItems[i].gameObject);
            drag.scrollView = scrollView;
        }
        if (grid != null)
        {
            grid.repositionNow = true;
        }
    }

    private void SetButtons(State state, bool canGo)
    {
        styleState = state.ToString();
        // The receive button is disabled in every state except canReceive.
        receiveBtn.isEnabled = state == State.canReceive;
        // EventDelegate.Set replaces the listeners, so repeated SetData calls do not add duplicate
        // click handlers.
        EventDelegate.Set(receiveBtn.onClick, OnClickReceive);
        if (gotoBtn != null)
        {
            // Shown only for an unmet task step whose go handler was present when SetData ran.
            NGUITools.SetActive(gotoBtn.gameObject, canGo && state == State.cannotReceive);
            EventDelegate.Set(gotoBtn.onClick, OnClickGo);
        }
    }

    private static string GetTitle(WelfareProcessBaseInfo info, WelffareState welfareState)
    {
        LanguageData lang = LanguageMgr.languageData;
        switch (welfareState)
        {
            case WelffareState.pay:
                return string.Format(lang.activityRewards_TotalPay, info.mNeedProcess);
            case WelffareState.cost:
                return string.Format(lang.activityRewards_TotalConsume, info.mNeedProcess);
            case WelffareState.load:
                return string.Format(lang.activityRewards_TotalLogin, info.mNeedProcess);
        }
        // Quest titles need the quest type; a task entry that is not a WelfareQuestProcess gets
        // the generic title.
        WelfareQuestProcess quest = info as WelfareQuestProcess;
        if (quest == null)
        {
            return lang.activityRewards_WelfareTask;
        }
        switch (quest.mType)
        {
            case WelfareQuestType.WQT_EquipStar:
                // Formats with two arguments pass the needed count as {0} and mCond as {1}.
                return string.Format(lang.activityRewards_EquipStar, quest.mNeedProcess, quest.mCond);
            case WelfareQuestType.WQT_ArenaRank:
                return string.Format(lang.activityRewards_ArenaRank, quest.mNeedProcess);
            case WelfareQuestType.WQT_ComposeTreasure:
                return string.Format(lang.activityRewards_ComposeTreasure, quest.mNeedProcess, quest.mCond);
            case WelfareQuestType.WQT_PveUseCatchMagicWeapon:
                return string.Format(lang.activityRewards_PveUseCatchMagicWeapon, quest.mNeedProcess);
            case WelfareQuestType.WQT_FightSpiritStar:
                return string.Format(lang.activityRewards_FightSpiritStar, quest.mNeedProcess, quest.mCond);
            case WelfareQuestType.WQT_MysticRefresh:
                return string.Format(lang.activityRewards_MysticRefresh, quest.mNeedProcess);
            case WelfareQuestType.WQT_MysticBuy:
                return string.Format(lang.activityRewards_MysticBuy, quest.mNeedProcess);
            case WelfareQuestType.WQT_FinishPve:
                return string.Format(lang.activityRewards_FinishPve, quest.mNeedProcess);
            case WelfareQuestType.WQT_FinishMagicWeaponDuplicate:
                return string.Format(lang.activityRewards_FinishMagicWeaponDuplicate, quest.mNeedProcess);
            default:
                return lang.activityRewards_WelfareTask;
        }
    }

    private void OnClickReceive()
    {
        // Only one of mInfo and mChargeInfo is non-null after a SetData call, so just one handler
        // fires.
        if (mInfo != null && mOnReceiveRewardBtnHandler != null)
        {
            mOnReceiveRewardBtnHandler(mInfo);
        }
        else if (mChargeInfo != null && mOnReceiveChargeRewardBtnHandler != null)
        {
            mOnReceiveChargeRewardBtnHandler(mChargeInfo);
        }
    }

    private void OnClickGo()
    {
        if (mInfo != null && mOnClickRewardItemHandler != null)
        {
            mOnClickRewardItemHandler(mInfo);
        }
    }

    protected override Type stateType
    {
        get { return typeof(State); }
    }
}
