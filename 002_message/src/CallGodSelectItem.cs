/*
 * Shows one call option whose style follows State: normal for a single call, special for the
 * ten-call. SetData picks the state from isOneCall, scales the shown costs and fills the labels. A
 * click later reports 1 or 10 through onCallDragonHandler.
 */
using UnityEngine;
using System;

public class CallGodSelectItem : UIStyleStateItem
{
    public enum State
    {
        normal,
        special
    }

    public delegate void OnCallDragonHandler(int count);

    State mState;

    public GameResourceItem glodRes;
    public GameResourceItem dragonRes;
    public UILabel nameLable;
    public UILabel topLabel;
    public UIRichText bottomLabel;

    public OnCallDragonHandler onCallDragonHandler;

    public void SetData(int needGold, int haveGold, int needDragon, int haveDragon, string nameString, bool isOneCall = true)
    {
        mState = isOneCall ? State.normal : State.special;
        // The style name is the enum name, so "normal" and "special" must match the style states
        // set up on the base item; stateType exposes the enum for that.
        styleState = mState.ToString();

        nameLable.text = nameString;
        // Costs arrive per call; e.g. needGold 20 shows 20 on the normal item and 200 on the
        // special one.
        glodRes.SetData((mState == State.normal) ? needGold : 10 * needGold, haveGold);
        dragonRes.SetData((mState == State.normal) ? needDragon : 10 * needDragon, haveDragon);
        topLabel.text = string.Format(LanguageMgr.languageData.callgods_count, ((mState == State.normal) ? 1 : 10));
        bottomLabel.text = (mState == State.normal) ? LanguageMgr.languageData.callgods_auto_one : LanguageMgr.languageData.callgods_auto_ten;
    }

    void OnClick()
    {
        if (onCallDragonHandler != null)
        {
            onCallDragonHandler((mState == State.normal) ? 1 :10);
        }
    }

    protected override Type stateType
    {
        get
        {
            return typeof(State);
        }
    }
}
