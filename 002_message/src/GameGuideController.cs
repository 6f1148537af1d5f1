using System.Collections;
using System.Collections.Generic;
using Logic;

public class GameGuideController : GameUIController {

    public int mGroupIndex = GameLocalSetting.guideStartGroup;       
    public int mStepIndex;

    private bool mIsFightGroup;    
    private bool mIsInWaitForAwake;
    private GuideNotifyEventType mNotifyEventType;

    public GameGuideController () {
    }

    
    public  int groupIndex{
        get{return mGroupIndex; }
        set{
            mGroupIndex = value;            
        }
    }
    
    public bool haveShowNewGuide {
        get;
        set;
    }
    public int mNewFunIndex;
    public int mNewFunStepIndex;

    private bool mIsLastGroup;

    private bool init = false;
    protected override void OnOpenView() {
        base.OnOpenView();
        IUser user = GetGameModule<IUser>();

        if (!GameLocalSetting.isLocalNewGuide && !init)
        {
            int index = user.mUserInfo.mGuidStep;                            
            groupIndex = index;
            init = true;           
        }


        LogWrapper.LogCritical(mStepIndex + "mgrouIndex"+mGroupIndex);
        
        GameGuideUI guidView = GameView<GameGuideUI> ();
        

        guidView.onFunctionHandler = OnFunctionHandler;

        guidView.onGetWillEnterToWaitHandler = OnWillEnterToWaitHandler;

        guidView.onDoWaitWaitHandler = OnDoWaitTimeHandler;

        GetGameModule<ICreatePlayer>().mOnSaveGuidStepCb = SaveGuideCallBackHandler;

        guidView.onCheckThisLevelFunHasOpen = OnCheckThisLevelFunHasOpen;
        
        guidView.onSkipGuideHandler = OnSkipGuideHandler;

        ListenViewActiveChangeEvent(OnViewActiveChangeEvent, true);

        if (mGroupIndex != -1) {

            guidView.onOneStepCompleteHandler = OnOneStepCompleteHandler;
        
            guidView.SetGameGuideData (mGroupIndex, mStepIndex, user.mUserInfo.mName, (user.mUserInfo.mMainGeneralsCard.mSex == GeneralsSex.GS_Male) ? true : false, GetGameModule<ICreatePlayer>().mIsFansActivityServer, forceShowGuide);
        } else {
            CheckForNewFunGuide ();
        }
    }

    protected override void OnCloseView()
    {
        base.OnCloseView();
        GetGameModule<ICreatePlayer>().mOnSaveGuidStepCb -= SaveGuideCallBackHandler;

        GameGuideUI guidUI = GameView<GameGuideUI>();
        this.ListenViewActiveChangeEvent(this.OnViewActiveChangeEvent, false);

        guidUI.onFunctionHandler -= OnFunctionHandler;
        guidUI.onDoWaitWaitHandler -= OnDoWaitTimeHandler;
        guidUI.onSkipGuideHandler -= OnSkipGuideHandler;
        guidUI.onOneStepCompleteHandler -= OnOneStepCompleteHandler;
        guidUI.onGetWillEnterToWaitHandler -= OnWillEnterToWaitHandler;
        guidUI.onOneNewFunStepCompleteHandler -= OnNewFunHasCompleteHandler;
        guidUI.onCheckThisLevelFunHasOpen -= OnCheckThisLevelFunHasOpen;
        GameApp.Inst.ModuleMgr.NetMgr.GetGuidStepFunc -= OnGetGuideIndexFunHandler;
        GameApp.Inst.ModuleMgr.NetMgr.OnGuidStepSaveFunc -= OnGuideSaveCallHandler;
        guidUI.onGetUserLevelHander -= OnGetUserLevelHandler;
        guidUI.Dispose();                
    }


    private void OnDoWaitTimeHandler(bool doWait) {
        if (doWait) {
            LockUI();
        } else {
            UnLockUI();
        }
    }

