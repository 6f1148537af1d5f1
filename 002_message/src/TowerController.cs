/*
 * Runs the tower screen by wiring the ITower module's result callbacks and the TowerWindow's
 * buttons to handlers in OnOpenView, then unhooking the same module callbacks and buttons in
 * OnCloseView before destroying the window, so changes to one method need matching changes in the
 * other. Most button handlers check counts locally, may show a confirm box, and then send a
 * request. The matching callback refreshes the window through FreshData when the error code is 0,
 * or reports the error otherwise. A sweep runs on the client as a chain of 31-second countdowns,
 * one per floor. Each expiry moves the module's current floor forward until the sweep target is
 * reached, then asks the server to finish.
 */
using System.Collections.Generic;
using UnityEngine;

public class TowerController : GameUIController
{
    /// <summary>
    /// Length in seconds of each per-floor countdown slice. It is used both to start fresh slices
    /// and to line up a resumed sweep with the server's end time.
    /// </summary>
    private const int SweepOneFloorSecond = 31;
    /// <summary>
    /// Set from outside before the view opens. When it is non-null, OnOpenView offers to open the
    /// mystic floor view. OnCloseView clears it.
    /// </summary>
    public TowerMysticFloor mTowerMysticFloor;
    /// <summary>
    /// Rewards shown in the drop-reward popup when the view opens. Null means there is no popup.
    /// OnCloseView clears it.
    /// </summary>
    public List<DailyQuestResourceReward> mBossFloorRewards;
    /// <summary>
    /// When this is true and the window is sweeping on open, tower info is queried again before the
    /// countdown is resumed.
    /// </summary>
    public bool mysticFloorBack;
    /// <summary>
    /// Passed to FreshData on open. When it is true, the sweep countdown is not resumed in
    /// OnOpenView.
    /// </summary>
    public bool mPassFloor;
    /// <summary>
    /// Cached floor count. Zero means it has not been computed yet.
    /// </summary>
    private int mTotalFloorNum;

