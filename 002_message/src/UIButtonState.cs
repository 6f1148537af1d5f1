/*
 * Keeps the inherited style state in step with a UIButton's state, and can gray the button's
 * widgets. Awake sets the tint colors, applies the current state and then subscribes to state
 * changes. Normal resets the widgets, while Hover, Pressed and Disabled gray them with paintColor
 * through a UIPaintAllWidgets component, which is added if missing. When buttonGray is off, every
 * tint is white, so the button's look does not change.
 */
using UnityEngine;

[RequireComponent(typeof(UIButton))]
public class UIButtonState : UIStyleStateItem 
{
    private UIPaintAllWidgets paintWidgets;
    private UIButton button;

    public bool buttonGray = true;
    public Color paintColor = Color.gray;

    void Awake()
    {
        if(null == button)
        {
            button = GetComponent<UIButton>();
        }
        // White as the default keeps the Normal tint neutral, so only the other states show
        // paintColor.
        button.defaultColor = Color.white;
        PrepareGray();
        // Set before ChangeStyleByState, so the first call compares against the current state.
        styleState = button.state.ToString();
        ChangeStyleByState(button.state);
        button.onStateChange += ChangeStyleByState;
    }

    private void ChangeStyleByState(UIButtonColor.State state)
    {
        if(this.gameObject.name == "LowButton")
        {
            LogWrapper.LogCritical("state.." + state);
        }
        switch(state)
        {
            case UIButtonColor.State.Normal:
                if (buttonGray)
                {
                    paintWidgets = NGUITools.AddMissingComponent<UIPaintAllWidgets>(gameObject);
                    paintWidgets.paintColor = paintColor;
                    paintWidgets.ResetAllWidget();
                }
                break;
            case UIButtonColor.State.Hover:
            case UIButtonColor.State.Pressed:
            case UIButtonColor.State.Disabled:
                if (buttonGray)
                {
                    paintWidgets = NGUITools.AddMissingComponent<UIPaintAllWidgets>(gameObject);
                    paintWidgets.paintColor = paintColor;
                    paintWidgets.GrayAllWidgets();
                }
                break;
        }
        // Runs on every state change, so changes to buttonGray or paintColor at runtime also reach
        // the button's tints.
        PrepareGray();
        if (styleState != state.ToString())
        {
            styleState = state.ToString();
        }
    }

    private void PrepareGray()
    {
        if (!buttonGray)
        { 
            button.pressed = Color.white;
            button.hover = Color.white;
            button.disabledColor = Color.white;
        }
        else
        {
            button.pressed = paintColor;
            button.hover = paintColor;
            button.disabledColor = paintColor;
        }
    }

    /// <summary>
    /// Names the enum whose value names are stored in styleState.
    /// </summary>
    protected override System.Type stateType
    {
        get { return typeof(UIButtonColor.State); }
    }
}
