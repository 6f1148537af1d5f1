/*
 * Controls the stage-cleared popup. Callers set the three properties before the view opens.
 * OnOpenView covers the screen, wires the confirm and next-station buttons and the window's
 * completion callback, locks the UI and passes the stored values to the window. The window calls
 * CompleteStation after its opening delay, which continues the guide and unlocks the UI.
 * OnCloseView removes the wiring and hides the effects.
 */
using System.Collections.Generic;
/// <summary>
/// pve间通关控制器
/// </summary>
public class PVECustomsClearanceController : GameUIController
{
    private string stationName;
    private string nextStationName;
    private bool showNextName;

    /// <summary>
    /// The getter is private, so outside code can only set this. OnOpenView reads it, so it must be
    /// set before opening.
    /// </summary>
    public string StationName
    {
        set { stationName = value; }
        private get { return stationName; }
    }

    public string NextStationName
    {
        set { nextStationName = value; }
        private get { return nextStationName; }
    }

    public bool ShowNextName
    {
        set { showNextName = value; }
        private get { return showNextName; }
    }

    protected override void OnOpenView()
    {
        base.OnOpenView();
        CoverMask(true);
        PVECustomsClearanceWindow window = GameView<PVECustomsClearanceWindow>();
        EventDelegate.Set(window.confirmBtn.onClick, CloseViewHandler);
        EventDelegate.Set(window.nextStationBtn.onClick, OnClickStationItem);
        window.LOpenCompleteStationHandler = CompleteStation;
        // The UI stays locked from here until CompleteStation runs after the window's delay.
        LockUI();
        window.SetData(StationName, NextStationName, ShowNextName);
    }

    protected override void OnCloseView()
    {
        base.OnCloseView();
        CoverMask(false);
        PVECustomsClearanceWindow window = GameView<PVECustomsClearanceWindow>();
        EventDelegate.Remove(window.confirmBtn.onClick, CloseViewHandler);
        EventDelegate.Remove(window.nextStationBtn.onClick, OnClickStationItem);
        // Removes the completion callback, so a window finishing its delay after close does not
        // reach this controller.
        window.LOpenCompleteStationHandler -= CompleteStation;
        window.SetEffectObjState(false);
    }

    /// <summary>
    /// 点击进入地图界面
    /// </summary>
    private void OnClickStationItem()
    {
        // Closes every view first, then shows the PVE scene view.
        CloseAllView();
        GetController<PVESceneController>(GameViewTag.pveScene).SetViewActive(true);
    }
    /// <summary>
    /// 关卡起过
    /// </summary>
    public void CompleteStation()
    {
        // 检测继续检测新手引导
        this.GetController<GameGuideController>(GameViewTag.gameGuide).CheckForContinueGuide(GuideNotifyEventType.completeStationAnicomplete);
        UnLockUI();
    }

    /// <summary>
    /// 关闭界面.
    /// </summary>
    public void CloseViewHandler()
    {
        SetViewActive(false);
    }
}