    protected override void OnOpenView()
    {
        ShowMenu(true, OnCloseThis);

        // Reset, gold reset, challenge-count purchase and mystic purchase all share
        // OnOperationTowerCBHandler, because each only needs a refresh or an error tip.
        ITower towerModule = GetGameModule<ITower>();
        towerModule.mOnQueryTowerRankCb += OnQueryRankCBHandler;
        towerModule.mOnResetTowerCb += OnOperationTowerCBHandler;
        towerModule.mOnFinishSweepCb += OnFinishSweepCBHandler;
        towerModule.mOnPayFinishSweepCb += OnPayFinishSweepCbHandler;
        towerModule.mOnStartChallengeNormalFloorCb += OnStartChallengeNormalFloorCbHandler;
        towerModule.mOnBuyNormalFloorChallengeCountCb += OnOperationTowerCBHandler;
        towerModule.mOnGoldTowerResetCb += OnOperationTowerCBHandler;
        towerModule.mOnBuyMysticCb += OnOperationTowerCBHandler;
        towerModule.mOnStartSweepCb += OnStartSweepCBHandler;

        TowerWindow towerWnd = GameView<TowerWindow>(); 
        EventDelegate.Set(towerWnd.btnRule.onClick, OnRuleHandler);
        EventDelegate.Set(towerWnd.btnRanking.onClick, OnRankingHandler);
        EventDelegate.Set(towerWnd.btnBoxAwards.onClick, OnBoxAwardsHandler);
        EventDelegate.Set(towerWnd.btnMysticFloor.onClick, OnMysticFloorHandler);
        EventDelegate.Set(towerWnd.btnReset.onClick, OnResetHandler);
        EventDelegate.Set(towerWnd.btnSweep.onClick, OnSweepHandler);
        EventDelegate.Set(towerWnd.btnStopSweep.onClick, OnStopSweepHandler);
        EventDelegate.Set(towerWnd.btnQuickFinished.onClick, OnQuickFinishedSweepHandler);
        EventDelegate.Set(towerWnd.btnFight.onClick, OnFightHandler);
        EventDelegate.Set(towerWnd.infoPanel.floorBoxBtn.onClick, OnFloorBoxRewardsHandler);
        EventDelegate.Set(towerWnd.infoPanel.buyChallengeNumBtn.onClick, OnBuyChallengeNumHandler);
        // The window gets these delegates so it can lock input itself and compare the quick-finish
        // gold price with the player's diamonds.
        towerWnd.LockUI = LockUI;
        towerWnd.UnLockUI = UnLockUI;
        towerWnd.GetQuickFinishedGoldCB = GetTowerSweepNeedGold;
        towerWnd.GetUserGoldCB = GetUserGold;
        towerWnd.SetFightBtnState();
        // If a mystic floor is also pending, its prompt is attached to the reward popup's close
        // handler instead of being shown at once.
        if (mBossFloorRewards != null)
        {
            List<DailyQuestResourceReward> resources = mBossFloorRewards;
            List<GameSmallHeadItemVO> itemVOList = new List<GameSmallHeadItemVO>();
            for (int i = 0; i < resources.Count; i++)
            {
                itemVOList.Add(GameSmallHeadItemVOUtil.CreatSmallHeadItemVO(resources[i], resources[i].mRewardCount));
            }
            DropRewardController dropRewardCtrl = GetController<DropRewardController>(GameViewTag.dropReward);
            dropRewardCtrl.Title = LanguageMgr.languageData.pveRewardBox_Title;
            dropRewardCtrl.TopTip = string.Format(LanguageMgr.languageData.tower_getRewards);
            dropRewardCtrl.rewardList = itemVOList;
            if (mTowerMysticFloor != null)
            {
                dropRewardCtrl.onCloseHandler = delegate() {
                    MessageBox(LanguageMgr.languageData.tower_activeMystic, LanguageMgr.languageData.tower_activeMysticDesc, OpenMysticFloor, true, null, LanguageMgr.languageData.tower_gotoLook);
                };
            }
            dropRewardCtrl.SetViewActive(true);
        }

        // Without boss rewards, the mystic prompt is shown directly. This is the other half of the
        // chaining above.
        if (mBossFloorRewards == null && mTowerMysticFloor != null)
        {
            MessageBox(LanguageMgr.languageData.tower_activeMystic, LanguageMgr.languageData.tower_activeMysticDesc, OpenMysticFloor, true, null, LanguageMgr.languageData.tower_gotoLook);
        }

        // The window state is checked only after FreshData has passed in the current data,
        // including mSweepEndTime.
        FreshData(mPassFloor);

        if (!mPassFloor && towerWnd.state == TowerWindow.State.sweep)
        {
            towerWnd.sweepTimeCountDown.onCountFinishHandler = OnSweepOneFloorFinishedCB;
            // Lines the countdown up with the server's sweep end by using the time left in the
            // current floor's slice. Example: the sweep ends 100 s from now, 100 % 31 = 7, so this
            // slice ends in 7 s, and later slices are full 31 s ones.
            int scene_unixTime = TimeUtil.GetNowUnixTicks() + (towerModule.mSweepEndTime - TimeUtil.GetNowUnixTicks()) % SweepOneFloorSecond;
            towerWnd.BeginSweep(scene_unixTime);
        }

        // The handler subscribed here removes itself when it runs, so each query gets exactly one
        // response.
        if (mysticFloorBack && towerWnd.state == TowerWindow.State.sweep)
        {
            towerModule.mOnQueryTowerInfoCb += OnQueryTowerInfoCb;
            towerModule.SendQueryTowerInfoRequest();
        }
    }