    private void OnSkipGuideHandler(UIVoidDelegate voidFunc) {
        if (mGroupIndex == -1 && mNewFunIndex == -1) {
            LogWrapper.LogError("no this station");
            return;
        }
        bool isFormalGuide = mGroupIndex != -1;

        MessageBox(string.Empty, !isFormalGuide ? LanguageMgr.languageData.gameguide_skipnewguide : LanguageMgr.languageData.gameguide_skipguide, () => {
            onFinishSkipHandler = voidFunc;
            if (mGroupIndex == -1) {
                if (mNewFunIndex != -1) {
                    this.GameView<GameGuideUI>().NoticeSkipNewFunStepComplete();
                    haveShowNewGuide = false;
                }
                CloseMessageBox();
            } else {
                GetGameModule<ICreatePlayer>().SendSaveGuidStepRequest(-1);
            }
        }, true, CloseMessageBox);
    }
    
    public void CheckForContinueGuide(GuideNotifyEventType notifyEventType) {
        LogWrapper.LogCritical(mIsInWaitForAwake + "收到消息" + notifyEventType + "active" + IsActive() + ".." + mNotifyEventType);
        if (mIsInWaitForAwake && notifyEventType == mNotifyEventType) {
            forceShowGuide = true;
            SetViewActive(true);
            mIsInWaitForAwake = false;
            forceShowGuide = false;
        }
    }

    private void CheckForNewFunGuide() {
        if (mGroupIndex != -1) {
            LogWrapper.LogCritical("角色还未完成强制新手引导");
            return;
        }
        mNewFunIndex = GameLocalSetting.newFunGuideIndex;
        LogWrapper.LogCritical(".mNewFunIndex.." + mNewFunIndex);
        if (mNewFunIndex != -1) {
            GameGuideUI guildUI = GameView<GameGuideUI>();                    
            guildUI.onOneNewFunStepCompleteHandler = OnNewFunHasCompleteHandler;

            guildUI.onGetUserLevelHander = OnGetUserLevelHandler;
            IUser user = GetGameModule<IUser>();

            haveShowNewGuide = guildUI.SetNewFunData(mNewFunIndex, mStepIndex, user.mUserInfo.mName, (user.mUserInfo.mMainGeneralsCard.mSex == GeneralsSex.GS_Male) ? true : false, GetGameModule<ICreatePlayer>().mIsFansActivityServer, forceShowGuide);
            if (!haveShowNewGuide) {
                //如果新功能引导没有生效 设置为默认状态
                CloseAllView(GameViewTag.lobbyMenu, GameViewTag.lobbyMain);
                SetViewActive(haveShowNewGuide);
            }
        } else {
            SetViewActive(false);
        }
    }

    private bool OnCheckThisLevelFunHasOpen(int funLevel) {
        switch (funLevel) {
            case 36:
                return GetGameModule<IAstrology>().IsOpen();
            case 40:
                return GetGameModule<ICatchMonsterDuplicate>().IsOpen();
            default:
                return true;
        }
    }

    private int OnGetUserLevelHandler() {
        return GetGameModule<IUser>().mUserInfo.mLevel;
    }

    UIVoidDelegate onFinishSkipHandler;

    private bool forceShowGuide = false;

    void SaveGuideCallBackHandler(int retCode) {
        if (retCode == 0) {
            if (onFinishSkipHandler != null) {
                onFinishSkipHandler();                
            }

            mGroupIndex = -1;
            mStepIndex = -1;
                        
            CloseMessageBox();
            //提前置为false 不然消息过来之前动画没有播完 会把新手引导重新激活
            SetViewActive(false);  
        } else {
            ProcessErrorCode(retCode);
        }
    }

    private void OnGetNewFunIndexChangeHandler(int index)
    {
        LogWrapper.LogCritical("将要存储" + mNewFunIndex);
        mNewFunIndex = index;
    }

