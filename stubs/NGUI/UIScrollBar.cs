// Replaces NGUI: UIScrollBar, the slider that shows and sets how far a scroll view is scrolled.
using UnityEngine;

public class UIScrollBar : UISlider
{
}