    /// <summary>
    /// Unsubscribes first, then on success refreshes and restarts the countdown with the same
    /// modulo alignment that OnOpenView uses.
    /// </summary>
    private void OnQueryTowerInfoCb(int error_code)
    {
        ITower towerModule = GetGameModule<ITower>();
        towerModule.mOnQueryTowerInfoCb -= OnQueryTowerInfoCb;
        if (error_code == 0)
        {
            FreshData(false);
            TowerWindow towerWnd = GameView<TowerWindow>(); 

            if (towerWnd.state == TowerWindow.State.sweep)
            {
                towerWnd.sweepTimeCountDown.onCountFinishHandler = OnSweepOneFloorFinishedCB;
                int scene_unixTime = TimeUtil.GetNowUnixTicks() + (towerModule.mSweepEndTime - TimeUtil.GetNowUnixTicks()) % SweepOneFloorSecond;
                towerWnd.BeginSweep(scene_unixTime);
            }
        }
        else
        {
            ProcessErrorCode(error_code, ShowMessageType.messageTip);
        }
    }

    /// <summary>
    /// Used as the confirm action of the mystic prompt. It closes the message box before opening
    /// the mystic floor view.
    /// </summary>
    private void OpenMysticFloor()
    {
        CloseMessageBox();
        this.GetController<MysticFloorController>(GameViewTag.towerMysticFloor)
            .SetViewActive(true);
    }

    /// <summary>
    /// Pushes the module's current floor, sweep end time, reset counts and price, total and best
    /// floor numbers into the window. passFloor is true only when called from OnOpenView with
    /// mPassFloor.
    /// </summary>
    private void FreshData(bool passFloor = false)
    {
        ITower towerModule = GetGameModule<ITower>();
        TowerWindow towerWnd = GameView<TowerWindow>(); 
        towerWnd.SetData(passFloor, towerModule.mCurFloor, haveCanBattleMysticFloor(),
                 towerModule.mSweepEndTime, towerModule.mRemainResetCount,
                 towerModule.GetTowerResetNeedGold(),
                 GetTotalFloorNum(), towerModule.mHistoryFloorNum);
    }

    /// <summary>
    /// Computed lazily from mTowerFloorList. If that list is empty, the cache stays 0 and the list
    /// is counted again on every call.
    /// </summary>
    private int GetTotalFloorNum()
    {
        if (mTotalFloorNum == 0)
        {
            mTotalFloorNum = GetGameModule<ITower>().mTowerFloorList.Count;
        }
        return mTotalFloorNum;
    }

    private void OnRuleHandler()
    {
        RuleController ruleCtrl = this.GetController<RuleController>(GameViewTag.rule);
        ruleCtrl.title = LanguageMgr.languageData.tower_ruleTitle;
        ruleCtrl.content = LanguageMgr.languageData.tower_ruleContentDesc;
        ruleCtrl.SetViewActive(true);
    }

    /// <summary>
    /// The reply arrives in OnQueryRankCBHandler, which opens the ranking view only on code 0.
    /// </summary>
    private void OnRankingHandler()
    {
        ITower towerModule = GetGameModule<ITower>();
        towerModule.SendGetTowerRankInfoRequest();
    }

    private void OnQueryRankCBHandler(int retCode, List<TowerFloorRank> infos)
    {
        if (retCode == 0)
        {
            TowerRankingController rankingCtrl = this.GetController<TowerRankingController>(GameViewTag.towerRanking);
            rankingCtrl.RinkingInfos = infos;
            rankingCtrl.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(retCode, ShowMessageType.messageTip);
        }
    }

    private void OnBoxAwardsHandler()
    {
        TowerBoxAwardController towerBoxAwardCtrl = this.GetController<TowerBoxAwardController>(GameViewTag.towerBoxAward);
        towerBoxAwardCtrl.SetViewActive(true);
    }

