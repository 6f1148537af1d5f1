/*
 * Runs the account and server step of login by chaining platform plugin callbacks: login, then the
 * server list, then setting the chosen server, then the create-player module's key request.
 * OnOpenView registers the callbacks and button handlers and starts a login or a logout, and
 * OnCloseView removes them again. Each failed callback retries its own plugin call, and all of
 * them share one counter, timeOfRequest. Login success, StartGame and ResetView reset that
 * counter. When the key reply arrives, GetKeyCb routes to account activation, to character
 * creation after a video, or to the SDK game login.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LoginSelectServerController : GameUIController
{
    PluginMgr.UserLoginInfo mLoginInfo;
    PluginMgr.GameServerInfo selectedServer;
  
    /// <summary>
    /// Retries made since the last reset, shared by the login, server-list and set-server
    /// callbacks.
    /// </summary>
    int timeOfRequest;
    /// <summary>
    /// Each callback retries while the counter is below this value, so one step gets up to three
    /// retries before a message is shown.
    /// </summary>
    private const int ALL_REQUEST_TIMES = 3; // 登录按钮按下后获取服务器列表的请求次
    /// <summary>
    /// When false, the next OnOpenView logs out instead of logging in and sets the flag back to
    /// true.
    /// </summary>
    public bool logIn = true;
    protected override void OnOpenView()
    {
        base.OnOpenView();
        PluginMgr.loginCb += LoginCb;
        // The server-list and set-server callbacks are assigned, replacing any earlier handler,
        // while the login callback is added.
        PluginMgr.getServerListCb = GetServerListCb;
        PluginMgr.setServerIdCb = SetServerIdCb;

        ICreatePlayer cpModule = GetGameModule<ICreatePlayer>();
        cpModule.mOnGetKeyCb = GetKeyCb;

        LoginSelectServerWindow window = GameView<LoginSelectServerWindow>();
        EventDelegate.Set(window.changeAccountBtn.onClick, OnClickChangeAccountBtn);
        EventDelegate.Set(window.changeServerBtn.onClick, OnClickChangeServerBtn);
        EventDelegate.Set(window.startGameBtn.onClick, StartGame);

        ResetView();

        if (this.logIn)
        {
            PluginMgr.CallPluginMethod(PluginMethod.Login);
        }
        else
        {
            this.logIn = true;
            PluginMgr.CallPluginMethod(PluginMethod.Logout);
        }
        GameApp.Inst.CheckCheatApp();
    }

    public void ResetView()
    {
        LoginSelectServerWindow window = GameView<LoginSelectServerWindow>();
        // OnClickChangeAccountBtn treats this prompt text in the account label as meaning that no
        // one is logged in.
        window.accountLabel.text = LanguageMgr.languageData.login_inputAcountStr;
        window.serverRichText.text = LanguageMgr.languageData.login_wairtForServerList;
        // Server choice stays disabled until the window's SetServer runs once a server list
        // arrives.
        window.changeServerBtn.isEnabled = false;
        this.timeOfRequest = 0;
        this.mLoginInfo = null;
        this.selectedServer = null;
    }

    protected override void OnCloseView()
    {
        PluginMgr.loginCb -= LoginCb;
        PluginMgr.getServerListCb -= GetServerListCb;
        PluginMgr.setServerIdCb -= SetServerIdCb;
        ICreatePlayer cpModule = GetGameModule<ICreatePlayer>();
        cpModule.mOnGetKeyCb -= GetKeyCb;
        LoginSelectServerWindow window = GameView<LoginSelectServerWindow>();
        EventDelegate.Remove(window.changeAccountBtn.onClick, OnClickChangeAccountBtn);
        EventDelegate.Remove(window.changeServerBtn.onClick, OnClickChangeServerBtn);
        EventDelegate.Remove(window.startGameBtn.onClick, StartGame);
        base.OnCloseView();
    }

    private void OnClickChangeAccountBtn()
    {
        LoginSelectServerWindow window = this.GameView<LoginSelectServerWindow>();
        // With no one logged in yet, this logs in directly. Otherwise it asks for confirmation
        // first; then one platform logs in again and all others log out.
        if(window.accountLabel.text == LanguageMgr.languageData.login_inputAcountStr)
        {
            PluginMgr.CallPluginMethod(PluginMethod.Login);
        }
        else
        {
            MessageBox(string.Empty, LanguageMgr.languageData.logIn_SwitchAccountContent,
            () =>
            {
                CloseMessageBox();
                if (PluginMgr.GetPlatformCode() == (int)(PluginDefine.Platform.IXNENIX))
                {
                    PluginMgr.CallPluginMethod(PluginMethod.Login);
                }
                else
                {
                    PluginMgr.CallPluginMethod(PluginMethod.Logout);
                }
            });
        }
    }

    //登录回调
    private void LoginCb(int retCode, string retMsg, PluginMgr.UserLoginInfo loginInfo)
    {
        LogWrapper.LogInfo("SDK登录返回");
        if (retCode == 0)
        {
            this.mLoginInfo = loginInfo;
            this.GameView<LoginSelectServerWindow>().SetData(loginInfo.userName);

            LogWrapper.LogInfo("usrName=", loginInfo.userName, "usrId=", loginInfo.userId);

            ICreatePlayer cpModule = this.GetGameModule<ICreatePlayer>();
            cpModule.mKlsso = loginInfo.klsso;
            // userId must be a decimal integer string; otherwise Convert.ToInt32 throws.
            cpModule.mPlatformUId = System.Convert.ToInt32(loginInfo.userId);
            cpModule.mPlatform = loginInfo.userName;

            LogWrapper.LogInfo("获取服务器列表");
            PluginMgr.CallPluginMethod(PluginMethod.GetServerList);

            // 锁ui
            //非九游才锁ui
            if (PluginMgr.GetPlatformCode() != (int)PluginDefine.Platform.JIUYOU)
            {
                LockUI();
            }

            // Login succeeded, so the shared counter starts over for the server-list retries.
            this.timeOfRequest = 0;

            // Local settings are loaded per platform user id.
            GameLocalSetting.ReadPlatformUserSetting(loginInfo.userId);
        }
        else
        {
            //非九游才锁ui
            if (PluginMgr.GetPlatformCode() != (int)PluginDefine.Platform.JIUYOU)
            {
                LockUI();
            }
            LogWrapper.LogInfo(retMsg);
            // With the limit of 3, failures at counter 0, 1 and 2 retry, and the fourth failure in
            // a row shows the message. Confirming it resets the counter and logs out.
            if (this.timeOfRequest >= ALL_REQUEST_TIMES)
            {
                //非九游才锁ui
                if (PluginMgr.GetPlatformCode() != (int)PluginDefine.Platform.JIUYOU)
                {
                    UnLockUI();
                }
                MessageBox(string.Empty, LanguageMgr.languageData.login_cannotLogin,
                    () =>
                    {
                        this.timeOfRequest = 0;
                        CloseMessageBox();
                        PluginMgr.CallPluginMethod(PluginMethod.Logout);
                    }, false);
            }
            else
            {
                PluginMgr.CallPluginMethod(PluginMethod.Login);
                this.timeOfRequest++;
            }
        }
    }

    private void OnClickChangeServerBtn()
    {
        LoginServerListController serverListCtrl = GetController<LoginServerListController>(GameViewTag.logInServerList);
        serverListCtrl.selectServerCb = SelectServer;
        serverListCtrl.SetViewActive(true);        
    }

    //获取服务器列表回调
    void GetServerListCb(int retCode, string retMsg, List<PluginMgr.GameServerInfo> servers)
    {
        LogWrapper.LogInfo("获取服务器列表返回");
        if (retCode == 0)
        {
            LoginServerListController serverListCtrl = GetController<LoginServerListController>(GameViewTag.logInServerList);
            serverListCtrl.SetServerList(servers);
            // server0 is the first list entry, or null when the list is empty; GetServerState uses
            // it as the reference for the new-server check.
            var server0 = serverListCtrl.ServerList.Count <= 0 ? null : serverListCtrl.ServerList[0];
            // Preselects the last-login server, else the recommended one. Both may be null, and
            // SetServer then shows the select prompt.
            this.selectedServer = serverListCtrl.LastLoginServer ?? serverListCtrl.RecommendServer;
            ServerState serverState = GetServerState(server0, this.selectedServer);
            this.GameView<LoginSelectServerWindow>().SetServer(this.selectedServer, serverState);

            //非九游才锁ui
            if (PluginMgr.GetPlatformCode() != (int)PluginDefine.Platform.JIUYOU)
            {
                UnLockUI();
            }
        }
        else
        {
            LogWrapper.LogInfo(retMsg);
            // The same retry rule as the login callback applies, but here it repeats the
            // server-list request.
            if (this.timeOfRequest >= ALL_REQUEST_TIMES)
            {
                //非九游才锁ui
                if (PluginMgr.GetPlatformCode() != (int)PluginDefine.Platform.JIUYOU)
                {
                    UnLockUI();
                }
                MessageBox(string.Empty, LanguageMgr.languageData.login_cannotAchieveServer,
                () =>
                {

                    this.timeOfRequest = 0;
                    CloseMessageBox();
                    PluginMgr.CallPluginMethod(PluginMethod.Logout);
                }, false);
            }
            else
            {
                PluginMgr.CallPluginMethod(PluginMethod.GetServerList);
                this.timeOfRequest++;
            }
        }
    }

    private void StartGame()
    {
        // A missing login or server choice shows a tip and stops here.
        if (this.mLoginInfo == null)
        {
            this.ShowMessageTip(LanguageMgr.languageData.login_inputAcountStr);
            return;
        }

        if (this.selectedServer == null)
        {
            this.ShowMessageTip(LanguageMgr.languageData.login_selectServerStr);
            return;
        }
        // The counter restarts for the set-server retries.
        this.timeOfRequest = 0;
        // The plugin gets the united id or region id, while UserInfo records the region id and the
        // server name.
        PluginMgr.CallPluginMethod(PluginMethod.SetServerId, this.selectedServer.UnitedServerIdOrRegionId);

        PluginMgr.UserInfo.srvId = this.selectedServer.regionId;
        PluginMgr.UserInfo.srvName = this.selectedServer.serverName;
    }

    void SetServerIdCb(int retCode, string retMsg)
    {
        if (retCode == 0)
        {
            LogWrapper.LogInfo("设置服务器地址，向服务器发送请求获得key");

            // 保存服务器id
            if (int.TryParse(this.selectedServer.regionId, out GameLocalSetting.lastLoginServerId))
            {
                GameLocalSetting.SavePlatformUserSetting();
            }

            // 设置服务器的地址
            GameApp.Inst.ModuleMgr.NetMgr.SetServerURL(this.selectedServer.serverUrl);

            ICreatePlayer cpModule = this.GetGameModule<ICreatePlayer>();

            // Runs only after the server URL has been set to the chosen server's.
            cpModule.SendGetKeyRequest();
        }
        else
        {
            LogWrapper.LogInfo(retMsg);
            // Unlike the other steps, running out of retries here only closes the message; it
            // neither logs out nor changes the UI lock.
            if (this.timeOfRequest >= ALL_REQUEST_TIMES)
            {
                MessageBox(string.Empty, LanguageMgr.languageData.login_cannotAchieveServer,
                () =>
                {
                    this.timeOfRequest = 0;
                    CloseMessageBox();
                }, false);
            }
            else
            {
                PluginMgr.CallPluginMethod(PluginMethod.SetServerId, this.selectedServer.UnitedServerIdOrRegionId);
                this.timeOfRequest++;
            }
        }
    }

    void GetKeyCb(int retCode, bool newPlayer, bool needActivity)
    {
        if (retCode == 0)
        {
            LogWrapper.LogInfo("向服务器发送请求获得key返回成功");
            // needActivity takes precedence over newPlayer. A player with neither flag goes
            // straight to the SDK game login.
            if (needActivity)
            {
                LoginActivateAccountController activePane = GetController<LoginActivateAccountController>(GameViewTag.activateAccount);
                activePane.mWindowType = InputWindowType.ActivateAccount;
                activePane.SetViewActive(true);
            }
            else if (newPlayer)
            {
                // The callback passed to PlayVideo opens the create-player view and hides this
                // one.
                GameApp.PlayVideo("http://media.example/game/SouthEastAsia/video1.mp4", () =>{
                    LoginCreatePlayerController controller = GetController<LoginCreatePlayerController>(GameViewTag.logInCreatePlayer);
                    controller.SetViewActive(true);
                    this.SetViewActive(false);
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
            // Failure is only logged; no retry or message follows.
            LogWrapper.LogError("向服务器发送请求获得key返回失败");
        }
    }

    /// <summary>
    /// Callback from the server list view, set in OnClickChangeServerBtn.
    /// </summary>
    void SelectServer(PluginMgr.GameServerInfo serverInfo, ServerState serverState)
    {
        this.selectedServer = serverInfo;
        this.GameView<LoginSelectServerWindow>().SetServer(selectedServer, serverState);
    }

    /// <summary>
    /// Checks run in order and the first match wins. A missing server gives normal, a name
    /// containing the fans marker gives fans, a start time equal to server0's gives new, an
    /// onlineStatus of normal gives recommend, and any other non-null status gives full. For
    /// example, a server with status normal and server0's start time shows as new.
    /// </summary>
    public static ServerState GetServerState(PluginMgr.GameServerInfo server0, PluginMgr.GameServerInfo curServer)
    {
        if (server0 == null || curServer == null)
        {
            return ServerState.normalServer;
        }
        else if (curServer.serverName != null && curServer.serverName.Contains(LanguageMgr.languageData.login_fans))
        {
            return ServerState.fansServer;
        }
        else if (curServer.serverStartTime != null && curServer.serverStartTime.Equals(server0.serverStartTime))
        {
            return ServerState.newServer;
        }
        else if (curServer.onlineStatus != null && curServer.onlineStatus.Equals("normal"))
        {
            return ServerState.recommendServer;
        }
        else if (curServer.onlineStatus != null)
        {
            return ServerState.fullServer;
        }
        else
        {
            return ServerState.normalServer;
        }
    }
}
