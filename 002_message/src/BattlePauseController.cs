/// <summary>
/// The battle's pause screen: the match stands still while it is open and goes on when it closes.
/// Continue closes it; quit, once confirmed, leaves the battle for the lobby without its rewards.
/// </summary>
public class BattlePauseController : GameUIController
{
    MatchSceneManager mMatchSceneMgr;

    protected override void OnOpenView()
    {
        mMatchSceneMgr = GameApp.Inst.CurrSceneMgr as MatchSceneManager;
        if (mMatchSceneMgr != null)
        {
            mMatchSceneMgr.SetPause(true);
        }
        BattlePauseWindow window = GameView<BattlePauseWindow>();
        window.resumeLabel.text = LanguageMgr.languageData.BattlePauseResumeBtn;
        window.quitLabel.text = LanguageMgr.languageData.BattlePauseQuitBtn;
        EventDelegate.Set(window.resumeBtn.onClick, OnClickResume);
        EventDelegate.Set(window.quitBtn.onClick, OnClickQuit);
    }

    protected override void OnCloseView()
    {
        if (mMatchSceneMgr != null)
        {
            mMatchSceneMgr.SetPause(false);
            mMatchSceneMgr = null;
        }
    }

    private void OnClickResume()
    {
        SetViewActive(false);
    }

    private void OnClickQuit()
    {
        MessageBox(LanguageMgr.languageData.BattlePauseQuitPromptTile, LanguageMgr.languageData.BattlePauseQuitPromptContent, () =>
        {
            CloseMessageBox();
            GameApp.Inst.StateMgr.BackToState(GameStateType.Lobby);
        }, true);
    }
}
