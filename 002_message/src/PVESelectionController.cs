/*
 * Drives the PVE difficulty-selection screen for one NPC, using the NPC and section assigned
 * through the two setters before the view opens. OnOpenView fills the PVESelectionWindow and
 * subscribes to four IPve reply events, and OnCloseView removes exactly those subscriptions and
 * disposes the reward items. A click on a level row arrives in OnClickSelectionItemHandler, which
 * runs local checks and then sends a single or multi fight request. The server's answers come back
 * through OnStartLevelCallBack and OnMultiFightCallBack, which open the match or result screen or
 * show a prompt. The two reset callbacks refresh the window in place.
 */
using UnityExtension;
using System.Collections.Generic;



public class PVESelectionController : GameUIController
{
    /// <summary>
    /// Multi-fight cooldown, compared with the time elapsed since pveModule.mLastFightTime in the
    /// units returned by UIUtil.GetNowUnixTicks. PVESelectionItem draws its countdown from its own
    /// cdTime field, which also defaults to 3600, so if the two differ the row's timer and this
    /// check disagree.
    /// </summary>
    private const int cdTime = 3600;

    /// <summary>
    /// Assigned through PveNpc before opening and read by almost every method here; OnOpenView
    /// dereferences it at once, so opening with it unset throws.
    /// </summary>
    PveNpc mPveNpc;//本地引用

    /// <summary>
    /// Supplies mSectionId for every request sent from this screen, and is handed back to the
    /// station controller by CloseThis.
    /// </summary>
    PveSection mPveSection;

    public PveNpc PveNpc
    {
        set { mPveNpc = value; }
    }

    public PveSection pveSection
    {
        set { mPveSection = value; }
    }

    protected override void OnOpenView()
    {
        CoverMask(true);
        ShowMenu(true, CloseThis);
        IPve pveModule = GetGameModule<IPve>();
        //注册事件
        PVESelectionWindow win = GameView<PVESelectionWindow>();
        // This must be assigned before win.SetData. FreshSelectionItems copies the window's
        // current delegate into each row, so a later assignment would leave the rows holding the
        // old value.
        win.OnSelectionItemClickHandler = OnClickSelectionItemHandler;
        //赋值信息
        win.SetData(
            mPveNpc,
            pveModule.mLastFightTime,
            GetRewardsListVO(mPveNpc.mShowDropInfos)
			, GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem
            );

        // Each open adds these handlers with +=, and OnCloseView removes them with -=. If a close
        // were skipped, a reopen would add second copies and every reply would be handled twice.
        pveModule.mOnStartChallengeCB += OnStartLevelCallBack;
        pveModule.mOnMultiFightCB += OnMultiFightCallBack;
        pveModule.mOnResetMultiChallengeTimeCB += OnResetMultiChallengeTimeHandler;
        pveModule.mOnResetNpcChanllengeCountCB += OnResetNpcChanllengeCountHandler;
    }

    void CloseThis()
    {
        // Hides this screen and reactivates the scene and station views.
        SetViewActive(false);        //抛出事件，返回地图三级界面

        GetController<PVESceneController>(GameViewTag.pveScene).SetViewActive(true);
        PVEStationController stationController = GetController<PVEStationController>(GameViewTag.pveStation);
        // Passes the section and NPC this screen was opened with back to the station controller
        // before it is activated.
        stationController.pveSection = mPveSection;
        stationController.selectNpc = mPveNpc;
        stationController.SetViewActive(true);
    }

