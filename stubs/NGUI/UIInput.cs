// Replaces NGUI: UIInput, an editable text shown in a label, with onChange and onSubmit.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : UIWidgetContainer
{
    public static UIInput current;

    public UILabel label;
    public int characterLimit = 0;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public List<EventDelegate> onSubmit = new List<EventDelegate>();

    [SerializeField] protected string mValue = "";

    public string value
    {
        get { return mValue; }
        set
        {
            string v = value ?? "";
            if (characterLimit > 0 && v.Length > characterLimit)
            {
                v = v.Substring(0, characterLimit);
            }
            if (mValue == v)
            {
                return;
            }
            mValue = v;
            if (label != null)
            {
                // An empty value leaves the label empty; this stub has no default text, which
                // NGUI's UIInput shows in that case.
                label.text = v;
            }
            Run(onChange);
        }
    }

    void Run(List<EventDelegate> list)
    {
        if (current != null)
        {
            return;
        }
        current = this;
        try
        {
            EventDelegate.Execute(list);
        }
        finally
        {
            current = null;
        }
    }
}
