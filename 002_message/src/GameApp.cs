using System;
using System.IO;
using System.Collections;
using Spark;
using UnityEngine;
using ArtSharedDll;
using message;

//static class for not calling unity Object.Destory
public static class GameAppData
{
    public static string persistentDataPath { get; private set; }
    static GameAppData()
    {
        persistentDataPath = Application.persistentDataPath;

        if (string.IsNullOrEmpty(persistentDataPath))
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    using (AndroidJavaObject context = jo.Call<AndroidJavaObject>("getFilesDir"))
                    {
                        persistentDataPath = context.Call<string>("getAbsolutePath");
                    }
                }
            }
            LogWrapper.LogCritical("Application.persistentDataPath is null or Empty, replace it with getFilesDir:", persistentDataPath);
        }
    }
}

public class GameApp : MonoBehaviour
{

    CheatAppMgr cheatAppMgr = new CheatAppMgr();
    public ELocaleType LocaleType = ELocaleType.zh_CN;
    public GameVersion gameVersion = new GameVersion();

    public GameApp()
	{
	}
	private static GameApp _Inst;
	public bool asBattleSimualtor = false;
    public bool useNullLanguage = false;
    public bool cacheUIAll = false;
    public bool isHaveShowNotice = false;
    public bool isNeedChooseLang = false;

    public GameStateManager StateMgr;
	public UILock UILockMgr;

    public static GameApp Inst
	{
		get{ return _Inst; }
	}

    public static bool RestoreBGMAfterStateSwitch { get; set; }

    private SceneManagerBase mCurrSceneMgr;
    public SceneManagerBase CurrSceneMgr
    {
        get
        {
            if (mCurrSceneMgr == null)
            {
                mCurrSceneMgr = FindObjectOfType<SceneManagerBase>();
                if(mCurrSceneMgr == null)
                {
                    LogWrapper.LogError("scene manager is null ");
                    return null;
                } else
                {
                    mCurrSceneMgr.RegistViewUI();
                }
            }
            return mCurrSceneMgr;
        }
        set
        {
            mCurrSceneMgr = value;
        }
    }

    public Transform globalUIRoot;

    public FPS               _fpsCounter;
    public DebugGUI          _debugGUI;
    public UIGameMaskPanel   maskPanel;
    public GameFontSetting   fontsetting;

	public SkillSystemResourcePool DefaultSkillFxMgr
    {
        get; private set;
    }
	
	public LanguageData _locale;

    private LogicMain _Logic;

	void Awake()
	{
        if (_Inst != null)
        {
            this.gameObject.SetActive(false);
            DestroyImmediate(this.gameObject);
            ArtSharedDll.GlobalSettings.LocaleType = _Inst.LocaleType;
            return;
        }
		_Inst = this;

        ResolutionSetting.Initialize();

        StartCoroutine(TrackInfo(SystemInfo.deviceUniqueIdentifier, "LoadApp", string.Empty));

        LogWrapper.Init(GameAppData.persistentDataPath, LogWrapper.LogType.LT_Phone, false, false);
		cacheUIAll = true;

#if BUILD_RELEASE 
        LogWrapper.LogLevel = LogWrapper.ELogLevel.Critical;
#elif BUILD_DEV
        LogWrapper.LogLevel = LogWrapper.ELogLevel.Info;
#elif BUILD_TEST
        LogWrapper.LogLevel = LogWrapper.ELogLevel.Debug;
#endif

        TextAsset textAsset = Resources.Load<TextAsset>("BuildRevision");
        int revison = 0;
        if(textAsset != null && !string.IsNullOrEmpty(textAsset.text) && int.TryParse(textAsset.text, out revison))
        {
            LogWrapper.LogCritical("BuildRevision:", revison);
            gameVersion.Rivision = revison;
        }
        else
        {
            LogWrapper.LogCritical("BuildRevision load fail.");
        }

		SoundManager.Inst = GetComponent<SoundManager>();

        CrittercismInit.Init(1, 5, revison);

		LanguageMgr.languageData = _locale;

        GameLocalSetting.localeType = (ELocaleType)(-1);//没有选择语言
        GameLocalSetting.ReadDebugSetting();

        isNeedChooseLang = GameLocalSetting.localeType == (ELocaleType)(-1);
        if (!isNeedChooseLang)
        {
            SetGameLanguage();
        }

        SoundManager.Inst.SoundOnBGM = GameLocalSetting.backgroundMusic;
        SoundManager.Inst.SoundOnSE = GameLocalSetting.gameMusicEffect;
        ResolutionSetting.mode = GameLocalSetting.resolutionMode;

        Application.targetFrameRate = 30;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

        DontDestroyOnLoad(gameObject);

        gameObject.AddComponent<PluginMgr>();

        PluginMgr.logoutCb = LogoutCB;

        if (PluginMgr.GetPlatformCode() == 28)
        {
            PluginMgr.loginCb += XYLoginInCB;
        }

		{
			PluginMgr.CallPluginMethod(PluginMethod.InitSDK);
		}

        DefaultSkillFxMgr = new SkillSystemResourcePool(new ClientSkillSystemResoucesLoader(), SkillSystemResourcePool.EStratigy.LessMemory);
        ResourceManagerHolder.Instance = DefaultSkillFxMgr;

        gameObject.AddComponent<PrintMemInfo>();

        Tools.Encryption.InitEncryption();

        OnInitGlobalRoot();

        globalloaderRegistHandler.RegistViewUI();
        CurrSceneMgr.loaderRegistHandler.RegistViewUI();

        StateMgr.Init();
        cheatAppMgr.InitAppData();

        CheckScreenOrientation();
    }

