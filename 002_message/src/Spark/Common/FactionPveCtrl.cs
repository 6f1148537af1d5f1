/*
 * Drives the faction expedition main window. On open it reads today's open and end times, in
 * seconds since midnight, from the duplicate module. It then subscribes to the buy, info-query and
 * build-upgrade callbacks, wires the button and slider handlers, and fills the window through
 * RefreshWnd. Server callbacks run RefreshWnd again, and it ends in CheckTimeState, which starts
 * either the end-of-activity countdown or a timer that fires at opening time. OnCloseView undoes
 * each subscription made in OnOpenView, so the two must be changed together. Buying extra attempts
 * goes through a confirm dialog whose confirm action sends the purchase request.
 */
namespace Spark.Common
{
    using System;
    using System.Collections.Generic;
    using Spark;
    using UnityEngine;

    /// <summary>
    /// 宗门远征副本界面控制脚本
    /// </summary>
    public class FactionPveCtrl : GameUIController
    {
        /// <summary>
        /// Set in OnOpenView and cleared in OnCloseView, so handlers that use it must only run
        /// while the view is open.
        /// </summary>
        IFactionDuplicate factionPveModule;
        FactionPveWnd ui;
        /// <summary>
        /// Opening and closing times of today's activity as seconds since local midnight, compared
        /// against GetTodaySeconds.
        /// </summary>
        int openTime;
        int endTime;
        /// <summary>
        /// One-shot hook run in place of returning to the faction main view when this window's menu
        /// is closed; it is cleared after use.
        /// </summary>
        public Action closeCallback;

        protected override void OnOpenView()
        {
            this.ShowMenu(true, OnWndCloseHandle);
            ui = GameView<FactionPveWnd>();

            factionPveModule = GetGameModule<IFactionDuplicate>();
            // The open and end times are read once per opening, so they stay fixed until the view
            // is opened again.
            factionPveModule.GetOpenTime(out openTime, out endTime);

            factionPveModule.mOnBuyChallengeCb += OnBuyChallengeCbHandle;
            factionPveModule.mOnQueryFactionDuplicateInfoCb += OnQueryFactionDuplicateInfoCbHandle;
            IFaction factionModule = GetGameModule<IFaction>();
            // The upgrade callback lives on the faction module rather than the duplicate module,
            // so it is fetched and unsubscribed separately.
            factionModule.mOnUpgradeFactionBuildCb += OnUpgradeFactionBuildCbHandle;

            EventDelegate.Set(ui.btHelp.onClick, OnClickHelp);
            EventDelegate.Set(ui.btAddCount.onClick, OnClickBuyCount);
            EventDelegate.Set(ui.btUpgrade.onClick, OnClickUpgrade);
            EventDelegate.Set(ui.btAwake.onClick, OnClickAwakeShop);
            EventDelegate.Set(ui.sliderCurProgress.onChange, OnSliderValueChangeHandler);
            
            ui.listenerCurPve.onClick = OnClickCurPve;
            ui.listenerNextPve.onClick = OnClickNextPve;

            // The regulator is reset here and only started by CheckTimeState when the current time
            // is still before opening.
            ui.timeRegulator.SetCallBack(OnTimeToOpen);
            ui.timeRegulator.Reset();

            ui.cdActivityOver.onCountFinishHandler = OnCdActivityOver;

            // Runs last so every callback and the time regulator are wired before the state check
            // may start a timer.
            RefreshWnd();
        }
        protected override void OnCloseView()
        {
            // Each removal mirrors a subscription in OnOpenView; a missed one would leave the
            // module calling into a closed view.
            factionPveModule.mOnBuyChallengeCb -= OnBuyChallengeCbHandle;
            factionPveModule.mOnQueryFactionDuplicateInfoCb -= OnQueryFactionDuplicateInfoCbHandle;
            IFaction factionModule = GetGameModule<IFaction>();
            factionModule.mOnUpgradeFactionBuildCb -= OnUpgradeFactionBuildCbHandle;

            ui.cdActivityOver.onCountFinishHandler = null;

            EventDelegate.Remove(ui.btHelp.onClick, OnClickHelp);
            EventDelegate.Remove(ui.btAddCount.onClick, OnClickBuyCount);
            EventDelegate.Remove(ui.btUpgrade.onClick, OnClickUpgrade);
            EventDelegate.Remove(ui.btAwake.onClick, OnClickAwakeShop);
            EventDelegate.Remove(ui.sliderCurProgress.onChange, OnSliderValueChangeHandler);

            ui.listenerCurPve.onClick = null;
            ui.listenerNextPve.onClick = null;

            // The view is disposed and the references nulled after all handlers are detached,
            // because the removals above still read ui.
            ui.Disppose();
            ui = null;
            factionPveModule = null;
        }
        private void OnWndCloseHandle()
        {
            // The view hides first, then either the stored callback runs once, or the faction main
            // view is shown again when none was set.
            SetViewActive(false);
            if (closeCallback != null)
            {
                closeCallback();
                closeCallback = null;
            }
            else
            {
                GetController<FactionMainController>(GameViewTag.factionMain).SetViewActive(true);
            }
        }

