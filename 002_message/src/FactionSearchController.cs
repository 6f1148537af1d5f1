/*
 * Shows a single faction found by search. On open it masks the screen, subscribes to the
 * join-apply result, wires the close button and passes mQueryFactionInfo, mIsRankShow and an apply
 * handler to the window; on close it reverses these. Apply clicks are forwarded to the faction
 * list controller, and any join-apply result, success or error alike, closes this view.
 */
using System.Collections.Generic;
using UnityEngine;

public class FactionSearchController : GameUIController
{
    public QueryFactionInfo mQueryFactionInfo;
    public bool mIsRankShow;

    protected override void OnCloseView()
    {
        base.OnCloseView();
        CoverMask(false);
        IFaction module = GetGameModule<IFaction>();
        module.mOnJoinApplyFactionCb -= OnJoinApplyFactionCb;

        FactionSearchWindow ui = GameView<FactionSearchWindow>();
        EventDelegate.Remove(ui.btnClosed.onClick, CloseThisView);

        ui.Destroy(OnFactionApplyHandler);
    }

    void CloseThisView()
    {
        SetViewActive(false);
    }

    protected override void OnOpenView()
    {
        base.OnOpenView();
        CoverMask(true);
        IFaction module = GetGameModule<IFaction>();
        module.mOnJoinApplyFactionCb += OnJoinApplyFactionCb;

        FactionSearchWindow ui = GameView<FactionSearchWindow>();
        EventDelegate.Set(ui.btnClosed.onClick, CloseThisView);

        ui.SetData(mQueryFactionInfo, mIsRankShow, OnFactionApplyHandler);
    }

    void OnFactionApplyHandler(int faction_id, int apply)
    {
        GetController<FactionListController>(GameViewTag.factionList).OnFactionApplyHandler(faction_id, apply);
    }

    void OnJoinApplyFactionCb(int error_code)
    {
        CloseThisView();
    }
}
