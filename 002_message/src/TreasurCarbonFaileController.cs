/*
 * Opens the lost-snatch view when the snatch module reports a finished challenge. The handler
 * keeps the rival and the fight's silver and exp, then activates the view; OnOpenView hands them
 * to the window and wires the back button. RegistCallback has to run before the reply comes. A
 * nonzero error code goes to ProcessErrorCode and the view stays shut.
 */
using System.Collections.Generic;

/// <summary>
/// The lost treasure snatch: the view opens on the finish reply; back returns to the snatching.
/// </summary>
public class TreasurCarbonFaileController : GameUIController
{
    private SnatchTreasureTarget mOpp;
    private MatchOnceAddInfo mExp;

    public void RegistCallback()
    {
        // Plain assignment replaces whatever handler the module held, including
        // TreasurCarbonResultController's on the same callback, so whichever controller registered
        // last gets the reply.
        GetGameModule<ISnatchTreasure>().mOnFinishSnatchTreasureChallengeCB = OnFinishSnatchTreasureHandler;
    }

    public void UnRegistCallback()
    {
        GetGameModule<ISnatchTreasure>().mOnFinishSnatchTreasureChallengeCB -= OnFinishSnatchTreasureHandler;
    }

    protected override void OnOpenView()
    {
        TreasurCarbonFaileWindow window = GameView<TreasurCarbonFaileWindow>();
        window.SetData(mOpp, mExp);
        EventDelegate.Set(window.backBtn.onClick, OnClickBack);
    }

    protected override void OnCloseView()
    {
        EventDelegate.Remove(GameView<TreasurCarbonFaileWindow>().backBtn.onClick, OnClickBack);
    }

    private void OnFinishSnatchTreasureHandler(int error_code, int formula_id, int chip_id, SnatchTreasureTarget opp, bool win,
        MatchOnceAddInfo exp, ResourceRewardInfo get_rewards, List<ResourceRewardInfo> show_rewards, LevelUpShowInfo levInfo,
        TreasureItem getChip, long shareReplayId)
    {
        if (error_code != 0)
        {
            ProcessErrorCode(error_code);
            return;
        }
        mOpp = opp;
        mExp = exp;
        SetViewActive(true);
    }

    private void OnClickBack()
    {
        LobbyStateParam param = new LobbyStateParam();
        param.ViewTag = GameViewTag.treasureCarbon;
        GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby, param);
    }
}
