/*
 * Shows the ten-call reward list. Rewards must be set before the view is activated, because
 * OnOpenView passes the stored list to the window.
 */
using System.Collections.Generic;

public class CallGodsResultController : GameUIController
{
    private List<CallCultivationInfo> mRewards;

    public List<CallCultivationInfo> Rewards
    {
        set
        {
            mRewards = value;
        }
    }

    protected override void OnCloseView()
    {
        CoverMask(false);

        CallGodsResultWindow window = GameView<CallGodsResultWindow>();
        EventDelegate.Remove(window.closeBtn.onClick, CloseThis);
        // Reopens the call view that CallGodsController hid when the call succeeded.
        GetController<CallGodsController>(GameViewTag.CallGods).SetViewActive(true);
    }

    protected override void OnOpenView()
    {
        CoverMask(true);

        CallGodsResultWindow window = GameView<CallGodsResultWindow>();
        EventDelegate.Add(window.closeBtn.onClick, CloseThis);
        window.SetData(mRewards);
    }

    private void CloseThis()
    {
        SetViewActive(false);
    }
}
