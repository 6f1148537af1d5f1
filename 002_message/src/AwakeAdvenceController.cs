/// <summary>
/// The awake stage one general has reached; the close goes back to the opener.
/// </summary>
public class AwakeAdvenceController : GameUIController
{
    public ControllerVoidDelegate onCloseHandler;
    public int generalId;

    protected override void OnOpenView()
    {
        ShowMenu(true, OnClickClose);
        GameView<AwakeAdvenceWindow>().SetData(GetGameModule<IGenerals>().GetGeneralById(generalId));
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