    public int mNextOpenLevel = -1;
    private void OnNewFunHasCompleteHandler(int newFunIndex, int newFunStepIndex, int nextOpenLevel, bool isKeyStep = false, GameViewTag padViweTag = GameViewTag.none, bool viewTranScene = false, bool checkNextStep = false, bool isLastGroup = false, bool completeOneGroup = false, bool changeFlag = false)
    {
                
        mNewFunIndex = newFunIndex;
        mNewFunStepIndex = newFunStepIndex;
        mNextOpenLevel = nextOpenLevel;
        LogWrapper.LogInfo("记录下一集开启等级" + mNextOpenLevel);
        mPadViewTag = padViweTag;
        LogWrapper.LogInfo(mNewFunIndex + "同步存储新功能开放" + mNewFunStepIndex + "checkNextStep " + checkNextStep + "completeOneGroup" + completeOneGroup);
        haveShowNewGuide = !changeFlag;
        if (completeOneGroup)
        {
            SaveNewFunIndex(isLastGroup);
            
            SetViewActive(false);
            return;
        }
        
        if (!GameLocalSetting.isLocalNewGuide) {
            if (checkNextStep) {
                stepWaitHasDown = false;
                gameviewHasOpen = false;                             
                messageHasReceive = true;               
                mIsLastGroup = isLastGroup;
                
                if (padViweTag == GameViewTag.none) {
                    gameviewHasOpen = true;
                }
                else if (viewTranScene)
                {
                    gameviewHasOpen = false;
                }
                else {
                    GameBaseController baseController = GetController<GameBaseController>(padViweTag);
                    if (baseController != null) {
                        if (baseController.IsActive()) {
                            gameviewHasOpen = true;
                        }
                    }
                    else {
                        gameviewHasOpen = false;
                    }
                }

                if (isKeyStep) {
                    LogWrapper.LogCritical("是否是最后一步" + isLastGroup + "准备存储新功能引导步骤 " + (mNewFunIndex + 1));
                    SaveNewFunIndex(isLastGroup);
                    
                }
                HandlerWaitToConitue ();



            }
                                                     
        }
        if (mNewFunIndex == -1 && mNewFunStepIndex == -1) {

            SetViewActive(false);
        }
    }


    private void SaveNewFunIndex (bool isLastGroup) {
        if (mNewFunIndex == -1 || isLastGroup)
        {
            GameLocalSetting.newFunGuideIndex = -1;
        }
        else {
            GameLocalSetting.newFunGuideIndex = mNewFunIndex + 1;
        }
        LogWrapper.LogInfo("存储" + GameLocalSetting.newFunGuideIndex);
        GameLocalSetting.SaveSetting();
    }

    private void OnOneStepCompleteHandler(int groupIndex, int stepIndex, bool isKeyStep = false, bool isFightGroup = false, GameViewTag padViweTag = GameViewTag.none, bool viewTranScene = false, bool checkNextStep = false, bool isLastGroup = false) {
                
        mGroupIndex = groupIndex;
        mStepIndex = stepIndex;        
        mIsFightGroup = isFightGroup;
        mPadViewTag = padViweTag;        
        if (!GameLocalSetting.isLocalNewGuide) {
                        
            if (checkNextStep) {
                stepWaitHasDown = false;
                gameviewHasOpen = false;
                 
                messageHasReceive = true;
               
                mIsLastGroup = isLastGroup;
                
                if (padViweTag == GameViewTag.none) {
                    gameviewHasOpen = true;
                }
                else if (viewTranScene)
                {
                    gameviewHasOpen = false;
                }
                else {
                    GameBaseController baseController = GetController<GameBaseController>(padViweTag);
                    if (baseController != null) {
                        if (baseController.IsActive()) {
                            gameviewHasOpen = true;
                        }
                    }
                    else {
                        gameviewHasOpen = false;
                    }
                }
                                
                if (isKeyStep) {
                    
                    LogWrapper.LogCritical("是否是最后一步" + isLastGroup + "发送组id " + (mGroupIndex + 1));
                    handlerMessageReturn = true;
                    messageHasReceive = false;
                    
                    if (isLastGroup) {
                        mIsFightGroup = false;
                    }
                    LogWrapper.LogCritical(mStepIndex+"告诉netmgr需要带上新手引导步骤" + mGroupIndex);
                    GameApp.Inst.ModuleMgr.NetMgr.GetGuidStepFunc = OnGetGuideIndexFunHandler;
                    GameApp.Inst.ModuleMgr.NetMgr.OnGuidStepSaveFunc = OnGuideSaveCallHandler;                    
                }
                HandlerWaitToConitue ();
                
            }
        }
        if (mGroupIndex == -1 && mStepIndex == -1) {
            
            SetViewActive(false);
        }
    }

