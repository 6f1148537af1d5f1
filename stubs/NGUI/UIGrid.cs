// Replaces NGUI: UIGrid, places its children in cells of a fixed size, a number per line.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : UIWidgetContainer
{
    public delegate void OnReposition();

    public enum Arrangement
    {
        Horizontal,
        Vertical,
    }

    public Arrangement arrangement = Arrangement.Horizontal;
    public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
    public int maxPerLine = 0;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool animateSmoothly = false;
    public bool hideInactive = true;
    public OnReposition onReposition;

    protected bool mReposition = false;

    // Places the children on the next update.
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

    // The children to place (active ones only when hideInactive), in their order.
    public BetterList<Transform> GetChildList()
    {
        Transform t = transform;
        BetterList<Transform> children = new BetterList<Transform>();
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
        // Unlike NGUI, which turns animateSmoothly off for this first placement, this stub can
        // spring the children into place here when animateSmoothly is set.
        Reposition();
        enabled = false;
    }

    protected virtual void Update()
    {
        if (mReposition)
        {
            Reposition();
        }
        enabled = false;
    }

    public virtual void Reposition()
    {
        mReposition = false;
        BetterList<Transform> children = GetChildList();
        int count = children.size;
        int perLine = maxPerLine > 0 ? maxPerLine : int.MaxValue;

        // Lines and cells along a line, for the pivot's shift.
        int along = Mathf.Min(count, perLine);
        int lines = count == 0 ? 0 : (count + perLine - 1) / perLine;
        int columns = arrangement == Arrangement.Horizontal ? along : lines;
        int rows = arrangement == Arrangement.Horizontal ? lines : along;
        Vector2 po = NGUIMath.GetPivotOffset(pivot);
        float shiftX = columns > 0 ? -po.x * (columns - 1) * cellWidth : 0f;
        float shiftY = rows > 0 ? (1f - po.y) * (rows - 1) * cellHeight : 0f;

        for (int i = 0; i < count; ++i)
        {
            Transform t = children[i];
            int x = i % perLine;
            int y = i / perLine;
            if (arrangement == Arrangement.Vertical)
            {
                int swap = x;
                x = y;
                y = swap;
            }
            Vector3 pos = new Vector3(x * cellWidth + shiftX, -y * cellHeight + shiftY, t.localPosition.z);
            if (animateSmoothly && Application.isPlaying)
            {
                SpringPosition.Begin(t.gameObject, pos, 15f);
            }
            else
            {
                t.localPosition = pos;
            }
        }
        if (onReposition != null)
        {
            onReposition();
        }
    }
}
