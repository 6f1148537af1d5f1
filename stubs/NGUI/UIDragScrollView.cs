// Replaces NGUI: UIDragScrollView, passes presses, drags and the wheel on an item to its scroll view.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;

    UIScrollView target
    {
        get
        {
            if (scrollView == null)
            {
                scrollView = NGUITools.FindInParents<UIScrollView>(transform);
            }
            return scrollView;
        }
    }

    void OnPress(bool pressed)
    {
        if (target != null && enabled && NGUITools.GetActive(gameObject))
        {
            target.Press(pressed);
        }
    }

    void OnDrag(Vector2 delta)
    {
        if (target != null && NGUITools.GetActive(this))
        {
            target.Drag();
        }
    }

    void OnScroll(float delta)
    {
        if (target != null && NGUITools.GetActive(this))
        {
            target.Scroll(delta);
        }
    }
}
