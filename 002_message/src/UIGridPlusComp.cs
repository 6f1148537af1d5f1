/*
 * Lays out this object's children on a grid of fixed cell size relative to a chosen pivot,
 * wrapping after maxPerLine items along the arrangement axis. Reposition collects children through
 * GetChildList, which rebuilds the shared list field, and sizes the grid with GetLines and
 * GetColumns. It then writes each child's local position, optionally through SpringPosition. It
 * runs once in Start, and later whenever repositionNow re-enables the component for one Update.
 * GetPreSetPosition predicts a slot's position from an index without moving anything, and
 * GetCellGap measures spacing from the first child's bounds.
 */
using UnityEngine;

/// <summary>
/// Very basic grid that will automatically position childen object by crawling through each children
/// if their index corresponds to given column/row.
/// </summary>

[ExecuteInEditMode]
[AddComponentMenu("NGUI/Custom/UIGridPlusComp")]
public class UIGridPlusComp : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
        Vertical,
    }

    public enum Pivot
    {
        TopLeft,
        TopCenter,
        TopRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        BottomLeft,
        BottomCenter,
        BottomRight,
    }

    public float cellWidth = 200;
    public float cellHeight = 200;
    public bool hideInactive = true;

    public Arrangement arrangement = Arrangement.Horizontal;
    public Pivot pivot = Pivot.MiddleCenter;
    /// <summary>
    /// Zero or less means no wrapping: a horizontal grid becomes one row and a vertical grid one
    /// column.
    /// </summary>
    public int maxPerLine = 0;
    /// <summary>
    /// Set when a layout is requested before Start; Update then performs it and disables the
    /// component again.
    /// </summary>
    bool mReposition = false;
    public bool sorted = false;
    public bool useInScrollView = false;

    /// <summary>
    /// Must be called when grid's activeness changes.
    /// </summary>
    public bool repositionNow { set { if (value) { mReposition = true; enabled = true; } } }

    /// <summary>
    /// Final call to ensure that everything has been set correctly with all actions having completed.
    /// </summary>

    void Start()
    {
        // Start is flagged first so the Reposition call below is not deferred. Smoothing is off
        // for this first pass so children snap into place, then the setting is restored.
        mStarted = true;
        bool smooth = animateSmoothly;
        animateSmoothly = false;
        Reposition();
        animateSmoothly = smooth;
        // Disabling stops Update from running every frame; repositionNow turns it back on for a
        // single pass.
        enabled = false;
    }

    void Update()
    {
        if (mReposition) Reposition();
        enabled = false;
    }

    bool mStarted = false;

    /// <summary>
    /// 获取子节点列表
    /// </summary>
    public BetterList<Transform> GetChildList()
    {
        Transform t = transform;
        // A new list replaces the field on every call, so Reposition, GetLines and GetColumns each
        // rebuild it, and the loop reads the last one built.
        list = new BetterList<Transform>();

        for (int i = 0; i < t.childCount; ++i)
        {
            Transform child = t.GetChild(i);
            // With hideInactive off, every child is kept, inactive ones included.
            if (!hideInactive || (child && NGUITools.GetActive(child.gameObject)))
            {
                list.Add(child);
            }
        }

        if (sorted) list.Sort(SortByName);
        return list;
    }

    public static int SortByName(Transform a, Transform b) { return string.Compare(a.name, b.name); }

    /// <summary>
    /// First pass: arrange all children.
    /// </summary>
    [ContextMenu("Execute")]
    public void Reposition()
    {
        // In play mode, a call before Start on an active grid only marks the request; Start lays
        // out the children anyway.
        if (Application.isPlaying && !mStarted && NGUITools.GetActive(this))
        {
            mReposition = true;
            return;
        }

        mReposition = false;
        int width = 0;
        int height = 0;

        int childCount = GetChildList().size;
        int lines = GetLines();
        int columns = GetColumns();
        for (int i = 0, imax = childCount; i < imax; ++i)
        {
            Transform t = list[i];
            if (!NGUITools.GetActive(t.gameObject) && hideInactive) continue;
            // The child's existing Z is kept so depth ordering survives the layout.
            float depth = t.localPosition.z;
            Vector3 v = new Vector3();
            switch (pivot)
            {
                case Pivot.TopLeft:
                case Pivot.TopCenter:
                case Pivot.TopRight:
                    {
                        v.y = -cellHeight * (height);
                        break;
                    }
                case Pivot.MiddleLeft:
                case Pivot.MiddleCenter:
                case Pivot.MiddleRight:
                    {
                        // Middle pivots center the rows on zero; e.g. with two lines, row 0 sits
                        // at +cellHeight/2 and row 1 at -cellHeight/2.
                        v.y = -cellHeight * (-(lines - 1) / 2f + height);
                        break;
                    }
                case Pivot.BottomLeft:
                case Pivot.BottomCenter:
                case Pivot.BottomRight:
                    {
                        v.y = (cellHeight * (lines - 1 - height));
                        break;
                    }
            }
            switch (pivot)
            {
                case Pivot.TopLeft:
                case Pivot.MiddleLeft:
                case Pivot.BottomLeft:
                    {
                        v.x = cellWidth * width;

                        break;
                    }
                case Pivot.TopCenter:
                case Pivot.MiddleCenter:
                case Pivot.BottomCenter:
                    {

                        // Example: horizontal, maxPerLine 3, five children, MiddleCenter, 200-unit
                        // cells gives 2 lines and 3 columns. Child 4 is at width 1, height 1, so x
                        // = 200*(-1+1) = 0 and y = -200*(-0.5+1) = -100.
                        v.x = arrangement != Arrangement.Horizontal ? cellWidth * (-(columns - 1) / 2f + width) : (cellWidth * (-(columns - 1) / 2f + (maxPerLine > 0 ? width % maxPerLine : width)));
                        break;
                    }
                case Pivot.TopRight:
                case Pivot.MiddleRight:
                case Pivot.BottomRight:
                    {
                        // Right pivots shift the grid so the last column lands on x = 0 and
                        // earlier columns go negative.
                        v.x = (cellWidth * (-(columns - 1)  + width));
                        break;
                    }
            }

            v.z = depth;

            if (animateSmoothly && Application.isPlaying)
            {
                SpringPosition.Begin(t.gameObject, v, 15f);
            }
            else t.localPosition = v;

            // Horizontal grids fill a row and then move down; vertical grids fill a column and
            // then move right. With maxPerLine at zero the counter never wraps.
            if (arrangement == Arrangement.Horizontal)
            {
                if (++width >= maxPerLine && maxPerLine > 0)
                {
                    width = 0;
                    ++height;
                }
            }
            else
            {
                if (++height >= maxPerLine && maxPerLine > 0)
                {
                    height = 0;
                    ++width;
                }
            }
        }

        // Only a scroll view found among the parents is told to update.
        if (useInScrollView)
        {
            // Notify the drag panel to recalculate its bounds as soon as everything settles down
            UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
            if (sv != null)
            {
                sv.UpdateScrollbars(true);
            }
        }

        // Fires after every completed layout, but not for a request deferred until Start.
        if (onReposition != null) onReposition();
    }

    /// <summary>
    /// 获取行数
    /// </summary>
    public int GetLines()
    {
        int childCount = GetChildList().size;
        return GetLines(childCount);
    }

    /// <summary>
    /// 获取行数
    /// </summary>
    public int GetLines(int listCount)
    {
        switch (arrangement)
        {
            case Arrangement.Horizontal:
                {
                    // Horizontal grids get ceil(count / maxPerLine) rows, e.g. 5 children at 3 per
                    // line give 2; vertical grids get at most maxPerLine rows. An empty list gives
                    // 0, except the unwrapped horizontal case, which reports 1.
                    return maxPerLine <= 0 ? 1 : Mathf.CeilToInt((listCount * 1.0f) / maxPerLine);
                }
            case Arrangement.Vertical:
                {
                    return maxPerLine <= 0 ? listCount : (listCount <= maxPerLine ? listCount : maxPerLine);
                }
        }
        // Reached only for a value outside the two arrangements.
        return -1;
    }

    /// <summary>
    /// 获取列数
    /// </summary>
    public int GetColumns()
    {
        int childCount = GetChildList().size;
        return GetColumns(childCount);
    }

    /// <summary>
    /// 获取列数
    /// </summary>
    public int GetColumns(int listCount)
    {
        switch (arrangement)
        {
            case Arrangement.Horizontal:
                {
                    // Mirrors GetLines with the axes swapped: horizontal grids have up to
                    // maxPerLine columns, vertical ones ceil(count / maxPerLine).
                    return maxPerLine <= 0 ? listCount : (listCount <= maxPerLine ? listCount : maxPerLine);
                }
            case Arrangement.Vertical:
                {
                    return maxPerLine <= 0 ? 1 : Mathf.CeilToInt((listCount * 1.0f) / maxPerLine);
                }
        }
        return -1;
    }

    /// <summary>
    /// 根据索引返回坐标
    /// </summary>
    public Vector3 GetPreSetPosition(int index)
    {
        // Grid size comes from the current child count, so positions for indexes past the existing
        // children still follow the current line and column counts.
        int childCount = GetChildList().size;
        int lines = GetLines(childCount);
        int columns = GetColumns(childCount);
        Vector3 pos = Vector3.zero;
        switch (pivot)
        {
            case Pivot.TopLeft:
            case Pivot.TopCenter:
            case Pivot.TopRight:
                {
                    // In vertical grids the row is index % maxPerLine and the column is index /
                    // maxPerLine; horizontal grids swap the two. Example: vertical, maxPerLine 2,
                    // TopLeft, 200-unit cells puts index 3 at row 1, column 1, giving (200, -200).
                    pos.y = arrangement != Arrangement.Horizontal ? (-cellHeight * (maxPerLine != 0 ? index % maxPerLine : index)) : (-cellHeight * (maxPerLine != 0 ? (index / maxPerLine) : 0));
                    break;
                }
            case Pivot.MiddleLeft:
            case Pivot.MiddleCenter:
            case Pivot.MiddleRight:
                {
                    pos.y = arrangement != Arrangement.Horizontal ? (-cellHeight * (maxPerLine != 0 ? (-(lines - 1) / 2f + index % maxPerLine) : (index - (lines - 1) / 2f))) :
   (-cellHeight * (-(lines - 1) / 2f + (maxPerLine != 0 ? index / maxPerLine : 0)));
                    break;
                }
            case Pivot.BottomLeft:
            case Pivot.BottomCenter:
            case Pivot.BottomRight:
                {
                    pos.y = arrangement != Arrangement.Horizontal ? (cellHeight * (lines - 1 - (maxPerLine != 0 ? index % maxPerLine : index))) : (cellHeight * (lines - 1 - (maxPerLine != 0 ? index / maxPerLine : 0)));
                    break;
                }
        }
        switch (pivot)
        {
            case Pivot.TopLeft:
            case Pivot.MiddleLeft:
            case Pivot.BottomLeft:
                {
                    pos.x = arrangement != Arrangement.Horizontal ? cellWidth * (maxPerLine != 0 ? index / maxPerLine : 0) : (cellWidth * (maxPerLine != 0 ? index % maxPerLine : index));
                    break;
                }
            case Pivot.TopCenter:
            case Pivot.MiddleCenter:
            case Pivot.BottomCenter:
                {
                    pos.x = arrangement != Arrangement.Horizontal ? -cellWidth * (maxPerLine != 0 ? -(-(columns - 1) / 2f + index / maxPerLine) : (-(columns - 1) / 2f)) :
   (cellWidth * (-(columns - 1) / 2f + (maxPerLine != 0 ? index % maxPerLine : index)));
                    break;
                }
            case Pivot.TopRight:
            case Pivot.MiddleRight:
            case Pivot.BottomRight:
                {
                    pos.x = arrangement != Arrangement.Horizontal ? (-cellWidth * (maxPerLine != 0 ? columns - 1 - index / maxPerLine : -(columns - 1) / 2f)) :
 ((cellWidth * (-(columns - 1) + (maxPerLine != 0 ? index % maxPerLine : index))));
                    break;
                }
        }
        return pos;
    }

    /// <summary>
    /// 获取list中第一个对象和第二个对象的间隔
    /// </summary>
    public int GetCellGap(Arrangement needArrangement)
    {
        // Uses the first transform child regardless of activity or sort order. The gap is the cell
        // size minus that child's bounds times its local scale, truncated to int, e.g. cellWidth
        // 200 and width 150 at scale 1 give 50.
        int childCount = this.transform.childCount;
        if (childCount > 0)
        {
            Transform tf = this.transform.GetChild(0);
            Bounds b = NGUIMath.CalculateRelativeWidgetBounds(tf, !hideInactive);
            Vector3 ls = tf.localScale;
            return (int)(needArrangement != Arrangement.Vertical ? (cellWidth - b.size.x * ls.x) : ( cellHeight - b.size.y * ls.y));
        }
        else
        {
            // With no children an error is logged and -1 is returned.
            LogWrapper.LogError("no child!");
        }
        return -1;
    }
    //-------------------------------------------------------
    public delegate void OnReposition();

    /// <summary>
    /// 是否开启过度动画
    /// </summary>
    public bool animateSmoothly = false;

    /// <summary>
    /// Delegate triggered when the grid repositions its objects.
    /// </summary>
    public OnReposition onReposition;
    private BetterList<Transform> list;
}
