/// <summary>
/// Shows a message tip window with the given text and hides it when the window reports it has
/// finished. It then runs the optional finish callback once, clearing the field first so the
/// callback can start another tip with its own callback.
/// </summary>
public class MessageTipController: GameBaseController
{
    private ControllerVoidDelegate mOnFinish;

    public void ShowMessageTip(string tipStr, ControllerVoidDelegate onFinish = null)
    {
        mOnFinish = onFinish;
        SetViewActive(true);
        MessageTipWindow window = this.GameView<MessageTipWindow>();
        window.onMessageTipShowFinishHandler = OnMessageTipShowFinish;
        window.SetData(tipStr);
    }

    private void OnMessageTipShowFinish()
    {
        SetViewActive(false);
        if (mOnFinish != null)
        {
            ControllerVoidDelegate onFinish = mOnFinish;
            mOnFinish = null;
            onFinish();
        }
    }

}
