/*
 * Turns a month-card state into a UI style state by enum member name. stateType tells the base
 * class which enum supplies those names.
 */
using System;
using UnityEngine;

public class MonthCardState : UIStyleStateItem
{
    public enum State
    {
        UnBought,
        ManyDays_UnClaimed,
        ManyDays_Claimed,
        LessDays_UnClaimed,
        LessDays_Claimed,
    }

    State mState;

    public void SetData(State state)
    {
        mState = state;
        styleState = mState.ToString();
    }

    protected override Type stateType
    {
        get
        {
            return typeof (State);
        }
    }
}