        /// <summary>
        /// Pushes the module's current level, counts, progress and build data into the window, then
        /// re-evaluates the open or closed state.
        /// </summary>
        private void RefreshWnd()
        {
            ui.SetPveBaseInfo(factionPveModule.mLevel, openTime, endTime);
            ui.SetRemainCount(factionPveModule.mRemainChallengeCount);
            ui.SetPveItemInfo(factionPveModule.mCurDuplicate, factionPveModule.mDuplicateProcess, factionPveModule.mLevel);
            ui.SetFactionBuildInfo(GetGameModule<IFaction>().mFactionInfo, factionPveModule.mUpgradeNeedBuild, factionPveModule.mLevel);

            CheckTimeState();
        }
        /// <summary>
        /// While open, it shows the over-countdown running to endTime. Before opening, it arms a
        /// timer to opening time. After endTime, it only hides the countdown.
        /// </summary>
        private void CheckTimeState()
        {
            int curTime = GetTodaySeconds();
            if (IsOpening())
            {
                NGUITools.SetActive(ui.ojOver, true);

                // Two seconds are added so the countdown finishes just after endTime: with endTime
                // 72000 and now 71990 it fires at 72002, when IsOpening, using <=, is already
                // false.
                int remainSeconds = endTime - curTime + 2;
                ui.cdActivityOver.SetValue(remainSeconds);
            }
            else
            {
                NGUITools.SetActive(ui.ojOver, false);

                if (curTime < openTime)
                {
                    // The five-second margin makes the timer fire after openTime, so IsOpening is
                    // true in OnTimeToOpen and the info query is sent.
                    ui.timeRegulator.SetTimePeriod(openTime - curTime + 5);
                    ui.timeRegulator.Start();
                }
            }
        }
        /// <summary>
        /// Whole seconds since local midnight: 01:02:03 gives 3723. Any fraction of a second is
        /// truncated.
        /// </summary>
        private int GetTodaySeconds()
        {
            TimeSpan passSpan = DateTime.Now - DateTime.Today;
            int seconds = (int)(passSpan.Ticks / TimeSpan.TicksPerSecond);
            return seconds;
        }
        /// <summary>
        /// Both ends are inclusive, so the activity counts as open at exactly openTime and at
        /// exactly endTime.
        /// </summary>
        private bool IsOpening()
        {
            int curTime = GetTodaySeconds();
            return curTime >= openTime && curTime <= endTime;
        }

