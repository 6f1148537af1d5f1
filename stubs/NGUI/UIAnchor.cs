// Replaces NGUI: UIAnchor, keeps an object at a side of a widget, a panel's clipped area or the screen.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
    public enum Side
    {
        BottomLeft,
        Left,
        TopLeft,
        Top,
        TopRight,
        Right,
        BottomRight,
        Bottom,
        Center,
    }

    public Camera uiCamera;
    public GameObject container;
    public Side side = Side.Center;
    public bool runOnlyOnce = true;
    public Vector2 relativeOffset = Vector2.zero;
    public Vector2 pixelOffset = Vector2.zero;

    void Start()
    {
        Refresh();
    }

    void Update()
    {
        // With runOnlyOnce set, this stub stays enabled and only skips the work. NGUI's version
        // turns itself off after placing the object once.
        if (!runOnlyOnce)
        {
            Refresh();
        }
    }

    // Places the object now.
    public void Refresh()
    {
        Vector3 min;
        Vector3 max;
        if (!GetArea(out min, out max))
        {
            return;
        }
        Vector2 f = SideOffset(side);
        Vector3 size = max - min;
        Vector3 world = new Vector3(
            min.x + size.x * (f.x + relativeOffset.x),
            min.y + size.y * (f.y + relativeOffset.y),
            transform.position.z);
        Transform parent = transform.parent;
        Vector3 local = parent != null ? parent.InverseTransformPoint(world) : world;
        // This stub always adds the pixel offset in the parent's local units. When anchored to the
        // screen, NGUI adds it in screen pixels.
        local.x += pixelOffset.x;
        local.y += pixelOffset.y;
        local.z = transform.localPosition.z;
        transform.localPosition = local;
    }

    // The world corners (bottom-left, top-right) of what the object is anchored to.
    bool GetArea(out Vector3 min, out Vector3 max)
    {
        min = max = Vector3.zero;
        if (container != null)
        {
            UIWidget w = container.GetComponent<UIWidget>();
            if (w != null)
            {
                Vector3[] c = w.localCorners;
                min = w.cachedTransform.TransformPoint(c[0]);
                max = w.cachedTransform.TransformPoint(c[2]);
                return true;
            }
            UIPanel p = container.GetComponent<UIPanel>();
            if (p != null)
            {
                Vector4 cr = p.finalClipRegion;
                min = p.cachedTransform.TransformPoint(new Vector3(cr.x - cr.z * 0.5f, cr.y - cr.w * 0.5f, 0f));
                max = p.cachedTransform.TransformPoint(new Vector3(cr.x + cr.z * 0.5f, cr.y + cr.w * 0.5f, 0f));
                return true;
            }
        }
        Camera cam = uiCamera != null ? uiCamera : UICamera.mainCamera;
        if (cam == null)
        {
            return false;
        }
        min = cam.ViewportToWorldPoint(new Vector3(0f, 0f, 0f));
        max = cam.ViewportToWorldPoint(new Vector3(1f, 1f, 0f));
        return true;
    }

    static Vector2 SideOffset(Side s)
    {
        switch (s)
        {
            case Side.BottomLeft: return new Vector2(0f, 0f);
            case Side.Left: return new Vector2(0f, 0.5f);
            case Side.TopLeft: return new Vector2(0f, 1f);
            case Side.Top: return new Vector2(0.5f, 1f);
            case Side.TopRight: return new Vector2(1f, 1f);
            case Side.Right: return new Vector2(1f, 0.5f);
            case Side.BottomRight: return new Vector2(1f, 0f);
            case Side.Bottom: return new Vector2(0.5f, 0f);
        }
        return new Vector2(0.5f, 0.5f);
    }
}
