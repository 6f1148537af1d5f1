/*
 * Makes the style state read its states from BattleSummaryFailedPanel.State.
 */
using UnityEngine;

public class BattleSummaryFailedState : UIStyleStateItem
{
    protected override System.Type stateType
    {
        get
        {
            return typeof(BattleSummaryFailedPanel.State);
        }
    }
}
