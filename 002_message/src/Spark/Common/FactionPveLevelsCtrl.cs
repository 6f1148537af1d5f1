/*
 * Controls the expedition levels window that lists the bosses of the current duplicate. It opens
 * from FactionPveCtrl and returns to it when closed, when the activity is found closed, or on
 * certain server errors. It subscribes to the buy, start-challenge and rank-query callbacks of the
 * duplicate module and removes them in OnCloseView. Clicking a boss checks opening hours, then
 * attempts left, then sends a start request; success moves the game into the loading state.
 */
namespace Spark.Common
{
    using System;
    using System.Collections.Generic;
    using Spark;
    using UnityEngine;

    /// <summary>
    /// 宗门远征境界界面控制脚本
    /// </summary>
    public class FactionPveLevelsCtrl : GameUIController
    {
        IFactionDuplicate factionPveModule;
        FactionPveLevelsWnd ui;
        /// <summary>
        /// Read once in OnOpenView. Like the main window, it compares them with local seconds since
        /// midnight.
        /// </summary>
        int openTime;
        int endTime;

        protected override void OnOpenView()
        {
            this.ShowMenu(true, OnWndCloseHandle);
            ui = GameView<FactionPveLevelsWnd>();

            factionPveModule = GetGameModule<IFactionDuplicate>();
            factionPveModule.GetOpenTime(out openTime, out endTime);

            factionPveModule.mOnBuyChallengeCb += OnBuyChallengeCbHandle;
            factionPveModule.mOnStartChallengeCb += OnStartChallengeCbHandle;
            factionPveModule.mOnQueryRankInfoCb += OnQueryRankInfoCbHandle;

            EventDelegate.Set(ui.btAddCount.onClick, OnClickBuyCount);
            EventDelegate.Set(ui.btReward.onClick, OnClickReward);
            EventDelegate.Set(ui.btRank.onClick, OnClickRank);
            EventDelegate.Set(ui.sliderCurProgress.onChange, OnSliderValueChangeHandler);

            // Only base info, counts and boss items are filled here; the time countdowns are left
            // to FactionPveCtrl.
            RefreshWnd();
        }
        protected override void OnCloseView()
        {
            factionPveModule.mOnBuyChallengeCb -= OnBuyChallengeCbHandle;
            factionPveModule.mOnStartChallengeCb -= OnStartChallengeCbHandle;
            factionPveModule.mOnQueryRankInfoCb -= OnQueryRankInfoCbHandle;

            EventDelegate.Remove(ui.btAddCount.onClick, OnClickBuyCount);
            EventDelegate.Remove(ui.btReward.onClick, OnClickReward);
            EventDelegate.Remove(ui.btRank.onClick, OnClickRank);
            EventDelegate.Remove(ui.sliderCurProgress.onChange, OnSliderValueChangeHandler);

            // Unlike the main controller, ui is not disposed here, only dropped after the handlers
            // are removed.
            ui = null;
            factionPveModule = null;
        }
        private void OnWndCloseHandle()
        {
            GoToFactionPve();
        }
        /// <summary>
        /// Hides this view and shows the main expedition view, which rebuilds its state in its own
        /// OnOpenView.
        /// </summary>
        private void GoToFactionPve()
        {
            SetViewActive(false);

            FactionPveCtrl pveCtrl = GetController<FactionPveCtrl>(GameViewTag.factionPve);
            pveCtrl.SetViewActive(true);
        }
        private void RefreshWnd()
        {
            ui.SetPveBaseInfo(factionPveModule.mCurDuplicate, factionPveModule.mDuplicateProcess, factionPveModule.mFactionTodayScore, factionPveModule.mPersonScore);
            ui.SetRemainCount(factionPveModule.mRemainChallengeCount);
            // The boss items get OnClickBossItem as their click action, so each item reports its
            // own level template.
            ui.SetBossItems(factionPveModule.mCurDuplicate, OnClickBossItem);
        }
        private int GetTodaySeconds()
        {
            TimeSpan passSpan = DateTime.Now - DateTime.Today;
            int seconds = (int)(passSpan.Ticks / TimeSpan.TicksPerSecond);
            return seconds;
        }
        private bool IsOpening()
        {
            int curTime = GetTodaySeconds();
            // Inclusive at both ends, matching the check in FactionPveCtrl.
            return curTime >= openTime && curTime <= endTime;
        }

