// Replaces NGUI: UITable, places its children by their own sizes in rows of a set number of columns.
using System.Collections.Generic;
using UnityEngine;

public class UITable : UIWidgetContainer
{
    public delegate void OnReposition();

    /// <summary>
    /// Only Down here, while NGUI's UITable.Direction also has Up, so Reposition's upward branch
    /// cannot be reached.
    /// </summary>
    public enum Direction
    {
        Down,
    }

    public int columns = 0;
    public Direction direction = Direction.Down;
    public bool hideInactive = true;
    public Vector2 padding = Vector2.zero;
    public OnReposition onReposition;

    protected bool mReposition = false;

    public bool repositionNow
    {
        set
        {
            if (value)
            {
                mReposition = true;
                enabled = true;
            }
        }
    }

    public List<Transform> GetChildList()
    {
        Transform t = transform;
        List<Transform> children = new List<Transform>();
        for (int i = 0; i < t.childCount; ++i)
        {
            Transform child = t.GetChild(i);
            if (!hideInactive || child.gameObject.activeSelf)
            {
                children.Add(child);
            }
        }
        return children;
    }

    protected virtual void Start()
    {
        Reposition();
        enabled = false;
    }

    protected virtual void LateUpdate()
    {
        if (mReposition)
        {
            Reposition();
        }
        enabled = false;
    }

    // Each column is as wide as its widest child and each row as high as its highest; a child's top-left goes to its cell's.
    public virtual void Reposition()
    {
        mReposition = false;
        // Children keep their hierarchy order; NGUI's UITable can also sort them and align cells
        // and the whole table by a pivot, which this stub lacks.
        List<Transform> children = GetChildList();
        int count = children.Count;
        int cols = columns > 0 ? columns : Mathf.Max(1, count);
        int rows = count == 0 ? 0 : (count + cols - 1) / cols;

        Bounds[] bounds = new Bounds[count];
        float[] colWidth = new float[cols];
        float[] rowHeight = new float[rows];
        for (int i = 0; i < count; ++i)
        {
            Bounds b = NGUIMath.CalculateRelativeWidgetBounds(children[i], !hideInactive);
            Vector3 scale = children[i].localScale;
            b.min = Vector3.Scale(b.min, scale);
            b.max = Vector3.Scale(b.max, scale);
            bounds[i] = b;
            colWidth[i % cols] = Mathf.Max(colWidth[i % cols], b.size.x);
            rowHeight[i / cols] = Mathf.Max(rowHeight[i / cols], b.size.y);
        }

        float y = 0f;
        for (int r = 0; r < rows; ++r)
        {
            float x = 0f;
            for (int c = 0; c < cols; ++c)
            {
                int i = r * cols + c;
                if (i >= count)
                {
                    break;
                }
                Transform t = children[i];
                Bounds b = bounds[i];
                Vector3 pos = t.localPosition;
                pos.x = x + padding.x - b.min.x;
                if (direction == Direction.Down)
                {
                    pos.y = -(y + padding.y) - b.max.y;
                }
                else
                {
                    pos.y = y + padding.y - b.min.y;
                }
                t.localPosition = pos;
                x += colWidth[c] + padding.x * 2f;
            }
            y += rowHeight[r] + padding.y * 2f;
        }
        if (onReposition != null)
        {
            onReposition();
        }
    }
}
