/// <summary>
/// Shows the best-record popup. Callers set MaxRand and MaxRandReward; opening then passes both to
/// the window and binds its close button, which closing unbinds.
/// </summary>
public class TheBestRecordContoller : GameUIController
{
    private int maxRankReward;

    /// <summary>
    /// The getter is private, so outside code can only set the value; this class reads the field
    /// directly.
    /// </summary>
    public int MaxRandReward
    {
        private get { return maxRankReward; }
        set { maxRankReward = value; }
    }

    private int maxRank;
    public int MaxRand {
        private get
        {
            return maxRank;
        }
        set
        {
            maxRank = value;
        }
    }
    /// <summary>
    /// EventDelegate.Set replaces the close button's handlers with CloseThis, so repeated openings
    /// do not stack handlers.
    /// </summary>
    protected override void OnOpenView()
    {
        CoverMask(true);
        var w = GameView<TheBestRecordWindow>();
        EventDelegate.Set(w.closeButton.onClick,CloseThis);
        w.SetData(maxRank,maxRankReward);
    }

    protected override void OnCloseView()
    {
        CoverMask(false);
        var w = GameView<TheBestRecordWindow>();
        EventDelegate.Remove(w.closeButton.onClick, CloseThis);
    }

    private void CloseThis()
    {
        SetViewActive(false);
    }

 
}
