
/// <summary>
/// The evolution chain of one pet; its view has no class of its own, so it only keeps the pet.
/// </summary>
public class PetAdvenceMapController : GameUIController
{
    public Pet mainPet;

    protected override void OnOpenView()
    {
        ShowMenu(true, OnClickClose);
    }

    private void OnClickClose()
    {
        SetViewActive(false);
    }
}