    /// <summary>
    /// When no mystic floor can be fought, this calls MysticFloorController's buy handler directly
    /// instead of showing its view.
    /// </summary>
    private void OnMysticFloorHandler()
    {
        if (haveCanBattleMysticFloor())
        {
            MysticFloorController mysticCtrl = this.GetController<MysticFloorController>(GameViewTag.towerMysticFloor);
            mysticCtrl.SetViewActive(true);
        }
        else
        {
            this.GetController<MysticFloorController>(GameViewTag.towerMysticFloor).OnBuyMysticFloorHandler();
        }
    }

    private void OnBuyChallengeNumHandler()
    {
        BuyChallengeNumConfirm();
    }

    /// <summary>
    /// Remaining purchases are the allowed count minus the bought count. For example, 3 allowed and
    /// 3 bought gives 0, which shows a tip: players at the highest VIP level get the plain limit
    /// tip, and others get the VIP variant. Otherwise a gold confirm box opens. Its title is empty
    /// from the info-panel button and is the lack-of-fights text when called from OnFightHandler.
    /// </summary>
    private void BuyChallengeNumConfirm(string title = "")
    {
        IUser userModule = GetGameModule<IUser>();
        int needGold = GetGameModule<ITower>().GetTowerNormalFloorBuyNeedGold();
        int vipLevel = userModule.mUserInfo.mVipLevel;
        int canBuyChallengeCount = GetGameModule<ITower>().mCurFloor.mCanBuyChallengeCount;
        int remainCanBuyCount = canBuyChallengeCount - GetGameModule<ITower>().mCurFloor.mHasBuyChallengeCount;

        if(remainCanBuyCount < 1)
        {
            if (userModule.GetVipMaxLevel() == vipLevel)
            {
                ShowMessageTip(LanguageMgr.languageData.tower_challengeOver);
            }
            else
            {
                ShowMessageTip(LanguageMgr.languageData.tower_challengeVipOver);
            }
            return;
        }
        string message = string.Format(LanguageMgr.languageData.tower_confirmBuyChallengeNum,
                                       ConfirmStrFormatUtil.GoldImg, needGold, vipLevel, remainCanBuyCount, canBuyChallengeCount);
        MessageBox(title, message, BuyChallengeNum);
    }

    /// <summary>
    /// Buys for the current floor's id. The reply comes through mOnBuyNormalFloorChallengeCountCb
    /// into OnOperationTowerCBHandler.
    /// </summary>
    private void BuyChallengeNum()
    {
        CloseMessageBox();
        ITower towerModule = GetGameModule<ITower>();
        towerModule.SendBuyNormalFloorChallengeCountRequest(towerModule.mCurFloor.mFloorId);
    }

    /// <summary>
    /// Lists the current floor's rewards with its floor id in the tip. TowerInfoPanel hides this
    /// button when mReward is null, and this method reads mReward.mRewards without a check. The
    /// button effect is turned off after the view is activated.
    /// </summary>
    private void OnFloorBoxRewardsHandler()
    {
        TowerFloor towerFloor = GetGameModule<ITower>().mCurFloor;
        List<DailyQuestResourceReward> resources = towerFloor.mReward.mRewards;
        List<GameSmallHeadItemVO> itemVOList = new List<GameSmallHeadItemVO>();
        for (int i = 0; i < resources.Count; i++)
        {
            itemVOList.Add(GameSmallHeadItemVOUtil.CreatSmallHeadItemVO(resources[i], resources[i].mRewardCount));
        }
        DropRewardController dropRewardCtrl = GetController<DropRewardController>(GameViewTag.dropReward);
        dropRewardCtrl.Title = LanguageMgr.languageData.pveRewardBox_Title;
        dropRewardCtrl.TopTip = string.Format(LanguageMgr.languageData.tower_passFloor, towerFloor.mFloorId);
        dropRewardCtrl.rewardList = itemVOList;
        dropRewardCtrl.SetViewActive(true);
        dropRewardCtrl.ShowBtnEffect(false);
    }

