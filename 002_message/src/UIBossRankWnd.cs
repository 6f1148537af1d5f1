/*
 * Fills the world boss rank pages by splitting the ranks into pages of PageSize, one pooled
 * UIBossRankContainer per page. SetData also resets the page control, swipe and arrow buttons to
 * the new data. The arrows are re-enabled from the page control after every page change. Dispose
 * gives every page the caller's head-click handler so each can unhook it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// World boss damage ranking in pages of six, paged by swipe or the arrow buttons.
/// </summary>
public class UIBossRankWnd : UIBasePane
{
    private const int PageSize = 6;

    public UIPrefabPool rankPagePool;
    public List<UIBossRankContainer> rankPageContainerList = new List<UIBossRankContainer>();

    public UIPageControlComp pcc;
    public UISwipeComp swipeComp;
    public UIScrollView scrollView;
    public UIGridPlusComp pageGrid;
    public UIButton leftPageBt;
    public UIButton rightPageBt;

    public UIButton btExit;
    public GameObject ojNoRank;

    public void SetData(List<WorldBossRank> infos, long curUserId, UIBossRankItem.OnClickItemHeadHandler onClickItemHeadHandler)
    {
        NGUITools.SetActive(ojNoRank, infos.Count == 0);

        scrollView.ResetPosition();
        pcc.pageData = new ArrayList(infos);
        swipeComp.Init();

        // Ceiling division: 13 ranks give (13+5)/6 = 3 pages, and 0 ranks give 0 pages with
        // ojNoRank shown.
        int count = (infos.Count + PageSize - 1) / PageSize;
        rankPagePool.SetSpawnCount(count, ref rankPageContainerList);
        for (int i = 0; i < count; i++)
        {
            // The last page takes only what remains. With 13 ranks, page 2 starts at 12 and gets
            // Min(1, 6) = 1 entry.
            rankPageContainerList[i].SetData(infos.GetRange(i * PageSize, Math.Min(infos.Count - i * PageSize, PageSize)),
                curUserId, onClickItemHeadHandler, swipeComp.DragChangePage);
        }
        pageGrid.repositionNow = true;

        FreshPageButtons();
        // Hooked on the pcc the swipe pages through, so the arrows follow both swipes and arrow
        // clicks.
        swipeComp.pcc.pageChangeHandler = (curPageIndex, state) =>
        {
            FreshPageButtons();
        };
        EventDelegate.Set(leftPageBt.onClick, () => { swipeComp.PageUp(); });
        EventDelegate.Set(rightPageBt.onClick, () => { swipeComp.PageDown(); });
    }

    private void FreshPageButtons()
    {
        rightPageBt.isEnabled = swipeComp.pcc.pageDownEnable;
        leftPageBt.isEnabled = swipeComp.pcc.pageUpEnable;
    }

    public void Dispose(UIBossRankItem.OnClickItemHeadHandler onClickItemHeadHandler)
    {
        for (int i = 0; i < rankPageContainerList.Count; i++)
        {
            rankPageContainerList[i].Dispose(onClickItemHeadHandler);
        }
    }
}
