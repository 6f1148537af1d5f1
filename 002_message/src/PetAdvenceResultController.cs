
/// <summary>
/// Shows the pet after its evolution and returns to the evolution screen on close.
/// </summary>
public class PetAdvenceResultController : GameUIController
{
    private int mPetId;
    public int petId
    {
        set
        {
            mPetId = value;
        }
    }

    protected override void OnOpenView()
    {
        ShowMenu(true, new UIVoidDelegate(CloseThis));
        PetAdvenceResultWindow window = GameView<PetAdvenceResultWindow>();
        window.mOnCloseHandler = CloseThis;
        // The pet is read by id so it shows its new template.
        window.SetData(GetGameModule<IPet>().GetPetById(mPetId));
    }

    private void CloseThis()
    {
        SetViewActive(false);
        GetController<PetAdvenceController>(GameViewTag.petAdvence).SetViewActive(true);
    }

    protected override void OnCloseView()
    {
        GameView<PetAdvenceResultWindow>().mOnCloseHandler -= CloseThis;
    }
}
