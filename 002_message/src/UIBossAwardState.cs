/*
 * Switches a style-state widget between two layouts depending on whether kill rewards are
 * included. The chosen enum value's name becomes the styleState string, and stateType exposes the
 * enum to the base class.
 */
using UnityEngine;

public class UIBossAwardState : UIStyleStateItem
{
    public enum State
    {
        includeKill = 0,
        unKill = 1
    }

    State mState;
    public void SetData(bool isCludeKill)
    {
        mState = isCludeKill ? State.includeKill : State.unKill;
        // ToString gives the member name, "includeKill" or "unKill", which is the string the style
        // state holds.
        styleState = mState.ToString();
    }

    protected override System.Type stateType
    {
        get
        {
            return typeof(State);
        }
    }
}
