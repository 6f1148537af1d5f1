using UnityEngine;

/// <summary>
/// The pet evolution result: the advanced pet's name; a click on the background collider closes it
/// through mOnCloseHandler.
/// </summary>
public class PetAdvenceResultWindow : UIBasePane
{
    public UILabel petNameLabel;
    public BoxCollider boxCollider;
    public ControllerVoidDelegate mOnCloseHandler;

    public void SetData(Pet pet)
    {
        petNameLabel.text = pet.mName;
        UIEventListener.Get(boxCollider.gameObject).onClick = CloseHandler;
    }

    private void CloseHandler(GameObject go)
    {
        if (mOnCloseHandler != null)
        {
            mOnCloseHandler();
        }
    }
}
