/*
 * Fills one reward row. It sets the title, resizes its pooled head items to the reward list, and
 * fills each head and links it to both the row's horizontal scroll view and the outer vertical
 * one. It then repositions the grid.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class FactionPveRewardItem : MonoBehaviour
{
    public UILabel labelTitle;//关卡积分标题
    public UIScrollView horiScrollView; //横向滚动视图
    public UIGridPlusComp grid;
    public UIPrefabPool gridPrefabPool;//头像底盘预制对象池
    private List<GameSmallHeadItem> headItems = new List<GameSmallHeadItem>();

    public void SetData(
        string title,
        List<GameSmallHeadItemVO> voList,
        UIScrollView verScrollView,
        GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
    {
        labelTitle.text = title;
        gridPrefabPool.SetSpawnCount(voList.Count, ref headItems);
        
        for (int i = 0; i < headItems.Count; i++)
        {
            headItems[i].SetData(voList[i], onSmallHeadItemClickHandler, false);
            // AddMissingComponent keeps each reused pooled head at a single drag component, whose
            // two views are set again on every call.
            var dragFriendlyScrollView = NGUITools.AddMissingComponent<UIBidirectionalDragScrollView>(headItems[i].gameObject);
            dragFriendlyScrollView.horizontalScrollView = horiScrollView;
            dragFriendlyScrollView.verticalScrollView = verScrollView;
        }

        grid.repositionNow = true;
    }


}
