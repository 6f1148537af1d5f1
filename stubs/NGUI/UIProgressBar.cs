// Replaces NGUI: UIProgressBar, a 0..1 value shown by a foreground widget over a background, with onChange.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : UIWidgetContainer
{
    public enum FillDirection
    {
        LeftToRight,
        RightToLeft,
        BottomToTop,
        TopToBottom,
    }

    public static UIProgressBar current;

    public Transform thumb;
    public int numberOfSteps = 0;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] protected UIWidget mBG;
    [SerializeField] protected UIWidget mFG;
    [SerializeField] protected float mValue = 1f;
    [SerializeField] protected FillDirection mFill = FillDirection.LeftToRight;

    int mFullSize = -1;

    public UIWidget foregroundWidget
    {
        get { return mFG; }
        set { mFG = value; }
    }

    public UIWidget backgroundWidget
    {
        get { return mBG; }
        set { mBG = value; }
    }

    bool isHorizontal
    {
        get { return mFill == FillDirection.LeftToRight || mFill == FillDirection.RightToLeft; }
    }

    // 0..1; with steps it snaps to the nearest step.
    public float value
    {
        get
        {
            if (numberOfSteps > 1)
            {
                return Mathf.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1);
            }
            return mValue;
        }
        set
        {
            float v = Mathf.Clamp01(value);
            if (mValue == v)
            {
                return;
            }
            float before = this.value;
            mValue = v;
            if (before != this.value)
            {
                ForceUpdate();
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

    protected virtual void Start()
    {
        ForceUpdate();
    }

    // A filled sprite fills to the value; any other foreground is sized to it, the background's size being whole.
    public void ForceUpdate()
    {
        if (mFG == null)
        {
            return;
        }
        float v = value;
        UISprite sprite = mFG as UISprite;
        if (sprite != null && sprite.type == UISprite.Type.Filled)
        {
            // Only the amount is set here; NGUI's UIProgressBar also sets the sprite's invert from
            // the fill direction.
            sprite.fillAmount = v;
        }
        else
        {
            // Unlike NGUI, which crops the foreground through its draw region, this stub resizes
            // the widget, taking the full length once, from the background or else the foreground
            // itself.
            if (mFullSize < 0)
            {
                mFullSize = mBG != null ? (isHorizontal ? mBG.width : mBG.height) : (isHorizontal ? mFG.width : mFG.height);
            }
            int size = Mathf.RoundToInt(mFullSize * v);
            if (isHorizontal)
            {
                mFG.width = size;
            }
            else
            {
                mFG.height = size;
            }
        }
        UpdateThumb(v);
    }

    // The thumb sits where the fill ends.
    void UpdateThumb(float v)
    {
        if (thumb == null)
        {
            return;
        }
        UIWidget area = mBG != null ? mBG : mFG;
        Vector3[] c = area.localCorners;
        Vector3 p;
        switch (mFill)
        {
            case FillDirection.RightToLeft:
                p = new Vector3(Mathf.Lerp(c[2].x, c[0].x, v), (c[0].y + c[1].y) * 0.5f, 0f);
                break;
            case FillDirection.BottomToTop:
                p = new Vector3((c[0].x + c[2].x) * 0.5f, Mathf.Lerp(c[0].y, c[1].y, v), 0f);
                break;
            case FillDirection.TopToBottom:
                p = new Vector3((c[0].x + c[2].x) * 0.5f, Mathf.Lerp(c[1].y, c[0].y, v), 0f);
                break;
            default:
                p = new Vector3(Mathf.Lerp(c[0].x, c[2].x, v), (c[0].y + c[1].y) * 0.5f, 0f);
                break;
        }
        Vector3 world = area.cachedTransform.TransformPoint(p);
        Vector3 pos = thumb.parent != null ? thumb.parent.InverseTransformPoint(world) : world;
        pos.z = thumb.localPosition.z;
        thumb.localPosition = pos;
    }
}
