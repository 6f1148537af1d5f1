/*
 * Plays a chapter intro animation with background music muted, then opens the station view. The
 * window's finish callback and the skip button both call OnClickSkipBtn, which closes this view,
 * opens the station view for the section from SetData and shows the lobby menu again. SetData must
 * come after the view opens, because it uses the window fetched in OnOpenView.
 */
using System.Collections.Generic;

public class PVESceneSpineController : GameUIController
{
    PVESceneSpineWindow mPanel;
    /// <summary>
    /// Set only when music was on at open, so closing turns music back on only if this view muted
    /// it.
    /// </summary>
    bool restoreBGMOnExit = false;
	protected override void OnOpenView()
    {
        if (ArtSharedDll.SoundManager.Inst.SoundOnBGM == true)
        {
            ArtSharedDll.SoundManager.Inst.SoundOnBGM = false;
            restoreBGMOnExit = true;
        }

        mPanel = GameView<PVESceneSpineWindow>();
        mPanel.mFinishCB = OnClickSkipBtn;
        EventDelegate.Set(mPanel._skipBtn.onClick, OnClickSkipBtn);
        base.OnOpenView();
    }

    PveSection mPVESection;
    public void SetData( PveSection pveSec,float duration, string spineName)
    {
        mPVESection = pveSec;
        mPanel.SetData("Spine/"+spineName, duration);
    }

    protected override void OnCloseView()
    {
        if (restoreBGMOnExit)
        {
            ArtSharedDll.SoundManager.Inst.SoundOnBGM = true;
            restoreBGMOnExit = false;
        }

        base.OnCloseView();
        mPanel.mFinishCB = null;
        EventDelegate.Remove(mPanel._skipBtn.onClick, OnClickSkipBtn);
    }

    void OnClickSkipBtn()
    {
        SetViewActive(false);
        PVEStationController ctrl= GetController<PVEStationController>(GameViewTag.pveStation);
        ctrl.pveSection = mPVESection;
        ctrl.selectNpc = null;
        ctrl.selectLastNpc = true;
        ctrl.willShowPashView = false;
        ctrl.SetViewActive(true);

        LobbyMenuController lmc = GetController<LobbyMenuController>(GameViewTag.lobbyMenu);
        if (lmc != null)
            lmc.SetViewActive(true);
    }
}
