
/// <summary>
/// The evolution of one pet; its view has no class of its own, so it only keeps the pet and hands
/// the close on to the opener.
/// </summary>
public class PetAdvenceController : GameUIController
{
    public ControllerVoidDelegate onCloseHandler;
    public Pet mainPet;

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