        /// <summary>
        /// 每间隔一段时间进行检测（解决玩家没有重刷界面这段期间服务器状态已变更的情况）
        /// </summary>
        private void OnTimeToOpen()
        {
            Debug.LogWarning("OnTimeToOpen");
            // The regulator is stopped first so it fires only once. It is started again only
            // through CheckTimeState.
            ui.timeRegulator.Stop();
            if (IsOpening())
            {
                // Once opened, fresh data is requested; its success callback runs RefreshWnd,
                // which arms the end countdown.
                factionPveModule.SendQueryFactionDuplicateInfoRequest();
            }
            else
            {
                // Still not open, so the state is checked again and the timer restarted if now is
                // still before openTime.
                CheckTimeState();
            }
        }
        /// <summary>
        /// 今日宗门远征关闭，处理显示相关数据
        /// </summary>
        private void OnCdActivityOver()
        {
            Debug.LogWarning("OnCdActivityOver");
            // Since the countdown ends after endTime, this hides the countdown and starts no
            // timer.
            CheckTimeState();
        }
        private void OnClickUpgrade()
        {
            IFaction factionModule = GetGameModule<IFaction>();
            MyFactionInfo factionInfo = factionModule.mFactionInfo;
            // Builds the dialog text from the build points needed and the next level, which is the
            // current level plus one.
            string message1 = string.Format(LanguageMgr.languageData.factionPve_upgrade_desc, ConfirmStrFormatUtil.GetNormalCount(factionPveModule.mUpgradeNeedBuild.ToString(), 22, "#ffea00"), ConfirmStrFormatUtil.GetImportantText(LanguageMgr.languageData.faction_building), ConfirmStrFormatUtil.GetNormalCount("Lv." + (factionPveModule.mLevel + 1), 22, "#ffea00"));
            string currLevelDuplicateName = string.Format("{0}Lv.{1}", LanguageMgr.languageData.factionPve_name, (factionPveModule.mLevel + 1));
            string message2 = string.Format("{0}                         \n{1}\n\n", ConfirmStrFormatUtil.GetImportantText(currLevelDuplicateName), factionPveModule.mLevelDesc);
            // Confirming closes the box and sends the upgrade request; the result arrives in
            // OnUpgradeFactionBuildCbHandle.
            MessageBox(message1, message2, delegate ()
            {
                CloseMessageBox();
                factionModule.SendUpgradeFactionBuildRequest(FactionBuildType.FBT_Virtual);
            }, true, null, LanguageMgr.languageData.confirmBox_confirm, LanguageMgr.languageData.confirmBox_cancle, null, true, UIRichText.Direction.Left);
        }
        private void OnClickBuyCount()
        {
            // The prompt decision is delegated to the catch-monster controller; if that controller
            // is missing, nothing is shown.
            CatchMonsterCtrl catchCtrl = GetController<CatchMonsterCtrl>(GameViewTag.catchMonster);
            bool isPrompt = catchCtrl != null ? catchCtrl.IsShowNoCountBuyWhenClickBuy(factionPveModule.GetMaxCanBuyCount(), factionPveModule.mHasBuyChallengeCount) : false;
            if (isPrompt)
            {
                ShowBuyCountHintDialog(false);
            }
        }
        private void OnClickHelp()
        {
            RuleController rCtrl = GetController<RuleController>(GameViewTag.rule);
            rCtrl.title = LanguageMgr.languageData.factionPve_rule_title;
            rCtrl.content = LanguageMgr.languageData.factionPve_rule;
            rCtrl.SetViewActive(true);
        }
        /// <summary>
        /// 点击进入当前副本查看境界详情
        /// </summary>
        private void OnClickCurPve(GameObject go)
        {
            // The level view can only be entered during opening hours; otherwise a tip shows the
            // daily time window.
            if (IsOpening())
            {
                SetViewActive(false);
                var pveCtrl = GetController<FactionPveLevelsCtrl>(GameViewTag.factionPveLevels);
                pveCtrl.SetViewActive(true);
            }
            else
            {
                ShowUnOpenTimeTip(LanguageMgr.languageData.factionPve_into);
            }
        }
        /// <summary>
        /// 点击下一副本查看提示信息
        /// </summary>
        /// <param name="go"></param>
        private void OnClickNextPve(GameObject go)
        {
            // Nothing happens when there is no next duplicate.
            if (factionPveModule.mCurDuplicate.mNextFactionDuplicate != null)
            {
                bool isBuildLevelEnough = factionPveModule.mLevel >= factionPveModule.mCurDuplicate.mNextFactionDuplicate.mNeedBuildLevel;
                bool isCurPveCompleted = factionPveModule.mCurDuplicate.mStatus == FactionDuplicateStatus.FDS_Passed;
                // The next duplicate counts as unlocked only when the current one is passed and
                // the duplicate level has reached the next one's required build level.
                bool isAlreadyOpen = isCurPveCompleted && isBuildLevelEnough;
                if (!isAlreadyOpen)
                {
                    // The tip says why it is locked. If the current one is passed, it names the
                    // level still required; otherwise it asks to clear the current one first.
                    ShowMessageTip(LanguageMgr.languageData.factionPve_unOpen + (isCurPveCompleted ? string.Format(LanguageMgr.languageData.factionPve_open_level, factionPveModule.mCurDuplicate.mNextFactionDuplicate.mNeedBuildLevel) : LanguageMgr.languageData.factionPve_open_until_last));
                }
                else
                {
                    // Both conditions are met, so the tip only says it opens on the next day at
                    // openTime.
                    ShowMessageTip(string.Format(LanguageMgr.languageData.factionPve_open_tommorow, FactionPveWnd.SecondsToHHMM(openTime)));
                }
            }
        }

