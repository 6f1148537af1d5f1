/*
 * Routes one drag gesture to either a horizontal or a vertical scroll view, chosen by the first
 * swipe direction that UIGestureDirection reports. Start registers the direction callback and
 * finds a UISwipeComp among the parents. When a direction arrives, the scroll view on the other
 * axis is released with its momentum cleared, the chosen one is pressed, and the parent swipe
 * component is told to ignore the other axis. Later press, drag and scroll events go only to the
 * chosen view. Releasing clears the drag gate and turns parent swiping back on for both axes.
 */
using UnityEngine;

[RequireComponent(typeof(UIGestureDirection))]
public class UIBidirectionalDragScrollView : MonoBehaviour
{
    public UIScrollView horizontalScrollView;
    public UIScrollView verticalScrollView;

    /// <summary>
    /// Stays set after release, so the next press is forwarded to the previous gesture's view until
    /// a new direction is reported.
    /// </summary>
    private UIScrollView mTargetScrollView;

    [SerializeField, HideInInspector]
    UIScrollView draggablePanel;

    /// <summary>
    /// Set only once a direction is known and cleared on release, so drags before the direction is
    /// decided move nothing.
    /// </summary>
    private bool canDrag = false;
    private UISwipeComp swipeComp = null;

    public void Start()
    {
        GetComponent<UIGestureDirection>().preShowDirectionHandler = new UIGestureDirection.PreShowDirection(PreshowDiretionHandler);
        swipeComp = NGUITools.FindInParents<UISwipeComp>(this.gameObject);
    }

    private void PreshowDiretionHandler(UIGestureDirection.SwipeDirection direction)
    {
        switch(direction)
        {
            case UIGestureDirection.SwipeDirection.Left:
            case UIGestureDirection.SwipeDirection.Right:
                if (null != verticalScrollView)
                {
                    verticalScrollView.currentMomentum = Vector3.zero;
                    verticalScrollView.Press(false);
                    if (null != swipeComp)
                    {
                        // Reset before the horizontal branch, so a missing horizontal view leaves
                        // parent swiping on for both axes instead of blocking it.
                        swipeComp.disableSwipe = UISwipeComp.SwipeDirection.none;
                    }
                }
                // Assigned even when null, which makes the forwarding handlers below ignore later
                // events for this gesture.
                mTargetScrollView = horizontalScrollView;
                if (null != horizontalScrollView)
                {
                    horizontalScrollView.Press(true);
                    if (null != swipeComp)
                    {
                        swipeComp.disableSwipe = UISwipeComp.SwipeDirection.vertical;
                    }
                }
                break;
            case UIGestureDirection.SwipeDirection.Up:
            case UIGestureDirection.SwipeDirection.Down:
                if (null != horizontalScrollView)
                {
                    horizontalScrollView.currentMomentum = Vector3.zero;
                    horizontalScrollView.Press(false);
                    if (null != swipeComp)
                    {
                        swipeComp.disableSwipe = UISwipeComp.SwipeDirection.none;
                    }
                }
                mTargetScrollView = verticalScrollView;
                if (null != verticalScrollView)
                {
                    verticalScrollView.Press(true);
                    if (null != swipeComp)
                    {
                        swipeComp.disableSwipe = UISwipeComp.SwipeDirection.horizontal;
                    }
                }
                break;
        }
        canDrag = true;
    }

    void OnPress (bool pressed)
	{
        if (false == pressed)
        {
            // Release always turns parent swiping back on, whichever axis was blocked during the
            // drag.
            canDrag = false;
            if (null != swipeComp)
            {
                swipeComp.disableSwipe = UISwipeComp.SwipeDirection.none;
            }
        }
		// Runs for press and release alike, so the chosen view also gets its matching
		// Press(false).
		if (mTargetScrollView && enabled && NGUITools.GetActive(gameObject)) mTargetScrollView.Press(pressed);
	}

	void OnDrag (Vector2 delta)
	{
		if (mTargetScrollView && NGUITools.GetActive(this) && canDrag) mTargetScrollView.Drag();
	}

	void OnScroll (float delta)
	{
		if (mTargetScrollView && NGUITools.GetActive(this)) mTargetScrollView.Scroll(delta);
	}
}
