/*
 * Opens the boss reward preview. It masks the screen, looks up the world boss module, binds the
 * exit button and passes the kill rewards and the rank reward table to the view. Exit hides the
 * view and then calls the optional onCloseHandler.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIBossAwardPreviewCtrl : GameUIController
{
    UIBossAwardPreviewWnd ui;
    IWorldBoss bossModule;

    public UIVoidDelegate onCloseHandler;

    protected override void OnOpenView()
    {
        base.OnOpenView();
        CoverMask(true, null);
        ui = GameView<UIBossAwardPreviewWnd>();
        bossModule = GameApp.Inst.ModuleMgr.GetModule<IWorldBoss>();
        EventDelegate.Set(ui.btExit.onClick, OnClickExit);
        ui.SetData(bossModule.mKillReward, bossModule.mWorldBossRankReward,
            GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem);
    }

    protected override void OnCloseView()
    {
        CoverMask(false, null);
        EventDelegate.Remove(ui.btExit.onClick, OnClickExit);
        bossModule = null;
        ui = null;
        base.OnCloseView();
    }

    void OnClickExit()
    {
        SetViewActive(false);

        // The handler runs after the view has been set inactive.
        if (onCloseHandler != null)
            onCloseHandler();
    }

}
