/*
 * Shows a faction PVE random event. The caller sets randomInfo before opening; opening masks the
 * screen, wires the exit button and fills the window. Closing removes the mask and the listener.
 */
using System.Collections.Generic;

public class FactionPveRdEventCtrl : GameUIController
{
    private FactionPveRdEventWnd ui;
    public FactionDuplicateRandInfo randomInfo;

    protected override void OnOpenView()
    {
        base.OnOpenView();
        CoverMask(true);

        ui = GameView<FactionPveRdEventWnd>();
        EventDelegate.Set(ui.btExit.onClick, OnClickExit);

        // Item clicks inside the event go to the card logic controller's small-item handler.
        ui.SetData(randomInfo, GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem);
    }

    protected override void OnCloseView()
    {
        CoverMask(false);

        EventDelegate.Remove(ui.btExit.onClick, OnClickExit);
        ui = null;

        base.OnCloseView();
    }

    private void OnClickExit()
    {
        SetViewActive(false);
    }
}