        private void OnClickAwakeShop()
        {
            var module = GetGameModule<IGeneralsAwake>();
            int level = module.GetOpenLevel();
            // Below the awake module's open level, a level-limit box is shown and no request is
            // sent.
            if (GetGameModule<IUser>().mUserInfo.mLevel < level)
            {
                ShowLevelLimitTips(LanguageMgr.languageData.com_awake_shop, level);
                return;
            }
            // Subscribed just before the query and removed in the handler, so each click handles
            // exactly one reply.
            module.mOnQueryAwakeShopInfoCb += OnQueryAwakeShopInfoCbHandle;
            GetGameModule<IGeneralsAwake>().SendQueryAwakeShopInfoRequest();
        }

        /// <summary>
        /// Crops the progress effect panel to the slider's fill height.
        /// </summary>
        private void OnSliderValueChangeHandler()
        {
            Vector4 range = ui.panelProgressEffect.baseClipRegion;
            int panelHeight = ui.progressEffectPanelHeight;
            // With height 198 and value 0.5, the clip height is 99, and the centre y becomes (198
            // - 99) * -0.5 = -49.5. The centre moves down by half the removed height, so the
            // bottom edge stays in place.
            int clipRegionHeight = (int)(panelHeight * ui.sliderCurProgress.value);
            if (clipRegionHeight < 1)
            {
                // At least one unit is kept so the clip region never has zero height when the
                // slider is at 0.
                clipRegionHeight = 1;
            }
            range.y = (panelHeight - clipRegionHeight) * -0.5f;
            range.w = clipRegionHeight;

            ui.panelProgressEffect.baseClipRegion = range;
        }
        /// <summary>
        /// Confirm action of the buy dialog. Opening hours and remaining purchases are checked
        /// again here, since time may have passed since the dialog opened.
        /// </summary>
        private void OnSureBuyCount()
        {
            if (IsOpening())
            {
                if (GetCanBuyCount() == 0)
                {
                    ShowMessageTip(LanguageMgr.languageData.factionPve_zero_buy_count);
                }
                else
                {
                    factionPveModule.SendBuyChallengeRequest();
                }
            }
            else
            {
                ShowUnOpenTimeTip(LanguageMgr.languageData.factionPve_buy);
            }
            LogWrapper.LogInfo("FactionPve OnSureBuyCount");
        }
        private void ShowUnOpenTimeTip(string str)
        {
            ShowMessageTip(string.Format(LanguageMgr.languageData.factionPve_open_time_desc, FactionPveWnd.SecondsToHHMM(openTime), FactionPveWnd.SecondsToHHMM(endTime), str));
        }
        /// <summary>
        /// isAuto adds a header about having no attempts left. The body lists the gold cost, VIP
        /// level, and remaining against maximum purchases.
        /// </summary>
        private void ShowBuyCountHintDialog(bool isAuto)
        {
            string head = isAuto ? LanguageMgr.languageData.factionPve_no_fight_count : string.Empty;
            MessageBox(head,
                     string.Format(
                         "{4}<img name='cash' basewidth = '28'></img><font name='Arial' color='#ffe4b4' size='22'>{0}</font>{5}<font name='UI/Font/FZDHTJW' color='8dc513' size='22'>{6}</font>{7}{1}{8}<font name='UI/Font/FZDHTJW' color='8dc513' size='22'>{2}/{3}{9}</font>）",
                         factionPveModule.GetBuyChallengeNeedGold(),
                         GetGameModule<IUser>().mUserInfo.mVipLevel,
                         GetCanBuyCount(),
                         factionPveModule.GetMaxCanBuyCount(),
                         LanguageMgr.languageData.factionPve_sure_buy,
                         LanguageMgr.languageData.factionPve_dot_buy,
                         LanguageMgr.languageData.factionPve_once,
                         LanguageMgr.languageData.factionPve_buy_count_desc,
                         LanguageMgr.languageData.factionPve_buy_count_desc2,
                         LanguageMgr.languageData.factionPve_count_unit), OnSureBuyCount);
        }
        /// <summary>
        /// Purchases left today: for example, a maximum of 5 with 3 bought gives 2. Zero blocks the
        /// request in OnSureBuyCount.
        /// </summary>
        private int GetCanBuyCount()
        {
            return factionPveModule.GetMaxCanBuyCount() - factionPveModule.mHasBuyChallengeCount;
        }

