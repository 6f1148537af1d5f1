/*
 * Tells the style-state base class that FactionMenuWindow.State supplies the names of its states.
 */
using UnityEngine;

public class FactionMenuWindowState : UIStyleStateItem {

	protected override System.Type stateType {
		get { return typeof(FactionMenuWindow.State); }
	}
}
