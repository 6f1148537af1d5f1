using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the tower ranking over two pages of at most six rows each, with the viewer's rank and best
/// floor. Swiping or the arrow buttons change the page through swipeComp, and each page change
/// refreshes the arrows' enabled state. Arrow hooks and the summary bar width are set only on the
/// first SetData.
/// </summary>
public class TowerRankingWindow : UIBasePane {
    public GameObject noBossRank;
    public TowerRankingContainer rankingContainer1;
    public TowerRankingContainer rankingContainer2;
    public UIPageControlComp pcc;
    public UISwipeComp swipeComp;
    public UIScrollView scrollView;
    public UILabel ownRankLabel;
    public UILabel noRankLabel;
    public UILabel floorNumLabel;
    public UIGridPlusComp pageGrid;
    public UIWidget sumObj;
    public UIButton leftPageBt;
    public UIButton rightPageBt;
    public UIButton closeBtn;

    bool inited = false;

    public void SetData(List<TowerFloorRank> infos, int myFloorNum, int myRank, long curUserId, TowerRankingItem.OnClickItemHeadHandler onClickItemHeadHandler)
    {
        // An empty list shows the no-ranking placeholder.
        NGUITools.SetActive(noBossRank, infos.Count == 0);
        scrollView.ResetPosition();
        // A rank of -1 means unranked: the no-rank label replaces the own-rank label.
        NGUITools.SetActive(ownRankLabel.gameObject, myRank != -1);
        NGUITools.SetActive(noRankLabel.gameObject, myRank == -1);
        ownRankLabel.text = UIUtil.GetBitmapNumberWithPrefix(myRank, "a");
        floorNumLabel.text = myFloorNum.ToString();

        int pageCur = 0;
        pcc.pageData = new System.Collections.ArrayList(infos);
        swipeComp.Init(true, 0);
        if (infos.Count > 0)
        {
            // The first page takes entries 0 to 5: with 4 entries it takes all 4, with 10 it takes
            // 6.
            rankingContainer1.SetData(infos.GetRange(0, Math.Min(infos.Count, 6)), curUserId, onClickItemHeadHandler, swipeComp.DragChangePage);
        }
        if (infos.Count > 6)
        {
            // The second page takes the rest: 10 entries give indices 6 to 9.
            rankingContainer2.SetData(infos.GetRange(6, infos.Count - 6), curUserId, onClickItemHeadHandler, swipeComp.DragChangePage);
        }

        SetCurrentSectionData(pageCur);
        
        // Replaced on every SetData and cleared in Dispose.
        swipeComp.pcc.pageChangeHandler = new UIPageControlComp.PageHasChanged((int curPageIndex, UIPageControlComp.PageChangeTo state) =>
        {
            SetCurrentSectionData(curPageIndex);
        });

        if (!inited)
        {
            EventDelegate.Set(leftPageBt.onClick, () => { swipeComp.PageUp(); });
            EventDelegate.Set(rightPageBt.onClick, () => { swipeComp.PageDown(); });

            sumObj.pivot = UIWidget.Pivot.Left;
            // Uses the page count at the first call: a cell width of 400 with 2 pages gives 400 *
            // 2 - 88 = 712.
            sumObj.width = (int)pageGrid.cellWidth * pcc.pageCount - 88;
            inited = true;
        }
    }

    /// <summary>
    /// The page index is not read; the arrows follow the page control's own up and down
    /// availability.
    /// </summary>
    void SetCurrentSectionData(int curPageIndex)
    {
        rightPageBt.isEnabled = swipeComp.pcc.pageDownEnable;
        leftPageBt.isEnabled = swipeComp.pcc.pageUpEnable;
    }

    public void Dispose(TowerRankingItem.OnClickItemHeadHandler onClickItemHeadHandler)
    {
        swipeComp.pcc.pageChangeHandler = null;
        rankingContainer1.Dispose(onClickItemHeadHandler);
        rankingContainer2.Dispose(onClickItemHeadHandler);
    }
}
