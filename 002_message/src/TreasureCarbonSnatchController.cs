/*
 * Drives the snatch screen for one treasure piece. Its setters take the formula, the piece and the
 * target list, and OnOpenView draws them in TreasureCarbonSnatchWindow. Row clicks become single
 * or multi snatch requests on the ISnatchTreasure module. Server replies come back through module
 * callbacks that are set in OnOpenView and removed in OnCloseView: a single snatch moves the game
 * into the Loading state, and a multi snatch opens the continuous result view. Endurance changes,
 * a refresh reply and error 2212 all redraw the window with the same SetData call, using half the
 * current endurance as the fight count.
 */
using Spark;
using System.Collections.Generic;
using UnityExtension;

public class TreasureCarbonSnatchController : GameUIController
{
    TreasureFormula mFormula;
    TreasureItem mPiece;
    List<SnatchTreasureTarget> mTargets;
    int mOpCount;
    SnatchTreasureTarget mTarget;

    /// <summary>
    /// Formula, Piece and Targets must all be set before the view opens, because OnOpenView sorts
    /// mTargets and passes mPiece to the window, and the snatch requests read both mFormula and
    /// mPiece.
    /// </summary>
    public TreasureFormula Formula
    {
        set {
            mFormula = value;
        }
    }

    public TreasureItem Piece
    {
        set {
            mPiece = value;
        }
    }

    public List<SnatchTreasureTarget> Targets
    {
        set {
            mTargets = value;
        }
    }

    protected override void OnCloseView()
    {
        base.OnCloseView();
        CoverMask(false);

        var userModule = this.GetGameModule<IUser>();
        // Removes each handler that OnOpenView attached, so a closed view no longer reacts to
        // endurance changes or snatch replies.
        userModule.mOnEnduranceChangeUICb -= mOnEnduranceChangeUICb;

        var module = this.GetGameModule<ISnatchTreasure>();
        module.mOnStartSnatchTreasureChallengeCB -= OnStartSnatchTreasureChallengeHandler;
        module.mOnMultiSnatchTreasureCB -= OnMultiSnatchTreasureHandler;


        var wnd = this.GameView<TreasureCarbonSnatchWindow>();
        EventDelegate.Remove(wnd.mRefreshBtn.onClick, OnClickRefuseBattleBtn);
        // Removes this controller's snatch handlers from every row the window currently holds.
        wnd.Dispose(OnClickSnatchBtnHandler,OnClickSnatch10BtnHandler);
        wnd.mTimeCountLabel.onTimeUpdateHandler -= UpdateMessageContent;
        wnd.mTimeCountLabel.onCountFinishHandler -= ResetMessageContene;
        
    }

    protected override void OnOpenView()
    {
        ShowMenu(true, CloseThis);

        var module = this.GetGameModule<ISnatchTreasure>();
        // Plain assignment replaces any handler already on these module callbacks, so snatch
        // replies come to this controller while the view is open.
        module.mOnStartSnatchTreasureChallengeCB = OnStartSnatchTreasureChallengeHandler;
        module.mOnMultiSnatchTreasureCB = OnMultiSnatchTreasureHandler;

        var userModule = GetGameModule<IUser>();
        userModule.mOnEnduranceChangeUICb += mOnEnduranceChangeUICb;


        var wnd = this.GameView<TreasureCarbonSnatchWindow>();
        EventDelegate.Add(wnd.mRefreshBtn.onClick, OnClickRefuseBattleBtn);
        // The comparer returns the same sign as x.mType.CompareTo(y.mType), so the targets end up
        // in ascending mType order.
        mTargets.Sort((x, y) =>
        {
            return -y.mType.CompareTo(x.mType);
        }
        );
        // Integer halving: an endurance of 7 gives a fight count of 3, and each row label shows
        // anything above 9 as 10.
        var MaxEndurance= GetGameModule<IUser>().mUserInfo.mEndurance/2;
        wnd.SetData(module.mAvoidWarEndTime,mPiece, MaxEndurance, mTargets, OnClickSnatchBtnHandler, OnClickSnatch10BtnHandler);
    }

    /// <summary>
    /// Per-tick handler of the window countdown while the free-state confirm box is open. It
    /// rewrites the box text with the remaining time in a fixed colour.
    /// </summary>
    void UpdateMessageContent(string timeString, UnityEngine.Color color)
    {
        var containerConfirmBoxController=GetController<ContainerConfirmBoxController>(GameViewTag.containerConfirmBox);
        containerConfirmBoxController.UpDateContentString(string.Format(LanguageMgr.languageData.treasureCarbon_freeStateTips,"#88d52c",timeString));
    }

