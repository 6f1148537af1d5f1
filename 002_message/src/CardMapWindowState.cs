/*
 * Ties the generic style-state item to CardMapWindow.State's values.
 */
using System;
using UnityEngine;


public class CardMapWindowState : UIStyleStateItem
{
    protected override System.Type stateType
    {
        get
		{
            return typeof(CardMapWindow.State);
        }
    }
}
