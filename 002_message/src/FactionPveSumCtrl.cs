/// <summary>
/// Handles the end of a faction PVE challenge. Opening caches the daily open and end times and
/// wires the exit and stats buttons; RegistCallback and UnRegistCallback add and remove the finish
/// handler. A successful finish shows the view with its gains and opens the random-event view when
/// rand is not null. Any code other than success or time-out shows a tip and exits at once. Exit
/// returns to the lobby's stage view only when seconds since midnight (ticks / 10,000,000) fall
/// inside the open window, ends included, and no error was flagged; otherwise it goes to the main
/// faction PVE view.
/// </summary>
public class FactionPveSumCtrl : GameUIController
{
    private FactionPveSumWnd ui;

    private int openTime;
    private int endTime;

    bool isError;

    IFactionDuplicate factionPveModule;

    protected override void OnOpenView()
    {
        base.OnOpenView();
        ui = GameView<FactionPveSumWnd>();

        factionPveModule = GetGameModule<IFactionDuplicate>();
        factionPveModule.GetOpenTime(out openTime, out endTime);
        
        EventDelegate.Set(ui.btExit.onClick, OnClickExit);
        EventDelegate.Set(ui.btStats.onClick, OnClickStats);
    }

    protected override void OnCloseView()
    {
        EventDelegate.Remove(ui.btExit.onClick, OnClickExit);
        EventDelegate.Remove(ui.btStats.onClick, OnClickStats);

        ui = null;
        base.OnCloseView();
    }

    int GetTodaySeconds()
    {
        var ts = System.DateTime.Now - System.DateTime.Today;
        int sec = (int)(ts.Ticks / 10000000);
        return sec;
    }

    bool IsOpening()
    {
        int today = GetTodaySeconds();
        return (today >= openTime && today <= endTime);
    }

    public void RegistCallback()
    {
        var factionPve = GetGameModule<IFactionDuplicate>();
        factionPve.mOnFinishChallengeCb += OnFinishChallengeCbHandle;
    }

    public void UnRegistCallback()
    {
        var factionPve = GetGameModule<IFactionDuplicate>();
        factionPve.mOnFinishChallengeCb -= OnFinishChallengeCbHandle;
    }

    private void OnClickExit()
    {
        var param = new LobbyStateParam();
        param.ViewTag = GameViewTag.factionPveLevels;

        if (!IsOpening() || isError)
        {
            param.ViewTag = GameViewTag.factionPve;
        }

        GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby, param);
    }

    private void OnClickStats()
    {
        var controller = GetController<BattleDamageStatsController>(GameViewTag.damageStats);
        controller.SetViewActive(true);
    }

    private void OnFinishChallengeCbHandle(
        int error_code,
        bool win,
        int add_score,
        int add_pres,
        int add_contirbute,
        int add_god_soul,
        FactionDuplicateRandInfo rand)
    {
        if (error_code == (int)ErrorCode.OperateSucess)
        {
            SetViewActive(true);
            ui.SetData(win, false, add_score, add_pres, add_contirbute, add_god_soul);
            if (rand != null)
            {
                var eventCtrl = GetController<FactionPveRdEventCtrl>(GameViewTag.factionPveRandomEvent);
                eventCtrl.randomInfo = rand;
                eventCtrl.SetViewActive(true);
            }
        }
        else if (error_code == (int)ErrorCode.GD_PVE_TIME_OUTDATE)
        {
            SetViewActive(true);
            ui.SetData(win, true);
            // GD_PVE_TIME_OUTDATE still shows the result view, in its error state, and forces exit to
            // the main view.
            isError = true;
        }
        else
        {
            ProcessErrorCode(error_code,ShowMessageType.messageTip);
            isError = true;
            OnClickExit();
        }
    }
}
