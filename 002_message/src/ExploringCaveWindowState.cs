/*
 * Declares ExploringCaveWindow.State as the enum behind this component's style names.
 */
using System;

public class ExploringCaveWindowState : UIStyleStateItem
{
    protected override Type stateType
    {
        get { return typeof(ExploringCaveWindow.State); }
    }
}
