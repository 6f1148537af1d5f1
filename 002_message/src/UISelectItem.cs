using UnityEngine;

/// <summary>
/// An item that can be selected: a click reports its index, and its state (set by its owner, or
/// by a UISelectOneComp) calls the handlers that subclasses override to show it.
/// </summary>
public class UISelectItem : MonoBehaviour
{
    public enum State
    {
        normal,
        selected,
        disable,
        pressed,
    }

    public delegate void OnSelectItemTriggerHandler(int itemIndex);

    // Whether the item takes clicks at all; items shown only as pictures turn it off.
    public bool isColliderItem = true;
    // Turns the collider off while selected, so the selected item cannot be clicked again.
    public bool disableWhenSelected;
    // Turns the collider off while disabled.
    public bool disableWhenDisable = true;

    public int itemIndex;
    public OnSelectItemTriggerHandler selectItemHandler;

    [SerializeField]
    private State mState = State.normal;

    public State state
    {
        get { return mState; }
        set
        {
            mState = value;
            ApplyState();
        }
    }

    private void ApplyState()
    {
        switch (mState)
        {
            case State.selected:
                OnSelecedHandler(true);
                break;
            case State.disable:
                OnDisableHandler();
                break;
            case State.pressed:
                OnPressHandler();
                break;
            default:
                OnSelecedHandler(false);
                break;
        }
        Collider col = GetComponent<Collider>();
        if (col != null)
        {
            bool off = !isColliderItem
                || (disableWhenSelected && mState == State.selected)
                || (disableWhenDisable && mState == State.disable);
            col.enabled = !off;
        }
    }

    protected virtual void OnSelecedHandler(bool select)
    {
    }

    protected virtual void OnDisableHandler()
    {
    }

    protected virtual void OnPressHandler()
    {
    }

    /// <summary>
    /// A disabled item ignores clicks; otherwise its index goes to selectItemHandler.
    /// </summary>
    protected virtual void OnClick()
    {
        if (mState == State.disable || !isColliderItem)
        {
            return;
        }
        if (selectItemHandler != null)
        {
            selectItemHandler(itemIndex);
        }
    }
}