    public void SetGameLanguage()
    {
        PluginMgr.Call("SetLang", (int)GameLocalSetting.localeType);
        LocaleType = GameLocalSetting.localeType;
        ArtSharedDll.GlobalSettings.LocaleType = _Inst.LocaleType; // LocaleType 框架中的在此处重新赋值
        GameLocalSetting.SaveSetting();
        fontsetting.Init(LocaleType);
    }
	
	public void InitLogic(GameConfigData config)
	{
		_Logic = new LogicMain();
		_Logic.InitModules(config);

		SoundManager.Inst.SetBMGLib(config.bgmLib);
		 
		_Logic.Start();

		LocalNotificationMgr.ClearNotifications();

        gUIEventHandler = new GlobalUIEventHandler();
        gUIEventHandler.Init();

        //测试用
        if (asBattleSimualtor)
        {
            StateMgr.SwitchState(GameStateType.BattleSimulator, null);
        } else
        {
            ICreatePlayer cp = this.ModuleMgr.GetModule<ICreatePlayer>() as ICreatePlayer;
            PreDownLoadDescInfo info = cp.mPreDownLoadInfo;

            if (info.mOpenTime > TimeUtil.GetNowUnixTicks())   //开服时间在未来
            {
                if (globalControllerRegister != null)
                {
                    ContainerConfirmBoxController cBxCtr = globalControllerRegister.GetRegistController(GameViewTag.gameExit) as ContainerConfirmBoxController;
                    if (cBxCtr != null)
                    {
                        cBxCtr.ShowConfirmBox(string.Empty, info.mDesc, () =>
                        {
                            cBxCtr.SetViewActive(false);
                            GoLoginProcess();
                        }, false, null, LanguageMgr.languageData.pveRewardBox_known);
                    }
                }
                else
                {
                    LogWrapper.LogError("globalControllerRegister is null");
                }
            } else
            {
                GoLoginProcess();
            }
        }
    }

    void GoLoginProcess()
    {
        LobbyStateParam sp = new LobbyStateParam();
        if (PluginMgr.GetPlatformCode() == 23)
        {
            sp.ViewTag = GameViewTag.logInSelectServerYYB;
        }
        else
        {
            sp.ViewTag = GameViewTag.logInSelectServer;
        }

        StateMgr.SwitchState(GameStateType.Lobby, sp);
    }

