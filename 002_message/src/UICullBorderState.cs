/*
 * Declares the two style states, cull and image, that a style-state item can switch between.
 */
using System;


public class UICullBorderState : UIStyleStateItem
{
	public enum State
	{
		cull,
		image
	}
	
	protected override Type stateType {
		get { return typeof(State); }
	}
}
