/*
 * Shows the level-up popup and routes its feature buttons. SetLevelInfo must be called before
 * opening; it stores the info and reports each gained level to PluginMgr. On open the window gets
 * the info, the user's level and each feature's open level, and the buttons are bound. The arena
 * and treasure buttons check the level, subscribe a callback, send a query, and on success either
 * reopen the target view inside the lobby or switch to the lobby state carrying the target view.
 * Closing may return to the lobby main view when the guide has a new function ready.
 */
using System.Collections;

public class LevelUpController : GameUIController
{
    /// <summary>
    /// Set by SetLevelInfo; OnOpenView and LevelUpWindow.SetData read its fields, so it must be
    /// non-null before the view opens.
    /// </summary>
    LevelUpShowInfo mInfo;
    public LevelUpController()
    {
    }

    protected override void OnOpenView()
    {
        CoverMask(true, null);
        LevelUpWindow winUI = this.GameView<LevelUpWindow>();
        // The fight open level is passed as -1, which makes LevelUpWindow disable that button and
        // show its not-open label.
        winUI.SetData(mInfo, (int)GetGameModule<IUser>().mUserInfo.mLevel, GetGameModule<IArena>().GetArenaOpenLevel(), -1,
            GetGameModule<ISnatchTreasure>().GetOpenLevel());

        EventDelegate.Set(winUI.closeBtn.onClick, new EventDelegate.Callback(CloseThis));
        EventDelegate.Set(winUI.arenaBt.onClick, new EventDelegate.Callback(TransToArenaHandler));
        EventDelegate.Set(winUI.pvpfightBt.onClick, new EventDelegate.Callback(TransToPVPHandler));
        EventDelegate.Set(winUI.pvpTreaBt.onClick, new EventDelegate.Callback(TransToTreaHandler));

        // The rate prompt appears only when this level-up crosses 10 and only on that platform
        // code, e.g. 8 to 11 shows it, 10 to 11 does not.
        if (mInfo.mPreLev < 10 && mInfo.mAfterLev >= 10 && PluginMgr.GetPlatformCode() == WsdkPlatform.AndroidDemo_Normal)
        {
            PluginMgr.RateMsgbox(LanguageMgr.languageData.androidRate_Title, LanguageMgr.languageData.androidRate_Msg, LanguageMgr.languageData.androidRate_OkStr, LanguageMgr.languageData.androidRate_CancelStr, LanguageMgr.languageData.androidRate_AppUrl);
        }
        base.OnOpenView();
    }

    /// <summary>
    /// Only the close handler is removed here; the other three are rebound on the next open, where
    /// EventDelegate.Set replaces the list's contents, so they do not pile up.
    /// </summary>
    protected override void OnCloseView()
    {
        CoverMask(false, null);
        base.OnCloseView();
        LevelUpWindow winUI = this.GameView<LevelUpWindow>();
        EventDelegate.Remove(winUI.closeBtn.onClick, new EventDelegate.Callback(CloseThis));
    }

    void ShowLevelLimitTips(string moduleName, int openLevel)
    {
        MessageBox(LanguageMgr.languageData.lobby_main_lowlevel, string.Format(LanguageMgr.languageData.lobby_main_needleveltips, moduleName, openLevel),
            CloseMessageBox, false, null, LanguageMgr.languageData.pveRewardBox_known, string.Empty);
    }

    void ShowNewLevelLimitTips(string buildName, int openLevel, string info)
    {
        string tmpStr = string .Format(LanguageMgr.languageData.lobby_main_avatarleveltips, openLevel, buildName);
        // The detail text is wrapped in font and color markup, and a trailing true flag is passed
        // to MessageBox.
        MessageBox(tmpStr, string.Format("<font name='UI/Font/FZY3JW' color='#c3a591' size='25'>{0}</font>", info),
            CloseMessageBox, false, null, LanguageMgr.languageData.pveRewardBox_known, string.Empty, null, true);
    }

    void TransToArenaHandler()
    {
        int openLevel = GetGameModule<IArena>().GetArenaOpenLevel();
        if (GetGameModule<IUser>().mUserInfo.mLevel < openLevel)
        {
            ShowLevelLimitTips(LanguageMgr.languageData.arena_arenaTittleLabel, openLevel);
            return;
        }

        // The callback is subscribed just before the query and unsubscribed in
        // OnSuccessQueryArenaInfoHandler, so it handles the reply to this request.
        GetGameModule<IArena>().mOnQueryArenaMatchInfoCb += OnSuccessQueryArenaInfoHandler;
        GetGameModule<IArena>().SendQueryArenaMatchInfoRequest();
    }

    /// <summary>
    /// retCode 0 is success and anything else goes to ProcessErrorCode. Inside the lobby all views
    /// close and the arena opens; elsewhere the lobby state is entered with ViewTag set so it opens
    /// the arena.
    /// </summary>
    void OnSuccessQueryArenaInfoHandler(int retCode, System.Collections.Generic.List<ArenaUserPreShowInfo> opps)
    {
        IArena module = GetGameModule<IArena>();
        module.mOnQueryArenaMatchInfoCb -= OnSuccessQueryArenaInfoHandler;
        if (retCode == 0)
        {
            GameStateManager stateMgr = GameApp.Inst.StateMgr;
            if (stateMgr.GetCurrentState().StateType == GameStateType.Lobby)//如果已经在大厅里面，则关闭所有窗口，打开对应界面)
            {
                CloseAllView();
                GetController<ArenaController>(GameViewTag.arena).SetViewActive(true);
                return;
            }
            // 其他界面，则先切换到大厅，再打开到对应界面
            LobbyStateParam state = new LobbyStateParam();
            state.ViewTag = GameViewTag.arena;
            stateMgr.SwitchState(GameStateType.Lobby, state);
        }
        else
        {
            ProcessErrorCode(retCode);
        }
    }

