/*
 * Drives the faction main screen. OnOpenView shows the menu bar, wires the window's buttons,
 * announcement collider and building clicks to handlers, subscribes to name and notice change
 * results, and fills the window through RefreshData; OnCloseView removes the same handlers and
 * disposes the window. Most buttons follow one pattern: the handler subscribes a callback on the
 * faction or faction-duplicate module and sends a query, and the callback unsubscribes itself,
 * then opens the matching screen on error code 0 or reports the error. The two text editors use
 * the same pattern with the editor controller's confirm event.
 */
using UnityEngine;
using Spark.Common;

public class FactionMainController : GameUIController
{
    /// <summary>
    /// Optional action that CloseThisView runs instead of returning to the lobby; it is cleared
    /// after it runs.
    /// </summary>
    public ControllerVoidDelegate onCloseHandler;

    protected override void OnCloseView()
    {
        base.OnCloseView();
        FactionMainWindow win = GameView<FactionMainWindow>();
        win.getOpenNeedHallLevel -= GetOpenNeedHallLevel;
        EventDelegate.Remove(win.btnFactionNote.onClick, OnClickNoteHandler);
        EventDelegate.Remove(win.btnFactionEventLog.onClick, OnClickEventLogHandler);
        EventDelegate.Remove(win.btnFactionRank.onClick, OnClickRankHandler);
        EventDelegate.Remove(win.btnFactionNameEditor.onClick, OnClickNameEditorHandler);
        EventDelegate.Remove(win.chatBtn.onClick, OnClickChatHandler);

        UIEventListener.Get(win.enounceCollider.gameObject).onClick -= OnClickNoteEditorHandler;
        var module = GetGameModule<IFaction>();
        module.mOnChangeFactionNameCb -= OnChangeOperationCallBack;
        module.mOnChangeFactionNoticeCb -= OnChangeOperationCallBack;
        win.onFactionBuildingItemClick -= OnClickFactionBuildingHandler;
        // Hides or destroys the 3D scene spawned by the window, depending on its cacheUI setting.
        win.Dispose();
    }

    protected override void OnOpenView()
    {
        //default open
        base.OnOpenView();
        ShowMenu(true, CloseThisView);

        FactionMainWindow win = GameView<FactionMainWindow>();
        // The window calls this delegate to decide whether each building is unlocked, so it must
        // be set before RefreshData calls SetData.
        win.getOpenNeedHallLevel = GetOpenNeedHallLevel;
        win.onFactionBuildingItemClick = OnClickFactionBuildingHandler;
        EventDelegate.Set(win.btnFactionNote.onClick, OnClickNoteHandler);
        EventDelegate.Set(win.btnFactionEventLog.onClick, OnClickEventLogHandler);
        EventDelegate.Set(win.btnFactionRank.onClick, OnClickRankHandler);
        EventDelegate.Set(win.btnFactionNameEditor.onClick, OnClickNameEditorHandler);
        EventDelegate.Set(win.chatBtn.onClick, OnClickChatHandler);

        UIEventListener.Get(win.enounceCollider.gameObject).onClick += OnClickNoteEditorHandler;
        var module = GetGameModule<IFaction>();
        module.mOnChangeFactionNameCb += OnChangeOperationCallBack;
        module.mOnChangeFactionNoticeCb += OnChangeOperationCallBack;

        //window data init
        RefreshData();
    }
    
    void RefreshData()
    {
        var win = GameView<FactionMainWindow>();
        var faction = GetGameModule<IFaction>();
        var dup = GetGameModule<IFactionDuplicate>();
        // Passes the faction info, the duplicate module's upgrade cost and whether that module is
        // open; the window uses the last two only for the zongmenMiJing upgrade flag.
        win.SetData(faction.mFactionInfo, dup.mUpgradeNeedBuild, GetGameModule<IFactionDuplicate>().IsOpen());
    }

