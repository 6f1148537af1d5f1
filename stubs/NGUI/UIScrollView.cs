// Replaces NGUI: UIScrollView, moves a clipped panel's content within its bounds, by drag, wheel, scroll bars or drag amount.
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class UIScrollView : MonoBehaviour
{
    public enum Movement
    {
        Horizontal,
        Vertical,
        Unrestricted,
        Custom,
    }

    public enum DragEffect
    {
        None,
        MomentumAndSpring,
    }

    public Movement movement = Movement.Horizontal;
    public DragEffect dragEffect = DragEffect.MomentumAndSpring;
    public bool restrictWithinPanel = true;
    public bool disableDragIfFits = false;
    public float scrollWheelFactor = 0.25f;
    public float momentumAmount = 35f;
    public float normalFriction = 0f;
    public float scrollFriction = 0f;
    public float damperFriction = 0f;
    public Vector2 customMovement = new Vector2(1f, 0f);
    public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;
    public UIProgressBar horizontalScrollBar;
    public UIProgressBar verticalScrollBar;
    public Vector3 currentMomentum = Vector3.zero;

    UIPanel mPanel;
    bool mPressed = false;
    bool mIgnoreCallbacks = false;

    public UIPanel panel
    {
        get
        {
            if (mPanel == null)
            {
                mPanel = GetComponent<UIPanel>();
            }
            return mPanel;
        }
    }

    // The content's box in the scroll view's own space.
    public Bounds bounds
    {
        get { return NGUIMath.CalculateRelativeWidgetBounds(transform, transform, false); }
    }

    public bool canMoveHorizontally
    {
        get { return movement == Movement.Horizontal || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.x != 0f); }
    }

    public bool canMoveVertically
    {
        get { return movement == Movement.Vertical || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.y != 0f); }
    }

    // Whether the content is larger than the view along the way it moves.
    public bool shouldMove
    {
        get
        {
            if (!disableDragIfFits)
            {
                return true;
            }
            Bounds b = bounds;
            Vector4 clip = panel != null ? panel.finalClipRegion : Vector4.zero;
            return (canMoveHorizontally && b.size.x > clip.z) || (canMoveVertically && b.size.y > clip.w);
        }
    }

    void OnEnable()
    {
        ListenToScrollBars();
    }

    // Scroll bars given after the view was enabled are listened to from its start.
    void ListenToScrollBars()
    {
        if (horizontalScrollBar != null)
        {
            EventDelegate.Add(horizontalScrollBar.onChange, OnScrollBar);
        }
        if (verticalScrollBar != null)
        {
            EventDelegate.Add(verticalScrollBar.onChange, OnScrollBar);
        }
    }

    void OnDisable()
    {
        if (horizontalScrollBar != null)
        {
            EventDelegate.Remove(horizontalScrollBar.onChange, OnScrollBar);
        }
        if (verticalScrollBar != null)
        {
            EventDelegate.Remove(verticalScrollBar.onChange, OnScrollBar);
        }
    }

    void Start()
    {
        ListenToScrollBars();
        UpdateScrollbars(true);
    }

    void OnScrollBar()
    {
        if (!mIgnoreCallbacks)
        {
            UpdatePosition();
        }
    }

    // The content's edges the view's centre may reach: left, right, top, bottom.
    bool GetRange(out float left, out float right, out float top, out float bottom)
    {
        left = right = top = bottom = 0f;
        if (panel == null)
        {
            return false;
        }
        Bounds b = bounds;
        if (b.size.x == 0f && b.size.y == 0f)
        {
            return false;
        }
        Vector4 clip = panel.finalClipRegion;
        float hx = clip.z * 0.5f;
        float hy = clip.w * 0.5f;
        left = b.min.x + hx;
        right = b.max.x - hx;
        top = b.max.y - hy;
        bottom = b.min.y + hy;
        return true;
    }

    // Scrolls so that x (0 left .. 1 right) and y (0 top .. 1 bottom) of the content's range is in view.
    public void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        float left, right, top, bottom;
        if (!GetRange(out left, out right, out top, out bottom))
        {
            return;
        }
        Vector4 clip = panel.finalClipRegion;
        Vector3 offset = Vector3.zero;
        if (canMoveHorizontally)
        {
            offset.x = clip.x - Mathf.Lerp(left, right, x);
        }
        if (canMoveVertically)
        {
            offset.y = clip.y - Mathf.Lerp(top, bottom, y);
        }
        MoveRelative(offset);
        if (updateScrollbars)
        {
            UpdateScrollbars(false);
        }
    }

    // Back to the start: the content's pivot corner in view.
    public void ResetPosition()
    {
        if (!NGUITools.GetActive(this))
        {
            return;
        }
        currentMomentum = Vector3.zero;
        Vector2 pv = NGUIMath.GetPivotOffset(contentPivot);
        SetDragAmount(pv.x, 1f - pv.y, false);
        SetDragAmount(pv.x, 1f - pv.y, true);
    }

    // Moves the content by the scroll bars' values.
    public void UpdatePosition()
    {
        float x = horizontalScrollBar != null ? horizontalScrollBar.value : 0f;
        float y = verticalScrollBar != null ? verticalScrollBar.value : 0f;
        SetDragAmount(x, y, false);
    }

    // Sets the scroll bars from where the content is.
    public void UpdateScrollbars(bool recalculateBounds)
    {
        float left, right, top, bottom;
        if (!GetRange(out left, out right, out top, out bottom))
        {
            return;
        }
        Vector4 clip = panel.finalClipRegion;
        mIgnoreCallbacks = true;
        try
        {
            // Bar sizes are not set here, while NGUI also sizes a UIScrollBar to the share of the
            // content in view.
            if (horizontalScrollBar != null)
            {
                horizontalScrollBar.value = right != left ? (clip.x - left) / (right - left) : 0f;
            }
            if (verticalScrollBar != null)
            {
                verticalScrollBar.value = top != bottom ? (top - clip.y) / (top - bottom) : 0f;
            }
        }
        finally
        {
            mIgnoreCallbacks = false;
        }
    }

    // Moves the content; the clipped area stays where it is on screen.
    public void MoveRelative(Vector3 relative)
    {
        // Unlike NGUI's MoveRelative, this stub does not update the scroll bars here, so callers
        // that need them call UpdateScrollbars themselves.
        transform.localPosition += relative;
        if (panel != null)
        {
            Vector2 co = panel.clipOffset;
            co.x -= relative.x;
            co.y -= relative.y;
            panel.clipOffset = co;
        }
    }

    // Brings the content back so the view does not pass its edges; content smaller than the view goes to its pivot corner.
    public bool RestrictWithinBounds(bool instant)
    {
        float left, right, top, bottom;
        if (!GetRange(out left, out right, out top, out bottom))
        {
            return false;
        }
        // The clip softness is not taken off the view here, unlike NGUI, whose soft-clip
        // constraint shrinks the clipped area by it.
        Vector4 clip = panel.finalClipRegion;
        Vector2 pv = NGUIMath.GetPivotOffset(contentPivot);
        Vector3 offset = Vector3.zero;
        if (canMoveHorizontally)
        {
            float target = clip.x;
            if (left > right)
            {
                target = Mathf.Lerp(left, right, pv.x);
            }
            else
            {
                target = Mathf.Clamp(clip.x, left, right);
            }
            offset.x = clip.x - target;
        }
        if (canMoveVertically)
        {
            float target = clip.y;
            if (bottom > top)
            {
                target = Mathf.Lerp(top, bottom, 1f - pv.y);
            }
            else
            {
                target = Mathf.Clamp(clip.y, bottom, top);
            }
            offset.y = clip.y - target;
        }
        if (offset.sqrMagnitude < 0.0001f)
        {
            return false;
        }
        if (instant || dragEffect != DragEffect.MomentumAndSpring)
        {
            MoveRelative(offset);
            UpdateScrollbars(false);
        }
        else
        {
            SpringPanel.Begin(gameObject, transform.localPosition + offset, 13f).onFinished = OnSpringFinished;
        }
        return true;
    }

    void OnSpringFinished()
    {
        UpdateScrollbars(false);
    }

    public void Press(bool pressed)
    {
        if (!enabled || !NGUITools.GetActive(gameObject))
        {
            return;
        }
        mPressed = pressed;
        if (pressed)
        {
            currentMomentum = Vector3.zero;
            SpringPanel sp = GetComponent<SpringPanel>();
            if (sp != null)
            {
                sp.enabled = false;
            }
        }
        else if (restrictWithinPanel)
        {
            RestrictWithinBounds(dragEffect == DragEffect.None);
        }
    }

    // Follows the current touch's movement along the ways the view moves.
    public void Drag()
    {
        if (!enabled || !mPressed || !shouldMove || UICamera.currentTouch == null)
        {
            return;
        }
        Vector2 delta = UICamera.currentTouch.delta;
        UIRoot root = NGUITools.FindInParents<UIRoot>(gameObject);
        float scale = root != null ? root.pixelSizeAdjustment : 1f;
        Vector3 offset = new Vector3(delta.x * scale, delta.y * scale, 0f);
        offset = Constrain(offset);
        // The momentum is only recorded: this stub has no LateUpdate, so unlike NGUI nothing keeps
        // the content moving after release.
        currentMomentum = offset;
        MoveRelative(offset);
        UpdateScrollbars(false);
    }

    // The wheel scrolls a share of the view per step.
    public void Scroll(float delta)
    {
        if (!enabled || !NGUITools.GetActive(gameObject) || scrollWheelFactor == 0f || panel == null || !shouldMove)
        {
            return;
        }
        Vector4 clip = panel.finalClipRegion;
        // The wheel moves the content at once here, while NGUI adds the step to a scroll amount
        // that its LateUpdate applies as momentum.
        float step = delta * scrollWheelFactor;
        Vector3 offset = canMoveVertically ? new Vector3(0f, -step * clip.w, 0f) : new Vector3(step * clip.z, 0f, 0f);
        MoveRelative(Constrain(offset));
        RestrictWithinBounds(true);
    }

    Vector3 Constrain(Vector3 offset)
    {
        if (movement == Movement.Horizontal)
        {
            offset.y = 0f;
        }
        else if (movement == Movement.Vertical)
        {
            offset.x = 0f;
        }
        else if (movement == Movement.Custom)
        {
            offset.x *= customMovement.x;
            offset.y *= customMovement.y;
        }
        return offset;
    }
}
