
/// <summary>
/// The awakening step of one general; no view class of its own exists, so it only keeps the
/// general it was opened for and hands the close on to the opener.
/// </summary>
public class AwakeAdvenceController : GameUIController
{
    public ControllerVoidDelegate onCloseHandler;
    public int generalId;

    protected override void OnOpenView()
    {
        ShowMenu(true, OnClickClose);
    }

    private void OnClickClose()
    {
        SetViewActive(false);
        if (onCloseHandler != null)
        {
            onCloseHandler();
        }
    }
}
