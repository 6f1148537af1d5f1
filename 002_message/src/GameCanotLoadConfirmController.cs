/// <summary>
/// The confirm box for a lost connection or a server refusal, shown above every other screen, with
/// the message as its content and no title.
/// </summary>
public class GameCanotLoadConfirmController : ContainerConfirmBoxController
{
    public void ShowConfirmBox(string contentStr, ControllerVoidDelegate confirmHandler, bool showCancleButton, ControllerVoidDelegate cancleHandler, string confirmString, string cancleString)
    {
        ShowConfirmBox(string.Empty, contentStr, confirmHandler, showCancleButton, cancleHandler, confirmString, cancleString, null, true, false);
    }
}
