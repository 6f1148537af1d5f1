/*
 * Binds the window's style states to the GeneralNormalInfoState enum values.
 */
using System;

public class GeneralNormalInfoWindowState : UIStyleStateItem
{			
	protected override Type stateType
	{
		get
		{
			return typeof(GeneralNormalInfoState);
		}
	}
}