        private void OnClickBuyCount()
        {
            CatchMonsterCtrl catchCtrl = GetController<CatchMonsterCtrl>(GameViewTag.catchMonster);
            bool isPrompt = catchCtrl != null ? catchCtrl.IsShowNoCountBuyWhenClickBuy(factionPveModule.GetMaxCanBuyCount(), factionPveModule.mHasBuyChallengeCount) : false;
            if (isPrompt)
            {
                ShowBuyCountHintDialog(false);
            }
        }
        private void OnClickReward()
        {
            FactionPveRewardCtrl rewardCtrl = GetController<FactionPveRewardCtrl>(GameViewTag.factionPveReward);
            rewardCtrl.SetViewActive(true);
        }
        private void OnClickRank()
        {
            // The reply comes back in OnQueryRankInfoCbHandle, which opens the rank view.
            factionPveModule.SendQueryRankInfoRequest();
        }
        /// <summary>
        /// 调整进度条背景
        /// </summary>
        private void OnSliderValueChangeHandler()
        {
            Vector4 range = ui.panelProgressEffect.baseClipRegion;
            int panelHeight = ui.progressEffectPanelHeight;
            int clipRegionHeight = (int)(panelHeight * ui.sliderCurProgress.value);
            if (clipRegionHeight < 1)
            {
                clipRegionHeight = 1;
            }
            // Same clip maths as the main window: with height 198 and value 0.25, the clip height
            // is 49 and the centre y is -74.5.
            range.y = (panelHeight - clipRegionHeight) * -0.5f;
            range.w = clipRegionHeight;

            ui.panelProgressEffect.baseClipRegion = range;
        }
        /// <summary>
        /// 点击Boss挑战
        /// </summary>
        /// <param name="levelTemp">BOSS数据模型</param>
        private void OnClickBossItem(FactionDuplicateLevelTemplate levelTemp)
        {
            Debug.Log("OnClickBossItem");
            // Outside opening hours the player is sent back to the main window instead of starting
            // a fight.
            if (!IsOpening())
            {
                ShowUnOpenTimeTip(LanguageMgr.languageData.factionPve_fight);
                GoToFactionPve();
                return;
            }
            if (factionPveModule.mRemainChallengeCount <= 0)
            {
                CatchMonsterCtrl catchCtrl = GetController<CatchMonsterCtrl>(GameViewTag.catchMonster);
                // With no attempts left, whether to offer a purchase is decided by the
                // catch-monster controller; either way, no challenge is sent.
                bool isPrompt = catchCtrl != null ? catchCtrl.IsShowNoCountBuyWhenGoPve(factionPveModule.GetMaxCanBuyCount(), factionPveModule.mHasBuyChallengeCount) : false;
                if (isPrompt)
                {
                    ShowBuyCountHintDialog(true);
                }
                return;
            }
            if (levelTemp == null)
            {
                Debug.LogWarning("levelTemp is null");
                return;
            }
            // Sends the current duplicate id together with the clicked level's id.
            factionPveModule.SendStartChallengeRequest(factionPveModule.mCurDuplicate.mDuplicateId, levelTemp.mLevelId);
        }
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
                // Unlike the main window, a closed activity also sends the player back to the main
                // view.
                GoToFactionPve();
            }
            LogWrapper.LogInfo("FactionPveLevels OnSureBuyCount");
        }
        private void ShowUnOpenTimeTip(string str)
        {
            ShowMessageTip(string.Format(LanguageMgr.languageData.factionPve_open_time_desc, FactionPveWnd.SecondsToHHMM(openTime), FactionPveWnd.SecondsToHHMM(endTime), str));
        }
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
        /// Maximum purchases minus those already bought; OnSureBuyCount refuses to send at zero.
        /// </summary>
        private int GetCanBuyCount()
        {
            return factionPveModule.GetMaxCanBuyCount() - factionPveModule.mHasBuyChallengeCount;
        }

        private void OnBuyChallengeCbHandle(int error_code)
        {
            LogWrapper.LogInfo("FactionPveLevels OnBuyChallengeCbHandle error_code:" + error_code);
            if (error_code == 0)
            {
                CloseMessageBox();
                RefreshWnd();
                ShowMessageTip(LanguageMgr.languageData.factionPve_buy_count_success);
            }
            else if (error_code == 5953 || error_code == 5956)
            {
                CloseMessageBox();
                // For these two codes this view goes back to the main window instead of refreshing
                // in place.
                GoToFactionPve();
                ShowMessageTip(LanguageMgr.languageData.factionPve_cant_buy_hint);
            }
            else
            {
                CloseMessageBox();
                ProcessErrorCode(error_code, GameUIController.ShowMessageType.messageTip);
            }
        }
        private void OnStartChallengeCbHandle(int error_code, MatchStateParam param)
        {
            if (error_code == 0)
            {
                // On success, the match parameters from the server are passed into the loading
                // state.
                GameApp.Inst.StateMgr.SwitchState(GameStateType.Loading, param);
            }
            else if (error_code == 5953)
            {
                // This code sends the player back to the main window with a hint.
                GoToFactionPve();
                ShowMessageTip(LanguageMgr.languageData.factionPve_upgraded_hint);
            }
            else
            {
                ProcessErrorCode(error_code, GameUIController.ShowMessageType.messageTip);
            }
        }
        private void OnQueryRankInfoCbHandle(int error_code, List<FactionDuplicateRank> ranks)
        {
            if (error_code == 0)
            {
                FactionPveRankCtrl rankCtrl = GetController<FactionPveRankCtrl>(GameViewTag.factionPveRank);
                // The ranks are handed over before activation so the rank view has its data when
                // it opens.
                rankCtrl.rankInfos = ranks;
                rankCtrl.SetViewActive(true);
            }
            else
            {
                ProcessErrorCode(error_code, GameUIController.ShowMessageType.messageTip);
            }
        }
    }
}
