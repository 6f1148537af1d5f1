
/// <summary>
/// The pet evolution view: the pet's name and the advance button.
/// </summary>
public class PetAdvenceWindow : UIBasePane
{
    public UIButton advenceBtn;
    public UILabel petNameLabel;

    public void SetData(Pet pet)
    {
        petNameLabel.text = pet.mName;
    }
}
