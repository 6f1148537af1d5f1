/*
 * Recycles a fixed set of page items over a long NGUI scroll view, so only a few pages are ever
 * built. SetGameItemData must be called first. It caches the components, gives the data to the
 * page control, lays out the grid and places the items on pages 0, 1 and so on. It then sizes
 * sumObj to cover every page, records the scroll view's rest position and hooks Move to the
 * panel's clip-move event. After that, each scroll turns the scroll offset into the lowest visible
 * page, and Move moves whichever item has left the view to the page on the other side.
 * GetScrollValue and the page-based SetDragAmount read state that only SetGameItemData fills in.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 可动态加载的UIScrollView控件（不使用CreateItem的方式）
/// 
/// 这里处理的是卡牌变长（变短）的情况，已经不适用
/// 2014-10-21
/// </summary>
[RequireComponent(typeof(UIPageControlComp))]
[RequireComponent(typeof(UIScrollView))]
public class UIDynamicScorllComp : MonoBehaviour
{
    /// <summary>
    /// Cached on the first SetGameItemData call. Members that use it directly fail if that call has
    /// not happened yet.
    /// </summary>
    private UIScrollView mScrollView;   // 容器

    /// <summary>
    /// 要克隆的动态复用组件
    /// </summary>
    public UIGridPlusComp gridPlus;

    /// <summary>
    /// 克隆出来的复用组件
    /// </summary>
    public UIDynamicScrollItem[] mDynamicItems;

    /// <summary>
    /// Items的数据源
    /// </summary>
    private UIGridPlusComp cellGpc;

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
    /// 是否根据Scrollview中间的内容数量调整滑动条位置
    /// </summary>
    public bool adjustHelpWidget;

    /// <summary>
    /// 滑动条是否支持回弹
    /// </summary>
    public bool supportSwipe;

    /// <summary>
    /// 根据游戏数据长度生成视图
    /// </summary>
    /// <param name="dataSource"></param>
    public void SetGameItemData(ArrayList dataSource)
    {
        if (null == mScrollView)
        {
            mScrollView = GetComponent<UIScrollView>();
        }

        if (null == pcc)
        {
            pcc = GetComponent<UIPageControlComp>();
        }

        // The items are gathered only once, unless the inspector array is left empty.
        if (null == mDynamicItems || mDynamicItems.Length < 1)
        {
            mDynamicItems = GetComponentsInChildren<UIDynamicScrollItem>();
        }

        if (null == cellGpc)
        {
            // Requires at least one UIDynamicScrollItem child, because the inner grid of the first
            // item is used to measure the last page.
            cellGpc = mDynamicItems[0].GetComponent<UIGridPlusComp>();
        }

        mDataSource = dataSource;
        pcc.pageData = dataSource;
        // The grid must be repositioned before the items are placed, because their positions come
        // from gridPlus.GetPreSetPosition.
        gridPlus.Reposition();

        // Passing force skips both guards in SetDynamicScrollItemIndex, so every item is placed
        // and filled even if it already holds that page or lies past the last page.
        for (int i = 0, max = mDynamicItems.Length; i < max; i++)
        {
            SetDynamicScrollItemIndex(mDynamicItems[i], i, true);
        }

        if (mScrollView.movement == UIScrollView.Movement.Vertical)
        {
            sumObj.pivot = UIWidget.Pivot.Top;
            if (mScrollView.disableDragIfFits)
            {
                // Without swipe, the last page counts only the inner lines it actually fills. For
                // instance, if the outer lines are 400 high, 3 page lines are needed and the last
                // page fills 2 inner lines of 100, the height is 400*2 + 2*100 = 1000 instead of
                // 1200. With adjustHelpWidget, one trailing cell gap is also removed.
                if (null != cellGpc)
                {
                    if (supportSwipe)
                        sumObj.height = (int)gridPlus.cellHeight * gridPlus.GetLines((pcc.pageCount));
                    else
                        sumObj.height = (int)(gridPlus.cellHeight * (gridPlus.GetLines((pcc.pageCount)) - 1) + cellGpc.GetLines(pcc.GetPageData(pcc.pageCount - 1).Count) * cellGpc.cellHeight) - (!adjustHelpWidget ? 0 : cellGpc.GetCellGap(UIGridPlusComp.Arrangement.Vertical));
                }
                else
                {
                    sumObj.height = (int)gridPlus.cellHeight * gridPlus.GetLines((pcc.pageCount));
                }

                sumObj.height += offTop + offBottom;//0是的话表示需要用最下面一张卡牌的上边界，不需要ScrollView的剪裁尺寸
            }
            else if (null != cellGpc)
            {
                if (supportSwipe)
                    sumObj.height = (int)Mathf.Max(mScrollView.panel.GetViewSize().y, (int)gridPlus.cellHeight * gridPlus.GetLines((pcc.pageCount)) + offTop + offBottom);
                else
                    sumObj.height = (int)Mathf.Max(mScrollView.panel.GetViewSize().y, gridPlus.cellHeight * (gridPlus.GetLines((pcc.pageCount)) - 1) + cellGpc.GetLines(pcc.GetPageData(pcc.pageCount - 1).Count) * cellGpc.cellHeight - (!adjustHelpWidget ? 0 : cellGpc.GetCellGap(UIGridPlusComp.Arrangement.Vertical)) + offTop + offBottom);
            }
            else
            {
                sumObj.height = (int)Mathf.Max(mScrollView.panel.GetViewSize().y, (int)gridPlus.cellHeight * gridPlus.GetLines((pcc.pageCount)) + offTop + offBottom);
            }
        }
        else
        {
            // The horizontal layout mirrors the vertical one, using columns and widths with left
            // and right offsets.
            sumObj.pivot = UIWidget.Pivot.Left;
            if (mScrollView.disableDragIfFits)
            {
                if (null != cellGpc)
                {
                    if (supportSwipe)
                        sumObj.width = (int)gridPlus.cellWidth * gridPlus.GetColumns((pcc.pageCount));
                    else
                        sumObj.width = (int)(gridPlus.cellWidth * (gridPlus.GetColumns((pcc.pageCount)) - 1) + cellGpc.GetColumns(pcc.GetPageData(pcc.pageCount - 1).Count) * cellGpc.cellWidth - (!adjustHelpWidget ? 0 : cellGpc.GetCellGap(UIGridPlusComp.Arrangement.Horizontal)));
                }
                else
                {
                    sumObj.width = (int)gridPlus.cellWidth * gridPlus.GetColumns((pcc.pageCount));
                }

                sumObj.width += offLeft + offRight;
            }
            else if (null != cellGpc)
            {
                if (supportSwipe)
                    sumObj.width = (int)Mathf.Max(mScrollView.panel.GetViewSize().x, (int)gridPlus.cellWidth * gridPlus.GetColumns((pcc.pageCount)));
                else
                    sumObj.width = (int)Mathf.Max(mScrollView.panel.GetViewSize().x, gridPlus.cellWidth * (gridPlus.GetColumns((pcc.pageCount)) - 1) + cellGpc.GetColumns(pcc.GetPageData(pcc.pageCount - 1).Count) * cellGpc.cellWidth - (!adjustHelpWidget ? 0 : cellGpc.GetCellGap(UIGridPlusComp.Arrangement.Horizontal)) + offLeft + offRight);
            }
            else
            {
                sumObj.width = (int)Mathf.Max(mScrollView.panel.GetViewSize().x, gridPlus.cellWidth * gridPlus.GetColumns((pcc.pageCount)) + offLeft + offRight);
            }
        }

        // Resetting first makes mStartPosition the rest position that every offset is measured
        // from. The handler is attached last, so sizing changes made above do not trigger Move.
        mScrollView.ResetPosition();
        mStartPosition = mScrollView.transform.localPosition;
        mScrollView.panel.onClipMove = Move;
    }

    /// <summary>
    /// Runs on every clip move of the panel, that is, whenever the view scrolls.
    /// </summary>
    private void Move(UIPanel panel)
    {
        if (null == mDataSource)
            return;

        //获取当前显示的最小index是多少
        minIndex = GetCurMinIndex();

        //当总的数据量为15个的时候，每页显示6个，这个时候，最小的minIndex最多可以是2，3 * 6 = 18
        //但是总的个数为15个，如果超过3的话也不应该往下滑动了
        if ((minIndex + 1) * 1f > Mathf.CeilToInt(mDataSource.Count * 1f / pcc.pageSize))
            return;

        //当最小值大于数组里面的值，从头部移除最左边的数据，并加载到数组的末尾
        if (mDynamicItems[0].pageIndex < minIndex)
        {
            changeTransForm = mDynamicItems[0];

            // A target past the last page is refused by the guard in SetDynamicScrollItemIndex, so
            // the item stays where it is.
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
    private int GetCurMinIndex()
    {
        // The lowest visible page is the scroll distance divided by one page cell, truncated
        // toward zero.
        float value = 0;
        float resetValue = 0;
        if (mScrollView.movement == UIScrollView.Movement.Vertical)
        {
            // Scrolling down moves the vertical content up, so y grows. For example, 900 with
            // cells of 400 gives 2.25, which becomes page 2. Pulling past the top gives a negative
            // value and returns -1.
            value = mScrollView.transform.localPosition.y - mStartPosition.y - offTop;
            resetValue = value / gridPlus.cellHeight;
            if (resetValue < 0)
                return -1;
        }
        else
        {
            // Scrolling right moves the content left, so x shrinks. For example, -900 with cells
            // of 400 gives -2.25; the cast gives -2 and the absolute value gives 2. Dragging past
            // the left edge returns -1.
            value = mScrollView.transform.localPosition.x - mStartPosition.x - offLeft;
            resetValue = value / gridPlus.cellWidth;
            if (resetValue > 0)
                return -1;
        }

        return Mathf.Abs((int)resetValue);
    }

    /// <summary>
    /// 获取滚动区域组件
    /// </summary>
    public UIScrollView scrollView
    {
        // Falls back to GetComponent without caching, so this property works even before
        // SetGameItemData has run.
        get
        {
            if (null != mScrollView)
            {
                return mScrollView;
            }
            return GetComponent<UIScrollView>();
        }
    }

    /// <summary>
    /// 获取滚动条实际值
    /// </summary>
    /// <returns></returns>
    public Vector3 GetScrollValue()
    {
        // Each axis reports the scrollbar's value when a scrollbar exists. Otherwise it reports
        // the drag distance divided by the overflow, that is, content size minus clip size. For
        // example, 1000 wide content, a 600 wide clip and a drag of -200 give 200/400 = 0.5.
        float x = 0;
        float y = 0;
        if (sumObj.width != mScrollView.panel.baseClipRegion.z)
        {
            x = scrollView.horizontalScrollBar == null ?
                Mathf.Abs((mScrollView.transform.localPosition.x - mStartPosition.x - offLeft) / (sumObj.width - mScrollView.panel.baseClipRegion.z))
                : scrollView.horizontalScrollBar.value;
        }
        else
        {
            // When the content exactly matches the clip, the overflow would be zero, so the clip
            // size is used as the divisor instead.
            x = scrollView.horizontalScrollBar == null ?
                Mathf.Abs((mScrollView.transform.localPosition.x - mStartPosition.x - offLeft) / (mScrollView.panel.baseClipRegion.z))
                : scrollView.horizontalScrollBar.value;
        }

        if (sumObj.height != mScrollView.panel.baseClipRegion.w)
        {
            y = scrollView.verticalScrollBar == null ? Mathf.Abs((mScrollView.transform.localPosition.y - mStartPosition.y - offTop) / (sumObj.height - mScrollView.panel.baseClipRegion.w))
                : scrollView.verticalScrollBar.value;
        }
        else
        {
            y = scrollView.verticalScrollBar == null ? Mathf.Abs((mScrollView.transform.localPosition.y - mStartPosition.y - offTop) / (mScrollView.panel.baseClipRegion.w))
                       : scrollView.verticalScrollBar.value;
        }

        return new Vector3(x, y);
    }

    /// <summary>
    /// 设置拖动条位置
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <param name="updateScrollbars"></param>
    public void SetDragAmount(float x, float y, bool updateScrollbars = false)
    {
        // Setting the scrollbar's value lets the scrollbar move the view. The scroll view is
        // driven directly only when no scrollbar is attached.
        if (mScrollView.movement == UIScrollView.Movement.Vertical)
        {
            if (null != mScrollView.verticalScrollBar)
                mScrollView.verticalScrollBar.value = y;
            else
                mScrollView.SetDragAmount(x, y, updateScrollbars);
        }
        else
        {
            if (null != mScrollView.horizontalScrollBar)
                mScrollView.horizontalScrollBar.value = x;
            else
                mScrollView.SetDragAmount(x, y, updateScrollbars);
        }
    }

    /// <summary>
    /// 设置滚动条到某页
    /// </summary>
    /// <param name="index">从0开始</param>
    /// <param name="updateScrollbars"></param>
    public void SetDragAmount(int index, bool updateScrollbars = false)
    {
        // A page index becomes a fraction of the full range, index/(pageCount-1). With 5 pages,
        // page 2 becomes 0.5. A single page maps to 0, which avoids a division by zero.
        pcc.ChangePage(index);
        if (mScrollView.movement == UIScrollView.Movement.Vertical)
            SetDragAmount(0, pcc.pageCount != 1 ? index * 1.0f / (pcc.pageCount - 1) : 0, updateScrollbars);
        else
            SetDragAmount(pcc.pageCount != 1 ? index * 1.0f / (pcc.pageCount - 1) : 0, 0, updateScrollbars);
    }

    /// <summary>
    /// 设置item对应数据
    /// </summary>
    /// <param name="item"></param>
    /// <param name="pageIndex"></param>
    public virtual void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        // Without force, an item that already shows this page, or a page past the last one, is
        // left alone.
        if (item.pageIndex == pageIndex && !force)
            return;

        if (pageIndex >= pcc.pageCount && !force)
            return;

        item.pageIndex = pageIndex;

        Vector3 pos = gridPlus.GetPreSetPosition(pageIndex);

        // The grid's preset position is shifted back by the left and top offsets, so items line up
        // with the enlarged sumObj.
        item.transform.localPosition = new Vector3(pos.x - offLeft, pos.y - offTop);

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
    /// 获取所有的动态列表
    /// </summary>
    public UIDynamicScrollItem[] dynamicItems
    {
        // Collected lazily in the same way as in SetGameItemData, so callers can read the items
        // before any data is set.
        get
        {
            if (null == mDynamicItems || mDynamicItems.Length < 1)
            {
                mDynamicItems = GetComponentsInChildren<UIDynamicScrollItem>();
            }

            return mDynamicItems;
        }
    }
}
