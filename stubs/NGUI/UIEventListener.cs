// Replaces NGUI: UIEventListener, per-object delegates for the input events sent to it.
using ArtSharedDll;
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);

    // The project's NGUI plays this sound on a click; Sound_None is silent.
    public UISound clickSound = UISound.Sound_None;

    public VoidDelegate onClick;
    public BoolDelegate onPress;

    void OnClick()
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }

    void OnPress(bool isPressed)
    {
        if (onPress != null)
        {
            onPress(gameObject, isPressed);
        }
    }

    public static UIEventListener Get(GameObject go)
    {
        return NGUITools.AddMissingComponent<UIEventListener>(go);
    }
}