    /// <summary>
    /// Redraws the whole window so the fight count follows the new endurance. The cur and max
    /// arguments are not read; endurance is read back from the user module instead.
    /// </summary>
    void mOnEnduranceChangeUICb(int cur,int max)
    {
        var module = this.GetGameModule<ISnatchTreasure>();
        var wnd = this.GameView<TreasureCarbonSnatchWindow>();
        var MaxEndurance = GetGameModule<IUser>().mUserInfo.mEndurance / 2;
        wnd.SetData(module.mAvoidWarEndTime, mPiece, MaxEndurance, mTargets, OnClickSnatchBtnHandler, OnClickSnatch10BtnHandler);
    }

    /// <summary>
    /// Runs when the countdown ends while the confirm box is open, and replaces the time text with
    /// the free-over message.
    /// </summary>
    void ResetMessageContene()
    {
        var containerConfirmBoxController = GetController<ContainerConfirmBoxController>(GameViewTag.containerConfirmBox);
        containerConfirmBoxController.UpDateContentString(LanguageMgr.languageData.treasureCarbon_freeOver);
    }

    void OnStartSnatchTreasureChallengeHandler(int error_code, MatchStateParam param)
    {
        // On success the current state's parameter is used as a LobbyStateParam. It receives the
        // targets, formula, piece and this view's tag before the switch to Loading, which is
        // handed the server's param.
        if (error_code == 0)
        {
            LobbyStateParam lobbyStateParam = GameApp.Inst.StateMgr.GetCurrentState().GetParam() as LobbyStateParam;
            lobbyStateParam.mTargets = mTargets;
            lobbyStateParam.Formula = mFormula;
            lobbyStateParam.Piece = mPiece;
            lobbyStateParam.ViewTag = GameViewTag.treasureCarbonSnatch;

            GameApp.Inst.StateMgr.SwitchState(GameStateType.Loading, param);
        }
        else if(error_code==2212)
        {
            // For error 2212 the window is redrawn with fresh avoid-war time and endurance before
            // the error tip is shown. Other errors only show the tip.
            var module = this.GetGameModule<ISnatchTreasure>();
            var wnd = this.GameView<TreasureCarbonSnatchWindow>();
            var MaxEndurance = GetGameModule<IUser>().mUserInfo.mEndurance / 2;
            wnd.SetData(module.mAvoidWarEndTime, mPiece, MaxEndurance, mTargets, OnClickSnatchBtnHandler, OnClickSnatch10BtnHandler);
            ProcessErrorCode(error_code,ShowMessageType.messageTip);
        }
        else
        {
            ProcessErrorCode(error_code,ShowMessageType.messageTip);
        }
    }

    void OnMultiSnatchTreasureHandler(int error_code, List<MatchOnceAddInfo> info, List<ResourceRewardInfo> dropGets, TreasureItem getChip, LevelUpShowInfo levInfo)
    {
        if (error_code == 0)
        {
            // The result view gets the per-fight info, the drops and any chip won, with the
            // quality taken from mPiece.
            var result = GetController<ContinuousSnatchResultController>(GameViewTag.contiunuousSnatchResult);
            result.info = info;
            result.dropGets = dropGets;
            result.getChip = getChip;
            result.mQua = mPiece.mQua;
            result.SetViewActive(true,null);

            // The level-up view is queued through the lobby scene's DelayAction with a delay of 2,
            // so it opens after the result view instead of together with it.
            if (levInfo.mPreLev != levInfo.mAfterLev)
            {
                var m_LobbyScene = GameApp.Inst.CurrSceneMgr as LobbySceneManager;
                m_LobbyScene.DelayAction(2, () =>
                {
                    var levelUpController = GetController<LevelUpController>(GameViewTag.levelUp);
                    levelUpController.SetLevelInfo(levInfo);
                    levelUpController.SetViewActive(true,null);
                });
            }
        }
        else
        {
            ProcessErrorCode(error_code,ShowMessageType.messageTip);
        }

    }


    /// <summary>
    /// Refresh button: asks the server for a new target list for this formula and piece.
    /// </summary>
    void OnClickRefuseBattleBtn()
    {
        var module = this.GetGameModule<ISnatchTreasure>();
        // The reply handler removes itself on its first reply, so each refresh press handles a
        // single answer.
        module.mOnQueryTreasureChipTargetInfoCB = OnQueryTreasureChipTargetInfoHandler;

        module.SendQueryTreasureChipTargetInfoRequest(mFormula.mFormulaId, mPiece.mId);
    }

