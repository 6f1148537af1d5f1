/*
 * A recycling page scroller whose pages can differ in length. Each page's start offset is the sum
 * of the GetItemBoundValue results for all items on earlier pages, and subclasses supply those
 * sizes. SetGameItemData stores the data in the page control and calls HandlerDatas to fill
 * gapslist with one start offset per page. It then places the items at those offsets, sizes sumObj
 * to the summed extent of all data and hooks Move to the panel's clip-move event. Move finds the
 * lowest page whose start lies before the scroll offset and moves the item that has left the view,
 * so gapslist must be built before any item is placed or moved.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 可动态加载的UIScrollView控件
/// </summary>
[RequireComponent(typeof(UIScrollView))]
[RequireComponent(typeof(UIPageControlComp))]
public class UIDynamicTableScroll : MonoBehaviour
{
    private UIScrollView mScrollView;   // 容器

    /// <summary>
    /// 克隆出来的复用组件
    /// </summary>
    public UIDynamicScrollItem[] mDynamicItems;

    /// <summary>
    /// 所有滑动区域的大小
    /// </summary>
    public UIWidget sumObj;
    

    /// <summary>
    /// 分组通用组件
    /// </summary>
    private UIPageControlComp pcc;

    /// <summary>
    /// 滑动区域的起始位置
    /// </summary>
    private Vector3 mStartPosition;

    /// <summary>
    /// 游戏数据
    /// </summary>
    private ArrayList mDataSource;

    /// <summary>
    /// 要调整位置的Scrolltemitem
    /// </summary>
    private UIDynamicScrollItem changeTransForm;

    /// <summary>
    /// 当前的最小的index值
    /// </summary>
    private int minIndex;

    /// <summary>
    /// 整体滑动区域的偏移值
    /// </summary>
    public int offTop, offBottom, offLeft, offRight;

    /// <summary>
    /// 临时增加的间隙距离值，参考卡牌中的TopGap,LeftGap
    /// </summary>
    public int gapValue = 67;

    /// <summary>
    /// 各页起始位置的坐标值，用于查找当前最小的index
    /// </summary>
    private List<Vector3> gapslist = new List<Vector3>();

    /// <summary>
    /// 记录当前数据之前的数据，一般来说这个主要是用于布局的计算过程
    /// </summary>
    private ArrayList frontData = new ArrayList();

    /// <summary>
    /// 根据游戏数据长度生成视图
    /// </summary>
    /// <param name="dataSource"></param>
    public void SetGameItemData(ArrayList dataSource)
    {
        #region 模块组件
        if (null == mScrollView)
        {
            mScrollView = GetComponent<UIScrollView>();
        }

        // Here the view is reset before the layout is computed. The rest position is recorded only
        // after sizing, further below.
        mScrollView.ResetPosition();

        if (null == pcc)
        {
            pcc = GetComponent<UIPageControlComp>();
        }
        #endregion

        #region 克隆组件
        if (null == mDynamicItems || mDynamicItems.Length < 1)
        {
            mDynamicItems = GetComponentsInChildren<UIDynamicScrollItem>();
        }
        #endregion

        mDataSource = dataSource;
        pcc.pageData = dataSource;

        // Must come before the placement loop, because GetReallPostion indexes gapslist by page.
        HandlerDatas();

        for (int i = 0, max = mDynamicItems.Length; i < max; i++)
        {
            // Force places and fills every item, but only pages that exist are positioned. A
            // surplus item keeps its old position while still being given that page's data.
            SetDynamicScrollItemIndex(mDynamicItems[i], i, true);
        }

        if (mScrollView.movement == UIScrollView.Movement.Vertical)//竖向滑动
        {
            sumObj.pivot = UIWidget.Pivot.Top;

            if (mScrollView.disableDragIfFits)
            {
                // The total extent is the summed bounds of all the data. The offset is negative
                // along the axis, so its absolute value is taken.
                sumObj.height = Mathf.Abs((int)GetItemPosByData(mDataSource).y);
                sumObj.height += offTop + offBottom;
            }
            else
            {
                // While dragging is allowed, the content is at least as tall as the view.
                sumObj.height = (int)(Mathf.Max(mScrollView.panel.GetViewSize().y, Mathf.Abs(GetItemPosByData(mDataSource).y) + offTop + offBottom));
            }
        }
        else//横向滑动
        {
            sumObj.pivot = UIWidget.Pivot.Left;
            if (mScrollView.disableDragIfFits)
            {
                sumObj.width = Mathf.Abs((int)GetItemPosByData(mDataSource).x);
                sumObj.width += offLeft + offRight;
            }
            else
            {
                sumObj.width = (int)(Mathf.Max(mScrollView.panel.GetViewSize().x, Mathf.Abs((int)GetItemPosByData(mDataSource).x) + offLeft + offRight));
            }
        }

        mStartPosition = mScrollView.transform.localPosition;
        mScrollView.panel.onClipMove = Move;
    }

    /// <summary>
    /// Uses the same two-item swap on each clip move: the item that has scrolled out is moved to
    /// the page on the other side of the visible one, then the array is reversed.
    /// </summary>
    private void Move(UIPanel panel)
    {
        if (null == mDataSource)
            return;

        //获取当前显示的最小index是多少
        minIndex = GetMinIndex();

        //当总的数据量为15个的时候，每页显示6个，这个时候，最小的minIndex最多可以是2，3 * 6 = 18
        //但是总的个数为15个，如果超过3的话也不应该往下滑动了
        if ((minIndex + 1) * 1f > Mathf.CeilToInt(mDataSource.Count * 1f / pcc.pageSize))
            return;

        //当最小值大于数组里面的值，从头部移除最左边的数据，并加载到数组的末尾
        if (mDynamicItems[0].pageIndex < minIndex)
        {
            changeTransForm = mDynamicItems[0];

            SetDynamicScrollItemIndex(changeTransForm, minIndex + 1);

            System.Array.Reverse(mDynamicItems);

            SetDynamicScrollItemIndex(mDynamicItems[0], minIndex);
        }
        else if (mDynamicItems[0].pageIndex > minIndex)
        {
            changeTransForm = mDynamicItems[mDynamicItems.Length - 1];

            SetDynamicScrollItemIndex(changeTransForm, minIndex);

            System.Array.Reverse(mDynamicItems);

            SetDynamicScrollItemIndex(mDynamicItems[mDynamicItems.Length - 1], minIndex + 1);
        }
    }

    /// <summary>
    /// 获取当前需要显示的最小的index
    /// </summary>
    /// <returns></returns>
    private int GetMinIndex()
    {
        float value = 0;
        int pgCount = pcc.pageCount;
        int minValue = 0;
        if (mScrollView.movement == UIScrollView.Movement.Vertical)
        {
            value = mScrollView.transform.localPosition.y - mStartPosition.y - offTop;
            // Scans page starts in order and keeps the last one that is strictly less than the
            // drag distance. With starts 0, -300 and -700 and a drag of 500, the result is page 1.
            // A drag of 0 or less stays at page 0, so the result is never negative.
            for (int i = 0; i < pgCount; i++)
            {
                if (value > Mathf.Abs(gapslist[i].y))
                {
                    minValue = i;
                }
                else
                {
                    break;
                }
            }
        }
        else
        {
            value = mScrollView.transform.localPosition.x - mStartPosition.x - offLeft;
            for (int i = 0; i < pgCount; i++)
            {
                if (value > Mathf.Abs(gapslist[i].x))
                {
                    minValue = i;
                }
                else
                {
                    break;
                }
            }
        }

        return minValue;
    }

    /// <summary>
    /// 设置item对应数据
    /// </summary>
    /// <param name="item"></param>
    /// <param name="pageIndex"></param>
    public virtual void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        if (item.pageIndex == pageIndex && !force)
            return;

        if (pageIndex >= pcc.pageCount && !force)
            return;

        item.pageIndex = pageIndex;

        // The data is still set below for an out-of-range page when forced. Only the position
        // update is skipped.
        if (pageIndex < pcc.pageCount)
        {
            item.transform.localPosition = GetReallPostion(pageIndex);
        }

        item.SetGameItemData(pcc.GetPageData(pageIndex));
    }

    /// <summary>
    /// 获取游戏内容
    /// </summary>
    /// <returns></returns>
    public ArrayList GetGameItemData()
    {
        return mDataSource;
    }

    /// <summary>
    /// 获取实际需要移动到的位置
    /// </summary>
    /// <param name="pageIndex"></param>
    /// <returns></returns>
    private Vector3 GetReallPostion(int pageIndex)
    {
        if (mScrollView.movement == UIScrollView.Movement.Vertical)
        {
            // Pulls the item back by gapValue along the scroll axis. A page start of -300 with the
            // default 67 places it at -367.
            return new Vector3(0, gapslist[pageIndex].y - gapValue);
        }
        else
        {
            return new Vector3(gapslist[pageIndex].x - gapValue, 0f);
        }
    }

    /// <summary>
    /// Collects every item from the pages before pageIndex into the shared frontData list, then
    /// sums their bounds. The list is cleared on each call, and the cost grows with the page index.
    /// </summary>
    private Vector3 GetPreSetPosition(int pageIndex)
    {
        frontData.Clear();
        for (int i = 0; i < pageIndex; i++)
        {
            for (int j = 0; j < pcc.GetPageData(i).Count; j++)
            {
                frontData.Add(pcc.GetPageData(i)[j]);
            }
        }

        return GetItemPosByData(frontData);
    }

    /// <summary>
    /// 根据集合获取偏移量
    /// </summary>
    /// <param name="list"></param>
    /// <returns></returns>
    private Vector3 GetItemPosByData(ArrayList list)
    {
        // No earlier data means the position is the origin, so page 0 always starts at zero.
        if (list.Count == 0) return Vector3.zero;

        int dataLenth = list.Count;

        if (mScrollView.movement == UIScrollView.Movement.Vertical)
        {
            int boundValue = 0;
            for (int i = 0; i < dataLenth; i++)
            {
                boundValue += GetItemBoundValue(list[i]);
            }

            // Offsets are negative along the scroll axis, the same sign the layout and the Abs
            // calls above expect.
            return new Vector3(0, -boundValue, 0f);
        }
        else//横向的时候
        {
            int boundValue = 0;
            for (int i = 0; i < dataLenth; i++)
            {
                boundValue += GetItemBoundValue(list[i]);
            }
            return new Vector3(-boundValue, 0, 0f);
        }
    }

    /// <summary>
    /// 数据偏移
    /// </summary>
    private void HandlerDatas()
    {
        // The list is rebuilt from scratch, so calling SetGameItemData again with new data does
        // not leave stale page starts behind.
        gapslist.Clear();
        for (int i = 0, pgCount = pcc.pageCount; i < pgCount; i++)
        {

            // GetPreSetPosition runs once for the log and once more for the stored value. Both
            // give the same result because it reads only page-control data.
            LogWrapper.LogInfo("开始计算：" + GetPreSetPosition(i));
            gapslist.Add(GetPreSetPosition(i));
        }
    }

    /// <summary>
    /// The same scan as the vertical branch of GetMinIndex, but it uses a given distance and always
    /// the y offsets.
    /// </summary>
    private int GetMinIndex(float gap)
    {
        int MinValue = 0;
        int pgCount = pcc.pageCount;
        for (int i = 0; i < pgCount; i++)
        {
            if (gap > Mathf.Abs(gapslist[i].y))
            {
                MinValue = i;
            }
            else
            {
                break;
            }
        }
        return MinValue;
    }

    /// <summary>
    /// 获取对应数据的界限值
    /// </summary>
    /// <returns></returns>
    public virtual int GetItemBoundValue(object data)
    {
        // The base class returns 0 for every item, so unless a subclass overrides this, every page
        // starts at zero and every item sits at -gapValue.
        return 0;
    }
}
