
/// <summary>
/// The end of a replayed treasure snatch: the view opens when the replay's end reply comes.
/// </summary>
public class TreasurCarbonReplayResultController : GameUIController
{
    /// <summary>
    /// Each of these is set by OnReplayEndHandler, except mMatchType, which is set through
    /// matchType.
    /// </summary>
    private MatchType mMatchType;
    private bool mWin;
    private string mHomeName;
    private int mHomePower;
    private string mAwayName;
    private int mAwayPower;

    public MatchType matchType
    {
        set { mMatchType = value; }
    }

    public void RegistCallback()
    {
        // Plain assignment replaces any replay-end handler the snatch module already held, while
        // UnRegistCallback removes only this one.
        GetGameModule<ISnatchTreasure>().mOnReplayEndCB = OnReplayEndHandler;
    }

    public void UnRegistCallback()
    {
        GetGameModule<ISnatchTreasure>().mOnReplayEndCB -= OnReplayEndHandler;
    }

    private void OnReplayEndHandler(int ret_code, bool win, int homeQua, string homeName, int homePower,
        int awayQua, string awayName, int awayPower)
    {
        // On a nonzero code no field changes and the view stays closed, so the fields keep the
        // previous replay's values.
        if (ret_code != 0)
        {
            ProcessErrorCode(ret_code);
            return;
        }
        mWin = win;
        mHomeName = homeName;
        mHomePower = homePower;
        mAwayName = awayName;
        mAwayPower = awayPower;
        SetViewActive(true);
    }

}