	void CloseThisView()
    {
        SetViewActive(false);
        // A caller's onCloseHandler runs and is then cleared, so the next close falls back to
        // showing the lobby.
        if (onCloseHandler != null)
        {
            onCloseHandler();
            onCloseHandler = null;
        }else
            GetController<LobbyMainController>(GameViewTag.lobbyMain).SetViewActive(true);
    }

	/// <summary>
	/// Returns the hall level needed to unlock a building, compared against mHall.mLevel. Buildings
	/// without a case need level 1. int.MaxValue keeps a building locked at any hall level; it is
	/// used for zongmenYaoWu, and for zongmenMiJing while the duplicate module is closed. Example:
	/// zongmenCangBaoGe needs 2, so a level 1 hall keeps it locked.
	/// </summary>
	int GetOpenNeedHallLevel(ArtSharedDll.FactioMainData.Building buildingType)
    {
        int openNeedHallLevel = 1;
        switch (buildingType)
        { 
            case ArtSharedDll.FactioMainData.Building.zongmenMiJing:
                openNeedHallLevel = GetGameModule<IFactionDuplicate>().IsOpen() ? GetGameModule<IFactionDuplicate>().GetOpenNeedHallLevel() : int.MaxValue;
                break;
            case ArtSharedDll.FactioMainData.Building.zongmenCangBaoGe:
                openNeedHallLevel = 2;
                break;
            case ArtSharedDll.FactioMainData.Building.zongmenYaoWu:
                openNeedHallLevel = int.MaxValue;
                break;
        }
        return openNeedHallLevel;
    }

    void OnClickChatHandler()
    {
        // Hides this screen before showing chat; nothing here reopens it.
        SetViewActive(false);
        var controller = GetController<ChatController>(GameViewTag.chat);
        controller.SetViewActive(true);
    }

    #region top left

    void OnClickNoteHandler()
    {
        var module = GetGameModule<IFaction>();
        // The callback is added before the request is sent, and OnQueryFactionLeaveMessageCb
        // removes it when the reply arrives.
        module.mOnQueryFactionLeaveMessageCb += OnQueryFactionLeaveMessageCb;
        module.SendQueryFactionLeaveMessageRequest();
    }

    void OnClickEventLogHandler()
    {
        var module = GetGameModule<IFaction>();
        module.mOnQueryFactiondynicInfoCb += OnQueryFactiondynicInfoCb;
        module.SendQueryFactiondynicInfoRequest();
    }

    void OnClickRankHandler()
    {
        var module = GetGameModule<IFaction>();
        module.mOnQueryFactionRankCb += OnQueryFactionRankCb;
        module.SendQueryFactionRankRequest();
    }

    void OnClickNameEditorHandler()
    {
        var controller = GetController<FactionInfoEditorController>(GameViewTag.factionInfoEditor);
        // Editor mode and starting text are set before the view is shown, so it opens on the
        // current name.
        controller.mEditorState = FactionInfoEditorWindow.State.modifyFactionName;
        controller.mCurUseString = GetGameModule<IFaction>().mFactionInfo.mBaseInfo.mFactionName;
        // Adds one subscription that RequestChangeFactionName removes when the editor confirms.
        controller.onConfirmHandler += RequestChangeFactionName;
        controller.SetViewActive(true);
    }
    void RequestChangeFactionName(string str)
    {
        var controller = GetController<FactionInfoEditorController>(GameViewTag.factionInfoEditor);
        controller.onConfirmHandler -= RequestChangeFactionName;
        // The result comes back through mOnChangeFactionNameCb to OnChangeOperationCallBack.
        GetGameModule<IFaction>().SendChangeFactionNameRequest(str);
    }

    #endregion


    #region announce

    void OnClickNoteEditorHandler(GameObject go)
    {
        var controller = GetController<FactionInfoEditorController>(GameViewTag.factionInfoEditor);
        // Same flow as the name editor but for the announcement text; it is only reachable while
        // the window has enabled enounceCollider, which SetData does for the leader.
        controller.mEditorState = FactionInfoEditorWindow.State.editorFactionEnounce;
        controller.mCurUseString = GetGameModule<IFaction>().mFactionInfo.mBaseInfo.mPublishInfo;
        controller.onConfirmHandler += RequestChangeFactionNote;
        controller.SetViewActive(true);
    }