    protected override void OnCloseView()
    {
        CoverMask(false);
        IPve pveModule = GetGameModule<IPve>();
        pveModule.mOnStartChallengeCB -= OnStartLevelCallBack;
        pveModule.mOnMultiFightCB -= OnMultiFightCallBack;
        pveModule.mOnResetMultiChallengeTimeCB -= OnResetMultiChallengeTimeHandler;
        pveModule.mOnResetNpcChanllengeCountCB -= OnResetNpcChanllengeCountHandler;

        PVESelectionWindow win = GameView<PVESelectionWindow>();
        win.OnSelectionItemClickHandler -= OnClickSelectionItemHandler;
        // Passes the same card click handler that SetData gave the reward items, so each item can
        // detach it.
        win.Dispose(GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem);
    }
    //重置连续挑战次数回调
    void OnResetMultiChallengeTimeHandler(int error_code)
    {
        // The message box is closed first, whether or not the reset succeeded.
        CloseMessageBox();
        if (error_code == 0)
        {
            IPve pveModule = GetGameModule<IPve>();
            PVESelectionWindow win = GameView<PVESelectionWindow>();
            // On success the rows are rebuilt with the module's current mLastFightTime, so each
            // row recomputes its cooldown from the updated value.
            win.FreshSelectionItems(mPveNpc, pveModule.mLastFightTime);
        }
        else
        {
            ProcessErrorCode(error_code);
        }
    }
    //重置扫荡次数请求回调
    void OnResetNpcChanllengeCountHandler(int error_code, int section_id, int npc_id)
    {
        CloseMessageBox();
        if (error_code == 0)
        {
            IPve pveModule = GetGameModule<IPve>();
            PVESelectionWindow win = GameView<PVESelectionWindow>();
            // The header's remaining-count label is refreshed before the rows, so both read the
            // NPC's current mMultiCount.
            win.FreshNpcInfo(mPveNpc);
            win.FreshSelectionItems(mPveNpc, pveModule.mLastFightTime);
        }
        else
        {
            ProcessErrorCode(error_code);
        }
    }
    //返回奖励UI显示数据
    List<GameSmallHeadItemVO> GetRewardsListVO(List<ShowDropInfo> infos)
    {
        List<GameSmallHeadItemVO> result = new List<GameSmallHeadItemVO>();
        // One view object per drop entry, in the same order. An empty list gives an empty result,
        // which the window shows as its empty-reward state.
        for (int i = 0, length = infos.Count; i < length; i++)
        {
            result.Add(GameSmallHeadItemVOUtil.CreatSmallHeadItemVO(infos[i]));
        }
        return result;
    }

    void OnStartLevelCallBack(int error_code, MatchStateParam param)
    {
        LogWrapper.LogInfo("star level error code" + error_code);
        IPve pveModule = GetGameModule<IPve>();

        // Code 0 switches the lobby into the match using param. Each listed code shows a prompt,
        // and any other code shows nothing here, unlike the default branch in
        // OnMultiFightCallBack.
        switch (error_code)
        {
            case 0:
                LobbySceneManager lobby = GameApp.Inst.CurrSceneMgr as LobbySceneManager;
                lobby.SwitchToMatch(param);
                break;
            // The confirm action sends SendResetNpcChallengeCount for the current section and NPC.
            // Its reply arrives in OnResetNpcChanllengeCountHandler, which refreshes the window.
            case 3006:
                MessageBox(
                    LanguageMgr.languageData.pveSelection_fightNumLack,
                    LanguageMgr.languageData.pveSelection_confirmPay + 10 +
                    LanguageMgr.languageData.pveSelection_moneyReset + mPveNpc.mName +
                    LanguageMgr.languageData.pveSelection_resetFightNum,
                    () => { pveModule.SendResetNpcChallengeCount(mPveSection.mSectionId, mPveNpc.mNpcId); },
                    true);
                break;
            // These cases show an untitled box whose only action closes it.
            case 3007:
                MessageBox(
                    string.Empty,
                    LanguageMgr.languageData.pveSelection_fightNumError,
                    CloseMessageBox,
                    false);
                break;
            case 3004:
                MessageBox(
                    string.Empty,
                    LanguageMgr.languageData.pveSelection_geneBagIsFullCannotFight,
                    CloseMessageBox,
                    false);
                break;

            case 3008:
                MessageBox(
                    string.Empty,
                    LanguageMgr.languageData.pveSelection_levelCauseCannotFight,
                    CloseMessageBox,
                    false);
                break;

            case 3005:
                MessageBox(
                    LanguageMgr.languageData.pveSelection_enargyLack,
                    LanguageMgr.languageData.pveSelection_confirmPay + 0 + LanguageMgr.languageData.pveSelection_buyEnargyDes,
                    CloseMessageBox,
                    true);
                break;
        }
    }

