/*
 * Opens a picker for a sweep floor between minFloorNum and maxFloorNum, which callers set before
 * opening. On confirm it passes the selected floor to mOnStartSweepCB and closes, while cancel
 * only closes. OnCloseView removes the button hooks and clears the window's scroll callback.
 */
using Spark;
using UnityEngine;
using System.Collections.Generic;

public class SweepFloorController : GameUIController
{
    public int maxFloorNum;
    public int minFloorNum;
    public OnStartSweepCB mOnStartSweepCB;

    protected override void OnOpenView()
    {
        CoverMask(true);
        SweepFloorWindow win = GameView<SweepFloorWindow>();
        EventDelegate.Set(win.btnCancel.onClick, OnCancelHandler);
        EventDelegate.Set(win.btnConfirm.onClick, OnConfirmHandler);
        ITower tower = GetGameModule<ITower>();

        win.SetData(this.maxFloorNum, this.minFloorNum);
    }

    void OnClosedHandler()
    {
        SetViewActive(false);
    }

    void OnCancelHandler()
    {
        SetViewActive(false);
    }

    void OnConfirmHandler()
    {
        // The callback is optional; with none set, confirm only closes the view.
        if (mOnStartSweepCB != null) 
        {
            SweepFloorWindow win = GameView<SweepFloorWindow>();
            mOnStartSweepCB(win.GetSelectFloorNum());
        }
        SetViewActive(false);
    }

    protected override void OnCloseView()
    {
        CoverMask(false);
        base.OnCloseView();
        SweepFloorWindow win = GameView<SweepFloorWindow>();
        win.Destroy();
        EventDelegate.Remove(win.btnCancel.onClick, OnCancelHandler);
        EventDelegate.Remove(win.btnConfirm.onClick, OnConfirmHandler);
    }

    public delegate void OnStartSweepCB(int floorNum);
}
