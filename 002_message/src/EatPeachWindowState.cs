/*
 * Tells the style switcher to resolve state names against EatPeachWindow.State.
 */
using System;

public class EatPeachWindowState : UIStyleStateItem
{
    protected override Type stateType
    {
        get { return typeof(EatPeachWindow.State); }
    }
}
