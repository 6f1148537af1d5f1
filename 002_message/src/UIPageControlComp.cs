/*
 * Splits a list into fixed-size pages, tracks the current page and reports every change through
 * pageChangeHandler. Assigning pageData rebuilds the pages, resets to page 0 and reports init.
 * ChangePage, PageUp and PageDown move the index and report up or down, and PageChange refreshes
 * the enable flags before calling the handler.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIPageControlComp:MonoBehaviour
{
    /// <summary>
    /// 页面改变回调
    /// PageChangeTo:init页面初始化, up页面上翻, down页面下翻
    /// </summary>
    public delegate void PageHasChanged(int curPageIndex,PageChangeTo state);

    public enum PageChangeTo
    {
        init,
        up,
        down
    }

    public PageHasChanged pageChangeHandler;

    private int mPageCurIndex = 0;
    public int pageSize;
    private int mPageCount;
    private Dictionary<int, ArrayList> itemDic = new Dictionary<int, ArrayList>();
    /// <summary>
    /// 给PageControl设置数据
    /// </summary>
    public ArrayList pageData
    {
        set
        {
            itemDic.Clear();
            // Rounds up and keeps at least one page; e.g. 7 items with pageSize 3 give 3 pages of
            // 3, 3 and 1 items, and an empty list gives one empty page.
            pageCount = Mathf.Max((value.Count + pageSize - 1) / pageSize, 1);

            mPageCurIndex = 0;
            for (int i = 0; i < pageCount; i++)
            {
                // The last page takes whatever remains after the full pages.
                int count = i + 1 != pageCount ? pageSize : value.Count - i * pageSize;
                itemDic.Add(i, value.GetRange(i * pageSize, count));
            }

            PageChange(PageChangeTo.init);
        }
    }

    /// <summary>
    /// 由上次设置的数据中取出对应页面数据
    /// </summary>
    public ArrayList GetPageData(int pageIndex)
    {
        if (this.itemDic.ContainsKey(pageIndex))
        {
            return this.itemDic[pageIndex];
        }
        // An unknown index returns a fresh empty list rather than an error.
        return new ArrayList();
    }

    public int pageCurIndex
    {
        get
        {
            return this.mPageCurIndex;
        }
    }

    /// <summary>
    /// 选中某个页面
    /// </summary>
    public void ChangePage(int pageIndex)
    {
        if (pageIndex < 0 || pageIndex >= this.mPageCount)
        {
            throw new System.Exception("please choose your item's count!");
        }

        // Selecting the current page again is reported as down.
        PageChangeTo state =(mPageCurIndex>pageIndex)?PageChangeTo.up:PageChangeTo.down;
        this.mPageCurIndex = pageIndex;
        this.PageChange(state);
    }

    /// <summary>
    /// PageSize大于1 用于PageView页面翻动
    /// </summary>
    public bool PageUp()
    {
        // Returns false without calling the handler when already on the first page.
        if (this.mPageCurIndex == 0)
        {
            return false;
        }
        this.mPageCurIndex--;
        this.PageChange(PageChangeTo.up);
        return true;
    }

    /// <summary>
    /// PageSize大于1 用于PageView页面翻动
    /// </summary>
    public bool PageDown()
    {
        // Returns false without calling the handler when already on the last page.
        if (this.mPageCurIndex == this.mPageCount - 1)
        {
            return false;
        }
        this.mPageCurIndex++;
        this.PageChange(PageChangeTo.down);
        return true;
    }

    /// <summary>
    /// 一共页数
    /// </summary>
    public int pageCount
    {
        get
        {
            return this.mPageCount;
        }
        set
        {
            // Only replaces the count; the stored pages and the current index are not rebuilt.
            this.mPageCount = value;
        }
    }

    private bool mPageUpEnable;
    private bool mPageDownEnable;
    private void PageChange(PageChangeTo state)
    {
        // Both flags are recomputed before the handler runs, so the handler sees the new state
        // through pageUpEnable and pageDownEnable.
        this.mPageUpEnable = pageCurIndex > 0;
        this.mPageDownEnable = pageCurIndex < (pageCount - 1);
        if (pageChangeHandler != null)
        {
            pageChangeHandler(this.mPageCurIndex, state);
        }
    }

    public bool pageUpEnable
    {
        get {
            return this.mPageUpEnable;
        }
    }

    public bool pageDownEnable
    {
        get
        {
            return this.mPageDownEnable;
        }
    }
}