    void RequestChangeFactionNote(string str)
    {
        var controller = GetController<FactionInfoEditorController>(GameViewTag.factionInfoEditor);
        controller.onConfirmHandler -= RequestChangeFactionNote;
        // The result comes back through mOnChangeFactionNoticeCb to OnChangeOperationCallBack.
        GetGameModule<IFaction>().SendChangeFactionNoticeRequest(str);
    }

    #endregion

    #region faction building enter click
    /// <summary>
    /// Routes a building tap. zongmenDaDian and zongmenShengDi query their info directly.
    /// zongmenCangBaoGe and zongmenMiJing first compare the hall level with GetOpenNeedHallLevel
    /// and, if it is too low, show a tip with the required level appended. zongmenYaoWu always
    /// shows the not-open message box.
    /// </summary>
    void OnClickFactionBuildingHandler(ArtSharedDll.FactioMainData.Building buildingType, bool isLock)
    {
        var module = GetGameModule<IFaction>();
        switch (buildingType)
        {
            case ArtSharedDll.FactioMainData.Building.zongmenDaDian:
                module.mOnQueryFactionHallInfoCb += OnQueryFactionHallInfoCb;
                module.SendQueryFactionHallInfoRequest();
                break;

            case ArtSharedDll.FactioMainData.Building.zongmenMiJing:
                {
                    //Show tip   Pve unlock
                    if (!GetGameModule<IFactionDuplicate>().IsOpen())
                    {
                        // While the duplicate module is closed the hall check is skipped;
                        // GetOpenNeedHallLevel would return int.MaxValue in that case.
                        MessageBox(string.Empty, LanguageMgr.languageData.com_functionNoOpen, CloseMessageBox);
                        break;
                    }

                    var duplicateModule = GetGameModule<IFactionDuplicate>();
                    // Example: with a required level of 3 and a hall at level 2, the else branch
                    // shows faction_levelPve followed by 3.
                    if (module.mFactionInfo.mHall.mLevel >= GetOpenNeedHallLevel(buildingType))
                    {
                        duplicateModule.mOnQueryFactionDuplicateInfoCb += OnQueryFactionDuplicateInfoCbHandle;
                        duplicateModule.SendQueryFactionDuplicateInfoRequest();
                    }
                    else
                    {
                        //force upgrade hall
                        ShowMessageTip(LanguageMgr.languageData.faction_levelPve + GetOpenNeedHallLevel(buildingType));
                    }
                    break;
                }
            case ArtSharedDll.FactioMainData.Building.zongmenCangBaoGe:
                {
                    if (module.mFactionInfo.mHall.mLevel >= GetOpenNeedHallLevel(buildingType))
                    {
                        module.mOnQueryFactionSpecialShopInfoCb += OnQueryFactionSpecialShopInfoCb;
                        module.SendQueryFactionSpecialShopInfoRequest();
                    }
                    else
                    {
                        //force upgrade hall
                        ShowMessageTip(LanguageMgr.languageData.faction_levelShop + GetOpenNeedHallLevel(buildingType));
                    }
                    break;
                }
            case ArtSharedDll.FactioMainData.Building.zongmenYaoWu:
                MessageBox(string.Empty, LanguageMgr.languageData.com_functionNoOpen, CloseMessageBox);
                break;
            case ArtSharedDll.FactioMainData.Building.zongmenShengDi:
                module.mOnQueryFactionRespectCb += OnQueryFactionRespectCb;
                module.SendQueryFactionRespectRequest();
                break;
        }
    }
    #endregion

    #region callback

    /// <summary>
    /// Shared by the name and notice changes and kept subscribed while the view is open; on success
    /// it refreshes the window so the new name or announcement shows.
    /// </summary>
    void OnChangeOperationCallBack(int errorCode)
    {
        if (errorCode == 0)
        {
            ShowMessageTip(LanguageMgr.languageData.faction_operSucc);
            RefreshData();
        }
        else
            ProcessErrorCode(errorCode, ShowMessageType.messageTip);
    }