    public void ChooseAvatarDebugLogin(long userId)
    {
        ICreatePlayer cp = this.ModuleMgr.GetModule<ICreatePlayer>();
        cp.mOnGetKeyCb = (int retCode, bool newPlayer, bool needActivity) =>
        {
            if (retCode == 0)
            {
                LogWrapper.LogInfo("向服务器发送请求获得key返回成功");
                if (needActivity)
                {
                    this.StateMgr.SwitchState(GameStateType.Lobby, new LobbyStateParam() { ViewTag = GameViewTag.activateAccount });
                }
                else if (newPlayer)
                {
                    PlayVideo("http://video.example/opening/video1.mp4", new System.Action(() =>
                    {
                        GameLocalSetting.newFunGuideIndex = 0;
                        GameLocalSetting.SaveSetting();
                        StateMgr.SwitchState(GameStateType.Lobby, new LobbyStateParam() { ViewTag = GameViewTag.logInCreatePlayer });
                    }));
                }
                else
                {
                    GameApp.Inst.DirectDebugLogin(userId, false);
                }
            }
            else
            {
                LogWrapper.LogError("向服务器发送请求获得key返回失败");
            }
        };

        cp.mKlsso = userId.ToString();
        ModuleMgr.GetModule<ICreatePlayer>().SendGetKeyRequest();
    }

    public void DirectDebugLogin(long userId, bool changeUserId = true)
    {
        if (changeUserId)
        {
            _Logic.SetAccountId(userId);
        }

        IUser user = this.ModuleMgr.GetModule<IUser>() as IUser;
        user.m_uicb = (message.User_UserInfo info) =>
        {
            LobbyStateParam sp = new LobbyStateParam();

            // 选择头像cutscene
            if (GameLocalSetting.haveNewGuide && user.mUserInfo.mGuidStep == 0)
            {
                ChooseAvatarCutsceneController controller = this.StateMgr.GetCurrentState().controllerRegister.GetRegistController(GameViewTag.ChooseAvatarCutscene) as ChooseAvatarCutsceneController;

                if (controller != null)
                {
                    controller.DirectToPlaying();
                }
                else
                {
                    sp.ViewTag = GameViewTag.ChooseAvatarCutscene;
                    StateMgr.SwitchState(GameStateType.Lobby, sp);
                }
            }
            else
            {
                sp.ViewTag = GameViewTag.lobbyMain;
                StateMgr.SwitchState(GameStateType.Lobby, sp);
            }
        };

        IUser users = this.ModuleMgr.GetModule<IUser>();
        LogWrapper.LogInfo("login id : " + _Logic.GetAccountId());
        users.SendLogInRequest();

        ITestModoule test = this.ModuleMgr.GetModule<ITestModoule>();
        test.test();
    }

    public void StartLoginSDK(bool isNewUser)
    {
        LogInUiCb onLoginOk = (User_UserInfo userInfo)=>{
            IUser user = ModuleMgr.GetModule<IUser>();
            UserInfo uInfo = user.mUserInfo;
            PluginMgr.UserInfo.roleId = uInfo.mId.ToString();
            PluginMgr.UserInfo.roleName = uInfo.mName;
            PluginMgr.UserInfo.roleLv = uInfo.mLevel.ToString();
            PluginMgr.UserInfo.balance = uInfo.mDiamond.ToString();
            PluginMgr.UserInfo.rolePower = user.GetPower().ToString();
            PluginMgr.UserInfo.vipLv = user.GetVipLevelInfo().mLevel.ToString();
            PluginMgr.UserInfo.isNewCreated = isNewUser;

            MyFactionInfo info = ModuleMgr.GetModule<IFaction>().mFactionInfo;
            if (info != null && info.mBaseInfo != null && info.mBaseInfo.mFactionName != null)
            {
                PluginMgr.UserInfo.guildName = info.mBaseInfo.mFactionName;
            }
            
            PluginMgr.CallPluginMethod(PluginMethod.UpdateUserInfo, PluginMgr.UserInfo.GetArgs());

            LobbyStateParam sp = new LobbyStateParam();

            if (isNewUser)
            {
                ChooseAvatarCutsceneController controller = StateMgr.GetCurrentState().controllerRegister.GetRegistController(GameViewTag.ChooseAvatarCutscene) as ChooseAvatarCutsceneController;

                if (controller != null)
                {
                    controller.DirectToPlaying();
                }
                else
                {
                    sp.ViewTag = GameViewTag.ChooseAvatarCutscene;
                    StateMgr.SwitchState(GameStateType.Lobby, sp);
                }
            }
            // 选择头像cutscene
            else if (GameLocalSetting.haveNewGuide && ModuleMgr.GetModule<IUser>().mUserInfo.mGuidStep == 0)
            {
                ChooseAvatarCutsceneController controller = this.StateMgr.GetCurrentState().controllerRegister.GetRegistController(GameViewTag.ChooseAvatarCutscene) as ChooseAvatarCutsceneController;


                if (controller != null)
                {
                    controller.DirectToPlaying();
                }
                else
                {
                    sp.ViewTag = GameViewTag.ChooseAvatarCutscene;
                    StateMgr.SwitchState(GameStateType.Lobby, sp);
                }
            }
            else
            {
                sp.ViewTag = GameViewTag.lobbyMain;
                StateMgr.SwitchState(GameStateType.Lobby, sp);
            }
        };

		if (isNewUser)
		{
            onLoginOk(null);
		}
		else
		{
	        IUser user = ModuleMgr.GetModule<IUser>();
			user.m_uicb = onLoginOk;
			LogWrapper.LogInfo("login id : " + _Logic.GetAccountId());
			user.SendLogInRequest();
		}
	}
	
