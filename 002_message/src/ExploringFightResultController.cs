
/// <summary>
/// Shows the result of an exploring battle and returns to the exploring screen. RegistCallback puts
/// OnFinishPlayHandler on the module's play-end callback; that handler caches every figure of the
/// fight and opens the view, and OnOpenView passes those figures to ExploringFightResultWindow. The
/// back button queries the cave's area again, and a successful reply switches to the lobby state
/// with parameters that open the exploring screen, the report list or a rob reward. Replay hands
/// the cached values back to the module.
/// </summary>
public class ExploringFightResultController : GameUIController
{
    bool mWin;

    string mSelfName;

    int mSelfPower;

    int mQua;

    string mTargetName;

    int mTargetPower;

    int mTargerQua;

    bool mIsRob;

    bool mIsReport;

    bool mIsSelf;

    int mRobSliver;

    ExploringFightErrorType mErrorType;

    ExploringReportType mReportType;

    ExploringCave mCave;

    MatchType mMatchType;

    protected override void OnOpenView()
    {
        CoverMask(true, null);
        var resultWindow = this.GameView<ExploringFightResultWindow>();
        EventDelegate.Set(resultWindow.backBt.onClick, OnGoBackToExploringHandler);
        EventDelegate.Set(resultWindow.replayBt.onClick, OnReplayHandler);
        // Without a cave, the time limit passed is 0.
        resultWindow.SetData(mWin, mIsRob, mIsSelf, mSelfName, mSelfPower, mTargetName, mTargetPower, mQua, mTargerQua, mCave == null ? 0 : mCave.exploringConst.exploringOpenLimitTime, mReportType,mErrorType);
    }

    protected override void OnCloseView()
    {
        CoverMask(false, null);
        base.OnCloseView();

        var resultWindow = this.GameView<ExploringFightResultWindow>();
        EventDelegate.Remove(resultWindow.backBt.onClick, OnGoBackToExploringHandler);
        EventDelegate.Remove(resultWindow.replayBt.onClick, OnReplayHandler);
    }

    public void RegistCallback()
    {
        // Assignment replaces any other play-end handler.
        this.GetGameModule<IExploring>().mOnExploringPlayEnd  = OnFinishPlayHandler;
    }

    public void UnRegistCallback()
    {
        var expoirngModule = this.GetGameModule<IExploring>();
        expoirngModule.mOnExploringPlayEnd -= OnFinishPlayHandler;
    }

    void OnFinishPlayHandler(int ret_code, bool selfHost, MatchType type, bool isRob, bool win, int homeQua, string homeName, int homePower, int awayQua, string awayName, int awayPower,bool isReport,ExploringReportType eType ,ExploringCave c,int sliver =-1,ExploringFightErrorType errorType = ExploringFightErrorType.none)
    {
        // A set errorType opens the result view even when ret_code is nonzero. Only an unset
        // errorType with a nonzero code shows an error tip.
        if (ret_code == 0 || errorType != ExploringFightErrorType.none)
        {
			
            LogWrapper.LogInfo("弹出探宝结算！");
            mIsSelf = selfHost;
            mIsReport = isReport;
            mReportType = eType;
            mCave = c;
            mMatchType = type;
            mQua = homeQua;
            mTargerQua = awayQua;
            mWin = win;
            mSelfName = homeName;
            mSelfPower = homePower;
            mTargetName = awayName;
            mTargetPower = awayPower;
            mIsRob = isRob;
            // This is -1 when the caller gives no silver amount.
            mRobSliver = sliver;
            mErrorType = errorType;
            SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(ret_code, GameUIController.ShowMessageType.messageTip);
        }
    }

    void OnGoBackToExploringHandler()
    {
        var expoirngModule = this.GetGameModule<IExploring>();
        // The area index of the cave, or 0 when there is no cave.
        var index = mCave ==  null ? 0 : expoirngModule.exploringAreaList.IndexOf(expoirngModule.GetExploringAreaByCave(mCave));
        expoirngModule.SendQueryInitDataRequest(index);
        // Subscribed for a single reply: the handler removes itself first, whether the reply
        // succeeds or fails.
        expoirngModule.mOnQueryInitDataCb += OnQueryExploringInitDataHandler;
    }

    void OnQueryExploringInitDataHandler(int retCode)
    {
        var expoirngModule = this.GetGameModule<IExploring>();

        expoirngModule.mOnQueryInitDataCb -= OnQueryExploringInitDataHandler;

        if (retCode == 0)
        {
            SwitchToUI();
        }
        else
        {
            ProcessErrorCode(retCode, GameUIController.ShowMessageType.messageTip);
        }
    }

    void SwitchToUI()
    {
        LobbyStateParam param = new LobbyStateParam();
        param.ViewTag = GameViewTag.exploring;

        // Report fights return to the report list. Other fights return to the cave's area, or to
        // the first area when there is no cave.
        if (mIsReport)
        {
            param.showExploringReport = true;
        }
        else
        {
            // Only a won rob carries silver and a message. The minutes are exploringRobSubTime /
            // 60 with integer division; for example, 1800 gives 30.
            if (mIsRob&&mWin)
            {
                param.exploringRobSliver = mRobSliver;
                param.exploringRobString = mCave == null ? string.Empty :  string.Format(LanguageMgr.languageData.exploringRob_content, CardUtil.FormatColorForRichText(CardUtil.GetGeneralCardTextColor(mTargerQua)), mTargetName ,
				"<font name='Arial' >" + mCave.exploringConst.exploringRobSubTime / 60 + "</font>" + LanguageMgr.languageData.limRG_min_all);
				
            }
            param.area = mCave == null ? this.GetGameModule<IExploring>().exploringAreaList[0] : this.GetGameModule<IExploring>().GetExploringAreaByCave(mCave);
            param.showExploringReport = false;
        }
        GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby, param);
    }

    void OnReplayHandler()
    {
        // Replays using the match type, flags, cave and types cached from the last result.
        this.GetGameModule<IExploring>().PlayAgain(mMatchType, mIsReport, mIsRob, mCave, mReportType,mErrorType);
    }

    public MatchType matchType
    {
        set { mMatchType = value; }
    }

}
