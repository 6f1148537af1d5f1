/*
 * Tab item that moves from normal to pressed on press and back on release, and grays all its
 * widgets when a tab that is already selected is pressed.
 */
using UnityEngine;

public class SmeltingTabSelectItem : UISelectItem
{
    void OnPress(bool isPressed)
    {

        if (isPressed)
        {
            if (state == State.normal)
            {
                state = State.pressed;
            }

            if (state == State.selected)
            {
                gameObject.GetComponent<UIPaintAllWidgets>().GrayAllWidgets();
            }
        }
        else
        {
            if (state == State.pressed)
            {
                state = State.normal;

            }
        }
    }


}