	// Update is called once per frame
	void Update() 
    {
		if (_Logic != null) 
		{
			_Logic.Update();
		}
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (gCtrMgr != null && globalControllerRegister != null && gUIEventHandler != null)
            {
                gUIEventHandler.HandlerEscapeEvent();
            }
            else
            {
                LogWrapper.LogError("can't find confirmbox ui");
            }
        }
    }

    public GameModuleManager ModuleMgr
    {
        get
        {
            return _Logic.ModuleManager;
        }
    }

    public IEnumerator PlayUIBGM(BGM bgm)
    {
        string bgmPath = SoundManager.Inst.GetBGMPath(bgm);
        if (!DefaultSkillFxMgr.Contains(bgmPath))
        {
            yield return StartCoroutine(ResourceManager.LoadResource(bgmPath, (path, obj) =>
            {
                DefaultSkillFxMgr.Add(path, obj);
            }));
        }

        SoundManager.Inst.PlayBGM(bgm);
    }

    public static void PlayVideo(string fileName, System.Action cb)
    {
        Handheld.PlayFullScreenMovie(fileName, UnityEngine.Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFit);
        Inst.StartCoroutine(Inst.DelayFrameExcecute(1, cb));
    }

    public IEnumerator DelayFrameExcecute(int frame, System.Action cb)
    {
        if (frame < 0) frame = 0;

        for (int i = 0; i < frame; i++)
		{
			yield return new WaitForEndOfFrame();	
		}
		if (cb != null)
		{
			cb();
		}
	}
	
	public IEnumerator TrackInfo(string deviceId, string action, string extra)
	{
        float timeout = Time.realtimeSinceStartup + 10f;
        string md5 = Utility.ComputeMD5(string.Format("[{0}+{1}+{2}]", deviceId, action, extra));
        string url = string.Format("http://track.example/track.php?deviceId={0}&action={1}&extra={2}&verification={3}", deviceId,action,extra,md5);
        LogWrapper.LogInfo(url);
        using (WWW www = new WWW(url))
        {
            while (Time.realtimeSinceStartup < timeout)
            {
                if (www.isDone)
                {
                    break;
                }
                yield return null;
            }
        }
	}
	
	private GlobalControllerMgr gCtrMgr;
    private GlobalUIEventHandler gUIEventHandler;
    public GameObject gloabalCamera;
    public UILoaderRegistHandler globalloaderRegistHandler;

    public void InitGlobalUIController()
	{
        gCtrMgr = new GlobalControllerMgr();
        gCtrMgr.Init();
	}

    public UIControllerRegistHandler globalControllerRegister
    {
        get { return gCtrMgr.regist; }
    }

    public long GetAccountId()
    {
        return _Logic.GetAccountId();
    }
    #region cheat app
    public void CheckCheatApp()
    {
        LogWrapper.LogInfo("===================================CheckCheatApp==================================");
        if (cheatAppMgr == null || gCtrMgr == null || globalControllerRegister == null)
        {
            return;
        }
        string result = PluginMgr.Call<string>("CheckAppsStatus", new object[] { cheatAppMgr.GetAppPackages(), !cheatAppMgr.onlyCheckRunning, true});
        Debug.Log(string.Format("CheckAppsStatus: {0}", result));
        if (cheatAppMgr.CheckAppStatus(result))
        {
            ContainerConfirmBoxController cBxCtr = globalControllerRegister.GetRegistController(GameViewTag.containerConfirmBox) as ContainerConfirmBoxController;
            if (cBxCtr != null)
            {
                cBxCtr.ShowConfirmBox(string.Empty, LanguageMgr.languageData.cheatAppFoundExit, () => {
                    Application.Quit();
                }, false, null, LanguageMgr.languageData.confirmBox_confirm);
            } 
        }
    }
    #endregion

    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus == false)
        {
            CheckCheatApp();
        }
        if (_Logic == null)
            return;

		if (!pauseStatus)
		{
            LocalNotificationMgr.ClearNotifications();
		}
		else
		{
            LocalNotificationMgr.RegisteredALLNotification();
		}
    }

    void OnApplicationFocus(bool focusStatus)
    {
        if (focusStatus)
        {
            CheckScreenOrientation();
        }
    }

    void OnApplicationQuit()
    {
        if (_Logic != null)
        {
            LocalNotificationMgr.RegisteredALLNotification();
        }

        PluginMgr.logoutCb -= LogoutCB;
    }


    void OnInitGlobalRoot()
	{
        if (PluginMgr.GetPlatformCode() == 8)
        {
            cullState.styleState = UICullBorderState.State.image.ToString();
        }
        else
        {
            cullState.styleState = UICullBorderState.State.cull.ToString();
        }

		GameApp.Inst.globalUIRoot.transform.localPosition = CurrSceneMgr.viewUIRoot.localPosition;
		NGUITools.Destroy(gloabalCamera);
    }

    public UICullBorderState cullState;

    #region ReturnToLogin
    public void ReturnToLogin()
    {
        ResourceManager.UnloadUnusedAssets(false);
        StateMgr.SwitchState(GameStateType.Entry, null);
    }
    #endregion

    public void ResetFontSetting()
    {
        fontsetting.Init(LocaleType);
    }

    private void LogoutCB(int retCode, string retMsg)
    {
        LogWrapper.LogCritical("Logout返回");
        if (retCode == 0)
        {
            int platformCode = PluginMgr.GetPlatformCode();
            {
                switch (platformCode)
                {
                    case 16:
                    case 18:
                    case 23:
                    case 24:
                    case 28:
                    case 29:
                    case 34:
                        break;
                    default:
                        PluginMgr.CallPluginMethod(PluginMethod.InitSDK);
                        break;
                }
            }
            LogWrapper.LogInfo("platformCode = " + platformCode);
            
            OnLogout();
        }
        else
        {
            LogWrapper.LogInfo(retMsg);
        }
    }

    private void XYLoginInCB(int retCode, string retMsg, PluginMgr.UserLoginInfo loginInfo)
    {
        if(StateMgr == null)return;

        LoginSelectServerController loginController = StateMgr.GetCurrentState().controllerRegister.GetRegistController(GameViewTag.logInSelectServer) as LoginSelectServerController;
        if (loginController != null && loginController.IsActive())
        {
            //now is login state do nothing
        }
        else
        {
            ResourceManager.UnloadUnusedAssets(false);
            StateMgr.SwitchState(GameStateType.Entry, null);
        }
    }

    public void OnLogout()
    {
        if(StateMgr == null)return;

        if (PluginMgr.GetPlatformCode() == 23)
        {
            LoginSelectServerYYBController loginController = StateMgr.GetCurrentState().controllerRegister.GetRegistController(GameViewTag.logInSelectServerYYB) as LoginSelectServerYYBController;
            if (loginController != null && loginController.IsActive())
            {
                loginController.ResetView();
            }
            else
            {
                ResourceManager.UnloadUnusedAssets(false);
                StateMgr.SwitchState(GameStateType.Entry, null);
            }
        }
        else
        {
            LoginSelectServerController loginController = StateMgr.GetCurrentState().controllerRegister.GetRegistController(GameViewTag.logInSelectServer) as LoginSelectServerController;
            if (loginController != null && loginController.IsActive())
            {
                loginController.ResetView();
            }
            else
            {
                ResourceManager.UnloadUnusedAssets(false);
                StateMgr.SwitchState(GameStateType.Entry, null);
            }
        }
        
    }

    void CheckScreenOrientation()
    {
        int status = PluginMgr.Call<int>("GetAutorotateSetting");
        if (status == 0)
        {
            Screen.autorotateToLandscapeLeft = false;
            Screen.autorotateToLandscapeRight = false;
        }
        else
        {
            Screen.autorotateToLandscapeLeft = true;
            Screen.autorotateToLandscapeRight = true;
        }
    }

}
