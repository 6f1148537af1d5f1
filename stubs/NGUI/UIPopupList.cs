// Replaces NGUI: UIPopupList, a choice among a list of strings, with onChange.
using System.Collections.Generic;
using UnityEngine;

public class UIPopupList : UIWidgetContainer
{
    public static UIPopupList current;

    public List<string> items = new List<string>();
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] string mSelectedItem;

    public string value
    {
        get { return mSelectedItem; }
        set
        {
            if (mSelectedItem == value)
            {
                return;
            }
            mSelectedItem = value;
            if (current == null)
            {
                current = this;
                try
                {
                    EventDelegate.Execute(onChange);
                }
                finally
                {
                    current = null;
                }
            }
        }
    }
}
