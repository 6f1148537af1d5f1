/*
 * Binds the style states to the names of the detail window's State enum.
 */
using UnityEngine;
using System;

public class AwakeEquipDetailWindowState : UIStyleStateItem
{
    protected override Type stateType
    {
        get { return typeof (AwakeEquipDetailWindow.State); }
    }
}
