/*
 * Shows PVE rankings in swipeable pages. SetData gives the list to the swipe component as page
 * data, resets the scroll and toggles the empty hint. It shows either the player's own rank or the
 * not-ranked hint when the rank is -1, and writes the star and rank numbers as bitmap text. Each
 * page container then gets its slice from GetPageData(i). Dispose needs an earlier SetData,
 * because that call fills rankContainers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// pve关卡排行界面.
/// </summary>
public class PVERankWindow : UIBasePane
{
    /// <summary>
    /// 关闭按钮
    /// </summary>
    public UIButton closeBt;

    /// <summary>
    /// 滑动控件
    /// </summary>
    public UISwipeComp swipeComp;

    /// <summary>
    /// 滑动面板
    /// </summary>
    public UIScrollView scrollView;
 
    /// <summary>
    /// 滑动时的遮罩
    /// </summary>
    public UIWidget sumObj;

    /// <summary>
    /// 没有排行信息的提示
    /// </summary>
    public GameObject noRankInfosObjec;

    /// <summary>
    /// 没有排名时的提示 需要显示 未进入排行榜
    /// </summary>
    public GameObject norankObject;

    /// <summary>
    /// 关卡总星级值
    /// </summary>
    public UILabel starValueLabel;

    /// <summary>
    /// 自身排名值
    /// </summary>
    public UILabel rankValueLabel;

    /// <summary>
    /// 容器
    /// </summary>
    PVERankItemContainer[] rankContainers;


    /// <summary>
    /// 设置数据信息
    /// </summary>
    /// <param name="infos">pve排行信息</param>
    /// <param name="selfRank">自身排名</param>
    /// <param name="allStar">获取自身关卡现有星级</param>
    public void SetData(List<PveRank> infos, int selfRank, int allStar, long curUserId, PVERankItem.OnClickItemHeadHandler onClickItemHeadHandler)
    {
        // The list is copied into an ArrayList, the page data type the swipe component holds.
        swipeComp.pcc.pageData = new ArrayList(infos);
        //滑动复位
        scrollView.ResetPosition();

        // Init runs after the page data is set, so the page count comes from the new data.
        swipeComp.Init();
        //界面显示
        if(infos.Count == 0)
        {
            NGUITools.SetActive(noRankInfosObjec, true);
        }
        else
        {
            NGUITools.SetActive(noRankInfosObjec, false);
        }
        //排名数值为-1 未进入排行榜 显示未进入排行信息
        NGUITools.SetActive(rankValueLabel.gameObject, !(selfRank == -1));
        NGUITools.SetActive(norankObject, selfRank == -1);
       
        starValueLabel.text = UIUtil.GetBitmapNumberWithPrefix(allStar, "a");
        rankValueLabel.text = UIUtil.GetBitmapNumberWithPrefix(selfRank, "a");


        // The containers are looked up once under the grid and then cached.
        if (rankContainers == null || rankContainers.Length == 0)
        {
            rankContainers = swipeComp.grid.GetComponentsInChildren<PVERankItemContainer>();
        }

		for(int i =0 ; i<rankContainers.Length;i++)
		{
			// DragChangePage is passed to each row's head gesture, so a drag on a head can turn
			// the page.
			rankContainers[i].SetData(swipeComp.pcc.GetPageData(i),curUserId, onClickItemHeadHandler ,swipeComp.DragChangePage);
		}
        swipeComp.grid.repositionNow = true;
        sumObj.pivot = UIWidget.Pivot.Left;
        // Example: with a cell width of 800 and 3 pages, the width is 2400 - 88 = 2312.
        sumObj.width = (int)swipeComp.grid.cellWidth * swipeComp.pcc.pageCount - 88;

	}

    public void Dispose(PVERankItem.OnClickItemHeadHandler onClickItemHeadHandler)
    {
        for(int i = 0; i < rankContainers.Length; i++)
        {
            rankContainers[i].Dispose(onClickItemHeadHandler);
        }
    }
}