    private void OnResetHandler()
    {
        ITower towerModule = GetGameModule<ITower>();
        // Resetting on floor 1 is refused with a tip before any count is checked.
        if (towerModule.mCurFloor != null && towerModule.mCurFloor.mFloorId == 1)
        {
            ShowMessageTip(LanguageMgr.languageData.tower_firstFloorTips);
            return;
        }

        // With no free resets left, a reset costs gold and is limited by the number of purchases
        // the module allows per day.
        if (towerModule.mRemainResetCount < 1)
        {
            int needGold = GetGameModule<ITower>().GetTowerResetNeedGold();
            string b = string.Format(LanguageMgr.languageData.tower_resetNum, ConfirmStrFormatUtil.GoldImg, needGold);
            int vipLevel = GetGameModule<IUser>().mUserInfo.mVipLevel;
            int canBuyResetCount = GetGameModule<ITower>().GetTowerResetOneDayCanBuyCount();
            int remainCanBuyCount = canBuyResetCount - GetGameModule<ITower>().mTowerHasBuyResetCount;

            if (remainCanBuyCount < 1)
            {
                if (GetGameModule<IUser>().GetVipMaxLevel() == vipLevel)
                {
                    ShowMessageTip(LanguageMgr.languageData.tower_resetNumOver);
                }
                else
                {
                    ShowMessageTip(LanguageMgr.languageData.tower_resetNumVipOver);
                }
                return;
            }
            // The middle argument is shown as "remaining/total", for example "1/3".
            string message = string.Format(LanguageMgr.languageData.tower_payResetNum, vipLevel, ConfirmStrFormatUtil.GetNormalCount(remainCanBuyCount + "/" + canBuyResetCount),ConfirmStrFormatUtil.GetNormalCount("2"));
            MessageBox(b, message, CoinBuyResetNumReq);
        }
        else
        {
            string message = string.Format(LanguageMgr.languageData.tower_freeResetNum, ConfirmStrFormatUtil.GetNormalCount(towerModule.mRemainResetCount.ToString()), ConfirmStrFormatUtil.GetNormalCount("2"));
            MessageBox(LanguageMgr.languageData.tower_confirmReset, message, FreeBuyResetNumReq);
        }
    }

    /// <summary>
    /// Paid reset. The reply comes through mOnGoldTowerResetCb into OnOperationTowerCBHandler.
    /// </summary>
    private void CoinBuyResetNumReq()
    {
        CloseMessageBox();
        GetGameModule<ITower>().SendGoldTowerResetRequest();
    }

    /// <summary>
    /// Free reset. The reply comes through mOnResetTowerCb into OnOperationTowerCBHandler.
    /// </summary>
    private void FreeBuyResetNumReq()
    {
        CloseMessageBox();
        GetGameModule<ITower>().SendResetTowerRequest();
    }

    /// <summary>
    /// Sweeping needs a current floor no higher than the best floor reached. For example, current
    /// 12 with best 10 gives the reset tip. It also needs at least one challenge left on the
    /// current floor. The picker's range then runs from the current floor up to the best floor, and
    /// the chosen floor is sent.
    /// </summary>
    private void OnSweepHandler()
    {
        ITower towerModule = GetGameModule<ITower>();
        if (towerModule.mCurFloor == null || towerModule.mCurFloor.mFloorId > towerModule.mHistoryFloorNum)
        {
            ShowMessageTip(LanguageMgr.languageData.tower_sweepResetTips);
            return;
        }

        if (towerModule.mCurFloor.mRemainChallengeCount < 1)
        {
            ShowMessageTip(LanguageMgr.languageData.tower_noChallengeNumTips);
            return;
        }

        SweepFloorController sweepFloorCtrl = this.GetController<SweepFloorController>(GameViewTag.towerSweepFloor);
        sweepFloorCtrl.maxFloorNum = towerModule.mHistoryFloorNum;
        sweepFloorCtrl.minFloorNum = towerModule.mCurFloor.mFloorId;
        sweepFloorCtrl.mOnStartSweepCB = delegate(int floorNum) {
            GetGameModule<ITower>().SendStartSweepRequest(floorNum);
        };
        sweepFloorCtrl.SetViewActive(true);
    }

