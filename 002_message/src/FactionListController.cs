/*
 * Shows the list of joinable factions and handles searching, creating and join applications.
 * Opening subscribes to the faction module's search, create and join callbacks and closing
 * unsubscribes, so replies reach this controller only while the view is open. The list is sorted
 * and handed to the window with the apply handler; creation goes through the info editor and, on
 * success, replaces this view with the faction main view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class FactionListController : GameUIController
{
    ArrayList dataSource;

    /// <summary>
    /// Invoked once on close and then cleared.
    /// </summary>
    public ControllerVoidDelegate onCloseHandler;
    private PropItemVO selectPropItemVO;
    /// <summary>
    /// Message for the last join or cancel request, shown when the reply reports success.
    /// </summary>
    private string resultDesc;

    protected override void OnCloseView()
    {
        base.OnCloseView();
        
        var view = GameView<FactionListWindow>();
        EventDelegate.Remove(view.btnCreate.onClick, OnCreateFactionHandler);
        EventDelegate.Remove(view.btnSearch.onClick, OnSearchFactionHandler);
        EventDelegate.Remove(view.nameInput.onChange, NameInputOnChange);
        view.Dispose(OnFactionApplyHandler);
        view.nameInput.value = string.Empty;
        
        var factionModule = GetGameModule<IFaction>();
        // Pairs with the += in OnOpenView; without it each reopening would add another
        // subscription and the callbacks would run more than once.
        factionModule.mOnFindFactionByNameCb -= OnFindFactionByNameCb;
        factionModule.mOnCreateFactionCb -= OnCreateFactionCb;
        factionModule.mOnJoinApplyFactionCb -= OnJoinApplyFactionCb;
    }

    protected override void OnOpenView()
    {
        base.OnOpenView();
        // The menu's close action goes through CloseThisView, so onCloseHandler fires on that path
        // too.
        ShowMenu(true, () =>
        {
            CloseThisView();
        });

        var view = GameView<FactionListWindow>();

        EventDelegate.Set(view.btnCreate.onClick, OnCreateFactionHandler);
        EventDelegate.Set(view.btnSearch.onClick, OnSearchFactionHandler);
        EventDelegate.Set(view.nameInput.onChange, NameInputOnChange);

        var factionModule = GetGameModule<IFaction>();
        factionModule.mOnFindFactionByNameCb += OnFindFactionByNameCb;
        factionModule.mOnCreateFactionCb += OnCreateFactionCb;
        factionModule.mOnJoinApplyFactionCb += OnJoinApplyFactionCb;

        RefreshData();
        NameInputOnChange();
    }

    private void RefreshData()
    {
        var view = GameView<FactionListWindow>();
        var factionModule = GetGameModule<IFaction>();
        // Sort works in place on the module's own list, so the module's order changes as well; the
        // window receives an ArrayList copy.
        List<QueryFactionInfo> list = factionModule.mQueryFactionList;
        //排序
        //当前状态 > 人数 > 排名
        list.Sort(new QueryFactionInfoComparer());
        view.SetData(new ArrayList(list), OnFactionApplyHandler);
    }

    private void CloseThisView()
    {
        SetViewActive(false);
        if (onCloseHandler != null)
        {
            onCloseHandler();
            onCloseHandler = null;
        }
    }

    public void OnFactionApplyHandler(int faction_id, int apply)
    {
        //判断是否可以加入
        int diffTime = GetGameModule<IFaction>().mCanAddFactionTime - TimeUtil.GetNowUnixTicks();
        // diffTime is the wait, in seconds, before joining is allowed; allowed at 1000 with now at
        // 940 gives 60, so the tip shows that time and no request is sent.
        if (diffTime > 0)
        {
            ShowMessageTip(string.Format(LanguageMgr.languageData.faction_quitTip, UIUtil.SecondsToHHMMSS(diffTime)));
        }
        else
        {
            GetGameModule<IFaction>().SendJoinApplyFactionRequest(faction_id, apply);
            // apply is 1 from the apply button and 0 from cancel, so the stored message matches
            // the request sent.
            resultDesc = apply == 1 ? LanguageMgr.languageData.faction_applySuc : LanguageMgr.languageData.faction_applyCancel;
        }
    }

    private void OnJoinApplyFactionCb(int error_code)
    {
        if (error_code == (int)ErrorCode.OperateSucess)
        {
            ShowMessageTip(resultDesc);
            // Rebuilds the list from the module's data after success, then clears the stored
            // message.
            RefreshData();
            resultDesc = string.Empty;
        }
        else
        {
            ProcessErrorCode(error_code, ShowMessageType.messageTip);
        }
    }

    private void NameInputOnChange()
    {
        var view = GameView<FactionListWindow>();
        // Search stays disabled while the name box is empty.
        view.btnSearch.isEnabled = !string.IsNullOrEmpty(view.nameInput.value);
    }

    private void OnSearchFactionHandler()
    {
        var view = GameView<FactionListWindow>();
        GetGameModule<IFaction>().SendFindFactionByNameRequest(view.nameInput.value);
    }

    private void OnFindFactionByNameCb(int error_code, QueryFactionInfo info)
    {
        if (error_code == (int)ErrorCode.OperateSucess)
        {
            // A found faction opens in the search view in non-rank mode.
            var factionSearchController = GetController<FactionSearchController>(GameViewTag.factionSearch);
            factionSearchController.mIsRankShow = false;
            factionSearchController.mQueryFactionInfo = info;
            factionSearchController.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(error_code, ShowMessageType.messageTip);
        }
    }

    private void OnCreateFactionHandler()
    {
        var infoEditor = GetController<FactionInfoEditorController>(GameViewTag.factionInfoEditor);
        infoEditor.mEditorState = FactionInfoEditorWindow.State.createFaction;
        // An empty starting string makes the editor call back on every confirm.
        infoEditor.mCurUseString = string.Empty;
        infoEditor.SetViewActive(true);
        // Plain assignment replaces any handler left from an earlier use of the editor.
        infoEditor.onConfirmHandler = OnCreateFaction;
    }

    private void OnCreateFaction(string factionName)
    {
        var infoEditor = GetController<FactionInfoEditorController>(GameViewTag.factionInfoEditor);
        // Detaches itself before sending so a later use of the editor does not reach this method;
        // the editor closes itself after calling back.
        infoEditor.onConfirmHandler -= OnCreateFaction;
        
        var factionModule = GetGameModule<IFaction>();
        factionModule.SendCreateFactionRequest(factionName);
    }

    private void OnCreateFactionCb(int error_code)
    {
        if (error_code == (int)ErrorCode.OperateSucess)
        {
            //关闭创建MSGBOX
            var infoEditor = GetController<FactionInfoEditorController>(GameViewTag.factionInfoEditor);
            infoEditor.SetViewActive(false);

            // On success the list view hides and the faction main view opens, set to show the
            // lobby again when it closes.
            SetViewActive(false);
            var factionMainController = GetController<FactionMainController>(GameViewTag.factionMain);
            factionMainController.onCloseHandler = () =>
            {
                GetController<LobbyMainController>(GameViewTag.lobbyMain).SetViewActive(true);
            };
            factionMainController.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(error_code, ShowMessageType.messageTip);
        }
    }
}

/// <summary>
/// Orders factions with applied ones first, then those with room before full ones, then by
/// ascending rank.
/// </summary>
class QueryFactionInfoComparer : IComparer<QueryFactionInfo>
{
    public int Compare(QueryFactionInfo x, QueryFactionInfo y)
    {
        //申请状态
        if (x.mHasApply != y.mHasApply)
        {
            // Reversed comparison puts true first, since false compares lower than true.
            return y.mHasApply.CompareTo(x.mHasApply);
        }

        //人数
        if (x.mFullPerson != y.mFullPerson)
        {
            // Here false comes first, so a non-full faction at rank 5 sorts before a full one at
            // rank 1.
            return x.mFullPerson.CompareTo(y.mFullPerson);
        }

        //排名
        return x.mRank.CompareTo(y.mRank);
    }
}
