/*
 * Tells the style-state base that this item's states are the values of SpiritualityWindow.State.
 */
using UnityEngine;
using System;

public class SpiritualityWindowState : UIStyleStateItem {
    protected override Type stateType{
		get{
            return typeof(SpiritualityWindow.State);
        }
    }
}
