public class MessageTipController: GameBaseController
{
    /// <summary>
    /// Shows the view and hides it again when the window reports that the tip has finished.
    /// </summary>
    public void ShowMessageTip(string tipStr)
    {
        SetViewActive(true);
        MessageTipWindow window = this.GameView<MessageTipWindow>();
        window.onMessageTipShowFinishHandler = OnMessageTipShowFinish;
        window.SetData(tipStr);
    }

    private void OnMessageTipShowFinish()
    {
        SetViewActive(false);
    }

}