    void OnQueryTreasureChipTargetInfoHandler(int error_code, List<SnatchTreasureTarget> targets)
    {
        var module = this.GetGameModule<ISnatchTreasure>();
        module.mOnQueryTreasureChipTargetInfoCB -= OnQueryTreasureChipTargetInfoHandler;
        if (error_code == 0)
        {
            // The received list replaces mTargets as it is; it is not sorted the way OnOpenView
            // sorts the first list.
            mTargets = targets;

            var wnd = this.GameView<TreasureCarbonSnatchWindow>();

            var MaxEndurance = GetGameModule<IUser>().mUserInfo.mEndurance / 2;
            wnd.SetData(module.mAvoidWarEndTime,mPiece, MaxEndurance, mTargets, OnClickSnatchBtnHandler, OnClickSnatch10BtnHandler);
        }
        else
        {
            ProcessErrorCode(error_code,ShowMessageType.messageTip);
        }
    }

    void OnClickSnatchBtnHandler(SnatchTreasureTarget target)
    {
        DealSnatchCondition(target, 1);
    }

    void OnClickSnatch10BtnHandler(SnatchTreasureTarget target)
    {
        DealSnatchCondition(target, 10);
    }

    /// <summary>
    /// Gate for both snatch buttons. Below 2 endurance it opens the endurance purchase window
    /// instead. Otherwise it snatches at once, or asks first when the target is a user and
    /// avoid-war protection still has time left.
    /// </summary>
    void DealSnatchCondition(SnatchTreasureTarget target, int opCount)
    {
        if (GetGameModule<IUser>().mUserInfo.mEndurance >= 2)
        {
            // Remaining protection in seconds; zero or less means it has ended. For example, an
            // end time of now+300 gives 300, which the prompt shows as HH:MM:SS.
            int avoidTime = GetGameModule<ISnatchTreasure>().mAvoidWarEndTime-TimeUtil.GetNowUnixTicks();
            if (target.mType==SnatchTreasureTargetType.STTT_User && avoidTime > 0)
            {
                mOpCount = opCount;
                mTarget = target;
                var wnd = this.GameView<TreasureCarbonSnatchWindow>();
                // Assignment replaces the countdown handlers the window set, so the label now
                // updates the open confirm box; CloseMessageBox removes them again.
                wnd.mTimeCountLabel.onTimeUpdateHandler = UpdateMessageContent;
                wnd.mTimeCountLabel.onCountFinishHandler = ResetMessageContene;
                // Confirm closes the box and then snatches with the captured target and count.
                // Cancel only closes the box.
                MessageBox(LanguageMgr.languageData.treasureCarbon_freeTips, string.Format(LanguageMgr.languageData.treasureCarbon_freeStateTips2, UIUtil.SecondsToHHMMSS(avoidTime)), () =>
                    {
                        CloseMessageBox();
                        DoSnatchPicec(target, opCount);
                    }, true, CloseMessageBox);
            }
            else
            {
                DoSnatchPicec(target, opCount);
            }
        }
        else
        {
            GetController<ShopLogicController>(GameViewTag.shopLogic).OpenBuySingleItemConfirmWindow(LobbyMenuController.QueryShopInfoState.buy_AddEndurance, true);
        }
    }

    void DoSnatchPicec(SnatchTreasureTarget target, int opCount)
    {
        var module = this.GetGameModule<ISnatchTreasure>();
        // A count of 1 starts one challenge and also sends the target type. Any other count sends
        // the multi request, which takes no type.
        if (opCount == 1)
        {
            module.SendStartSnatchTreasureRequest(mFormula.mFormulaId, mPiece.mId, target.mType, target.mId);
        }
        else
        {
            module.SendMultiSnatchTreasureRequest(mFormula.mFormulaId, mPiece.mId, target.mId);
        }
    }

    /// <summary>
    /// Hides the base method so that closing the box also detaches the countdown handlers hooked in
    /// DealSnatchCondition.
    /// </summary>
    protected new void CloseMessageBox()
    {
        base.CloseMessageBox();
        var wnd = this.GameView<TreasureCarbonSnatchWindow>();
        wnd.mTimeCountLabel.onTimeUpdateHandler -= UpdateMessageContent;
        wnd.mTimeCountLabel.onCountFinishHandler -= ResetMessageContene;
    }

    /// <summary>
    /// Back action given to ShowMenu: hides this view and reopens the treasure carbon view on the
    /// same formula and piece.
    /// </summary>
    void CloseThis()
    {
        SetViewActive(false, null);

        var treasureCarbonController = GetController<TreasureCarbonController>(GameViewTag.treasureCarbon);
        treasureCarbonController.mFormula = mFormula;
        treasureCarbonController.mPiece = mPiece;
        treasureCarbonController.SetViewActive(true, null);
    }
}
