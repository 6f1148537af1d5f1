/*
 * Opens the faction PVE reward list for the module's current stage, with item clicks sent to the
 * card logic controller. Exit hides the view and then calls the optional onCloseHandler.
 */
using System.Collections.Generic;

public class FactionPveRewardCtrl : GameUIController
{
    private IFactionDuplicate factionPveModule;
    private FactionPveRewardWnd ui;

    public UIVoidDelegate onCloseHandler;

    protected override void OnOpenView()
    {
        base.OnOpenView();

        CoverMask(true);

        ui = GameView<FactionPveRewardWnd>();

        factionPveModule = GameApp.Inst.ModuleMgr.GetModule<IFactionDuplicate>();
        EventDelegate.Set(ui.btExit.onClick, OnClickExit);
        // The module's mCurDuplicate must be set before opening, since its rewards are read here.
        ui.SetData(factionPveModule.mCurDuplicate.mRewards, GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem);
    }

    protected override void OnCloseView()
    {
        CoverMask(false);
        EventDelegate.Remove(ui.btExit.onClick, OnClickExit);
        factionPveModule = null;
        ui = null;
        base.OnCloseView();
    }

    private void OnClickExit()
    {
        SetViewActive(false);

        if (onCloseHandler != null)
        {
            onCloseHandler();
        }
    }

}