    /// <summary>
    /// On success, starts a full 31-second slice from now and then refreshes the window.
    /// </summary>
    private void OnStartSweepCBHandler(int error_code)
    {
        if (error_code == 0)
        {
            TowerWindow towerWnd = GameView<TowerWindow>(); 
            towerWnd.sweepTimeCountDown.onCountFinishHandler = OnSweepOneFloorFinishedCB;
            int scene_unixTime = TimeUtil.GetNowUnixTicks() + SweepOneFloorSecond;
            towerWnd.BeginSweep(scene_unixTime);
            FreshData(false);
        }
        else
        {
            ProcessErrorCode(error_code, ShowMessageType.messageTip);
        }
    }

    /// <summary>
    /// On each slice's expiry, if MoveNextFloor advanced the floor, any open box is closed and the
    /// next slice starts. Otherwise the handler unhooks itself and asks the server to finish, and
    /// the result arrives in OnFinishSweepCBHandler.
    /// </summary>
    private void OnSweepOneFloorFinishedCB()
    {
        TowerWindow towerWnd = GameView<TowerWindow>();
        if (MoveNextFloor())
        {
            CloseMessageBox();
            int scene_unixTime = TimeUtil.GetNowUnixTicks() + SweepOneFloorSecond;
            towerWnd.BeginSweep(scene_unixTime);
            FreshData(false);
        }
        else
        {
            towerWnd.sweepTimeCountDown.onCountFinishHandler -= OnSweepOneFloorFinishedCB;
            GetGameModule<ITower>().SendFinishSweepRequest();
        }
    }

    private void OnOperationTowerCBHandler(int error_code)
    {
        ITower towerModule = GetGameModule<ITower>();

        if (error_code == 0)
        {
            FreshData(false);
        }
        else
        {
            ProcessErrorCode(error_code, ShowMessageType.messageTip);
        }
    }

    /// <summary>
    /// Stopping early sends the same finish request as a sweep that ends naturally.
    /// </summary>
    private void OnStopSweepHandler()
    {
        GetGameModule<ITower>().SendFinishSweepRequest();
    }

    /// <summary>
    /// On success, refreshes the window and shows the swept count in a one-button box.
    /// </summary>
    private void OnFinishSweepCBHandler(int error_code, int sweep_count)
    {
        ITower towerModule = GetGameModule<ITower>();
        if (error_code == 0)
        {
            FreshData(false);
            string message = string.Format(LanguageMgr.languageData.tower_sweepResultAwards, sweep_count);
            MessageBox(string.Empty, message, delegate() {
                CloseMessageBox();
            }, false, null, LanguageMgr.languageData.pveRewardBox_known);
        }
        else
        {
            ProcessErrorCode(error_code, ShowMessageType.messageTip);
        }
    }

    /// <summary>
    /// The price is the number of remaining floors times the per-floor gold, from
    /// GetTowerSweepNeedGold. Confirming closes the box before sending the paid finish.
    /// </summary>
    private void OnQuickFinishedSweepHandler()
    {
        string message = string.Format(LanguageMgr.languageData.tower_sweepQuickComplete, ConfirmStrFormatUtil.GoldImg, GetTowerSweepNeedGold());
        message = ConfirmStrFormatUtil.GetBaseFormatStr(message);
        MessageBox(string.Empty, message, delegate() {
            CloseMessageBox();
            GetGameModule<ITower>().SendPayFinishSweepRequest();
        });
    }

