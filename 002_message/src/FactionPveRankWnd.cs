/*
 * Lays out the faction PVE ranking as swipeable pages of six rows. SetData shows the player's own
 * rank and score and splits the list into pooled page containers. It sizes the swipe area and
 * hooks the page arrows to the swipe component, whose page changes refresh the arrows' enabled
 * state. Dispose passes the head-click handler to each container.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Spark;

public class FactionPveRankWnd : UIBasePane
{
    public UIPrefabPool rankPagePool;

    public List<FactionPveRankContainer> rankPageContainerList = new List<FactionPveRankContainer>();

    public UIPageControlComp pcc;
    public UISwipeComp swipeComp;
    public UIScrollView scrollView;
    public UIGridPlusComp pageGrid;
    public UIWidget sumObj;//滑动块大小测算
    public UIButton leftPageBt, rightPageBt;//两边的翻页按钮

    public UIButton btExit;
    public GameObject ojNoRank;
    public UILabel ownRankLabel;//自己的排名数字
    public UILabel noRankLabel;//自己排名写“无”
    public UILabel scoreNumLabel;//排名后面的积分数字

    public void SetData(List<FactionDuplicateRank> infos, int rank, int score, long curUserId, FactionPveRankItem.OnClickItemHeadHandler onClickItemHeadHandler)
    {

        // A rank of 0 or less means unranked, and the no-rank label is shown instead of a number.
        if (rank > 0)
        {
            //UIUtil.GetBitmapNumberWithPrefix单系统特殊字体需求，返回带有"a"前缀的string
            NGUITools.SetActive(ownRankLabel.gameObject, true);
            NGUITools.SetActive(noRankLabel.gameObject, false);
            ownRankLabel.text = UIUtil.GetBitmapNumberWithPrefix(rank, "a");
        }
        else
        {
            NGUITools.SetActive(ownRankLabel.gameObject, false);
            NGUITools.SetActive(noRankLabel.gameObject, true);
        }

        scoreNumLabel.text = score.ToString();
        // The empty-list notice shows only when there are no rows.
        NGUITools.SetActive(ojNoRank, infos.Count == 0);

        scrollView.ResetPosition();
        pcc.pageData = new ArrayList(infos);
        swipeComp.Init();

        // Pages hold six rows, rounded up. For example, 14 rows give 14/6 = 2 plus 1 for the
        // remainder, so 3 pages, holding rows 0–5, 6–11 and the last 2 (Math.Min(14 - 12, 6)). No
        // rows give 0 pages.
        int count = infos.Count / 6 + (infos.Count % 6 == 0 ? 0 : 1);
        rankPagePool.SetSpawnCount(count, ref rankPageContainerList);

        for (int i = 0; i < count; i++)
        {
            rankPageContainerList[i].SetData(
            infos.GetRange(i * 6, Math.Min(infos.Count - i * 6, 6)),
            curUserId, onClickItemHeadHandler, swipeComp.DragChangePage);
        }

        pageGrid.repositionNow = true;

        sumObj.pivot = UIWidget.Pivot.Left;
        // The sizing widget is pinned left and stretched to one cell width per page, less 88;
        // cellWidth is cut to an integer before the multiply, e.g. 600 × 3 − 88 = 1712.
        sumObj.width = (int)pageGrid.cellWidth * swipeComp.pcc.pageCount - 88;

        SetCurrentSectionData(0);
        swipeComp.pcc.pageChangeHandler = (curPageIndex, state) =>
        {
            SetCurrentSectionData(curPageIndex);
        };

        // EventDelegate.Set replaces earlier listeners, so repeated SetData calls do not stack
        // page handlers.
        EventDelegate.Set(leftPageBt.onClick, () => { swipeComp.PageUp(); });
        EventDelegate.Set(rightPageBt.onClick, () => { swipeComp.PageDown(); });

    }

    void SetCurrentSectionData(int curPageIndex)
    {
        rightPageBt.isEnabled = swipeComp.pcc.pageDownEnable;
        leftPageBt.isEnabled = swipeComp.pcc.pageUpEnable;
    }

    public void Dispose(FactionPveRankItem.OnClickItemHeadHandler onClickItemHeadHandler)
    {
        foreach (var container in rankPageContainerList)
        {
            container.Dispose(onClickItemHeadHandler);
        }
    }

}
