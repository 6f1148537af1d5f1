/*
 * Lays out the ranking popup as up to three pages of rows, shows the user's own rank and score,
 * and prepares the page control and swipe. SetData splits the list over the three containers,
 * sizes the summary widget from the page count and resets scrolling. Dispose clears the
 * page-change handler and detaches the head-click handler from every container.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LimitRGRankingWindow : UIBasePane
{
    public LimitRGRankingContainer rankingContainer1;
    public LimitRGRankingContainer rankingContainer2;
    public LimitRGRankingContainer rankingContainer3;
    public UIPageControlComp pcc;
    public UISwipeComp swipeComp;
    public UIScrollView scrollView;
    public UILabel ownRankLabel;
	public UILabel noRankLabel;
    public UILabel ownScoreNumLabel;
    public UIGridPlusComp pageGrid;
    public UIWidget sumObj;
    public UIButton leftPageBt;
    public UIButton rightPageBt;
    public UIButton closeBtn;
    public GameObject noRank;

    bool inited = false;

    public LimitRGRankingWindow()
    {

    }

	public void SetData(List<LimitRefreshScoreRank> infos, int myRank, int mSocre, long curUserId, LimitRGRankingItem.OnClickItemHeadHandler onClickItemHeadHandler)
    {
		// A rank of 0 or less means unranked: the rank label is hidden and the no-rank label is
		// shown instead.
		NGUITools.SetActive(ownRankLabel.gameObject, myRank > 0);
        NGUITools.SetActive(noRankLabel.gameObject, myRank <= 0);
        NGUITools.SetActive(ownScoreNumLabel.gameObject, mSocre >= 0);
        ownRankLabel.text = UIUtil.GetBitmapNumberWithPrefix(myRank, "a");

        // Zero or negative scores print as "0", and the label is hidden only for negative scores.
        ownScoreNumLabel.text = (mSocre<=0) ? "0" : mSocre.ToString();

        NGUITools.SetActive(noRank, (infos.Count <= 0));

        pcc.pageData = new System.Collections.ArrayList(infos);

        if (infos.Count > 0)
        {
            // Pages hold 6 rows except the last. With 15 entries, container 1 gets 0 to 5,
            // container 2 gets 6 to 11 and container 3 gets the remaining 3; any entries past 18
            // also go to container 3.
            rankingContainer1.SetData(infos.GetRange(0, Mathf.Min(infos.Count, 6)), curUserId, onClickItemHeadHandler, swipeComp.DragChangePage);
        }
        if (infos.Count > 6)
        {
            rankingContainer2.SetData(infos.GetRange(6, Mathf.Min(infos.Count - 6, 6)), curUserId, onClickItemHeadHandler, swipeComp.DragChangePage);
        }
        if (infos.Count > 12)
        {
            rankingContainer3.SetData(infos.GetRange(12, (infos.Count - 12)), curUserId, onClickItemHeadHandler, swipeComp.DragChangePage);
        }

        sumObj.pivot = UIWidget.Pivot.Left;
        // The width is one cell per page minus 88, so a cell width of 500 with 3 pages gives 1412.
        sumObj.width = (int)pageGrid.cellWidth * pcc.pageCount - 88;
        pageGrid.repositionNow = true;
        scrollView.ResetPosition();
        swipeComp.Init(true, 0);
    }

    void SetCurrentSectionData(int curPageIndex)
    {
        rightPageBt.isEnabled = swipeComp.pcc.pageDownEnable;
        leftPageBt.isEnabled = swipeComp.pcc.pageUpEnable;
    }

    public void Dispose(LimitRGRankingItem.OnClickItemHeadHandler onClickItemHeadHandler)
    {
        swipeComp.pcc.pageChangeHandler = null;

        rankingContainer1.Dispose(onClickItemHeadHandler);
        rankingContainer2.Dispose(onClickItemHeadHandler);
        rankingContainer3.Dispose(onClickItemHeadHandler);
    }
}
