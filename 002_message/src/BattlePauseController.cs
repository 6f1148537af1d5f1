/// <summary>
/// The battle's pause screen: the match stands still while it is open and goes on when it closes.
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
    }

    protected override void OnCloseView()
    {
        if (mMatchSceneMgr != null)
        {
            mMatchSceneMgr.SetPause(false);
            mMatchSceneMgr = null;
        }
    }
}