    /// <summary>
    /// The PVP button only reports that the feature is not open.
    /// </summary>
    void TransToPVPHandler()
    {
        MessageBox(string.Empty, LanguageMgr.languageData.com_noOpen, CloseMessageBox, false, null, string.Empty, string.Empty);
    }

    void TransToTreaHandler()
    {
        int openLevel = GetGameModule<ISnatchTreasure>().GetOpenLevel();
        if (GetGameModule<IUser>().mUserInfo.mLevel < openLevel)
        {
            ShowLevelLimitTips(LanguageMgr.languageData.BattleTypeName_SnatchTreasure, openLevel);
            return;
        }
        GetGameModule<ISnatchTreasure>().mOnQueryTreasureFormulaInfoCB += OnQueryTreasureFormulaInfoHandler;
        GetGameModule<ISnatchTreasure>().SendQueryTreasureFormulaInfoRequest();
    }

    /// <summary>
    /// Same flow as the arena reply, targeting the treasure view.
    /// </summary>
    void OnQueryTreasureFormulaInfoHandler(int retCode)
    {
        ISnatchTreasure module = GetGameModule<ISnatchTreasure>();
        module.mOnQueryTreasureFormulaInfoCB -= OnQueryTreasureFormulaInfoHandler;//暂时用这个
        if (retCode == 0)
        {
            GameStateManager stateMgr = GameApp.Inst.StateMgr;
            if (stateMgr.GetCurrentState().StateType == GameStateType.Lobby)//如果已经在大厅里面，则关闭所有窗口，打开对应界面)
            {
                CloseAllView();
                GetController<TreasureCarbonController>(GameViewTag.treasureCarbon).SetViewActive(true);
                return;
            }
            // 其他界面，则先切换到大厅，再打开到对应界面
            LobbyStateParam state = new LobbyStateParam();
            state.ViewTag = GameViewTag.treasureCarbon;
            stateMgr.SwitchState(GameStateType.Lobby, state);
        }
        else
        {
            ProcessErrorCode(retCode);
        }
    }

    /// <summary>
    /// Hides the popup, then goes to the lobby main view only when the guide has no active group
    /// (mGroupIndex -1), has a pending function (mNewFunIndex not -1), and the user's level has
    /// reached mNextOpenLevel.
    /// </summary>
    void CloseThis()
    {        
        SetViewActive(false);
        GameGuideController guideController = GetController<GameGuideController>(GameViewTag.gameGuide);
        LogWrapper.LogInfo("open" + guideController.mNextOpenLevel);

        if (guideController.mGroupIndex== -1 && guideController.mNewFunIndex != -1 &&
            GetGameModule<IUser>().mUserInfo.mLevel >= guideController.mNextOpenLevel)
        {
            // In the summary state the switch to the lobby runs from a coroutine on GameApp, so it
            // starts one frame after this popup hides.
            if (GameApp.Inst.StateMgr.GetCurrentState() is SummaryStateHandler)//如果在战斗结算界
            {
                SetViewActive(false);
                GameApp.Inst.StartCoroutine(StartHandler(() =>
                    {
                        LobbyStateParam state = new LobbyStateParam();
                        state.ViewTag = GameViewTag.lobbyMain;
                        GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby, state);
                    }));
            }
            else
            {
                LogWrapper.LogInfo("open");
                // Closes every view except the menu, the guide and lobby main, then shows lobby
                // main.
                CloseAllView(new GameViewTag[] { GameViewTag.lobbyMenu, GameViewTag.gameGuide, GameViewTag.lobbyMain });
                LobbyMainController tmp = GetController<LobbyMainController>(GameViewTag.lobbyMain);
                tmp.SetViewActive(true);
            }
        }
    }

    /// <summary>
    /// Yielding a plain value waits one frame, then calls v if it is non-null.
    /// </summary>
    IEnumerator StartHandler(ControllerVoidDelegate v)
    {
        yield return 1;
        if (v != null)
        {
            v();
        }
    }

    /// <summary>
    /// Reports every level from pre+1 to after inclusive, e.g. 5 to 8 calls Levelup(6), (7) and
    /// (8). Nothing is reported for null info, equal levels, or an after level below pre.
    /// </summary>
    public void SetLevelInfo(LevelUpShowInfo info)
    {
        mInfo = info;
        if (info != null)
        {
            if (info.mAfterLev != info.mPreLev)
            {
                LogWrapper.LogCritical("/////////////////////////////////////level up " + info.mPreLev + " to " + info.mAfterLev);
                for (int i = info.mPreLev + 1; i <= info.mAfterLev; i++)
                {
                    PluginMgr.Levelup(i);
                    LogWrapper.LogCritical("lv:" + i);
                }
            }
        }
    }
}
