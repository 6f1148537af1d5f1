/*
 * Drives a platform login screen through a plugin. A wx or qq button starts an SDK login. The
 * login callback fills the player module and asks for the server list, and the list callback picks
 * a default server. The start button sends the server id, and that callback requests a key from
 * the game server. OnOpenView wires the plugin, module and button callbacks and OnCloseView
 * unwires them. mLoginInfo and selectedServer carry state between these steps, and StartGame will
 * not go on until both are set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LoginSelectServerYYBController : GameUIController
{
    /// <summary>
    /// Retry limit for a failed server list request. Failures one to three each send a new request.
    /// The fourth failure finds timeOfRequest at 3 and shows the error box, so at most four
    /// requests go out.
    /// </summary>
    const int ALL_REQUEST_TIMES = 3;

    PluginMgr.UserLoginInfo mLoginInfo;
    PluginMgr.GameServerInfo selectedServer;

    /// <summary>
    /// Counts server list retries; ResetView resets it, and so does closing the give-up box.
    /// </summary>
    int timeOfRequest;

    public bool logIn = true;

    //0 Q登，1 W登
    int wxOrqqLogin = -1;
    /// <summary>
    /// Login is added with += while the other plugin callbacks and the key callback are assigned
    /// outright, replacing any earlier handler. ResetView runs last, so each opening starts with no
    /// login, no server and a retry count of zero.
    /// </summary>
    protected override void OnOpenView()
    {
        base.OnOpenView();
        PluginMgr.loginCb += LoginCb;
        PluginMgr.getServerListCb = GetServerListCb;
        PluginMgr.setServerIdCb = SetServerIdCb;
        GetGameModule< ICreatePlayer>().mOnGetKeyCb = GetKeyCb;
        LoginSelectServerYYBWindow window = GameView<LoginSelectServerYYBWindow>();
        EventDelegate.Set(window.changeAccountBtn.onClick, OnClickChangeAccountBtn);
        EventDelegate.Set(window.changeServerBtn.onClick, OnClickChangeServerBtn);
        EventDelegate.Set(window.startGameBtn.onClick, StartGame);
        EventDelegate.Set(window.wxLoginBtn.onClick, OnWXLoginBtnClick);
        EventDelegate.Set(window.qqLoginBtn.onClick, OnQQLoginBtnClick);
        ResetView();
    }

    public void ResetView()
    {
        LoginSelectServerYYBWindow window = GameView<LoginSelectServerYYBWindow>();
        // Before login the grid side is shown and the content side is hidden; a successful login
        // in LoginCb swaps them.
        window.SetView(false, true);
        window.accountLabel.text = LanguageMgr.languageData.login_inputAcountStr;

        window.serverRichText.text = LanguageMgr.languageData.login_wairtForServerList;
        window.changeServerBtn.isEnabled = false;
        timeOfRequest = 0;

        mLoginInfo = null;
        selectedServer = null;
    }

    protected override void OnCloseView()
    {
        PluginMgr.loginCb -= LoginCb;
        PluginMgr.getServerListCb -= GetServerListCb;
        PluginMgr.setServerIdCb -= SetServerIdCb;
        GetGameModule<ICreatePlayer>().mOnGetKeyCb -= GetKeyCb;

        LoginSelectServerYYBWindow window = GameView<LoginSelectServerYYBWindow>();
        EventDelegate.Remove(window.changeAccountBtn.onClick, OnClickChangeAccountBtn);
        EventDelegate.Remove(window.changeServerBtn.onClick, OnClickChangeServerBtn);
        EventDelegate.Remove(window.startGameBtn.onClick, StartGame);
        EventDelegate.Remove(window.wxLoginBtn.onClick, OnWXLoginBtnClick);
        EventDelegate.Remove(window.qqLoginBtn.onClick, OnQQLoginBtnClick);
        base.OnCloseView();
    }

    void OnClickChangeAccountBtn()
    {
        LoginSelectServerYYBWindow thisView = GameView<LoginSelectServerYYBWindow>();

        MessageBox(string.Empty, LanguageMgr.languageData.logIn_SwitchAccountContent, () =>
        {
            CloseMessageBox();
            thisView.SetView(false, true);
        });
    }

    /// <summary>
    /// Acts as a toggle against wxOrqqLogin (1 after a wx click, 0 after a qq click, -1 before any
    /// click). With no login, or with the last click on qq, it sets login type 1 and logs in;
    /// otherwise it logs out. The type is recorded only when the install check passes.
    /// </summary>
    void OnWXLoginBtnClick()
    {

        if (PluginMgr.Call<bool>("IsWXInstalled"))
        {
            if (mLoginInfo == null || wxOrqqLogin == 0)
            {
                PluginMgr.Call("SetLoginType", 1);
                PluginMgr.CallPluginMethod(PluginMethod.Login);
            }
            else
            {
                PluginMgr.CallPluginMethod(PluginMethod.Logout);
            }
            wxOrqqLogin = 1;
        }
        else
        {
            ShowMessageTip(LanguageMgr.languageData.login_noInstallWX);
        }
    }

    /// <summary>
    /// Mirror of the wx handler with login type 0 and no install check: a second qq click while
    /// logged in logs out.
    /// </summary>
    void OnQQLoginBtnClick()
    {
        if (mLoginInfo == null || wxOrqqLogin == 1)
        {
            PluginMgr.Call("SetLoginType", 0);
            PluginMgr.CallPluginMethod(PluginMethod.Login);
        }
        else
        {
            PluginMgr.CallPluginMethod(PluginMethod.Logout);
        }
        wxOrqqLogin = 0;
    }

    /// <summary>
    /// On success the login info is kept and the content side replaces the grid. Klsso, the user id
    /// (via Convert.ToInt32) and the user name go to the player module before the server list is
    /// requested. The UI then stays locked until GetServerListCb unlocks it, either with a list or
    /// after giving up.
    /// </summary>
    void LoginCb(int retCode, string retMsg, PluginMgr.UserLoginInfo loginInfo)
    {
        LogWrapper.LogInfo("SDK登录返回");
        if (retCode == 0)
        {
            mLoginInfo = loginInfo;
            LoginSelectServerYYBWindow window = GameView<LoginSelectServerYYBWindow>();
            window.SetData(loginInfo.userName);
            window.SetView(true, false);
            LogWrapper.LogInfo(new object[] { "usrName=", loginInfo.userName, "usrId=", loginInfo.userId, "klsso=", loginInfo.klsso });
            //选服

            ICreatePlayer gameModule = GetGameModule<ICreatePlayer>();
            gameModule.mKlsso = loginInfo.klsso;
            gameModule.mPlatformUId = Convert.ToInt32(loginInfo.userId);
            gameModule.mPlatform = loginInfo.userName;
            LogWrapper.LogInfo("获取服务器列表");
            window.serverRichText.text = LanguageMgr.languageData.login_wairtForServerList;
            PluginMgr.CallPluginMethod(PluginMethod.GetServerList);
            LockUI();

            GameLocalSetting.ReadPlatformUserSetting(loginInfo.userId);

        }
        else
        {
            // Any non-zero code shows the cannot-login box, and its button returns to the grid
            // side.
            LogWrapper.LogInfo(retMsg);
            MessageBox(string.Empty, LanguageMgr.languageData.login_cannotLogin, () =>
            {
                CloseMessageBox();

                LoginSelectServerYYBWindow thisView = GameView<LoginSelectServerYYBWindow>();
                thisView.SetView(false, true);
            });
        }
    }

    /// <summary>
    /// 打开选服页面
    /// </summary>
    void OnClickChangeServerBtn()
    {
        // Opens the server list and routes the chosen server back through SelectServer.
        LoginServerListController controller = GetController<LoginServerListController>(GameViewTag.logInServerList);
        controller.selectServerCb = SelectServer;
        controller.SetViewActive(true);
    }

    void GetServerListCb(int retCode, string retMsg, List<PluginMgr.GameServerInfo> servers)
    {
        LogWrapper.LogInfo("获取服务器列表返回");
        if (retCode == 0)
        {
            LoginServerListController controller = GetController<LoginServerListController>(GameViewTag.logInServerList);
            controller.SetServerList(servers);
            // server0 is the first entry of the filtered list, which SetServerList sorts with the
            // newest start time first; it is the reference passed to GetServerState.
            PluginMgr.GameServerInfo server0 = controller.ServerList.Count <= 0 ? null : controller.ServerList[0];
            // The last-login server wins; if there is none, the recommended one is used, which is
            // also the first entry. On an empty list both are null, so StartGame will ask for a
            // server.
            selectedServer = controller.LastLoginServer ?? controller.RecommendServer;
            ServerState state = LoginSelectServerController.GetServerState(server0, selectedServer);
            GameView<LoginSelectServerYYBWindow>().SetServer(selectedServer, state);
            UnLockUI();
        }
        else
        {
            LogWrapper.LogInfo(retMsg);

            // Giving up unlocks the UI; closing the box resets the count and logs the SDK out, so
            // the next login starts fresh.
            if (timeOfRequest >= ALL_REQUEST_TIMES)
            {
                UnLockUI();
                //弹出提示框
                MessageBox(string.Empty, LanguageMgr.languageData.login_cannotAchieveServer, () =>
                 {
                     timeOfRequest = 0;
                     CloseMessageBox();
                     PluginMgr.CallPluginMethod(PluginMethod.Logout);
                 });
            }
            else
            {
                //重新获取服务器列表
                PluginMgr.CallPluginMethod(PluginMethod.GetServerList);
                timeOfRequest++;
            }

        }
    }

	/// <summary>
	/// Only sends SetServerId; the game continues in SetServerIdCb. srvId and srvName are written
	/// right after the call, before its callback reports success or failure.
	/// </summary>
	void StartGame()
	{
		if(mLoginInfo == null)
		{
			ShowMessageTip(LanguageMgr.languageData.login_inputAcountStr);
			return;
		}

		if(selectedServer == null)
		{
			ShowMessageTip(LanguageMgr.languageData.login_selectServerStr);
			return;
		}

		PluginMgr.CallPluginMethod(PluginMethod.SetServerId, selectedServer.regionId);
		PluginMgr.UserInfo.srvId = selectedServer.regionId;
		PluginMgr.UserInfo.srvName = selectedServer.serverName;
    }
	void SetServerIdCb(int retCode, string retMsg)
	{
		if(retCode == 0)
		{
			LogWrapper.LogInfo("设置服务器地址，向服务器发送请求获得key");
            // TryParse writes straight into the shared setting. A region id that is not an integer
            // leaves it at 0, and nothing is saved.
            if(Int32.TryParse(selectedServer.regionId,out GameLocalSetting.lastLoginServerId))
            {
                GameLocalSetting.SavePlatformUserSetting();

            }
			// The net manager must point at the chosen server before SendGetKeyRequest, whose
			// reply arrives in GetKeyCb.
			GameApp.Inst.ModuleMgr.NetMgr.SetServerURL(selectedServer.serverUrl);
			ICreatePlayer gameModule = GetGameModule<ICreatePlayer>();
			gameModule.SendGetKeyRequest();
		}
		else
		{
			// A failed SetServerId is reported; pressing start again sends a new request.
			LogWrapper.LogInfo(retMsg);
			ShowMessageTip(LanguageMgr.languageData.login_cannotAchieveServer);
		}
	}

    /// <summary>
    /// needActivity is checked first, so a player who needs activation gets the activation input
    /// even when also new. A new player sees the video, and only when it ends does the
    /// create-player view open and this view close. Anyone else goes straight to the game login.
    /// </summary>
    void GetKeyCb(int retCode, bool newPlayer, bool needActivity)
    {
        if (retCode == 0)
        {
            LogWrapper.LogInfo("向服务器发送请求获得key返回成功");

            if (needActivity)
            {
                //弹出激活框 
                LoginActivateAccountController controller = GetController<LoginActivateAccountController>(GameViewTag.activateAccount);
                controller.mWindowType = InputWindowType.ActivateAccount;
                controller.SetViewActive(true);
            }
            else if (newPlayer)
            {
                //弹出新手引导界面
                GameApp.PlayVideo("http://media.example/dny_lsxy/SouthEastAsia/video1.mp4", () =>
                {
                    LoginCreatePlayerController controller = GetController<LoginCreatePlayerController>(GameViewTag.logInCreatePlayer);
                    controller.SetViewActive(true);
                    SetViewActive(false);
                });
            }
            else
            {
                LogWrapper.LogInfo("老用户直接调用游戏服登录接口");
                GameApp.Inst.StartLoginSDK(false);
            }
        }
        else
        {
            // A failed key request is only logged, and the view stays as it is.
            LogWrapper.LogError("向服务器发送请求获得key返回失败");
        }
    }

	/// <summary>
	/// Callback from the server list; the state comes from the tapped item, so the badge here
	/// matches what was shown there.
	/// </summary>
	void SelectServer(PluginMgr.GameServerInfo serverInfo, ServerState serverState)
	{
		selectedServer = serverInfo;
		GameView<LoginSelectServerYYBWindow>().SetServer(selectedServer, serverState);
	}
}