    bool handlerMessageReturn = true;
    private bool messageHasReceive = true;
    private bool gameviewHasOpen = true;
    
    int OnGetGuideIndexFunHandler() {	
        return mGroupIndex != -1 && !mIsLastGroup? mGroupIndex + 1 : -1;
    }
    void OnGuideSaveCallHandler () {
        LogWrapper.LogCritical(mGroupIndex+"收到引导保存成功" + mStepIndex);
        if (handlerMessageReturn) {
            messageHasReceive = true;
            HandlerWaitToConitue();            
        }
        handlerMessageReturn = true;

        ClearNetNotice();
    }

    void ClearNetNotice() {
        GameApp.Inst.ModuleMgr.NetMgr.GetGuidStepFunc -= OnGetGuideIndexFunHandler;
        GameApp.Inst.ModuleMgr.NetMgr.OnGuidStepSaveFunc -= OnGuideSaveCallHandler;
    }
    
    void OnWillEnterToWaitHandler(bool wait, GuideNotifyEventType notifyEventType) {
        mIsInWaitForAwake = wait;
        mNotifyEventType = notifyEventType;
        if (mIsInWaitForAwake) {
            SetViewActive(false);
        }
    }

    private GameViewTag mPadViewTag = GameViewTag.none;

    private bool stepWaitHasDown = true;

    void HandlerWaitToConitue() {
        LogWrapper.LogInfo("依赖界面打开" + gameviewHasOpen + "----依赖消息收到" + messageHasReceive);
        if (messageHasReceive && gameviewHasOpen && !stepWaitHasDown) {
            GameGuideUI guideUIAlert = GameView<GameGuideUI>();
            if (mGroupIndex != -1)
            {
                guideUIAlert.ContinueDoNextStep();
            }
            else if (mNewFunIndex != -1)
            {
                guideUIAlert.ContinueDoNextStep();
            }
            stepWaitHasDown = true;
        }
    }

    void OnViewActiveChangeEvent(GameViewTag viewTag, bool active) {
        if (gameviewHasOpen)
        {
            return;
        }
        if (mPadViewTag == viewTag) {
            if (active) {
                gameviewHasOpen = true;
            }
        }
        HandlerWaitToConitue ();
    }

    public void OnMatchEndHandler () {

        LogWrapper.LogInfo("是否是战斗组" + mIsFightGroup);
        
        if (mIsFightGroup) {
            LogWrapper.LogInfo("新手引导战斗胜利,发送id " + (mGroupIndex + 1));
            handlerMessageReturn = false;
            LogWrapper.LogInfo("告诉netmgr需要带上新手引导步骤");
            GameApp.Inst.ModuleMgr.NetMgr.GetGuidStepFunc = OnGetGuideIndexFunHandler;
            GameApp.Inst.ModuleMgr.NetMgr.OnGuidStepSaveFunc = OnGuideSaveCallHandler;
        }
    }
    
