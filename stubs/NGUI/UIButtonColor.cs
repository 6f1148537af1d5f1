// Replaces NGUI: UIButtonColor, the state of a pressable object (normal, hover, pressed, disabled) and its colour.
using UnityEngine;

public class UIButtonColor : UIWidgetContainer
{
    public enum State
    {
        Normal,
        Hover,
        Pressed,
        Disabled,
    }

    public delegate void StateChange(State state);

    public GameObject tweenTarget;
    public Color hover = Color.white;
    public Color pressed = new Color(0.7f, 0.7f, 0.7f, 1f);
    public Color disabledColor = Color.grey;

    protected State mState = State.Normal;
    protected Color mDefaultColor = Color.white;
    protected bool mInitDone = false;
    protected bool mIsHovered = false;

    // The colour of the normal state; it shows at once while the object is in that state.
    public Color defaultColor
    {
        get
        {
            Init();
            return mDefaultColor;
        }
        set
        {
            Init();
            mInitDone = true;
            mDefaultColor = value;
            if (mState == State.Normal)
            {
                ApplyColor();
            }
        }
    }

    public State state
    {
        get { return mState; }
        set { SetState(value, false); }
    }

    public virtual bool isEnabled
    {
        get { return enabled; }
        set { enabled = value; }
    }

    protected UIWidget targetWidget
    {
        get
        {
            GameObject go = tweenTarget != null ? tweenTarget : gameObject;
            return go.GetComponent<UIWidget>();
        }
    }

    // The normal colour is what the target widget shows when first looked at once it is there.
    protected void Init()
    {
        if (mInitDone)
        {
            return;
        }
        // In this stub only a widget gives the normal colour. NGUI also takes it from a renderer's
        // material or from a light.
        UIWidget w = targetWidget;
        if (w != null)
        {
            mInitDone = true;
            mDefaultColor = w.color;
        }
    }

    protected virtual void OnEnable()
    {
        Init();
        SetState(isEnabled ? (mIsHovered ? State.Hover : State.Normal) : State.Disabled, true);
    }

    protected virtual void OnHover(bool isOver)
    {
        if (isEnabled)
        {
            mIsHovered = isOver;
            SetState(isOver ? State.Hover : State.Normal, false);
        }
    }

    protected virtual void OnPress(bool isPressed)
    {
        if (isEnabled)
        {
            SetState(isPressed ? State.Pressed : (mIsHovered ? State.Hover : State.Normal), false);
        }
    }

    public virtual void SetState(State state, bool instant)
    {
        Init();
        mState = state;
        // This stub ignores instant and sets the colour at once. NGUI fades to the new colour with
        // a colour tween unless instant is set.
        ApplyColor();
    }

    void ApplyColor()
    {
        UIWidget w = targetWidget;
        if (w == null)
        {
            return;
        }
        switch (mState)
        {
            case State.Hover:
                w.color = hover;
                break;
            case State.Pressed:
                w.color = pressed;
                break;
            case State.Disabled:
                w.color = disabledColor;
                break;
            default:
                w.color = mDefaultColor;
                break;
        }
    }
}
