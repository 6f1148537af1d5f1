// Replaces NGUI: UIScrollBar, the slider that shows and sets how far a scroll view is scrolled.
using UnityEngine;

public class UIScrollBar : UISlider
{
    [SerializeField] float mSize = 1f;

    // The share of the content that is in view.
    public float barSize
    {
        get { return mSize; }
        set { mSize = Mathf.Clamp01(value); }
    }
}