    /// <summary>
    /// Handles the reply to SendMultiPveFightRequest. It shares most prompts with
    /// OnStartLevelCallBack, adds code 3012, and routes unknown codes to ProcessErrorCode.
    /// </summary>
    void OnMultiFightCallBack(int error_code, int count, List<MultiOnceGetInfo> rewards, LevelUpShowInfo levInfo, List<ResourceRewardInfo> skyTreasureReward)
    {
        LogWrapper.LogInfo("multfight errorcode " + error_code);
        IPve pveModule = GetGameModule<IPve>();
        switch (error_code)
        {
            case 3004:
                MessageBox(
                   string.Empty,
                   LanguageMgr.languageData.pveSelection_geneBagIsFullCannotFight,
                   CloseMessageBox,
                   false);
                break;
            case 3005:
                MessageBox(
                    LanguageMgr.languageData.pveSelection_enargyLack,
                    LanguageMgr.languageData.pveSelection_confirmPay + 0 + LanguageMgr.languageData.pveSelection_buyEnargyDes,
                    CloseMessageBox,
                    true);
                break;
            case 3006:
                MessageBox(
                   LanguageMgr.languageData.pveSelection_fightNumLack,
                   LanguageMgr.languageData.pveSelection_confirmPay + 10 +
                   LanguageMgr.languageData.pveSelection_moneyReset + mPveNpc.mName +
                   LanguageMgr.languageData.pveSelection_resetFightNum,
                   () => { pveModule.SendResetNpcChallengeCount(mPveSection.mSectionId, mPveNpc.mNpcId); },
                   true
                );
                break;
            case 3007:
                MessageBox(
                   string.Empty,
                   LanguageMgr.languageData.pveSelection_fightNumError,
                   CloseMessageBox,
                   false);
                break;
            case 3008:
                MessageBox(
                   string.Empty,
                   LanguageMgr.languageData.pveSelection_levelCauseCannotFight,
                   CloseMessageBox,
                   false);
                break;
            // The confirm action sends SendResetMultiChallengeTime. Its reply reaches
            // OnResetMultiChallengeTimeHandler, which rebuilds the rows so the cooldown display
            // clears.
            case 3012:
                MessageBox(string.Empty, LanguageMgr.languageData.pveSelection_coolTime, () => { pveModule.SendResetMultiChallengeTime(); }, false);
                break;
            // On success the multi-fight result screen opens first. If mPreLev differs from
            // mAfterLev, the level-up screen is deferred through lobby.DelayAction with 2, so it
            // does not open together with the result screen.
            case 0:
                PVEMultResultController controller = GetController<PVEMultResultController>(GameViewTag.pveMultResult);
                controller.SetMultResultData(mPveNpc, rewards, levInfo, skyTreasureReward, false);
                controller.SetViewActive(true);
                if (levInfo.mPreLev != levInfo.mAfterLev)
                {
                    LobbySceneManager lobby = GameApp.Inst.CurrSceneMgr as LobbySceneManager;
                    lobby.DelayAction(2, () =>
                    {
                        LevelUpController levelup = GetController<LevelUpController>(GameViewTag.levelUp);
                        levelup.SetLevelInfo(levInfo);
                        levelup.SetViewActive(true);
                    });
                }
                break;
            default:
                ProcessErrorCode(error_code);
                break;
        }
    }