    /// <summary>
    /// Unlike OnFinishSweepCBHandler, this refreshes the window on failure too, and it wraps the
    /// count with GetNormalCount.
    /// </summary>
    private void OnPayFinishSweepCbHandler(int error_code, int sweep_count)
    {
        if (error_code == 0)
        {
            FreshData(false);
            string message = string.Format(LanguageMgr.languageData.tower_sweepResultAwards, ConfirmStrFormatUtil.GetNormalCount(sweep_count));
            MessageBox(string.Empty, message, delegate() {
                CloseMessageBox();
            }, false, null, LanguageMgr.languageData.pveRewardBox_known);
        }
        else
        {
            ProcessErrorCode(error_code, ShowMessageType.messageTip);
            FreshData(false);
        }
    }

    /// <summary>
    /// With no challenges left, this offers to buy more, titled with the lack-of-fights text,
    /// instead of starting the fight.
    /// </summary>
    private void OnFightHandler()
    {
        ITower towerModule = GetGameModule<ITower>();
        if(towerModule.mCurFloor.mRemainChallengeCount < 1)
        {
            BuyChallengeNumConfirm(LanguageMgr.languageData.pveSelection_fightNumLack);
            return;
        }
        towerModule.SendStartChallengeNormalFloorRequest(towerModule.mCurFloor.mFloorId);
    }

    /// <summary>
    /// On success, switches the game to the Loading state and hands it the match parameters.
    /// </summary>
    private void OnStartChallengeNormalFloorCbHandler(int errCode, MatchStateParam param)
    {
        if (errCode == 0)
        { 
            GameApp.Inst.StateMgr.SwitchState(GameStateType.Loading, param);
        }else
        {
            ProcessErrorCode(errCode, ShowMessageType.messageTip);
        }
    }

    /// <summary>
    /// Public so other code can refresh only the mystic button without a full FreshData.
    /// </summary>
    public void ResetMysticFloorState()
    {
        TowerWindow towerWnd = GameView<TowerWindow>();
        towerWnd.SetMysticFloorState(haveCanBattleMysticFloor());
    }
    /// <summary>
    /// Returns true at the first mystic floor that is not passed, whose close time is still in the
    /// future, and that has at least one challenge left. A close time equal to now gives 0 and is
    /// skipped, and an empty list returns false.
    /// </summary>
    private bool haveCanBattleMysticFloor()
    {
        ITower towerModule = GetGameModule<ITower>();
        List<TowerMysticFloor> mysticFloors = towerModule.mMysticTowerList;
        bool haveCanBattle = false;
        for (int i = 0; i < mysticFloors.Count; i++)
        {
            if (towerModule.mMysticTowerList[i].mHasPass)
            {
                continue;
            }
            if (towerModule.mMysticTowerList[i].mCloseTime - TimeUtil.GetNowUnixTicks() <= 0)
            {
                continue;
            }
            if (towerModule.mMysticTowerList[i].mRemainChallengeCount < 1)
            {
                continue;
            }
            haveCanBattle = true;
            break;
        }
        return haveCanBattle;
    }

    /// <summary>
    /// Example: current floor 5 and target 8 give 4 floors times the module's per-floor price.
    /// </summary>
    private int GetTowerSweepNeedGold()
    {
        return GetRemainFloorNum() * GetGameModule<ITower>().GetTowerSweepNeedGold();
    }

    private int GetUserGold()
    {
        return GetGameModule<IUser>().mUserInfo.mDiamond;
    }

    /// <summary>
    /// Counts the current and target floors inclusively. Max keeps the result at least 1 even when
    /// the target is below the current floor.
    /// </summary>
    private int GetRemainFloorNum()
    {
        ITower towerModule = GetGameModule<ITower>();
        TowerFloor tempFirstFloor = GetGameModule<ITower>().mCurFloor;
        TowerFloor tempLastFloor = GetGameModule<ITower>().mSweepTargetFloor;
        return Mathf.Max(0, tempLastFloor.mFloorId - tempFirstFloor.mFloorId) + 1;
    }

