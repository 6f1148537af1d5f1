using System.Collections.Generic;

/// <summary>
/// Result of a catch-monster dungeon fight. The summary state registers it for the module's
/// finish answer, which opens it; leaving goes back to the dungeon screen in the lobby.
/// </summary>
public class CatchMonsterWinCtrl : GameUIController
{
    protected override void OnOpenView()
    {
        CoverMask(true, OnClickBack);
    }

    protected override void OnCloseView()
    {
        CoverMask(false);
    }

    public override void IndirectCloseView()
    {
        OnClickBack();
    }

    public void RegistCallback()
    {
        GetGameModule<ICatchMonsterDuplicate>().mOnFinishCatchMonsterDuplicateCb = OnFinishCatchMonsterDuplicateCb;
    }

    public void UnRegistCallback()
    {
        GetGameModule<ICatchMonsterDuplicate>().mOnFinishCatchMonsterDuplicateCb -= OnFinishCatchMonsterDuplicateCb;
    }

    private void OnFinishCatchMonsterDuplicateCb(int error_code, bool win, int duplicate_id, int add_silver, int add_soul, int add_god_soul, List<ResourceRewardInfo> rewards, LevelUpShowInfo levInfo)
    {
        if (error_code == (int)ErrorCode.OperateSucess)
        {
            SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(error_code);
        }
    }

    private void OnClickBack()
    {
        LobbyStateParam p = new LobbyStateParam();
        p.ViewTag = GameViewTag.catchMonster;
        GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby, p);
    }
}
