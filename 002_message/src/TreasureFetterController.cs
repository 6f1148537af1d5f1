/*
 * Opens the fetter view for a Treasure set through the write-only treasure property. That property
 * must be set before opening, because OnOpenView reads its quality. The window pulls its rows by
 * calling OnGetFetterInfoHandler back. CloseThis hides the view, then calls onCloseHandler once
 * and clears it.
 */
using UnityEngine;
using System.Collections.Generic;

public class TreasureFetterController : GameUIController
{
    public ControllerVoidDelegate onCloseHandler;
    private Treasure mTreasure;

    public Treasure treasure
    {
        set { mTreasure = value; }
    }

    protected override void OnOpenView()
    {
        CoverMask(true, null);
        TreasureFetterWindow win = GameView<TreasureFetterWindow>();
        win.SetData(OnGetFetterInfoHandler, CloseThis, mTreasure.mQua);
        base.OnOpenView();
    }

    protected override void OnCloseView()
    {
        TreasureFetterWindow win = GameView<TreasureFetterWindow>();
        win.Dispose(OnGetFetterInfoHandler, CloseThis);
        CoverMask(false, null);
        base.OnCloseView();
    }

    public void CloseThis()
    {
        SetViewActive(false);
        if (onCloseHandler != null)
        {
            onCloseHandler();
            onCloseHandler = null;
        }
    }

    public List<FatterShowInfo> OnGetFetterInfoHandler()
    {
        ITreasure treasureModule = GetGameModule<ITreasure>();
        return treasureModule.GetTypeFetterInfo(mTreasure);
    }
}
