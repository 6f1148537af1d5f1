// Replaces NGUI: UIWidget, a rectangle with colour, alpha, size, depth and pivot under a panel.
using UnityEngine;

public class UIWidget : UIRect
{
    /// <summary>
    /// Lacks NGUI's BottomLeft, which comes between Right and Bottom there, so Bottom and
    /// BottomRight have lower values here.
    /// </summary>
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        Bottom,
        BottomRight,
    }

    public enum AspectRatioSource
    {
        Free,
        BasedOnWidth,
        BasedOnHeight,
    }

    public delegate bool HitCheck(Vector3 worldPos);

    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected Pivot mPivot = Pivot.Center;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;
    [SerializeField] protected int mDepth = 0;

    public AspectRatioSource keepAspectRatio = AspectRatioSource.Free;
    public float aspectRatio = 1f;
    public HitCheck hitCheck;

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    public override float alpha
    {
        get { return mColor.a; }
        set { mColor.a = value; }
    }

    public override float finalAlpha
    {
        get
        {
            UIRect p = parent;
            return p != null ? p.finalAlpha * mColor.a : mColor.a;
        }
    }

    public int width
    {
        get { return mWidth; }
        set
        {
            mWidth = Mathf.Max(value, minWidth);
            if (keepAspectRatio == AspectRatioSource.BasedOnWidth && aspectRatio > 0f)
            {
                mHeight = Mathf.RoundToInt(mWidth / aspectRatio);
            }
        }
    }

    public int height
    {
        get { return mHeight; }
        set
        {
            mHeight = Mathf.Max(value, minHeight);
            if (keepAspectRatio == AspectRatioSource.BasedOnHeight)
            {
                mWidth = Mathf.RoundToInt(mHeight * aspectRatio);
            }
        }
    }

    public virtual int minWidth
    {
        get { return 2; }
    }

    public virtual int minHeight
    {
        get { return 2; }
    }

    public Vector2 localSize
    {
        get { return new Vector2(mWidth, mHeight); }
    }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    public Pivot pivot
    {
        get { return mPivot; }
        set { mPivot = value; }
    }

    // Where the pivot sits in the rectangle: 0..1 from the left and from the bottom.
    public Vector2 pivotOffset
    {
        get { return NGUIMath.GetPivotOffset(mPivot); }
    }

    // Bottom-left, top-left, top-right, bottom-right, in the widget's own space.
    public Vector3[] localCorners
    {
        get
        {
            Vector2 po = pivotOffset;
            float x0 = -po.x * mWidth;
            float y0 = -po.y * mHeight;
            float x1 = x0 + mWidth;
            float y1 = y0 + mHeight;
            return new Vector3[]
            {
                new Vector3(x0, y0, 0f),
                new Vector3(x0, y1, 0f),
                new Vector3(x1, y1, 0f),
                new Vector3(x1, y0, 0f),
            };
        }
    }

    public UIPanel panel
    {
        get { return UIPanel.Find(cachedTransform); }
    }

    public UIDrawCall drawCall
    {
        get
        {
            UIPanel p = panel;
            return p != null ? p.drawCall : null;
        }
    }

    public int raycastDepth
    {
        get
        {
            UIPanel p = panel;
            return p != null ? p.depth * 1000 + mDepth : mDepth;
        }
    }

    public bool isVisible
    {
        // Checks only enabled, active and alpha; NGUI's UIWidget also requires the widget to lie
        // within its panel's clip area.
        get { return enabled && gameObject.activeInHierarchy && finalAlpha > 0.001f; }
    }

    public virtual void MakePixelPerfect()
    {
        // Rounds only the position; NGUI's UIWidget also resets the local scale to 1, keeping each
        // axis's sign.
        Vector3 pos = cachedTransform.localPosition;
        pos.x = Mathf.Round(pos.x);
        pos.y = Mathf.Round(pos.y);
        pos.z = Mathf.Round(pos.z);
        cachedTransform.localPosition = pos;
    }
}