    /// <summary>
    /// Checks run in this order: general bag space, then remaining multi count. A single fight then
    /// checks energy and drop capacity. A multi fight checks cooldown, energy and drop capacity.
    /// The first failing check returns without sending anything. Energy example: count 10 and
    /// mCostEnergy 6 need 60, so with 55 energy the shop's energy purchase confirm opens instead.
    /// </summary>
    void OnClickSelectionItemHandler(PveLevel level, bool oneFight, int count)
    {
        LogWrapper.LogInfo("star level " + level + "onefight" + oneFight);
        IPve pveModule = GetGameModule<IPve>();
        IUser userModule = GetGameModule<IUser>();
        if (userModule.GetGeneralsPackageHasCount() <= 0)
        {
            GetController<BagLogicController>(GameViewTag.bagLogic).HandleBagCapactity(PackageType.PKG_GENERAL);
            return;
        }
        LogWrapper.LogInfo(userModule.mUserInfo.mEnergy + "总体力" + count * mPveNpc.mCostEnergy);
        // A zero mMultiCount blocks single fights as well as multi fights, and shows the same
        // reset prompt as error code 3006.
        if (mPveNpc.mMultiCount == 0)          //三次攻打机会都用完，引导消费
        {
            LogWrapper.LogInfo("NPC" + mPveNpc);
            MessageBox(
                   LanguageMgr.languageData.pveSelection_fightNumLack,
                   LanguageMgr.languageData.pveSelection_confirmPay + 10 +
                   LanguageMgr.languageData.pveSelection_moneyReset + mPveNpc.mName +
                   LanguageMgr.languageData.pveSelection_resetFightNum,
                   () => { pveModule.SendResetNpcChallengeCount(mPveSection.mSectionId, mPveNpc.mNpcId); },
                   true);
            return;
        }
        if (oneFight)
        {
            if (userModule.mUserInfo.mEnergy < count * mPveNpc.mCostEnergy)
            {
                GetController<ShopLogicController>(GameViewTag.shopLogic).OpenBuySingleItemConfirmWindow(LobbyMenuController.QueryShopInfoState.buy_AddEnergy, true, 0);
                return;
            }
            // When GetHasCapacity is false, no request is sent from here.
            if (GetHasCapacity())
                pveModule.SendStartPveChallengeRequest(mPveSection.mSectionId, mPveNpc.mNpcId, level.mLevelId);
            return;
        }

        // The cooldown check is skipped when mLastFightTime is 0. Example: if the last fight was
        // 1000 units ago, 3600 - 1000 = 2600 > 0 and the reset prompt appears; once 3600 or more
        // units have passed, the request can go ahead.
        if (pveModule.mLastFightTime != 0 && cdTime - (int)(UIUtil.GetNowUnixTicks() - pveModule.mLastFightTime) > 0)
        {
            // 冷却时间判断
            MessageBox(LanguageMgr.languageData.pveSelection_resetMultNum, LanguageMgr.languageData.pveSelection_resetMultNumDes, () => { pveModule.SendResetMultiChallengeTime(); }, true);
            return;
        }

        if (userModule.mUserInfo.mEnergy < count * mPveNpc.mCostEnergy)
        {
            GetController<ShopLogicController>(GameViewTag.shopLogic).OpenBuySingleItemConfirmWindow(LobbyMenuController.QueryShopInfoState.buy_AddEnergy, true, 0);
            return;
        }
        if (GetHasCapacity())
            pveModule.SendMultiPveFightRequest(mPveSection.mSectionId, mPveNpc.mNpcId, level.mLevelId, count);
    }

    /// <summary>
    /// Stops at the first drop type whose bag check fails and returns false. An empty drop list
    /// returns true.
    /// </summary>
    private bool GetHasCapacity()
    {
        BagLogicController bagController = GetController<BagLogicController>(GameViewTag.bagLogic);
        bool hasCapacity = true;
        for (int i = 0; i < mPveNpc.mShowDropInfos.Count; i++)
        {
            if (!bagController.CheckHandleBagCapactity(mPveNpc.mShowDropInfos[i].mShowDropType))
            {
                hasCapacity = false;
                break;
            }
        }
        return hasCapacity;
    }
}
