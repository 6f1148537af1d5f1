/*
 * Handles the end of a boss challenge. RegistCallback subscribes to the module's finish callback,
 * and UnRegistCallback removes that subscription, so the two should be called as a pair. On
 * success the result is stored, and the summary view is shown unless auto-fight is on, in which
 * case it goes straight back to the lobby. On failure the error code is processed and the stored
 * result is cleared before returning. Exit switches to the lobby's boss view and carries endReward
 * with it.
 */
using System.Collections.Generic;

public class UIBossBattleSumCtrl : GameUIController
{
    UIBossBattleSumWnd ui;
    IWorldBoss bossModule;
    /// <summary>
    /// Holds the account passed to the lobby on exit; it is null after a failed challenge.
    /// </summary>
    WorldBossEndAccount endReward;

    protected override void OnOpenView()
    {
        base.OnOpenView();
        ui = GameView<UIBossBattleSumWnd>();
        bossModule = GetGameModule<IWorldBoss>();
        EventDelegate.Set(ui.btExit.onClick, OnClickExit);
    }

    protected override void OnCloseView()
    {
        EventDelegate.Remove(ui.btExit.onClick, OnClickExit);
        bossModule = null;
        ui = null;
        base.OnCloseView();
    }

    public void RegistCallback()
    {
        // This local lookup, not the field, is used, so subscribing works even before the view has
        // opened.
        IWorldBoss bossModule = GetGameModule<IWorldBoss>();
        bossModule.mOnFinishChallengeBossCb += OnFinishChallengeBossCb;
    }

    public void UnRegistCallback()
    {
        IWorldBoss bossModule = GetGameModule<IWorldBoss>();
        bossModule.mOnFinishChallengeBossCb -= OnFinishChallengeBossCb;
    }

    void OnClickExit()
    {
        LobbyStateParam param = new LobbyStateParam();
        param.ViewTag = GameViewTag.boss;
        param.mWorldBossEndAccount = endReward;
        GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby, param);
    }

    void OnFinishChallengeBossCb(int ret,int damage,int addDamage,int addPrestion,bool otherKill,WorldBossEndAccount endReward)
    {
        if (ret == 0)
        {
            this.endReward = endReward;
            if (!GetGameModule<IWorldBoss>().mIsAutoFight)
            {
                // ui is assigned only in OnOpenView, so SetData here depends on the view having
                // been opened first.
                SetViewActive(true);
                ui.SetData(damage, addDamage, addPrestion, otherKill, endReward);
            }
            else
            {
                // In auto-fight the summary is skipped and the result goes straight to the lobby.
                OnClickExit();               
            }
        }
        else
        {
			ProcessErrorCode(ret);
            // Cleared so the lobby does not receive a stale account from an earlier challenge.
            this.endReward = null;
            OnClickExit();
        }
    }
}
