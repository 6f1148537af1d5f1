// Replaces NGUI: UIButton, a pressable object that runs its onClick list when clicked while enabled.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : UIButtonColor
{
    public static UIButton current;

    public bool dragHighlight = false;
    public List<EventDelegate> onClick = new List<EventDelegate>();

    // The project's NGUI tells of every change of state.
    public StateChange onStateChange;

    [SerializeField] bool mEnabled = true;

    // Off also turns off the collider, so the button takes no input.
    public override bool isEnabled
    {
        get
        {
            if (!enabled || !mEnabled)
            {
                return false;
            }
            Collider col = GetComponent<Collider>();
            // In this stub a button with no collider counts as enabled. NGUI counts such a button
            // as off.
            return col == null || col.enabled;
        }
        set
        {
            if (isEnabled == value && mEnabled == value)
            {
                return;
            }
            mEnabled = value;
            Collider col = GetComponent<Collider>();
            if (col != null)
            {
                col.enabled = value;
            }
            SetState(value ? State.Normal : State.Disabled, false);
        }
    }

    public override void SetState(State state, bool instant)
    {
        State before = mState;
        base.SetState(state, instant);
        if (before != state && onStateChange != null)
        {
            onStateChange(state);
        }
    }

    protected virtual void OnDragOver()
    {
        if (isEnabled && dragHighlight)
        {
            SetState(State.Pressed, false);
        }
    }

    protected virtual void OnDragOut()
    {
        if (isEnabled && dragHighlight)
        {
            SetState(mIsHovered ? State.Hover : State.Normal, false);
        }
    }

    protected virtual void OnClick()
    {
        // This stub runs the list on every click. NGUI ignores right and middle mouse clicks.
        if (current == null && isEnabled)
        {
            current = this;
            try
            {
                EventDelegate.Execute(onClick);
            }
            finally
            {
                current = null;
            }
        }
    }
}