    void OnFunctionHandler (GuideStepHandlerFuncType type, GuideMaskToClickConfigItem config) {
        switch (type) {
        
            case GuideStepHandlerFuncType.moveStage: {
                GetController<LobbyMainController>(GameViewTag.lobbyMain).MoveStageToValue (config.moveValue, config.hideActivityIcons);
                break;
            }

            case GuideStepHandlerFuncType.movePveScene: {
                GetController<PVESceneController>(GameViewTag.pveScene).MoveStageToValue (config.moveValue);
                break;
            }

			case GuideStepHandlerFuncType.pauseBattle: {
                    ((MatchSceneManager)GameApp.Inst.CurrSceneMgr)._Logic.GuidePauseLogic(true, false);
		    		break;
		    	}
			case GuideStepHandlerFuncType.resumeBattle: {
                    ((MatchSceneManager)GameApp.Inst.CurrSceneMgr)._Logic.GuidePauseLogic(false, false);
		    		break;
		    	}
            case GuideStepHandlerFuncType.waitToNextShowMagicWeapon:
                    ((MatchSceneManager)GameApp.Inst.CurrSceneMgr)._Logic.GuidePauseLogic(false, false);
                    LogWrapper.LogInfo("开始等待回调");
                   GetController<BattlePanelController>(GameViewTag.battle).GuideHaveUsedFirstMagicSkill(() =>
                    {
                        LogWrapper.LogInfo("等到回调");
                        CheckForContinueGuide(GuideNotifyEventType.roundThreeTwiceMagic);
                    }, 2);

                break;
            case GuideStepHandlerFuncType.formationSelectAllIndex:
                    GetController<FormationController>(GameViewTag.formation).selectIndex = 0;
                break;
            case GuideStepHandlerFuncType.forceOpenBottomMenu:
                    LogWrapper.LogInfo("打开底部栏");
                    GetController<LobbyMenuController>(GameViewTag.lobbyMenu).isUnfold = true;
                break;
            case GuideStepHandlerFuncType.forceOpenRightMenu:
                    GetController<LobbyMainController>(GameViewTag.lobbyMain).rightMenuOnIsunFold = true;
                break;
            case GuideStepHandlerFuncType.returnToLobby:{
                    if (GameApp.Inst.StateMgr.GetCurrentState() is SummaryStateHandler) {
                        LobbyStateParam param = new LobbyStateParam();
                        param.ViewTag = GameViewTag.lobbyMain;
                        param.moveStagePos = config.moveValue;
                        param.hideActivityIcon = config.hideActivityIcons;
                        GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby, param);
                    } else {
                        CloseAllView(GameViewTag.lobbyMenu, GameViewTag.gameGuide);
                        LobbyMainController main = GetController<LobbyMainController>(GameViewTag.lobbyMain);
                        main.SetViewActive(true);
                        main.MoveStageToValue (config.moveValue, config.hideActivityIcons);
                    }
                    break;
                }
                case GuideStepHandlerFuncType.returnToScene:{
                       CloseAllView(GameViewTag.lobbyMenu, GameViewTag.gameGuide);
                       PVESceneController pveSceneController = GetController<PVESceneController>(GameViewTag.pveScene);
                        pveSceneController.curTargetPveSection = null;
                        pveSceneController.SetViewActive(true);
                        pveSceneController.MoveStageToValue(config.moveValue);
                        break;
                    }
                case GuideStepHandlerFuncType.goToAdvenceAvatar: {
                        CloseAllView(GameViewTag.lobbyMenu, GameViewTag.gameGuide);
                        GeneralAdvenceController controller = GetController<GeneralAdvenceController>(GameViewTag.generalAdvence);
                        IGenerals generals = GetGameModule<IGenerals>();
                        GeneralsCard mainCard = generals.GetGenerals().Find(p => p.mMainCard == true);
                        List<GeneralsCard> generalList = generals.GetGenerals();
                        generalList.Sort(new GeneralsComparer(true));
                        controller.SetShowCardList(mainCard, new ArrayList(generalList));
                        controller.SetViewActive(true);
                        break;
                    }
                case GuideStepHandlerFuncType.forceSortGeneral: {
                        if (GameApp.Inst.StateMgr.GetCurrentState() is LobbyStateHandler) {
                            var formation = GetController<FormationController>(GameViewTag.formation);
                            formation.ForceSortGeneral();
                        }
                        break;
                    }

                case GuideStepHandlerFuncType.reShowActivityIcon: {
                        var lobbyMain = GetController<LobbyMainController>(GameViewTag.lobbyMain);
                        lobbyMain.SetAcitivityIconState(false);
                        break;
                    }
            default:
                break;
        }
    }
}
