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

    public enum Sorting
    {
        None,
        Alphabetic,
        Horizontal,
        Vertical,
        Custom,
    }

    public Arrangement arrangement = Arrangement.Horizontal;
    public Sorting sorting = Sorting.None;
    public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
    public int maxPerLine = 0;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool animateSmoothly = false;
    public bool hideInactive = true;
    public OnReposition onReposition;
    public System.Comparison<Transform> onCustomSort;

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
        if (sorting == Sorting.Alphabetic)
        {
            children.Sort(SortByName);
        }
        else if (sorting == Sorting.Horizontal)
        {
            children.Sort(SortHorizontal);
        }
        else if (sorting == Sorting.Vertical)
        {
            children.Sort(SortVertical);
        }
        else if (sorting == Sorting.Custom && onCustomSort != null)
        {
            children.Sort(new BetterList<Transform>.CompareFunc(onCustomSort));
        }
        return children;
    }

    public static int SortByName(Transform a, Transform b)
    {
        return string.CompareOrdinal(a.name, b.name);
    }

    public static int SortHorizontal(Transform a, Transform b)
    {
        return a.localPosition.x.CompareTo(b.localPosition.x);
    }

    // Top first.
    public static int SortVertical(Transform a, Transform b)
    {
        return b.localPosition.y.CompareTo(a.localPosition.y);
    }

    protected virtual void Start()
    {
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