        /// <summary>
        /// A successful query refreshes the window, which also re-arms the time state.
        /// </summary>
        private void OnQueryFactionDuplicateInfoCbHandle(int error_code)
        {
            if (error_code == 0)
            {
                RefreshWnd();
            }
            else
            {
                ProcessErrorCode(error_code, GameUIController.ShowMessageType.messageTip);
            }
        }
        private void OnBuyChallengeCbHandle(int error_code)
        {
            LogWrapper.LogInfo("FactionPve OnBuyChallengeCbHandle error_code:" + error_code);
            // On success, or on either of the two listed codes, the dialog is closed and the
            // window refreshed so the counts match the server. Other codes go to the common error
            // handling.
            if (error_code == 0)
            {
                CloseMessageBox();
                RefreshWnd();
                ShowMessageTip(LanguageMgr.languageData.factionPve_buy_count_success);
            }
            else if (error_code == 5953 || error_code == 5956)
            {
                CloseMessageBox();
                RefreshWnd();
                ShowMessageTip(LanguageMgr.languageData.factionPve_cant_buy_hint);
            }
            else
            {
                CloseMessageBox();
                ProcessErrorCode(error_code, GameUIController.ShowMessageType.messageTip);
            }
        }
        /// <summary>
        /// After an upgrade the window is refreshed to show the new duplicate level and build
        /// points.
        /// </summary>
        private void OnUpgradeFactionBuildCbHandle(int error_code)
        {
            if (error_code == 0)
            {
                RefreshWnd();
                ShowMessageTip(LanguageMgr.languageData.factionPve_upgrade_success);
            }
            else
            {
                ProcessErrorCode(error_code, GameUIController.ShowMessageType.messageTip);
            }
        }
        private void OnQueryAwakeShopInfoCbHandle(int errorCode)
        {
            IGeneralsAwake generalsAwakeModule = GetGameModule<IGeneralsAwake>();
            // Unsubscribed first so this one-shot handler runs once per request, whatever the
            // result.
            generalsAwakeModule.mOnQueryAwakeShopInfoCb -= OnQueryAwakeShopInfoCbHandle;
            if (errorCode == 0)
            {
                SetViewActive(false);
                AwakeShopController ctrl = GetController<AwakeShopController>(GameViewTag.awakeShop);
                // The shop's close handler brings this window back, since it was hidden just
                // before the shop opened.
                ctrl.onCloseHandler = delegate ()
                {
                    SetViewActive(true);
                };
                ctrl.SetViewActive(true);
            }
            else
            {
                ProcessErrorCode(errorCode, GameUIController.ShowMessageType.messageTip);
            }
        }
        private void ShowLevelLimitTips(string moduleName, int openLevel)
        {
            MessageBox(LanguageMgr.languageData.lobby_main_lowlevel, string.Format(LanguageMgr.languageData.lobby_main_needleveltips, moduleName, openLevel), CloseMessageBox, false, null, LanguageMgr.languageData.pveRewardBox_known);
        }
    }
}
