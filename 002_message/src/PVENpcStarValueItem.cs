/*
 * Shows a row of stars. SetData first shows as many child sprites as maxStar and sets the style
 * state to one, two or three. It then swaps sprite names so the first valueStar stars use
 * valueSpriteName and the rest use normalSpriteName. stateType exposes State to the base style
 * system.
 */
using UnityEngine;
using System;
/// <summary>
/// npc价值星级控件.
/// </summary>
public class PVENpcStarValueItem : UIStyleStateItem
{

    public enum State
    {
       
        one,
        two,
        three,
    }

    private State curState;

    private UISprite[] starItems;

    private int MaxStar
    {
        set
        {
            // The child sprites are collected on first use and reused afterwards.
            if(starItems == null||starItems.Length == 0)
            {
                starItems = GetComponentsInChildren<UISprite>();
            }
            for(int i=0,length= starItems.Length;i<length;i++)
            {
                NGUITools.SetActive(starItems[i].gameObject, i < value?true:false);
                               
            }
            // Values other than 1 to 3 leave curState as it was. It starts at one, the enum
            // default.
            switch(value)
            {
                case 1:
                    curState = State.one;
                    break;
                case 2:
                    curState = State.two;
                    break;
                case 3:
                    curState = State.three;
                    break;
            }
            this.styleState = curState.ToString();
    }
    }

    private int valueStarNum
    {
        set
        {
            // This returns only if MaxStar has never run. SetData always sets MaxStar first.
            if(starItems == null)
            {
                return;
            }
            for(int i=0,length= starItems.Length;i<length;i++)
            {
                // Example: valueStar 2 over three stars gives the value sprite to indexes 0 and 1
                // and the normal sprite to index 2. Hidden stars are updated too.
                starItems[i].spriteName = i >= value? normalSpriteName: valueSpriteName;              
            }
        }
    }

    public string valueSpriteName;

    public string normalSpriteName;

    public void SetData(int maxStar, int valueStar)
    {
        MaxStar = maxStar;
        valueStarNum = valueStar;
    }

    protected override Type stateType
    {
        get { return typeof(State); }
    }
}
