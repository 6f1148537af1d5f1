/*
 * Lays out the ranking as swipeable pages: SetData shows the empty and own-rank labels, loads the
 * list into the swipe component's page data, fills each page container with its slice and widens
 * the summary widget to fit every page.
 */
using System.Collections.Generic;
using UnityEngine;

public class FactionRankWindow : UIBasePane
{
    public GameObject noBossRank;
    public UISwipeComp swipeComp;
    public UIScrollView scrollView;
    public UILabel ownRankLabel;
    public UIButton btnSearch;
    public UIInput factionNameInput;
    public UIGridPlusComp pageGrid;
    public UIWidget sumObj;
    public UIButton closeBtn;
    public UILabel noRankLabel;

    FactionRankContainer[] rankContainers;

    #region Impl

    public void SetData(List<QueryFactionInfo> infos, int myRank, int myFactionId)
    {
        NGUITools.SetActive(noBossRank, infos.Count == 0);
        // A rank of -1 means no rank: the no-rank label shows instead, though the own-rank text is
        // still set.
        NGUITools.SetActive(ownRankLabel.gameObject, myRank != -1);
        NGUITools.SetActive(noRankLabel.gameObject, myRank == -1);
        ownRankLabel.text = UIUtil.GetBitmapNumberWithPrefix(myRank, "a");
        scrollView.ResetPosition();
        swipeComp.pcc.pageData = new System.Collections.ArrayList(infos);
        swipeComp.Init();

        // Containers are looked up once among the grid's children and reused; container i gets
        // page i.
        if (rankContainers == null || rankContainers.Length == 0)
        {
            rankContainers = swipeComp.grid.GetComponentsInChildren<FactionRankContainer>();
        }

        for (int i = 0; i < rankContainers.Length; i++)
        {
            rankContainers[i].SetData(swipeComp.pcc.GetPageData(i), myFactionId);
        }

        swipeComp.grid.repositionNow = true;
        sumObj.pivot = UIWidget.Pivot.Left;
        // Width is cell width times page count, e.g. cells of 600 and 3 pages give 1800, with the
        // pivot on the left so it extends rightward.
        sumObj.width = (int)pageGrid.cellWidth * swipeComp.pcc.pageCount;
    }

    public void Dispose()
    {
        for (int i = 0; i < rankContainers.Length; i++)
        {
            rankContainers[i].Dispose();
        }
    }
    #endregion
}
