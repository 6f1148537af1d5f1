/*
 * Turns network-manager events into UI lock changes and dialogs, and handles the back key. Init
 * hands five callbacks to NetMgr: a send locks the UI, a reply unlocks it and hides the busy and
 * connection-failed views, and a long wait unlocks it and shows the busy view. A timeout stores
 * the request in preSendRequestInfo and offers either a retry that resends every stored request or
 * a return to login that clears the list. Publish errors map codes to one-button boxes that lead
 * to login or quit. HandlerEscapeEvent picks the topmost live view across the current state's
 * register and the global register, then ignores the key, asks to exit, or closes that view.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GlobalUIEventHandler
{
    /// <summary>
    /// Timed-out requests waiting to be resent; an entry is added once per timeout, leaves when its
    /// reply arrives, and the list is emptied by ReturnToLogin.
    /// </summary>
    private List<SendRequestInfo> preSendRequestInfo = new List<SendRequestInfo>();

    public GlobalUIEventHandler()
    {
    }


    #region Events

    /// <summary>
    /// Must run before NetMgr raises any of these events; each assignment replaces whatever
    /// delegate those fields held before.
    /// </summary>
    public void Init()
    {
        GameApp.Inst.ModuleMgr.NetMgr.SendRequestHandlerFunc = new NetManager.OnRequestEventHandler(OnSendRequestHandler);
        GameApp.Inst.ModuleMgr.NetMgr.ReplyHandlerFunc = new NetManager.OnRequestEventHandler(OnReplyHandler);
        GameApp.Inst.ModuleMgr.NetMgr.RequestTimeLongFunc = new NetManager.OnRequestTimeLong(OnRequestTimeLongHandler);
        GameApp.Inst.ModuleMgr.NetMgr.RequestTimeOutFunc = new NetManager.OnRequestEventHandler(OnRequestTimeOutHandler);
        GameApp.Inst.ModuleMgr.NetMgr.mOnPulishErrorFunc = new NetManager.OnPulishError(OnPulishErrorHandler);
    }

    private void OnSendRequestHandler(SendRequestInfo req)
    {
        // If the UI is already locked, no second lock is taken, but the UnLock in the reply,
        // long-wait or timeout handler still runs for this request.
        if (GameApp.Inst.UILockMgr.IsLock() == false)
        {
            LogWrapper.LogInfo("netRequest lock!");
            GameApp.Inst.UILockMgr.Lock(string.Empty);
        }
        else
        {
            LogWrapper.LogInfo("the UI is Lock !! your handler will unlock other's lock!!");
        }
        
    }

    private void OnReplyHandler(SendRequestInfo req)
    {
        LogWrapper.LogInfo("netReply unlock!");
        // A resent request drops out of the pending list here once its reply arrives, so a later
        // retry does not send it again.
        if (this.preSendRequestInfo.IndexOf(req) != -1)
        {
            this.preSendRequestInfo.Remove(req);
        }
        // Hides both the busy view and the connection-failed box, because an earlier long-wait or
        // timeout for this request may have shown them.
        GameApp.Inst.UILockMgr.UnLock(string.Empty);
        GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.gameBusy).SetViewActive(false);
        GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.gameCanotLoadConfirm).SetViewActive(false);
    }

    /// <summary>
    /// A long wait frees input and shows the busy view instead of the lock; a reply or timeout
    /// later hides it.
    /// </summary>
    private void OnRequestTimeLongHandler()
    {
        GameApp.Inst.UILockMgr.UnLock(string.Empty);
        GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.gameBusy).SetViewActive(true);
        LogWrapper.LogInfo("Time long!");
    }

    private void OnRequestTimeOutHandler(SendRequestInfo req)
    {
        // The IndexOf check keeps a request that times out repeatedly from being stored, and later
        // resent, more than once.
        if(this.preSendRequestInfo.IndexOf(req)==-1)
        {
            this.preSendRequestInfo.Add(req);
        }
        GameApp.Inst.UILockMgr.UnLock(string.Empty);
        GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.gameBusy).SetViewActive(false);
        GameCanotLoadConfirmController canotLoadController = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.gameCanotLoadConfirm) as GameCanotLoadConfirmController;
        // Arguments are the message, the retry callback, a true flag, ReturnToLogin as the second
        // callback, then the retry and login labels. Retry hides the box and resends the stored
        // requests in list order without clearing the list; entries leave through OnReplyHandler.
        canotLoadController.ShowConfirmBox(LanguageMgr.languageData.global_prompt_connection_failed_title, ()=>
            {
                LogWrapper.LogInfo("重新连接，待发消息数:" + this.preSendRequestInfo.Count);               
                GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.gameCanotLoadConfirm).SetViewActive(false);
                // The bound i is read once before the loop, so the loop runs as many times as the
                // list held when retry was pressed.
                for (int i = this.preSendRequestInfo.Count,j = 0; j < i; j++)
                {
                    GameApp.Inst.ModuleMgr.NetMgr.ResendRequest(this.preSendRequestInfo[j]);
                }
            }
            , true, this.ReturnToLogin, LanguageMgr.languageData.global_prompt_connection_failed_retry, LanguageMgr.languageData.global_prompt_connection_failed_login);
        LogWrapper.LogInfo("Time out!");
    }
    /// <summary>
    /// Shows a one-button box for a published error code: 9983 and 9982 quit the app, while 9987,
    /// 9997, 9998 and any other code return to login. An empty second label and a null second
    /// callback are passed in every case.
    /// </summary>
    private void OnPulishErrorHandler(int errorCode)
    {
        GameCanotLoadConfirmController controller = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.gameCanotLoadConfirm) as GameCanotLoadConfirmController;
        switch (errorCode)
        {
            case 9987:
                controller.ShowConfirmBox(LanguageMgr.languageData.global_prompt_duplicat_login, this.ReturnToLogin,false,null,LanguageMgr.languageData.global_prompt_connection_failed_login,String.Empty);
                LogWrapper.LogInfo("duplicate login！");
                break;
            case 9983:
                controller.ShowConfirmBox(LanguageMgr.languageData.global_prompt_client_version_old, this.QuitApp, false, null, LanguageMgr.languageData.global_prompt_OK, String.Empty);
                break;
            case 9982:
                controller.ShowConfirmBox(LanguageMgr.languageData.global_prompt_client_version_too_new, this.QuitApp, false, null, LanguageMgr.languageData.global_prompt_OK, String.Empty);
                break;
            case 9997:
                controller.ShowConfirmBox(LanguageMgr.languageData.global_prmopt_update_asset_needed, this.ReturnToLogin,false,null,LanguageMgr.languageData.global_prompt_OK,String.Empty);
                LogWrapper.LogInfo("version error！");
                break;
            case 9998:
                    controller.ShowConfirmBox(LanguageMgr.languageData.global_prmopt_server_maintaining, this.ReturnToLogin, false, null, LanguageMgr.languageData.global_prompt_OK, String.Empty);
                LogWrapper.LogInfo("server close！");
                break;
            default:
                controller.ShowConfirmBox(LanguageMgr.languageData.global_prmopt_unknown_error, this.ReturnToLogin, false, null, LanguageMgr.languageData.global_prompt_OK, String.Empty);
                LogWrapper.LogInfo("unknown error！");
                break;

        }
    }
    /// <summary>
    /// Clears pending requests first, so nothing stored before the return to login is resent
    /// afterwards.
    /// </summary>
    private void ReturnToLogin()
    {
        this.preSendRequestInfo.Clear();
        GameApp.Inst.ReturnToLogin();
    }

    private void QuitApp()
    {
        Application.Quit();
    }
    #endregion

    //临时的调用
    public void HandlerEscapeEvent()
    {
        // The checks run in order and the first match wins: a locked UI asks to exit, no top view
        // stops, result screens ignore the key, loading, login and overlay screens ask to exit, an
        // active guide asks to exit, and otherwise the top view is closed.
        LogWrapper.LogInfo("begin escapeEvent handle");
        // While a request holds the lock, back never closes a view; it only shows the exit prompt
        // and clears press and hover on the last touched object.
        if (GameApp.Inst.UILockMgr.IsLock() == true)
        {
            ConfirmToExit();
            RemovePressHandler();
            return;
        }
        GameBaseController curtopController = this.GetNowTopController();

        if(curtopController == null)
        {
            LogWrapper.LogCritical("no view!");
            return;
        }
        else
        {
            LogWrapper.LogInfo("begin escapeEvent topCtr" + curtopController.viewTag);
        }

        #region  暂时应对特殊需要
        // On these result screens the back key does nothing, and press state is not cleared
        // either.
        if(curtopController.viewTag == GameViewTag.battleSummaryWin || 
            curtopController.viewTag == GameViewTag.battleSummaryFailed ||
            curtopController.viewTag == GameViewTag.actBattleSummaryWin ||
            curtopController.viewTag == GameViewTag.arenaNormalWin || 
            curtopController.viewTag == GameViewTag.arenaNormalFailed ||
            curtopController.viewTag == GameViewTag.arenaReplayResult ||
            curtopController.viewTag == GameViewTag.bossBattleSum ||
            curtopController.viewTag == GameViewTag.chatReplay || 
            curtopController.viewTag == GameViewTag.catchMonsterWin ||
            curtopController.viewTag == GameViewTag.friendChallengeResult || 
            curtopController.viewTag == GameViewTag.factionPveSum ||
            curtopController.viewTag == GameViewTag.magicWeaponWinUI ||
            curtopController.viewTag == GameViewTag.petPveSummary ||
            curtopController.viewTag == GameViewTag.treasureCarbonWin || 
            curtopController.viewTag == GameViewTag.treasureReplayResult||
            curtopController.viewTag == GameViewTag.treasureCarbonFaile||
            curtopController.viewTag == GameViewTag.towerMysticFloorWin ||
            curtopController.viewTag == GameViewTag.towerMysticFloorFailed ||
            curtopController.viewTag == GameViewTag.towerNormalFloorPass ||
            curtopController.viewTag == GameViewTag.towerNormalFloorFailed ||
            curtopController.viewTag == GameViewTag.exploringFightResult
            )
        {
            //战斗胜利时，不处理back键   //处理战斗胜利UI时，不处理back键
            return;
        }
        #endregion

        #region if curTopController is default, login, pveScene, servers list, or any uis contained fullscreen transparent mask, confirm exit.
        // These screens have no view to close with back, so the key shows the exit prompt instead.
        if (curtopController.viewTag == GameViewTag.none || 
            curtopController.viewTag == GameViewTag.loading || 
            curtopController.viewTag== GameViewTag.logInSelectServer ||
            curtopController.viewTag == GameViewTag.logInSelectServerYYB ||
            curtopController.viewTag == GameViewTag.spine ||
            curtopController.viewTag == GameViewTag.pveSceneSpine || 
            curtopController.viewTag == GameViewTag.gameGuide||
            curtopController.viewTag == GameViewTag.gameCanotLoadConfirm ||
            curtopController.viewTag == GameViewTag.matchStory ||
            curtopController.viewTag == GameViewTag.gameBusy ||
            curtopController.viewTag == GameViewTag.refreshGeneralResultEffect ||
            curtopController.viewTag == GameViewTag.ChooseAvatarCutscene)
        {
            ConfirmToExit();
            return;
        }
        #endregion
        #region 如果是新引导Ui界面
        // The exit prompt is shown if the guide is on top with a group set (groupIndex not -1), or
        // if haveShowNewGuide is set whatever view is on top.
        GameGuideController newGuideCtrl = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.gameGuide) as GameGuideController;
        if ((newGuideCtrl.groupIndex != -1 && curtopController.viewTag == GameViewTag.gameGuide) 
    		|| newGuideCtrl.haveShowNewGuide)
        {
            LogWrapper.LogCritical(newGuideCtrl.groupIndex + "guideCtrl.groupIndex" + newGuideCtrl.haveShowNewGuide);
            ConfirmToExit();
            return;
        }
        #endregion

		#region 如果是一级菜单上的ui界面，直接关闭即可
		// The lobby menu is looked up in the current state's register, not the global one; when it
		// is missing or inactive the top view simply closes itself.
		LobbyMenuController topMenu = GameApp.Inst.StateMgr.GetCurrentState().controllerRegister.GetRegistController(GameViewTag.lobbyMenu) as LobbyMenuController;
		if(topMenu != null && topMenu.IsActive ())
		{
            LogWrapper.LogInfo(topMenu.lastRegisteView+"topCtr==="+ curtopController.viewTag);
			if(topMenu.lastRegisteView == curtopController.viewTag)
			{
                // Because && binds tighter than ||, the menu closes when its bar is not in normal
                // state or the top view is none of weaponCarbonInfo, dailyQuest or petNest.
                // Example: bar normal and top view dailyQuest, so the top view closes itself; bar
                // normal and any other view, so the menu closes.
                if (topMenu.IsMenuBarInNormalState() == false || curtopController.viewTag != GameViewTag.weaponCarbonInfo 
                    && curtopController.viewTag != GameViewTag.dailyQuest && curtopController.viewTag != GameViewTag.petNest)
				topMenu.OnCloseUI(GameViewTag.lobbyMenu);
                else
                curtopController.IndirectCloseView();
			}
			else
			{
				curtopController.IndirectCloseView();
			}
		}
		else
		{
			curtopController.IndirectCloseView();
		}
		#endregion
        // Runs only after a view was closed; the early-return paths above, except the locked case,
        // skip it.
        RemovePressHandler();
    }

    private void RemovePressHandler()
    {
        // Sends OnPress false and OnHover false to the object last hit by the UI camera, so a
        // widget pressed when back was handled does not stay in its pressed or hovered state.
        if(UICamera.lastHit.collider!=null && UICamera.lastHit.collider.gameObject!=null)
        {
            LogWrapper.LogInfo(UICamera.lastHit.collider.gameObject.name + "移除press事件");
            UICamera.Notify(UICamera.lastHit.collider.gameObject, "OnPress", false);
            UICamera.Notify(UICamera.lastHit.collider.gameObject, "OnHover", false);
        }
    }

    /// <summary>
    /// Returns the state's candidate only when its minimum depth is strictly greater; ties go to
    /// the global one. Example: state view depth 10 and global view depth 10 returns the global
    /// view. Returns null only when both registers yield nothing.
    /// </summary>
    private GameBaseController GetNowTopController()
    {
        GameBaseController v1 = this.GetToppestAliveController(GameApp.Inst.StateMgr.GetCurrentState().controllerRegister.aliveViewList);
        GameBaseController v2 = this.GetToppestAliveController(GameApp.Inst.globalControllerRegister.aliveViewList);
        if(v1 != null)
        {
            if (v2 != null)
            {
                if (v1.GetViewMinDepth() > v2.GetViewMinDepth())
                {
                    return v1;
                }
                else
                {
                    return v2;
                }
            }
            else
            {
                return v1;
            }
        }
        else
        {
            if (v2 != null)
            {
                return v2;
            }
        }
        return null;
    }
    /// <summary>
    /// Starts from Int32.MinValue so any depth qualifies, skips lobbyMenu and messageTip, and uses
    /// &gt;= so the later list entry wins a tie. An empty list, or one holding only skipped tags,
    /// returns null.
    /// </summary>
    private GameBaseController GetToppestAliveController(List<GameBaseController> cList)
    {
        int v1 = cList.Count;
        int v2 = Int32.MinValue;
        int v3 = -1;
        for(int i =0 ; i < v1; i++)
        {
            if(cList[i].viewTag == GameViewTag.lobbyMenu ||cList[i].viewTag == GameViewTag.messageTip)
            {
                continue;
            }
            int v4 = cList[i].GetViewMinDepth();
            if (v4 >= v2)
            {
                v2 = v4;
                v3 = i;
            }
        }
        return v3 == -1 ? null : cList[v3];
    }
    /// <summary>
    /// Shows a yes/no box whose confirm quits the app; if the gameExit controller is not registered
    /// as a ContainerConfirmBoxController, nothing is shown.
    /// </summary>
    private void ConfirmToExit()
    {
        LogWrapper.LogInfo("====confirm exit");
        ContainerConfirmBoxController confirmBox = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.gameExit) as ContainerConfirmBoxController;
        if (confirmBox != null)
        {
            confirmBox.ShowConfirmBox(
                 String.Empty
                , LanguageMgr.languageData.confirmEscapeStr
                , new ControllerVoidDelegate(() =>
                    {
                        LogWrapper.LogInfo("Escape Game");
                        Application.Quit();
                    })
                , true 
                , null
                , LanguageMgr.languageData.confirmBox_confirm 
                , LanguageMgr.languageData.confirmBox_cancle
                , null
                , true
                , false
                , topTitleString: String.Empty);
        }
    }
}
