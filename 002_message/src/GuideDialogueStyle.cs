/*
 * Style-state item whose two states are the Left and Right dialogue sides.
 */
using UnityEngine;

public class GuideDialogueStyle : UIStyleStateItem
{
    public enum State
    {
        Left,
        Right
    }

    protected override System.Type stateType
    {
        get { return typeof(GuideDialogueStyle.State); }
    }
}
