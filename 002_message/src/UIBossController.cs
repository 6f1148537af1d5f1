/*
 * Runs the world boss window. On open it hooks four countdown labels, six world boss module
 * callbacks, nine buttons and two timers, then reads the activity's open and end seconds of the
 * day and picks a starting state. SetState draws the UnOpen, Opened_UnEnter and Fighting states;
 * only Fighting starts the periodic damage refresh and may fire an automatic challenge. Server
 * replies come back through the module callbacks, and any reply that carries a non-null end
 * account ends the activity and opens the award window. The isRecoverCd and isEncourageSliverCd
 * flags are shared by the countdown handlers, the button handlers and the callbacks to gate
 * automatic challenges and silver inspires. OnCloseView undoes the hooks made in OnOpenView.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIBossController : GameUIController {

    /// <summary>
    /// Current window state. It is written only through SetState, which also redraws the window for
    /// it.
    /// </summary>
    public UIBossWindow.State curState;
    private UIBossWindow ui;
    private IWorldBoss bossModule;
    private IUser userModule;
    private int activityOpenSeconds;
    private int activityEndSeconds;
    /// <summary>
    /// True while the attack cooldown to mNextCanFightTime is still counting. While it is set,
    /// SetState and OnClickAuto send no automatic challenge. It is cleared when cdRecover finishes
    /// or when a cooldown purchase succeeds.
    /// </summary>
    private bool isRecoverCd;
    /// <summary>
    /// True while the silver inspire cooldown is counting. OnClickEncourageSliver refuses with a
    /// tip while it is set, and OnCdEncourageSliverOver clears it.
    /// </summary>
    private bool isEncourageSliverCd;

    // 内部访问
    public WorldBossEndAccount endReward;

    protected override void OnOpenView()
    {
        // OnWndCloseHandle runs when the menu closes this window; it turns auto fight off and
        // shows the lobby main view again.
        this.ShowMenu(true, OnWndCloseHandle);
        ui = GameView<UIBossWindow>();
        bossModule = GameApp.Inst.ModuleMgr.GetModule<IWorldBoss>();
        userModule = GameApp.Inst.ModuleMgr.GetModule<IUser>();

        // Each countdown label calls back here when it reaches zero; OnCloseView sets these four
        // handlers back to null.
        ui.cdActivityOpen.onCountFinishHandler = this.OnCdActivityOpen;
        ui.cdActivityOver.onCountFinishHandler = this.OnCdActivityOver;
        ui.cdRecover.onCountFinishHandler = this.OnCdRecoverOver;
        ui.cdEncourageSliver.onCountFinishHandler = this.OnCdEncourageSliverOver;

        // Each += below has a matching -= in OnCloseView. The handlers draw through ui, which
        // OnCloseView sets to null.
        bossModule.mOnStartWorldBossCb += OnStartWorldBossCbHandle;
        bossModule.mOnRefreshBossDamageCb += OnRefreshBossDamageCbHandle;
        bossModule.mOnStartChallengeBossCb += OnStartChallengeBossCbHandle;
        bossModule.mOnBuyChallengeCdCb += OnBuyChallengeCdCbHandle;
        bossModule.mOnQueryBossRankInfoCb += OnQueryBossRankInfoCbHandle;
        bossModule.mOnInspireCb += OnInspireCbHandle;

        // EventDelegate.Set replaces any earlier click delegates on each button; OnCloseView
        // removes the same methods.
        EventDelegate.Set(ui.btStartActivity.onClick, OnClickStartActivity);
        EventDelegate.Set(ui.btAwardPriview.onClick, OnClickAwardPreview);
        EventDelegate.Set(ui.btRank.onClick, OnClickRank);
        EventDelegate.Set(ui.btFormation.onClick, OnClickFormation);
        EventDelegate.Set(ui.btAuto.onClick, OnClickAuto);
        EventDelegate.Set(ui.btFight.onClick, OnClickFight);
        EventDelegate.Set(ui.btRecover.onClick, OnClickRecover);
        EventDelegate.Set(ui.btEncourageSliver.onClick, OnClickEncourageSliver);
        EventDelegate.Set(ui.btEncourageGold.onClick, OnClickEncourageGold);

        ui.SetBossData(bossModule.mCurWorldBoss);
        // The damage refresh timer is reset and given its callback here, but SetState starts it
        // only for Fighting.
        ui.timeRegulator.Reset();
        ui.timeRegulator.SetCallBack(this.OnTimeToRefreshBossDamage);

		// The auto timer is started only when a challenge request fails during auto fight, and it
		// stops itself on its first tick.
		ui.timeRegulatorAuto.SetCallBack(OnTimeToAutoFight);

        // Both values are seconds of the day and are compared with TimeUtil.GetServerTodaySeconds.
        // They must be read before CalcStateWhenOpenView, because the state choice and both
        // countdowns depend on them.
        bossModule.GetOpenTime(out activityOpenSeconds, out activityEndSeconds);
        SetTestData();

        // 载入当前状态
        CalcStateWhenOpenView();
    }

    private void SetTestData()
    {
    }

    /// <summary>
    /// Reverses OnOpenView in the same groups (countdown handlers, module callbacks, button clicks,
    /// then both timers), so a closed window gets no more ticks or server replies.
    /// </summary>
    protected override void OnCloseView()
    {
        ui.cdActivityOpen.onCountFinishHandler = null;
        ui.cdActivityOver.onCountFinishHandler = null;
        ui.cdRecover.onCountFinishHandler = null;
        ui.cdEncourageSliver.onCountFinishHandler = null;

        bossModule.mOnStartWorldBossCb -= OnStartWorldBossCbHandle;
        bossModule.mOnRefreshBossDamageCb -= OnRefreshBossDamageCbHandle;
        bossModule.mOnStartChallengeBossCb -= OnStartChallengeBossCbHandle;
        bossModule.mOnBuyChallengeCdCb -= OnBuyChallengeCdCbHandle;
        bossModule.mOnQueryBossRankInfoCb -= OnQueryBossRankInfoCbHandle;
        bossModule.mOnInspireCb -= OnInspireCbHandle;

        EventDelegate.Remove(ui.btStartActivity.onClick, OnClickStartActivity);
        EventDelegate.Remove(ui.btAwardPriview.onClick, OnClickAwardPreview);
        EventDelegate.Remove(ui.btRank.onClick, OnClickRank);
        EventDelegate.Remove(ui.btFormation.onClick, OnClickFormation);
        EventDelegate.Remove(ui.btAuto.onClick, OnClickAuto);
        EventDelegate.Remove(ui.btFight.onClick, OnClickFight);
        EventDelegate.Remove(ui.btRecover.onClick, OnClickRecover);
        EventDelegate.Remove(ui.btEncourageSliver.onClick, OnClickEncourageSliver);
        EventDelegate.Remove(ui.btEncourageGold.onClick, OnClickEncourageGold);

        ui.timeRegulator.Stop();
        ui.timeRegulatorAuto.Stop();

        // Cleared here and fetched again by the next OnOpenView.
        bossModule = null;
        userModule = null;
        ui = null;
    }

    /// <summary>
    /// Redraws the window for the new state first, then fills in state-specific data. Any state
    /// other than UnOpen, Opened_UnEnter and Fighting only gets the RefreshWnd call.
    /// </summary>
    private void SetState(UIBossWindow.State newState)
    {
        this.curState = newState;
        ui.RefreshWnd(curState);

        // Both non-fighting states show the open time and the module's end info. Only UnOpen runs
        // the open countdown, and its finish moves the window to Opened_UnEnter.
        if (curState == UIBossWindow.State.UnOpen
            || curState == UIBossWindow.State.Opened_UnEnter)
        {
            ui.SetOpenTime(activityOpenSeconds);
            ui.SetActivtyData(bossModule.mEndInfo);
			if(curState == UIBossWindow.State.UnOpen){
				ui.cdActivityOpen.SetValue(GetOpenCountDown());
			}

            // Stopping the damage refresh timer keeps damage requests from being sent outside a
            // fight, for example after EndBossActivity switches to UnOpen.
            ui.timeRegulator.Stop();

            return;
        }

        if (curState == UIBossWindow.State.Fighting)
        {
            // Counts down to activityEndSeconds. When it finishes, OnCdActivityOver asks for a
            // damage refresh, and that reply can carry the end account.
            ui.cdActivityOver.SetValue(GetOverCountDown(), true);

            ui.SetBossHp(bossModule.mInFighInfo.mCurBossHp, bossModule.mInFighInfo.mMaxHp);
            ui.SetUserBattleData(bossModule.mInFighInfo, bossModule.mRank, IsFullEncourage(bossModule.mInFighInfo));
            ui.SetIsAuto(bossModule.mIsAutoFight);

            // GetCdByOverTime returns -1 once the next fight time has passed, so isRecoverCd
            // becomes false and no recover countdown is shown.
            int remainCd = this.GetCdByOverTime(bossModule.mInFighInfo.mNextCanFightTime);
            isRecoverCd = remainCd > 0;
            ui.SetIsRecovering(isRecoverCd);
            if (isRecoverCd)
            {
                // The shown countdown runs three seconds past the computed remainder. For example,
                // remainCd 10 sets the label to 13, so OnCdRecoverOver fires that much later.
                ui.cdRecover.SetValue(remainCd + 3, true);
            }

            remainCd = this.GetCdByOverTime(bossModule.mInFighInfo.mNextCanSilverInspireTime);
            isEncourageSliverCd = remainCd > 0;
            ui.SetIsEncourageSliverCd(isEncourageSliverCd);
            if (isEncourageSliverCd)
            {
                ui.cdEncourageSliver.SetValue(remainCd, true);
            }

            // Recover and gold inspire costs are drawn against diamonds; the silver inspire cost
            // is drawn against money.
            ui.SetRecoverGoldText(bossModule.GetBuyAttackCdNeedGold(), userModule.mUserInfo.mDiamond);
            ui.SetEncourageGoldText(bossModule.GetGoldInspireNeedGold(), userModule.mUserInfo.mDiamond);
            ui.SetEncourageSliverText(bossModule.GetSilverInspireNeelSilver(), userModule.mUserInfo.mMoney);

            ui.timeRegulator.Start();

            // Asks for damage at once rather than waiting for the first timer tick.
            bossModule.SendRefreshBossDamageRequest();

            // In auto mode a challenge is sent at once only when no attack cooldown is running;
            // otherwise OnCdRecoverOver sends it when the cooldown ends.
            if (bossModule.mIsAutoFight && !isRecoverCd)
            {
                bossModule.SendStartChallengeBossRequest();
            }

            return;
        }
    }

    /// <summary>
    /// Returns the seconds left until endTime plus one, or -1 once endTime has passed. With now at
    /// 100, endTime 105 gives 6, endTime 100 gives 1 and endTime 99 gives -1. Callers treat any
    /// positive result as still in cooldown.
    /// </summary>
    private int GetCdByOverTime(int endTime)
    {
        int nowTime = TimeUtil.GetNowUnixTicks();
        if (nowTime > endTime)
        {
            return -1;
        }
        else
        {
            int remainTime = endTime - nowTime;
            remainTime += 1;
            if (remainTime < 1)
            {
                remainTime = 1;
            }

            return remainTime;
        }
    }

    /// <summary>
    /// Full when the attack bonus from inspires has reached the module's maximum; both inspire
    /// buttons refuse further inspires then.
    /// </summary>
    private bool IsFullEncourage(WorldBossInFightInfo info)
    {
        bool bfullRet = info.mAttackAdd >= bossModule.GetInspireMaxAdd();
        return bfullRet;
    }

    /// <summary>
    /// Seconds until activityEndSeconds, plus one; for example, end 72000 and now 71990 give 11.
    /// Once now is two or more seconds past the end the raw value is negative and is raised to 1,
    /// so now 72005 gives -4, then 1.
    /// </summary>
    private int GetOverCountDown()
    {
        int todayCurSeconds = GetTodaySeconds();
        int result = activityEndSeconds - todayCurSeconds;
        result += 1;
        if(result < 0)
        {
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// A negative argument, the default, means the server's seconds of the day are read here.
    /// Before opening the wait is direct: open 43200 and now 43000 give 201. At or after opening it
    /// targets the next day's opening: now 50000 gives 86400 - 50000 + 43200 + 1 = 79601.
    /// </summary>
    private int GetOpenCountDown(int todayCurSeconds = -1)
    {
        if(todayCurSeconds < 0)
        {
            todayCurSeconds = GetTodaySeconds();
        }

        int result = 0;

        if (todayCurSeconds < activityOpenSeconds)
        {
            result = activityOpenSeconds - todayCurSeconds;
        }
        else
        {
            result = 24*3600 - todayCurSeconds + activityOpenSeconds;
        }

        result += 1;

        return result;
    }

    private int GetTodaySeconds()
    {
        return TimeUtil.GetServerTodaySeconds();
    }

    /// <summary>
    /// Checks in priority order: a pending end account wins, then the module's fight status, and
    /// only then the time of day.
    /// </summary>
    private void CalcStateWhenOpenView()
    {
        // endReward is set from outside before opening. It is used once here and cleared so a
        // later open does not show the award again.
        if(endReward != null)
        {
            EndBossActivity(endReward);
            endReward = null;
            return;
        }

        if(bossModule.mInFight == WorldBossStatus.WBS_Fight)
        {
            SetState(UIBossWindow.State.Fighting);
            return;
        }

        // A finished boss shows UnOpen even if the clock is still inside the activity window.
        if (bossModule.mInFight == WorldBossStatus.WBS_BossFinished)
        {
            SetState(UIBossWindow.State.UnOpen);
            return;
        }

        int todayCurSeconds = GetTodaySeconds();

        // Both ends of the window are inclusive here, so the exact end second still counts as
        // open.
        if (todayCurSeconds >= activityOpenSeconds && todayCurSeconds <= activityEndSeconds)
        {
            SetState(UIBossWindow.State.Opened_UnEnter);
            return;
        }

        SetState(UIBossWindow.State.UnOpen);
        
    }

    private void OnWndCloseHandle()
    {
        // Auto fight is switched off whenever the window is closed through the menu.
        bossModule.mIsAutoFight = false;
        this.SetViewActive(false);
        this.GetController<LobbyMainController>(GameViewTag.lobbyMain).SetViewActive(true);
    }

    private void OnCdActivityOpen()
    {

        Debug.Log("OnCdActivityOpen");
        // Switches state without rechecking the clock, relying on the countdown that
        // GetOpenCountDown set.
        SetState(UIBossWindow.State.Opened_UnEnter);
    }

    private void OnCdActivityOver()
    {
        Debug.Log("OnCdActivityOver");
        // The end is not applied here. It is applied only if the refresh reply carries a non-null
        // end account, which OnRefreshBossDamageCbHandle passes to EndBossActivity.
        bossModule.SendRefreshBossDamageRequest();
    }

    /// <summary>
    /// Clears the attack cooldown display and flag. In auto mode this is where the next challenge
    /// is sent after a cooldown.
    /// </summary>
    private void OnCdRecoverOver()
    {
        Debug.Log("OnCdRecover");
        // 如果此时正处于自动挑战， 则主动出发自动血
        ui.SetIsRecovering(false);
        isRecoverCd = false;
        if (bossModule.mIsAutoFight)
        {
            bossModule.SendStartChallengeBossRequest();
        }

        // 调试 end time
        int todayCurSeconds = TimeUtil.GetNowUnixTicks();
        LogWrapper.LogInfo("OnCdRecoverOver now:" + todayCurSeconds);
        LogWrapper.LogInfo("OnCdRecoverOver real endtime:" + bossModule.mInFighInfo.mNextCanFightTime);
    }

    private void OnCdEncourageSliverOver()
    {
        Debug.Log("OnCdEncourageSliver");
        ui.SetIsEncourageSliverCd(false);
        isEncourageSliverCd = false;
    }

    /// <summary>
    /// Periodic tick of timeRegulator while Fighting. Each tick polls the boss damage, and the
    /// replies go to OnRefreshBossDamageCbHandle.
    /// </summary>
    private void OnTimeToRefreshBossDamage()
    {
        Debug.LogWarning("OnTimeToRefreshBossDamage");
        bossModule.SendRefreshBossDamageRequest();
    }

	private void OnTimeToAutoFight()
	{
		LogWrapper.LogInfo("OnTimeToAutoFight");
		// Stops the timer on its first tick, so each failed auto challenge leads to one retry;
		// another failure starts it again.
		ui.timeRegulatorAuto.Stop();
		if(bossModule.mIsAutoFight)
		{
			bossModule.SendStartChallengeBossRequest();
		}
	}

    /// <summary>
    /// The reply goes to OnStartWorldBossCbHandle, which enters Fighting on success.
    /// </summary>
    private void OnClickStartActivity()
    {
        bossModule.SendStartWorldBossRequest();
    }

    private void OnClickAwardPreview()
    {
        UIBossAwardPreviewCtrl ctrl = this.GetController<UIBossAwardPreviewCtrl>(GameViewTag.bossAwardPreview);
        ctrl.SetViewActive(true);
    }

    private void OnClickRank()
    {
        // The rank window is opened only from the reply, in OnQueryBossRankInfoCbHandle.
        bossModule.SendQueryBossRankInfoRequest();
    }

    private void OnClickFormation()
    {
        this.CloseAllView(GameViewTag.lobbyMenu, GameViewTag.gameGuide);
        FormationController ctrl = this.GetController<FormationController>(GameViewTag.formation);
        ctrl.canChangeGeneral = true;
        // When the formation view closes, this window is made active again.
        ctrl.OnCloseHandler(delegate { this.SetViewActive(true); });
        ctrl.SetViewActive(true);
    }

    private void OnClickAuto()
    {
        // Auto fight toggles only for players whose VIP level meets the module's requirement.
        // Turning it on also sends a challenge at once unless an attack cooldown is running.
        if (userModule.mUserInfo.mVipLevel >= bossModule.GetAutoFightNeedVipLevel())
        {
            bossModule.mIsAutoFight = !bossModule.mIsAutoFight;
            ui.SetIsAuto(bossModule.mIsAutoFight);
            if (bossModule.mIsAutoFight && !isRecoverCd)
            {
                bossModule.SendStartChallengeBossRequest();
            }
        }
        else
        {
            // The tip is "VIP" followed by the required level and the localized text.
            this.ShowMessageTip("VIP" + bossModule.GetAutoFightNeedVipLevel() + LanguageMgr.languageData.boss_can_auto);
        }
    }

    private void OnClickFight()
    {
        // 当前不做任何限制， 即便有CD也发
        bossModule.SendStartChallengeBossRequest();
    }

    private void OnClickRecover()
    {
        // Checks diamonds on the client before sending; the module's reply still decides the
        // result.
        int needGold = bossModule.GetBuyAttackCdNeedGold();
        if (needGold > userModule.mUserInfo.mDiamond)
        {
            this.ShowMessageTip(LanguageMgr.languageData.text_lackGold);
            return;
        }

        bossModule.SendBuyChallengeCdRequest();
    }

    private void OnClickEncourageSliver()
    {
        // Checks run in order (silver cooldown, money, then the bonus cap), and only the first
        // failing one shows its tip.
        if(isEncourageSliverCd == true)
        {
            this.ShowMessageTip(LanguageMgr.languageData.boss_hint_sliver_cd);
            return;
        }

        if(bossModule.GetSilverInspireNeelSilver() > userModule.mUserInfo.mMoney)
        {
            this.ShowMessageTip(LanguageMgr.languageData.text_lackSliver);
            return;
        }

        if (IsFullEncourage(bossModule.mInFighInfo))
        {
            this.ShowMessageTip(LanguageMgr.languageData.boss_hint_full_damage_add);
            return;
        }
        bossModule.SendInspireRequest(true);
    }

    private void OnClickEncourageGold()
    {
        // Unlike the silver inspire, the gold inspire has no cooldown check, only the cost and the
        // bonus cap.
        if (bossModule.GetGoldInspireNeedGold() > userModule.mUserInfo.mDiamond)
        {
            this.ShowMessageTip(LanguageMgr.languageData.text_lackGold);
            return;
        }

        if (IsFullEncourage(bossModule.mInFighInfo))
        {
            this.ShowMessageTip(LanguageMgr.languageData.boss_hint_full_damage_add);
            return;
        }
        bossModule.SendInspireRequest(false);
    }

    //-------------------------------------------
    private void OnStartWorldBossCbHandle(int ret, List<WorldBossPlayerDamageInfo> damageInfos)
    {
        Debug.LogWarning(ret);
        // ret 0 means the start succeeded; the boss level is redrawn before switching to Fighting.
        // Any other value is shown as an error tip.
        if (ret == 0)
        {

            ui.RefreshBossLevel(bossModule.mCurWorldBoss);
            // 这个时候是主动挑战
            SetState(UIBossWindow.State.Fighting);
        }
        else
        {
            this.ProcessErrorCode(ret, GameUIController.ShowMessageType.messageTip);
        }
    }

    private void OnRefreshBossDamageCbHandle(int ret, List<WorldBossPlayerDamageInfo> damageInfos, WorldBossEndAccount endReward)
    {
        // The end account is checked before ret, so it ends the activity even when the reply also
        // reports an error.
        if(CheckIsEndActivity(endReward))
        {
            EndBossActivity(endReward);
            return;
        }

        if (ret == 0)
        {
            // Redraws the damage list and the boss HP, then the player's own data with the current
            // rank and cap state.
            ui.RefreshBossAttacked(damageInfos, bossModule.mInFighInfo.mCurBossHp);
            ui.SetUserBattleData(bossModule.mInFighInfo, bossModule.mRank , IsFullEncourage(bossModule.mInFighInfo));
        }
        else
        {
            this.ProcessErrorCode(ret, GameUIController.ShowMessageType.messageTip);
        }
    }

    private void OnInspireCbHandle(int ret, bool silver , bool inspireSucess , WorldBossEndAccount endReward)
    {
        if(CheckIsEndActivity(endReward))
        {
            EndBossActivity(endReward);
            return;
        }

        // The silver cooldown is re-read from the module for every silver reply, even one with an
        // error.
        if (silver == true)
        {
            int remainCd = this.GetCdByOverTime(bossModule.mInFighInfo.mNextCanSilverInspireTime);
            isEncourageSliverCd = remainCd > 0;
            ui.SetIsEncourageSliverCd(isEncourageSliverCd);
            if (isEncourageSliverCd)
            {
                ui.cdEncourageSliver.SetValue(remainCd);
            }
        }

        if (ret == 0)
        {
            // ret 0 with inspireSucess false is a handled failure: the fail tip is shown, but the
            // costs below are still redrawn.
            if(inspireSucess == true)
            {
                if (silver == true)
                {
                    this.ShowMessageTip(LanguageMgr.languageData.boss_hint_encourage_success + bossModule.GetSilverInspireAddDamage() + "%");
                }
                else
                {
                    this.ShowMessageTip(LanguageMgr.languageData.boss_hint_encourage_success + bossModule.GetGoldInspireAddDamage() + "%");
                }
                ui.SetUserBattleData(bossModule.mInFighInfo, bossModule.mRank, IsFullEncourage(bossModule.mInFighInfo));
                // A second tip follows when this inspire brought the bonus to its cap.
                if (IsFullEncourage(bossModule.mInFighInfo))
                {
                    this.ShowMessageTip(LanguageMgr.languageData.boss_hint_full_damage_add2);
                }
            }
            else
            {
                this.ShowMessageTip(LanguageMgr.languageData.boss_hint_encourage_fail);
            }

            ui.SetRecoverGoldText(bossModule.GetBuyAttackCdNeedGold(), userModule.mUserInfo.mDiamond);
            ui.SetEncourageGoldText(bossModule.GetGoldInspireNeedGold(), userModule.mUserInfo.mDiamond);
            ui.SetEncourageSliverText(bossModule.GetSilverInspireNeelSilver(), userModule.mUserInfo.mMoney);
        }
        else
        {
            this.ProcessErrorCode(ret, GameUIController.ShowMessageType.messageTip);
        }
    }

    private void OnStartChallengeBossCbHandle(int ret, MatchStateParam param, WorldBossEndAccount endReward)
    {
        if (CheckIsEndActivity(endReward))
        {
            EndBossActivity(endReward);
            return;
        }

        if (ret == 0)
        {
            // Success leaves the window by switching the game to the Loading state with the match
            // parameters.
            GameApp.Inst.StateMgr.SwitchState(GameStateType.Loading, param);
        }
        else
        {
            this.ProcessErrorCode(ret, GameUIController.ShowMessageType.messageTip);
            // In auto mode a failed challenge is retried once by timeRegulatorAuto instead of
            // stopping auto fight.
            if (bossModule.mIsAutoFight)
            {
				// 如果有错误使用定时器， 继续自动战斗
				ui.timeRegulatorAuto.Start();
            }
        }
    }

    private void OnBuyChallengeCdCbHandle(int ret, WorldBossEndAccount endReward)
    {
        if (CheckIsEndActivity(endReward))
        {
            EndBossActivity(endReward);
            return;
        }

        if (ret == 0)
        {
            // A bought cooldown clears the recover state without waiting for cdRecover, and auto
            // mode sends its next challenge right away.
            ui.SetIsRecovering(false);

            ui.SetRecoverGoldText(bossModule.GetBuyAttackCdNeedGold(), userModule.mUserInfo.mDiamond);
            ui.SetEncourageGoldText(bossModule.GetGoldInspireNeedGold(), userModule.mUserInfo.mDiamond);
            ui.SetEncourageSliverText(bossModule.GetSilverInspireNeelSilver(), userModule.mUserInfo.mMoney);

            isRecoverCd = false;
            if (bossModule.mIsAutoFight)
            {
                bossModule.SendStartChallengeBossRequest();
            }
        }
        else
        {
            this.ProcessErrorCode(ret, GameUIController.ShowMessageType.messageTip);
        }
    }

    private void OnQueryBossRankInfoCbHandle(int ret, List<WorldBossRank> infos)
    {
        if (ret == 0)
        {
            // rankInfos must be set before SetViewActive, because UIBossRankCtrl.OnOpenView reads
            // it to fill the list.
            UIBossRankCtrl ctrl = GetController<UIBossRankCtrl>(GameViewTag.bossRank);
            ctrl.rankInfos = infos;
            ctrl.SetViewActive(true);
        }
        else
        {
            this.ProcessErrorCode(ret, GameUIController.ShowMessageType.messageTip);
        }
    }

    /// <summary>
    /// Any non-null end account means the activity has ended, whatever ret says.
    /// </summary>
    private bool CheckIsEndActivity(WorldBossEndAccount endReward)
    {
        if (endReward == null)
        {
            return false;
        }

        return true;
    }

    private void EndBossActivity(WorldBossEndAccount endReward)
    {
        // The window drops to UnOpen, which also stops the damage refresh timer, before the award
        // view opens with the account.
        SetState(UIBossWindow.State.UnOpen);
        UIBossAwardCtrl ctrl = GetController<UIBossAwardCtrl>(GameViewTag.bossAward);
        ctrl.endReward = endReward;
        ctrl.SetViewActive(true);
    }
}
