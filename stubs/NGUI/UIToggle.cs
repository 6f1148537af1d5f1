// Replaces NGUI: UIToggle, an on/off state; toggles of one group leave only one on.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : UIWidgetContainer
{
    public static List<UIToggle> list = new List<UIToggle>();
    public static UIToggle current;

    public int group = 0;
    public UIWidget activeSprite;
    public bool startsActive = false;
    public bool optionCanBeNone = false;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    bool mIsActive;
    bool mInit = false;

    public bool value
    {
        get
        {
            Init();
            return mIsActive;
        }
        set
        {
            Init();
            Set(value);
        }
    }

    /// <summary>
    /// Runs on the first use of value; NGUI's UIToggle applies startsActive in Start, so until
    /// value is first used the sprite here keeps whatever alpha it had.
    /// </summary>
    void Init()
    {
        if (!mInit)
        {
            mInit = true;
            mIsActive = startsActive;
            ShowState();
        }
    }

    void OnEnable()
    {
        if (!list.Contains(this))
        {
            list.Add(this);
        }
    }

    void OnDisable()
    {
        list.Remove(this);
    }

    // The group's toggle that is on, if any.
    public static UIToggle GetActiveToggle(int group)
    {
        for (int i = 0; i < list.Count; ++i)
        {
            UIToggle t = list[i];
            if (t != null && t.group == group && t.value)
            {
                return t;
            }
        }
        return null;
    }

    void OnClick()
    {
        if (enabled)
        {
            value = !value;
        }
    }

    void Set(bool state)
    {
        // In a group one toggle stays on unless the group may have none.
        if (!state && !optionCanBeNone && group != 0 && mIsActive && GetActiveToggle(group) == this)
        {
            return;
        }
        if (mIsActive == state)
        {
            return;
        }
        if (state && group != 0)
        {
            for (int i = 0; i < list.Count; ++i)
            {
                UIToggle other = list[i];
                if (other != this && other != null && other.group == group && other.mIsActive)
                {
                    other.mIsActive = false;
                    other.ShowState();
                    other.Changed();
                }
            }
        }
        mIsActive = state;
        ShowState();
        Changed();
    }

    void ShowState()
    {
        if (activeSprite != null)
        {
            // Sets alpha at once, where NGUI's UIToggle fades it with a short TweenAlpha unless
            // instantTween is set.
            activeSprite.alpha = mIsActive ? 1f : 0f;
        }
    }

    void Changed()
    {
        UIToggle before = current;
        current = this;
        try
        {
            EventDelegate.Execute(onChange);
        }
        finally
        {
            current = before;
        }
    }
}
