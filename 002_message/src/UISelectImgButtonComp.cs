using UnityEngine;

/// <summary>
/// A select item drawn as a button: its background sprite follows the state, and shows the
/// pressed picture while a touch holds it.
/// </summary>
public class UISelectImgButtonComp : UISelectItem
{
    public UISprite background;
    public string normalSprName;
    public string selectSprName;
    public string pressSprName;
    public string disableSprName;

    protected override void OnSelecedHandler(bool select)
    {
        SetSprite(select ? selectSprName : normalSprName);
    }

    protected override void OnPressHandler()
    {
        SetSprite(pressSprName);
    }

    protected override void OnDisableHandler()
    {
        SetSprite(disableSprName);
    }

    void OnPress(bool pressed)
    {
        if (state == State.disable || !isColliderItem)
        {
            return;
        }
        if (pressed)
        {
            OnPressHandler();
        }
        else
        {
            OnSelecedHandler(state == State.selected);
        }
    }

    private void SetSprite(string spriteName)
    {
        if (background != null && !string.IsNullOrEmpty(spriteName))
        {
            background.spriteName = spriteName;
        }
    }
}
