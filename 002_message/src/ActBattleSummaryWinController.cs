/*
 * Shows the victory summary after an activity duplicate battle and sends the player back to the
 * activity list. RegistCallback and UnRegistCallback attach OnFinishActivityDuplicateCB to the
 * IActivityDuplicate module whether or not the view is open, and that callback is what activates
 * and fills the view. OnOpenView wires the window's buttons and the module's query callback, and
 * OnCloseView undoes each of them. The back button sends a query request, and its response
 * switches to the lobby on the activity PVE view.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ActBattleSummaryWinController : GameUIController
{
    protected override void OnOpenView()
    {
        ActBattleSummaryWinWindow window = this.GameView<ActBattleSummaryWinWindow>();
        // The window hands this to its experience bar, which asks through it how much experience
        // each level needs.
        window.onGetCurrentLevelUpExpHandler = this.OnGetCurLevelUpHandler;
        EventDelegate.Set(window.shareBtn.onClick, OnClickDamageInofBtn);
        EventDelegate.Set(window.backBtn.onClick, this.OnClickBackBtn);

        var pveModule = this.GetGameModule<IActivityDuplicate>();
        // Plain assignment replaces any handler already held by the module's query callback, and
        // OnCloseView removes it with -=.
        pveModule.mOnQueryActivityDuplicateCB = OnQueryActivityDuplicateCBHandler;
    }

    protected override void OnCloseView()
    {
        base.OnCloseView();
        ActBattleSummaryWinWindow window = this.GameView<ActBattleSummaryWinWindow>();
        window.onGetCurrentLevelUpExpHandler -= this.OnGetCurLevelUpHandler;
        EventDelegate.Remove(window.shareBtn.onClick, OnClickDamageInofBtn);
        EventDelegate.Remove(window.backBtn.onClick, this.OnClickBackBtn);

        var pveModule = this.GetGameModule<IActivityDuplicate>();
        pveModule.mOnQueryActivityDuplicateCB -= OnQueryActivityDuplicateCBHandler;
    }

    public void OnFinishActivityDuplicateCB(int error_code, bool win,ActivityDupliacteType t, int damage,int damage_money, List<ResourceRewardInfo> rewards, LevelUpShowInfo levInfo)
    {
        if (error_code == 0)
        {
            // The view is activated here, so the arrival of this result, not a caller, decides
            // when the summary appears.
            this.SetViewActive(true);
            string name = string.Empty;
            // Only the two experience duplicates get a title; any other type leaves name empty.
            if (t == ActivityDupliacteType.ADT_ExpPanda)
            {
                name = LanguageMgr.languageData.PVE_ExpPanda;
            }
            else if (t == ActivityDupliacteType.ADT_ExpTreasure)
            {
                name = LanguageMgr.languageData.PVE_ExpTreasure;
            }
            LogWrapper.LogInfo("List<ResourceRewardInfo> rewards" + rewards.Count);
            ActBattleSummaryWinWindow window = this.GameView<ActBattleSummaryWinWindow>();
            // Silver and general soul go to the resource counters. Silver and general soul are
            // excluded from the icon list, and user experience feeds the experience bar starting
            // from the pre-battle level and experience.
            window.SetData(GetAllNumByType(rewards, ResourceType.RT_Silver),
                           GetAllNumByType(rewards, ResourceType.RT_GENERAL_SOUL), name,
                           levInfo.mPreLev, 
                           this.GetController<CardLogicController>(GameViewTag.cardLogic).GetRewardsListVO(rewards,
                                   new ResourceType[] { ResourceType.RT_Silver, ResourceType.RT_GENERAL_SOUL }),
                           this.GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem, GetAllNumByType(rewards, ResourceType.RT_USER_EXP), 
                           levInfo.mPreExp);

            // A level gained during the battle also opens the level-up view with the before and
            // after values from levInfo; equal levels skip it.
            if (levInfo.mPreLev != levInfo.mAfterLev)
            {
                var victoryController = this.GetController<LevelUpController>(GameViewTag.levelUp);
                victoryController.SetLevelInfo(levInfo);
                victoryController.SetViewActive(true);
            }
        }
        else
        {
            LogWrapper.LogInfo("error_code >>" + error_code);
            // A nonzero code leaves the view inactive and hands the code to the shared error
            // handling.
            this.ProcessErrorCode(error_code);
        }
    }
    /// <summary>
    /// Sums mCount over every entry of the given type, so repeated entries add up: silver entries
    /// of 100 and 50 give 150. An empty list or no match returns 0.
    /// </summary>
    private int GetAllNumByType(List<ResourceRewardInfo> list, ResourceType type)
    {
        int len = list.Count;
        int all = 0;
        for (int i = 0; i < len; i++)
        {
            LogWrapper.LogInfo("list type" + list[i].mResourceType + "---" + list[i].mCount);
            if (list[i].mResourceType == type)
            {
                all += list[i].mCount;
            }
        }
        return all;
    }
    /// <summary>
    /// This is kept apart from OnOpenView so the finish result can reach this controller before its
    /// view is open. Each call adds one more subscription, so calls should be paired with
    /// UnRegistCallback.
    /// </summary>
    public void RegistCallback()
    {
        var pveModule = this.GetGameModule<IActivityDuplicate>();
        pveModule.mOnFinishActivityDuplicateCB += OnFinishActivityDuplicateCB;
    }
    public void UnRegistCallback()
    {
        var pveModule = this.GetGameModule<IActivityDuplicate>();
        pveModule.mOnFinishActivityDuplicateCB -= OnFinishActivityDuplicateCB;
    }

    private void OnStartLevelCallBack(int error_code, MatchStateParam param)
    {
        if (error_code == 0)
        {
            // On success the loading state starts with the match parameters, and then this handler
            // detaches itself from the IPve start callback. A nonzero code leaves it attached and
            // does nothing.
            GameApp.Inst.StateMgr.SwitchState(GameStateType.Loading, param);
            var pveModule = this.GetGameModule<IPve>();
            pveModule.mOnStartChallengeCB -= OnStartLevelCallBack;
        }
    }

    private int OnGetCurLevelUpHandler(int lev)
    {
        return this.GetGameModule<IUser>().GetUserSpecialLevelUpgradeNeedExp(lev);
    }

    private void OnClickDamageInofBtn()
    {
        BattleDamageStatsController vdc = this.GetController<BattleDamageStatsController>(GameViewTag.damageStats);
        vdc.SetViewActive(true);
    }
    private void OnClickBackBtn()
    {
        IActivityDuplicate actModule = this.GetGameModule<IActivityDuplicate>();
        // The screen does not change here; the state switch waits for
        // OnQueryActivityDuplicateCBHandler.
        actModule.SendQueryActivityDuplicateRequest();
    }

    private void OnQueryActivityDuplicateCBHandler(int error_code)
    {
        if (error_code == 0)
        {
            LobbyStateParam param1 = new LobbyStateParam();
            // The lobby is given the activity PVE view tag, so the player lands back on the
            // duplicate list.
            param1.ViewTag = GameViewTag.ActivityPVE;
            GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby, param1);
        }
        else
        {
            this.ProcessErrorCode(error_code);
        }
    }
}
