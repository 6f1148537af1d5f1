using UnityEngine;

/// <summary>
/// Pages a scroll view one grid cell at a time: the page buttons and swipes (from
/// UIGestureDirection) turn pcc's page and spring the view to it.
/// </summary>
public class UISwipeComp : MonoBehaviour
{
    public enum SwipeDirection
    {
        none,
        horizontal,
        vertical,
        all,
    }

    public UIPageControlComp pcc;
    public UIGrid grid;
    public UIScrollView scrollView;
    public float springStrength = 13f;
    // Swipes along these axes are ignored.
    public SwipeDirection disableSwipe = SwipeDirection.none;

    private Vector3 mOrigin;
    private bool mHasOrigin;

    /// <summary>
    /// Places the view on pcc's page. Without page data, the grid's cells are the pages. With
    /// jump, pageIndex becomes the current page first.
    /// </summary>
    public void Init(bool jump = false, int pageIndex = 0)
    {
        if (pcc == null)
        {
            pcc = GetComponent<UIPageControlComp>();
        }
        if (scrollView == null)
        {
            scrollView = GetComponent<UIScrollView>();
        }
        if (!mHasOrigin && scrollView != null)
        {
            mOrigin = scrollView.transform.localPosition;
            mHasOrigin = true;
        }
        if (pcc.pageCount == 0 && grid != null)
        {
            pcc.pageCount = Mathf.Max(1, grid.GetChildList().size);
        }
        if (jump && pageIndex >= 0 && pageIndex < pcc.pageCount)
        {
            pcc.ChangePage(pageIndex);
        }
        MoveTo(pcc.pageCurIndex, false);
    }

    public void PageUp()
    {
        if (pcc.PageUp())
        {
            MoveTo(pcc.pageCurIndex, true);
        }
    }

    public void PageDown()
    {
        if (pcc.PageDown())
        {
            MoveTo(pcc.pageCurIndex, true);
        }
    }

    /// <summary>
    /// A swipe to the left shows the next page, to the right the previous one.
    /// </summary>
    public void DragChangePage(UIGestureDirection.SwipeDirection direction, bool success)
    {
        if (!success || disableSwipe == SwipeDirection.all || disableSwipe == SwipeDirection.horizontal)
        {
            return;
        }
        if (direction == UIGestureDirection.SwipeDirection.Left)
        {
            PageDown();
        }
        else if (direction == UIGestureDirection.SwipeDirection.Right)
        {
            PageUp();
        }
    }

    private void MoveTo(int pageIndex, bool spring)
    {
        if (scrollView == null || grid == null)
        {
            return;
        }
        Vector3 target = mOrigin;
        if (scrollView.movement == UIScrollView.Movement.Vertical)
        {
            target.y += pageIndex * grid.cellHeight;
        }
        else
        {
            target.x -= pageIndex * grid.cellWidth;
        }
        if (spring)
        {
            SpringPanel.Begin(scrollView.gameObject, target, springStrength);
        }
        else
        {
            Vector3 offset = target - scrollView.transform.localPosition;
            scrollView.transform.localPosition = target;
            UIPanel panel = scrollView.panel;
            if (panel != null)
            {
                Vector2 clip = panel.clipOffset;
                panel.clipOffset = new Vector2(clip.x - offset.x, clip.y - offset.y);
            }
        }
    }
}
