/*
 * Maps a red-or-normal flag onto a two-value style state, whose enum name becomes the styleState
 * string for the base item.
 */
using UnityEngine;

public class UIBossLabelColorState : UIStyleStateItem
{
    public enum State
    { 
        NormalColor,
        Red,
    }

    private State mState;

    public void SetData(bool isRed)
    {
        this.mState = (isRed == false) ? State.NormalColor : State.Red;
        this.styleState = this.mState.ToString();
    }

    protected override System.Type stateType
    {
        get { return typeof(State); }
    }
}
