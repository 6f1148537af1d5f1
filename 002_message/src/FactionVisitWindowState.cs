/*
 * Tells the style-state base to take its state names from FactionVisitWindow.State.
 */
using System;

public class FactionVisitWindowState : UIStyleStateItem
{
    protected override Type stateType
    {
        get { return typeof(FactionVisitWindow.State); }
    }
}
