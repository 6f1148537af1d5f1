// Replaces NGUI: UIPanel, the root of a group of widgets: depth, alpha and clipping region.
using UnityEngine;

public class UIPanel : UIRect
{
    public enum Clipping
    {
        None,
        TextureMask,
        AlphaClip,
        SoftClip,
    }

    [SerializeField] float mAlpha = 1f;
    [SerializeField] int mDepth = 0;
    [SerializeField] Clipping mClipping = Clipping.None;
    [SerializeField] Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
    [SerializeField] Vector2 mClipSoftness = new Vector2(4f, 4f);
    [SerializeField] Vector2 mClipOffset = Vector2.zero;

    public delegate void OnClippingMoved(UIPanel panel);

    public int startingRenderQueue = 3000;

    // Told whenever the clip offset moves (the content scrolled).
    public OnClippingMoved onClipMove;

    UIPanel mParentPanel;
    UIDrawCall mDrawCall;
    GameObject mAnchorTarget;
    int mAnchorLeft;
    int mAnchorBottom;
    int mAnchorRight;
    int mAnchorTop;

    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }

    public override float finalAlpha
    {
        get
        {
            UIRect p = parent;
            return p != null ? p.finalAlpha * mAlpha : mAlpha;
        }
    }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    public bool hasClipping
    {
        get { return mClipping == Clipping.SoftClip || mClipping == Clipping.AlphaClip || mClipping == Clipping.TextureMask; }
    }

    // Centre x, y and size z (width), w (height) of the clipped area in the panel's space, before the offset.
    public Vector4 baseClipRegion
    {
        get { return mClipRange; }
        set { mClipRange = value; }
    }

    public Vector2 clipOffset
    {
        get { return mClipOffset; }
        set
        {
            if (mClipOffset == value)
            {
                return;
            }
            mClipOffset = value;
            if (onClipMove != null)
            {
                onClipMove(this);
            }
        }
    }

    public Vector2 clipSoftness
    {
        get { return mClipSoftness; }
        set { mClipSoftness = value; }
    }

    // The clipped area with the offset applied; the whole screen when nothing is clipped.
    public Vector4 finalClipRegion
    {
        get
        {
            if (mClipping == Clipping.None)
            {
                Vector2 size = GetViewSize();
                return new Vector4(mClipOffset.x, mClipOffset.y, size.x, size.y);
            }
            return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w);
        }
    }

    public Vector4 drawCallClipRange
    {
        get
        {
            Vector4 cr = finalClipRegion;
            cr.z *= 0.5f;
            cr.w *= 0.5f;
            return cr;
        }
    }

    // How many clipping panels enclose this one's widgets, itself included.
    public int clipCount
    {
        get
        {
            int count = 0;
            for (UIPanel p = this; p != null; p = p.parentPanel)
            {
                if (p.hasClipping)
                {
                    ++count;
                }
            }
            return count;
        }
    }

    public UIPanel parentPanel
    {
        get
        {
            if (mParentPanel == null)
            {
                FindParent();
            }
            return mParentPanel;
        }
    }

    public void FindParent()
    {
        Transform t = cachedTransform.parent;
        mParentPanel = t != null ? NGUITools.FindInParents<UIPanel>(t) : null;
    }

    public UIDrawCall drawCall
    {
        get
        {
            if (mDrawCall == null)
            {
                Refresh();
            }
            return mDrawCall;
        }
    }

    // Puts the widgets in their batch again: the render queue follows the panel's place in the tree.
    public void Refresh()
    {
        if (mDrawCall == null)
        {
            mDrawCall = new UIDrawCall();
        }
        mDrawCall.renderQueue = startingRenderQueue + mDepth;
        UIWidget[] widgets = GetComponentsInChildren<UIWidget>();
        int lo = int.MaxValue;
        int hi = int.MinValue;
        for (int i = 0; i < widgets.Length; ++i)
        {
            if (Find(widgets[i].cachedTransform) == this)
            {
                lo = Mathf.Min(lo, widgets[i].depth);
                hi = Mathf.Max(hi, widgets[i].depth);
            }
        }
        mDrawCall.depthStart = lo == int.MaxValue ? 0 : lo;
        mDrawCall.depthEnd = hi == int.MinValue ? 0 : hi;
    }

    // Puts the clipped area on the target: a camera's whole view, or a widget's rectangle, with the
    // edges moved out by the offsets (in UI pixels).
    public void SetAnchor(GameObject go, int left, int bottom, int right, int top)
    {
        mAnchorTarget = go;
        mAnchorLeft = left;
        mAnchorBottom = bottom;
        mAnchorRight = right;
        mAnchorTop = top;
        UpdateAnchors();
    }

    public override void UpdateAnchors()
    {
        if (mAnchorTarget == null)
        {
            return;
        }
        float x0;
        float y0;
        float x1;
        float y1;
        UIWidget w = mAnchorTarget.GetComponent<UIWidget>();
        if (w != null)
        {
            Vector3[] c = w.localCorners;
            Vector3 a = cachedTransform.InverseTransformPoint(w.cachedTransform.TransformPoint(c[0]));
            Vector3 b = cachedTransform.InverseTransformPoint(w.cachedTransform.TransformPoint(c[2]));
            x0 = a.x;
            y0 = a.y;
            x1 = b.x;
            y1 = b.y;
        }
        else
        {
            // A camera's view is the screen, centred where the panel's unscrolled origin is.
            Vector2 size = GetWindowSize();
            x0 = mClipOffset.x - size.x * 0.5f;
            y0 = mClipOffset.y - size.y * 0.5f;
            x1 = mClipOffset.x + size.x * 0.5f;
            y1 = mClipOffset.y + size.y * 0.5f;
        }
        x0 += mAnchorLeft;
        y0 += mAnchorBottom;
        x1 += mAnchorRight;
        y1 += mAnchorTop;
        // The region is kept before the clip offset, which scrolling moves.
        mClipRange = new Vector4((x0 + x1) * 0.5f - mClipOffset.x, (y0 + y1) * 0.5f - mClipOffset.y, x1 - x0, y1 - y0);
    }

    public static UIPanel Find(Transform trans)
    {
        return NGUITools.FindInParents<UIPanel>(trans);
    }

    // Whether a world point falls inside this panel's clipped area.
    public bool IsVisible(Vector3 worldPos)
    {
        if (mAlpha < 0.001f)
        {
            return false;
        }
        if (!hasClipping)
        {
            return true;
        }
        Vector3 p = cachedTransform.InverseTransformPoint(worldPos);
        Vector4 cr = finalClipRegion;
        return Mathf.Abs(p.x - cr.x) <= cr.z * 0.5f && Mathf.Abs(p.y - cr.y) <= cr.w * 0.5f;
    }

    // The screen size in the UI's pixels.
    public Vector2 GetWindowSize()
    {
        UIRoot root = NGUITools.FindInParents<UIRoot>(cachedTransform);
        Vector2 size = NGUITools.screenSize;
        if (root != null)
        {
            size *= root.GetPixelSizeAdjustment(Mathf.RoundToInt(size.y));
        }
        return size;
    }

    public Vector2 GetViewSize()
    {
        if (hasClipping)
        {
            return new Vector2(mClipRange.z, mClipRange.w);
        }
        return GetWindowSize();
    }

    // Where the panel sits from the UI camera, in world units.
    public Vector3 GetWorldOffsetToCamera()
    {
        Camera cam = UICamera.mainCamera;
        if (cam == null)
        {
            return cachedTransform.position;
        }
        return cachedTransform.position - cam.transform.position;
    }
}