    /// <summary>
    /// The shop, visit and hall callbacks hide this screen and give the opened controller an
    /// onCloseHandler that shows this screen again when that controller closes.
    /// </summary>
    void OnQueryFactionSpecialShopInfoCb(int errorCode)
    {
        var module = GetGameModule<IFaction>();
        module.mOnQueryFactionSpecialShopInfoCb -= OnQueryFactionSpecialShopInfoCb;
        if (errorCode == 0)
        {
            SetViewActive(false);
            var temp = GetController<FactionShopController>(GameViewTag.factionShop);
            temp.onCloseHandler = () => SetViewActive(true);
            temp.SetViewActive(true);
        }
        else
            ProcessErrorCode(errorCode, ShowMessageType.messageTip);
    }

    void OnQueryFactionRespectCb(int errorCode)
    {
        var module = GetGameModule<IFaction>();
        module.mOnQueryFactionRespectCb -= OnQueryFactionRespectCb;
        if (errorCode == 0)
        {
            SetViewActive(false);
            var temp = GetController<FactionVisitController>(GameViewTag.factionVisit);
            temp.onCloseHandler = () => SetViewActive(true);
            temp.SetViewActive(true);
        }
        else
            ProcessErrorCode(errorCode, ShowMessageType.messageTip);
    }

    void OnQueryFactionHallInfoCb(int errorCode)
    {
        var module = GetGameModule<IFaction>();
        module.mOnQueryFactionHallInfoCb -= OnQueryFactionHallInfoCb;
        if (errorCode == 0)
        {
            SetViewActive(false);
            var temp = GetController<FactionHallController>(GameViewTag.factionHall);
            temp.onCloseHandler = () => SetViewActive(true);
            temp.SetViewActive(true);
        }
        else
            ProcessErrorCode(errorCode, ShowMessageType.messageTip);
    }

    /// <summary>
    /// The event log, rank and note screens open without hiding this screen.
    /// </summary>
    void OnQueryFactiondynicInfoCb(int errorCode)
    {
        var module = GetGameModule<IFaction>();
        module.mOnQueryFactiondynicInfoCb -= OnQueryFactiondynicInfoCb;
        if (errorCode == 0)
        {
            // FactionEventLogController reads mDynamic when it opens, so it is shown only after
            // the query succeeds.
            var controller = GetController<FactionEventLogController>(GameViewTag.factionEventLog);
            controller.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(errorCode, ShowMessageType.messageTip);
        }
    }

    void OnQueryFactionRankCb(int errorCode)
    {
        var module = GetGameModule<IFaction>();
        module.mOnQueryFactionRankCb -= OnQueryFactionRankCb;
        if (errorCode == 0)
        {
            var controller = GetController<FactionRankController>(GameViewTag.factionRank);
            controller.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(errorCode, ShowMessageType.messageTip);
        }
    }

    void OnQueryFactionLeaveMessageCb(int errorCode)
    {
        var module = GetGameModule<IFaction>();
        module.mOnQueryFactionLeaveMessageCb -= OnQueryFactionLeaveMessageCb;
        if (errorCode == 0)
        {
            var controller = GetController<FactionNoteController>(GameViewTag.factionNote);
            controller.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(errorCode, ShowMessageType.messageTip);
        }
    }

    /// <summary>
    /// Unlike the other building callbacks, this one sets no onCloseHandler on FactionPveCtrl, so
    /// nothing here reopens this screen after it closes.
    /// </summary>
    void OnQueryFactionDuplicateInfoCbHandle(int error_code)
    {
        var module = GetGameModule<IFactionDuplicate>();
        module.mOnQueryFactionDuplicateInfoCb -= OnQueryFactionDuplicateInfoCbHandle;
        if (error_code == 0)
        {
            SetViewActive(false);
            var pveController = GetController<FactionPveCtrl>(GameViewTag.factionPve);
            pveController.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(error_code, ShowMessageType.messageTip);
        }

    }
    #endregion

}
