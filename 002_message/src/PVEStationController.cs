/*
 * Holds the stage picker's state between the section scene, the formation screen and the fight
 * screens. The setters store what OnOpenView needs. OnOpenView wires the window's callbacks and
 * the IPve module's answers, and OnCloseView removes them. mCurNpc follows the stage the window
 * centres, and the fight, reset and result handlers act on it. A fight request must pass a chain
 * of checks in OnClickSelectionItem before it is sent. The module's callbacks then switch to the
 * match, show the multi-fight result, or turn error codes into prompts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One section's stage picker. Set pveSection, selectNpc, selectLastNpc and willShowPashView (and
/// optionally selectLevel) before opening: OnOpenView reads them. With willShowPashView the view
/// plays the unlock of the next stage, starting from the stage just passed.
/// </summary>
public class PVEStationController : GameUIController
{
    /// <summary>
    /// Cooldown of repeated fights in seconds, as PVESelectionController counts it.
    /// </summary>
    private const int cdTime = 3600;

    /// <summary>
    /// OnOpenView uses this section without a null check, so it must be set before the view opens.
    /// </summary>
    private PveSection mPveSection;
    private PveNpc mSelectNpc;
    private bool mSelectLastNpc;
    private bool mWillShowPashView;
    private PveLevel mSelectLevel;

    // The stage centred in the view.
    private PveNpc mCurNpc;

    public PveSection pveSection
    {
        set { mPveSection = value; }
    }

    public PveNpc selectNpc
    {
        set { mSelectNpc = value; }
    }

    public bool selectLastNpc
    {
        set { mSelectLastNpc = value; }
    }

    public bool willShowPashView
    {
        set { mWillShowPashView = value; }
    }

    public PveLevel selectLevel
    {
        set { mSelectLevel = value; }
    }

    protected override void OnOpenView()
    {
        ShowMenu(true, CloseThis);
        IPve pve = GetGameModule<IPve>();
        PVEStationWindow window = GameView<PVEStationWindow>();

        // EventDelegate.Set replaces any handler already on a button, so reopening the view does
        // not stack handlers. OnCloseView removes them again.
        EventDelegate.Set(window.formationBt.onClick, OnClickFormation);
        EventDelegate.Set(window.rankBt.onClick, OnClickRank);
        window.OnBoxRewardItemClickHandler = OnClickRewardBox;
        window.OnSelectionItemClickHandler = OnClickSelectionItem;
        window.onGetRewardInfoVOList = GetRewardInfoVOList;
        window.onSmallHeadItemClickHandler = GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem;
        window.onStationNpcChangeHandler = OnStationNpcChange;
        window.onGetLastFightTimeHandler = GetLastFightTime;
        window.onDoAnimationHandler = OnDoAnimation;

        // Each subscription here has a matching removal in OnCloseView; without it, a closed view
        // would keep reacting to the module's answers.
        pve.mOnStartChallengeCB += OnStartLevelCallBack;
        pve.mOnMultiFightCB += OnMultiFightCallBack;
        pve.mOnResetMultiChallengeTimeCB += OnResetHandler;
        pve.mOnResetNpcChanllengeCountCB += OnResetNpcChanllengeCountHandler;
        pve.mOnTakeStarRewardCB += OnTakeStarRewardHandler;
        pve.mOnQueryRankInfoCB += OnQueryRankInfoHandler;

        // After a won fight that opened a stage (selectLastNpc), the view moves from the stage
        // fought to the last one open; otherwise it centres the stage asked for.
        PveNpc mustSelect = mSelectLastNpc || mSelectNpc == null ? mPveSection.GetLastUnlockedNpc() : mSelectNpc;
        // lastSelect is where the unlock animation starts: the requested stage if one was given,
        // otherwise the target itself.
        PveNpc lastSelect = mSelectNpc != null ? mSelectNpc : mustSelect;
        int levelIndex = 0;
        if (mSelectLevel != null && mustSelect != null)
        {
            // IndexOf returns -1 when the level is not one of the stage's levels, and Max turns
            // that into the first level.
            levelIndex = System.Math.Max(0, mustSelect.mLevels.IndexOf(mSelectLevel));
        }
        mCurNpc = mustSelect;
        // The animation runs only when it was asked for and the start differs from the target. For
        // example, when the stage just fought is itself the last open stage, there is nowhere to
        // move, so no animation plays.
        window.SetData(pve.mPveSections, mPveSection, lastSelect, mustSelect, mWillShowPashView && lastSelect != mustSelect, levelIndex);

        // The won fight passed the section's last stage: the section's clearance shows.
        if (mWillShowPashView && mSelectLastNpc && mSelectNpc != null && mPveSection.mNpcs.IndexOf(mSelectNpc) == mPveSection.mNpcs.Count - 1 && mPveSection.HasPassed())
        {
            PVECustomsClearanceController clearance = GetController<PVECustomsClearanceController>(GameViewTag.pveCustoms);
            clearance.StationName = mPveSection.mName;
            // With no next section, the next name is left empty and is not shown.
            clearance.ShowNextName = mPveSection.NextSection != null;
            clearance.NextStationName = mPveSection.NextSection != null ? mPveSection.NextSection.mName : string.Empty;
            clearance.SetViewActive(true);
        }

        // These one-shot requests are cleared, so a later reopen (for example, back from the
        // formation screen) neither replays the unlock nor reselects the level. selectNpc and
        // selectLastNpc keep their values.
        mWillShowPashView = false;
        mSelectLevel = null;
    }

    protected override void OnCloseView()
    {
        IPve pve = GetGameModule<IPve>();
        pve.mOnStartChallengeCB -= OnStartLevelCallBack;
        pve.mOnMultiFightCB -= OnMultiFightCallBack;
        pve.mOnResetMultiChallengeTimeCB -= OnResetHandler;
        pve.mOnResetNpcChanllengeCountCB -= OnResetNpcChanllengeCountHandler;
        pve.mOnTakeStarRewardCB -= OnTakeStarRewardHandler;
        pve.mOnQueryRankInfoCB -= OnQueryRankInfoHandler;

        PVEStationWindow window = GameView<PVEStationWindow>();
        EventDelegate.Remove(window.formationBt.onClick, OnClickFormation);
        EventDelegate.Remove(window.rankBt.onClick, OnClickRank);
        window.Reset();
    }

    private void CloseThis()
    {
        SetViewActive(false);
        PVESceneController scene = GetController<PVESceneController>(GameViewTag.pveScene);
        // The scene is told which section to show before it is activated.
        scene.curTargetPveSection = mPveSection;
        scene.SetViewActive(true);
    }

    private void OnClickFormation()
    {
        SetViewActive(false);
        FormationController formation = GetController<FormationController>(GameViewTag.formation);
        formation.SetViewActive(true);
        // The reopen goes through OnOpenView, which centres mSelectNpc. Setting it to mCurNpc
        // brings the player back to the stage they left.
        formation.OnCloseHandler(delegate
        {
            selectNpc = mCurNpc;
            SetViewActive(true);
        });
    }

    private void OnClickRank()
    {
        GetGameModule<IPve>().SendQueryRankInfoRequest();
    }

    private void OnQueryRankInfoHandler(int error_code, List<PveRank> rankList, int selfRank)
    {
        if (error_code != 0)
        {
            ProcessErrorCode(error_code);
            return;
        }
        PVERankController rank = GetController<PVERankController>(GameViewTag.pveRank);
        rank.rankInfos = rankList;
        rank.selfRank = selfRank;
        rank.SetViewActive(true);
    }

    private void OnClickRewardBox(PveSectionReward reward)
    {
        PVERewardBoxController box = GetController<PVERewardBoxController>(GameViewTag.pveRewardBox);
        box.pveScection = mPveSection;
        box.pveSectionReward = reward;
        box.SetViewActive(true);
    }

    private void OnTakeStarRewardHandler(int error_code, int star)
    {
        // A star reward answered while this view is inactive does not redraw it.
        if (error_code == 0 && IsActive())
        {
            GameView<PVEStationWindow>().FreshUI(mPveSection);
        }
    }

    private void OnStationNpcChange(PveNpc npc)
    {
        // This field is kept in step with the window's centred stage, and the fight, reset and
        // result handlers read it.
        mCurNpc = npc;
    }

    private int GetLastFightTime()
    {
        return GetGameModule<IPve>().mLastFightTime;
    }

    /// <summary>
    /// The UI stays locked from the start of a window animation to its end, so clicks cannot arrive
    /// while the view is moving.
    /// </summary>
    private void OnDoAnimation(bool doAni)
    {
        if (doAni)
        {
            LockUI();
        }
        else
        {
            UnLockUI();
        }
    }

    /// <summary>
    /// The drops of the stage go out through dropInfos; the generals it may drop are the return.
    /// </summary>
    private List<GameSmallHeadItemVO> GetRewardInfoVOList(PveNpc npc, out List<GameSmallHeadItemVO> dropInfos)
    {
        dropInfos = new List<GameSmallHeadItemVO>();
        for (int i = 0; i < npc.mShowDropInfos.Count; i++)
        {
            // Each drop info becomes one item VO, in the order of mShowDropInfos.
            dropInfos.Add(GameSmallHeadItemVOUtil.CreatSmallHeadItemVO(npc.mShowDropInfos[i]));
        }
        List<GameSmallHeadItemVO> generals = new List<GameSmallHeadItemVO>();
        CardLogicController cardLogic = GetController<CardLogicController>(GameViewTag.cardLogic);
        for (int i = 0; i < npc.mDropGenerals.Count; i++)
        {
            // Each general the stage may drop is wrapped as a one-count general reward and
            // converted through CardLogicController, so it is drawn like any other reward.
            ResourceRewardInfo info = new ResourceRewardInfo();
            info.mResourceType = ResourceType.RT_General;
            info.mTemplateId = npc.mDropGenerals[i].mTemplateId;
            info.mCount = 1;
            generals.AddRange(cardLogic.GetRewardsListVO(new List<ResourceRewardInfo> { info }));
        }
        return generals;
    }

    private void OnClickSelectionItem(PveLevel level, bool oneFight, int count)
    {
        IPve pve = GetGameModule<IPve>();
        IUser user = GetGameModule<IUser>();
        PveNpc npc = mCurNpc;
        // When no stage is centred, nothing is sent.
        if (npc == null)
        {
            return;
        }
        // The checks run in this order, and any one of them stops the request: general bag space,
        // remaining fight count, multi-fight cooldown, energy, then room in each drop's bag.
        if (user.GetGeneralsPackageHasCount() <= 0)
        {
            GetController<BagLogicController>(GameViewTag.bagLogic).HandleBagCapactity(PackageType.PKG_GENERAL);
            return;
        }
        if (npc.mMultiCount == 0)
        {
            AskResetNpcCount(npc);
            return;
        }
        // Only multi-fights wait for the cooldown, and a last fight time of 0 means no cooldown.
        // Worked case: with 1000 between now and the last fight, 3600 - 1000 = 2600 > 0, so the
        // reset offer shows. From 3600 on, the request goes through.
        if (!oneFight && pve.mLastFightTime != 0 && cdTime - (int)(UIUtil.GetNowUnixTicks() - pve.mLastFightTime) > 0)
        {
            MessageBox(LanguageMgr.languageData.pveSelection_resetMultNum, LanguageMgr.languageData.pveSelection_resetMultNumDes, () => { pve.SendResetMultiChallengeTime(); }, true);
            return;
        }
        // The energy must cover every fight in the batch. For example, count 10 at a cost of 6
        // needs 60.
        if (user.mUserInfo.mEnergy < count * npc.mCostEnergy)
        {
            GetController<ShopLogicController>(GameViewTag.shopLogic).OpenBuySingleItemConfirmWindow(LobbyMenuController.QueryShopInfoState.buy_AddEnergy, true, 0);
            return;
        }
        BagLogicController bag = GetController<BagLogicController>(GameViewTag.bagLogic);
        for (int i = 0; i < npc.mShowDropInfos.Count; i++)
        {
            // Every drop type's bag is checked, and the first one that fails ends the request.
            if (!bag.CheckHandleBagCapactity(npc.mShowDropInfos[i].mShowDropType))
            {
                return;
            }
        }
        // The module looks up the section from the stage id; it is not taken from mPveSection.
        int sectionId = pve.GetNpcSectionId(npc.mNpcId);
        // A single fight starts a match, answered in OnStartLevelCallBack. A multi-fight asks for
        // count rounds, answered in OnMultiFightCallBack with one MultiOnceGetInfo per round.
        if (oneFight)
        {
            pve.SendStartPveChallengeRequest(sectionId, npc.mNpcId, level.mLevelId);
        }
        else
        {
            pve.SendMultiPveFightRequest(sectionId, npc.mNpcId, level.mLevelId, count);
        }
    }

    private void AskResetNpcCount(PveNpc npc)
    {
        IPve pve = GetGameModule<IPve>();
        // The prompt joins the language pieces around the fixed 10 and the stage name. Confirming
        // sends the count reset for that stage.
        MessageBox(
            LanguageMgr.languageData.pveSelection_fightNumLack,
            LanguageMgr.languageData.pveSelection_confirmPay + 10 +
            LanguageMgr.languageData.pveSelection_moneyReset + npc.mName +
            LanguageMgr.languageData.pveSelection_resetFightNum,
            () => { pve.SendResetNpcChallengeCount(pve.GetNpcSectionId(npc.mNpcId), npc.mNpcId); },
            true);
    }

    private void OnStartLevelCallBack(int error_code, MatchStateParam param)
    {
        if (error_code == 0)
        {
            LobbySceneManager lobby = GameApp.Inst.CurrSceneMgr as LobbySceneManager;
            // The started match is handed to the lobby scene manager to switch to.
            lobby.SwitchToMatch(param);
        }
        else
        {
            HandleFightError(error_code);
        }
    }

    private void OnMultiFightCallBack(int error_code, int count, List<MultiOnceGetInfo> rewards, LevelUpShowInfo levInfo, List<ResourceRewardInfo> skyTreasureReward)
    {
        if (error_code != 0)
        {
            HandleFightError(error_code);
            return;
        }
        PVEMultResultController result = GetController<PVEMultResultController>(GameViewTag.pveMultResult);
        // The result screen is built for the stage centred at the time the answer arrives.
        result.SetMultResultData(mCurNpc, rewards, levInfo, skyTreasureReward, false);
        result.SetViewActive(true);
        // The level-up notice waits until the result has shown.
        if (levInfo.mPreLev != levInfo.mAfterLev)
        {
            // The two-second delay is a coroutine started on the window.
            GameView<PVEStationWindow>().StartCoroutine(ShowLevelUp(levInfo, 2f));
        }
    }

    private IEnumerator ShowLevelUp(LevelUpShowInfo levInfo, float delay)
    {
        yield return new WaitForSeconds(delay);
        LevelUpController levelup = GetController<LevelUpController>(GameViewTag.levelUp);
        levelup.SetLevelInfo(levInfo);
        levelup.SetViewActive(true);
    }

    private void HandleFightError(int error_code)
    {
        // Codes without a case fall through to the shared ProcessErrorCode. 3006 reuses the
        // fight-count reset offer for the centred stage. 3012 offers the cooldown reset, which is
        // the same request as the cooldown check in OnClickSelectionItem sends.
        switch (error_code)
        {
            case 3004:
                MessageBox(string.Empty, LanguageMgr.languageData.pveSelection_geneBagIsFullCannotFight, CloseMessageBox, false);
                break;
            case 3006:
                AskResetNpcCount(mCurNpc);
                break;
            case 3007:
                MessageBox(string.Empty, LanguageMgr.languageData.pveSelection_fightNumError, CloseMessageBox, false);
                break;
            case 3008:
                MessageBox(string.Empty, LanguageMgr.languageData.pveSelection_levelCauseCannotFight, CloseMessageBox, false);
                break;
            case 3012:
                IPve pve = GetGameModule<IPve>();
                MessageBox(string.Empty, LanguageMgr.languageData.pveSelection_coolTime, () => { pve.SendResetMultiChallengeTime(); }, false);
                break;
            default:
                ProcessErrorCode(error_code);
                break;
        }
    }

    private void OnResetHandler(int error_code)
    {
        // The confirm prompt that sent the reset is closed whatever the answer.
        CloseMessageBox();
        if (error_code == 0)
        {
            GameView<PVEStationWindow>().FreshUI(mPveSection);
        }
        else
        {
            ProcessErrorCode(error_code);
        }
    }

    private void OnResetNpcChanllengeCountHandler(int error_code, int section_id, int npc_id)
    {
        CloseMessageBox();
        if (error_code == 0)
        {
            PVEStationWindow window = GameView<PVEStationWindow>();
            // The stage panel is redrawn first, when a stage is centred, and then the section as a
            // whole.
            if (mCurNpc != null)
            {
                window.FreshNpcInfo(mCurNpc);
            }
            window.FreshUI(mPveSection);
        }
        else
        {
            ProcessErrorCode(error_code);
        }
    }
}
