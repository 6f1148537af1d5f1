/*
 * Tells the style-state base class that its states are TowerWindow.State values.
 */
using System;

public class TowerWindowState : UIStyleStateItem {
    protected override Type stateType { get { return typeof(TowerWindow.State); } }
}
