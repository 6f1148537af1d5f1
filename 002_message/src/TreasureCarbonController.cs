/*
 * Runs the treasure-fragment compose window: it lists compose formulas for the current tab, lets
 * the player pick one and its pieces, and sends compose, battle-log and piece-holder queries to
 * the ISnatchTreasure module. OnOpenView attaches the module callbacks and button handlers, picks
 * a tab from the kept formula, and builds the list. OnCloseView detaches them again. Server
 * replies come back through the attached callbacks, which open the result, report or snatch
 * controllers. Three fields survive a close and are cleared only by CloseThis: the selected
 * formula, the piece and the saved scroll position. Reopening the window after another view
 * therefore restores the selection.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 图录-碎片合成窗口控制器
/// </summary>
public class TreasureCarbonController : GameUIController
{
    /// <summary>
    /// Set to false only when the player goes off to query a piece's holders. OnCloseView then
    /// keeps the tab index for that one close and sets the flag back to true.
    /// </summary>
    private bool isFirstEnter = true;

    public bool IsFirstEnter
    {
        get { return isFirstEnter; }
        set { isFirstEnter = value; }
    }

    /// <summary>
    /// 0 selects the tab for book-type treasures; any other value selects the horse tab (see
    /// GetCurFormulaList).
    /// </summary>
    private int mSelectMenuIndex = 0;

    /// <summary>
    /// Kept after the view closes, so OnOpenView picks the tab from it and DoSelectMenuItemHandler
    /// reselects it if it is still listed.
    /// </summary>
    public TreasureFormula mFormula;
    public TreasureItem mPiece;

    /// <summary>
    /// Opaque scroll position passed to pane.SetData. It is reset to pane.defatultVec when the tab
    /// changes or the formula vanishes, and captured again in SelectFormula.
    /// </summary>
    private object scorllBarValue;

    protected override void OnCloseView()
    {
        base.OnCloseView();

        CoverMask(false, null);
        ISnatchTreasure snatch = GetGameModule<ISnatchTreasure>();
        snatch.mOnQueryLogCB -= mOnQueryLogHandler;
        snatch.mOnAvoidWarCb -= OnAvoidWarHandler;
        snatch.mOnComposeTreasureCB -= OnComposeTreasureHandler;
        TreasureCarbonWindow pane = GameView<TreasureCarbonWindow>();
        EventDelegate.Remove(pane.mRefuseBattleBtn.onClick, OnRefuseBattlePage);
        EventDelegate.Remove(pane.mReportBtn.onClick, OnOpenReportPage);
        EventDelegate.Remove(pane.mComposeBtn.onClick, OnClickComposeBtn);
        EventDelegate.Remove(pane.mComposeAllBtn.onClick, OnClickComposeAllBtn);
        EventDelegate.Remove(pane.ruleButton.onClick, RuleBtnOnClik);
        pane.menuComp.onSeletItemTriggerHandler -= OnSelectMenuItemHandler;
        pane.OnComposeSucceedCB -= ComposeSucceedHandler;

        pane.Dispose(OnClickFormulaItemHandler, OnClickPieceItemHandler, OnClickTreasureHandler);

        // A normal close resets the tab to 0. A close caused by leaving for the snatch view only
        // re-arms the flag.
        if (IsFirstEnter)
        {
            mSelectMenuIndex = 0;
        }
        else
        {
            IsFirstEnter = true;
        }
    }

    protected override void OnOpenView()
    {
        ShowMenu(true, CloseThis);
        ISnatchTreasure snatch = GetGameModule<ISnatchTreasure>();
        // These are plain assignments, so they replace any other listener on these module
        // callbacks while this window is open.
        snatch.mOnQueryLogCB = mOnQueryLogHandler;
        snatch.mOnAvoidWarCb = OnAvoidWarHandler;
        snatch.mOnComposeTreasureCB = OnComposeTreasureHandler;
        TreasureCarbonWindow pane = GameView<TreasureCarbonWindow>();
        EventDelegate.Add(pane.mRefuseBattleBtn.onClick, OnRefuseBattlePage);
        EventDelegate.Add(pane.mReportBtn.onClick, OnOpenReportPage);
        EventDelegate.Add(pane.mComposeBtn.onClick, OnClickComposeBtn);
        EventDelegate.Add(pane.mComposeAllBtn.onClick, OnClickComposeAllBtn);
        EventDelegate.Add(pane.ruleButton.onClick, RuleBtnOnClik);
        pane.menuComp.onSeletItemTriggerHandler = OnSelectMenuItemHandler;
        pane.StartTimeCountDown(snatch.mAvoidWarEndTime);
        // Cleared first so the assignment inside DoSelectMenuItemHandler always sets the menu's
        // selection fresh.
        pane.menuComp.selectIndex = -1;
        pane.OnComposeSucceedCB = ComposeSucceedHandler;
        // A kept horse formula opens on tab 1; otherwise, including when no formula is kept, the
        // view opens on tab 0.
        if (null != mFormula && mFormula.mTreasureType == TreasureType.TT_Horse)
        {
            mSelectMenuIndex = 1;
        }
        else
        {
            mSelectMenuIndex = 0;
        }
        DoSelectMenuItemHandler(mSelectMenuIndex);
    }

    private int mTcount;

    private Treasure mTrea;

    /// <summary>
    /// Called with the server's compose result. On success it stores the treasure and amount and
    /// plays the window effect; the result popup waits for the effect's OnComposeSucceedCB.
    /// </summary>
    private void OnComposeTreasureHandler(int error_code, Treasure t, int count)
    {
        if (error_code == 0)
        {
            mTrea = t;
            mTcount = count;
            // Input stays locked until ComposeSucceedHandler unlocks it, so nothing else can be
            // clicked while the effect plays.
            LockUI();
            GameView<TreasureCarbonWindow>().ShowEffect();
        }
        else if (error_code == 2211)
        {
            // For code 2211 the list is rebuilt before the error is processed, and a
            // compose-failure tip is shown as well.
            DoSelectMenuItemHandler(mSelectMenuIndex);
            ProcessErrorCode(error_code, ShowMessageType.messageTip);
            ShowMessageTip(LanguageMgr.languageData.treasureCarbon_composeFail);
        }
        else
        {
            ProcessErrorCode(error_code, ShowMessageType.messageTip);
        }
    }

    private void ComposeSucceedHandler()
    {
        // The list is rebuilt first so the piece counts reflect the compose. Then the result popup
        // opens with the stored treasure and amount.
        DoSelectMenuItemHandler(mSelectMenuIndex);
        CompoundTreasureController ctc = GetController<CompoundTreasureController>(GameViewTag.compoundTreasure);
        ctc.treasure = mTrea;
        ctc.compoundAmount = mTcount;
        ctc.SetViewActive(true);
        UpdateMenuPoint();
        UnLockUI();
    }
    /// <summary>
    /// 刷新菜单选项卡的点
    /// </summary>
    private void UpdateMenuPoint()
    {
        LobbyMenuController lmc = GetController<LobbyMenuController>(GameViewTag.lobbyMenu);
        lmc.UpdateNewPoint();
    }

    private void OnClickComposeBtn()
    {
        // Both compose buttons stop here when the treasure bag capacity check fails. Neither sends
        // a request in that case.
        if (!DealBagCapacityLogic())
        {
            return;
        }
        GetGameModule<ISnatchTreasure>().SendComposeTreasureChipRequest(mFormula.mFormulaId, 1);
    }

    private void OnClickComposeAllBtn()
    {
        if (!DealBagCapacityLogic())
        {
            return;
        }
        IUser user = GetGameModule<IUser>();
        // Compose-all needs level 70 or VIP 5: level 65 with VIP 5 passes, but level 65 with VIP 4
        // only shows the tip with 70 and 5 filled in.
        if (user.mUserInfo.mLevel < 70 && user.mUserInfo.mVipLevel < 5)
        {
            ShowMessageTip(string.Format(LanguageMgr.languageData.treasureCarbon_openLevel, 70, 5));
        }
        else
        {
            GetGameModule<ISnatchTreasure>().SendComposeTreasureChipRequest(mFormula.mFormulaId, 2);
        }
    }

    private void RuleBtnOnClik()
    {
        RuleController rc = GetController<RuleController>(GameViewTag.rule);
        rc.title = LanguageMgr.languageData.treasureCarbonRule_Title;
        rc.content = LanguageMgr.languageData.treasureCarbonbonRule_Desc;
        rc.SetViewActive(true);
    }

    /// <summary>
    /// 处理宝物背包容量相关的逻辑
    /// </summary>
    private bool DealBagCapacityLogic()
    {
        return GetController<BagLogicController>(GameViewTag.bagLogic).CheckHandleBagCapactity(PackageType.PKG_TREASURE);
    }

    private void OnRefuseBattlePage()
    {
        TreasureCarbonRefuseController crc = GetController<TreasureCarbonRefuseController>(GameViewTag.treasureCarbonRefuse);
        crc.SetViewActive(true);
    }

    private void OnOpenReportPage()
    {
        GetGameModule<ISnatchTreasure>().SendQueryLogRequest();
    }

    private void mOnQueryLogHandler(int error_code, List<SnatchTreasureLogInfo> logs)
    {
        if (error_code == 0)
        {
            //保存当前宝物及宝物碎片的数据
            LobbyStateParam param = GameApp.Inst.StateMgr.GetCurrentState().GetParam() as LobbyStateParam;
            // The current formula, piece and this view's tag are stored in the lobby state
            // parameter before the report view opens.
            param.Formula = mFormula;
            param.Piece = mPiece;
            param.ViewTag = GameViewTag.treasureCarbon;
            TreasureCarbonReportController crcr = GetController<TreasureCarbonReportController>(GameViewTag.treasureCarbonReport);
            crcr.logs = logs;
            crcr.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(error_code, ShowMessageType.messageTip);
        }
    }

    private void OnAvoidWarHandler(int error_code)
    {
        TreasureCarbonWindow pane = GameView<TreasureCarbonWindow>();
        pane.StartTimeCountDown(GetGameModule<ISnatchTreasure>().mAvoidWarEndTime);
    }

    /// <summary>
    /// Clicking the tab that is already active does nothing.
    /// </summary>
    private void OnSelectMenuItemHandler(int curMenuIndex)
    {
        if (mSelectMenuIndex != curMenuIndex)
        {
            DoSelectMenuItemHandler(curMenuIndex);
        }
    }

    private void DoSelectMenuItemHandler(int curMenuIndex)
    {
        TreasureCarbonWindow pane = GameView<TreasureCarbonWindow>();
        // Switching tabs resets the scroll to the default position. Reselecting the same tab keeps
        // the saved position.
        if (curMenuIndex != mSelectMenuIndex)
        {
            scorllBarValue = pane.defatultVec;
        }
        mSelectMenuIndex = curMenuIndex;
        pane.menuComp.selectIndex = mSelectMenuIndex;

        List<TreasureFormula> list = GetCurFormulaList();
        // Sort order: higher quality first, then formulas whose chips are complete, then a higher
        // collected ratio. Ties fall back to ascending template id. Example with equal quality and
        // neither complete: 3 of 4 chips (0.75) comes before 2 of 4 (0.5).
        list.Sort((x, y) =>
        {
            if (x.mComposeTreasure.mQua != y.mComposeTreasure.mQua)
            {
                return y.mComposeTreasure.mQua.CompareTo(x.mComposeTreasure.mQua);
            }
            else
            {
                bool bX = y.GetHaveChipCount() >= y.GetChipCount();
                bool bY = x.GetHaveChipCount() >= x.GetChipCount();

                if (bX == bY)
                {
                    if (bX)
                    {
                        return x.mComposeTreasure.mTemplateId.CompareTo(y.mComposeTreasure.mTemplateId);
                    }
                    else
                    {
                        float fx = (float)y.GetHaveChipCount() / (float)y.GetChipCount();
                        float fy = (float)x.GetHaveChipCount() / (float)x.GetChipCount();
                        if (Math.Abs(fx - fy) < 1e-05)
                        {
                            return x.mComposeTreasure.mTemplateId.CompareTo(y.mComposeTreasure.mTemplateId);
                        }
                        else
                        {
                            return fx > fy ? 1 : -1;
                        }
                    }
                }
                
                return bX ? 1 :-1;

            }
        });
        // The list shown is a fresh copy from FindAll, so this sort leaves the module's master
        // list in its original order.
        pane.SetData(list, OnClickFormulaItemHandler, scorllBarValue);

        if (list.Count > 0)
        {
            // A formula that is missing or no longer in this tab falls back to the first entry,
            // and the scroll is reset.
            if (null == mFormula || !list.Contains(mFormula))
            {
                scorllBarValue = pane.defatultVec;
                mFormula = list[0];
            }
            SelectFormula(mFormula);
        }
        else
        {
            pane.ForbiddenTreasureAndPieceItems();
        }
    }

    private void SelectFormula(TreasureFormula formula)
    {
        TreasureCarbonWindow pane = GameView<TreasureCarbonWindow>();
        pane.SetSelected(formula);
        // ShowEffect is given true when the formula cannot be composed. The scroll position is
        // taken after SetSelected so it matches the selection.
        pane.ShowEffect(!formula.CanCompose());
        scorllBarValue = pane.container.GetScrollValue();
        pane.SetTreasureAndPieceItems(formula, OnClickPieceItemHandler, OnClickTreasureHandler);
    }
    /// <summary>
    /// 获取当前菜单项的宝物和坐骑合成公式列表
    /// </summary>
    /// <returns></returns>
    private List<TreasureFormula> GetCurFormulaList()
    {
        List<TreasureFormula> list;
        ISnatchTreasure snatch = GetGameModule<ISnatchTreasure>();
        if (mSelectMenuIndex == 0)
        {
            // Tab 0 filters on the composed treasure's type, while the horse tab filters on the
            // formula's own type. Both keep only formulas whose CanShow is true.
            list = snatch.mTreasureFormulaList.FindAll(item => (
                    item.mComposeTreasure.mTreasureType == TreasureType.TT_Book && item.CanShow()
                ));
        }
        else
        {
            list = snatch.mTreasureFormulaList.FindAll(item => (
                    item.mTreasureType == TreasureType.TT_Horse && item.CanShow()
                ));
            
        }
        return list;
    }

    private void OnClickFormulaItemHandler(TreasureFormula formula)
    {
        mFormula = formula;
        SelectFormula(mFormula);
    }

    private void OnClickPieceItemHandler(TreasureItem piece)
    {
        // An owned piece (count above 0) opens its info popup. A missing piece starts a query for
        // the players who hold it.
        if (piece.mCount > 0)
        {
            //弹窗别人拥有的碎片信息窗口
            TreasurePieceInfoController tpif = GetController<TreasurePieceInfoController>(GameViewTag.treasurePieceInfo);
            tpif.Formula = mFormula;
            tpif.Piece = piece;
            tpif.SetViewActive(true);
        }
        else
        {
            //查看碎片的持有者列表
            ISnatchTreasure snatch = GetGameModule<ISnatchTreasure>();
            mPiece = piece;
            IsFirstEnter = false;

            // Attached just for this query; the handler detaches itself on the reply.
            snatch.mOnQueryTreasureChipTargetInfoCB = OnQueryTreasureChipTargetInfoHandler;
            snatch.SendQueryTreasureChipTargetInfoRequest(mFormula.mFormulaId, piece.mId);
        }
    }

    private void OnQueryTreasureChipTargetInfoHandler(int error_code, List<SnatchTreasureTarget> mTargets)
    {
        ISnatchTreasure snatch = GetGameModule<ISnatchTreasure>();
        // Detached first so a later query does not trigger this handler twice.
        snatch.mOnQueryTreasureChipTargetInfoCB -= OnQueryTreasureChipTargetInfoHandler;
        if (error_code == 0)
        {
            // On success every view closes before the snatch view opens with the formula, piece
            // and target list.
            CloseAllView();
            TreasureCarbonSnatchController tcsc = GetController<TreasureCarbonSnatchController>(GameViewTag.treasureCarbonSnatch);
            tcsc.Formula = mFormula;
            tcsc.Piece = mPiece;
            tcsc.Targets = mTargets;
            tcsc.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(error_code, ShowMessageType.messageTip);
        }
    }


    private void OnClickTreasureHandler(TreasureTemplate treasure)
    {
        TreasureInfoController controller = GetController<TreasureInfoController>(GameViewTag.treasureInfo);
        controller.SetViewData(treasure, false, null, null);
        controller.SetViewActive(true);
    }

    /// <summary>
    /// The only path that clears the kept formula and scroll state, so the next open starts on the
    /// default selection.
    /// </summary>
    private void CloseThis()
    {
        SetViewActive(false);
        IsFirstEnter = true;
        mFormula = null;
        scorllBarValue = null;
        LobbyMainController lmc = GetController<LobbyMainController>(GameViewTag.lobbyMain);
        lmc.SetViewActive(true);
    }
}