    /// <summary>
    /// Moves the module's shared mCurFloor forward on the client. Example: current 7 and target 8
    /// moves to 8 and returns true. The next call sees floor 9 &gt; 8 and returns false, which ends
    /// the sweep.
    /// </summary>
    private bool MoveNextFloor()
    {
        TowerFloor tempCurFloor = GetGameModule<ITower>().mCurFloor;
        TowerFloor tempNextFloor = tempCurFloor.mNextFloor;
        if (tempNextFloor == null || tempNextFloor.mFloorId > GetGameModule<ITower>().mSweepTargetFloor.mFloorId)
        {
            return false;
        }
        GetGameModule<ITower>().mCurFloor = tempNextFloor;
        return true;
    }

    /// <summary>
    /// The open-time flags are cleared first so the next open shows no stale rewards or prompts.
    /// The window is destroyed only after all its bindings are removed.
    /// </summary>
    protected override void OnCloseView()
    {
        mTowerMysticFloor = null;
        mBossFloorRewards = null;
        mPassFloor = false;
        mysticFloorBack = false;

        base.OnCloseView();

        ITower towerModule = GetGameModule<ITower>();

        towerModule.mOnQueryTowerRankCb -= OnQueryRankCBHandler;
        towerModule.mOnResetTowerCb -= OnOperationTowerCBHandler;
        towerModule.mOnFinishSweepCb -= OnFinishSweepCBHandler;
        towerModule.mOnPayFinishSweepCb -= OnPayFinishSweepCbHandler;
        towerModule.mOnStartChallengeNormalFloorCb -= OnStartChallengeNormalFloorCbHandler;
        towerModule.mOnBuyNormalFloorChallengeCountCb -= OnOperationTowerCBHandler;
        towerModule.mOnGoldTowerResetCb -= OnOperationTowerCBHandler;
        towerModule.mOnBuyMysticCb -= OnOperationTowerCBHandler;
        towerModule.mOnStartSweepCb -= OnStartSweepCBHandler;

        TowerWindow towerWnd = GameView<TowerWindow>(); 
        EventDelegate.Remove(towerWnd.btnRule.onClick, OnRuleHandler);
        EventDelegate.Remove(towerWnd.btnRanking.onClick, OnRankingHandler);
        EventDelegate.Remove(towerWnd.btnBoxAwards.onClick, OnBoxAwardsHandler);
        EventDelegate.Remove(towerWnd.btnMysticFloor.onClick, OnMysticFloorHandler);
        EventDelegate.Remove(towerWnd.btnReset.onClick, OnResetHandler);
        EventDelegate.Remove(towerWnd.btnSweep.onClick, OnSweepHandler);
        EventDelegate.Remove(towerWnd.btnStopSweep.onClick, OnStopSweepHandler);
        EventDelegate.Remove(towerWnd.btnQuickFinished.onClick, OnQuickFinishedSweepHandler);
        EventDelegate.Remove(towerWnd.btnFight.onClick, OnFightHandler);
        EventDelegate.Remove(towerWnd.infoPanel.floorBoxBtn.onClick, OnFloorBoxRewardsHandler);
        EventDelegate.Remove(towerWnd.infoPanel.buyChallengeNumBtn.onClick, OnBuyChallengeNumHandler);
        towerWnd.LockUI -= LockUI;
        towerWnd.UnLockUI -= UnLockUI;
        towerWnd.sweepTimeCountDown.onCountFinishHandler -= OnSweepOneFloorFinishedCB;
        towerWnd.GetQuickFinishedGoldCB -= GetTowerSweepNeedGold;
        towerWnd.GetUserGoldCB -= GetUserGold;
        towerWnd.Destroy();
    }

    /// <summary>
    /// Close action given to ShowMenu. It hides this view and shows the lobby main view.
    /// </summary>
    private void OnCloseThis()
    {
        SetViewActive(false);
        this.GetController<LobbyMainController>(GameViewTag.lobbyMain).SetViewActive(true);
    }

}
