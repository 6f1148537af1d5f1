/*
 * Fills one titled row of the reward preview. It sizes the pooled head items to the reward count
 * and fills each one. Each head gets a drag forwarder linked to this row's horizontal scroll view
 * and the outer vertical one, so a drag can scroll either. Finally it asks the grid to lay out
 * again.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIBossAwardPreviewItem : MonoBehaviour
{
    public UILabel labelTitle;
    public UIScrollView horiScrollView;
    public UIGridPlusComp grid;
    public UIPrefabPool gridPrefabPool;
    private List<GameSmallHeadItem> headItems = new List<GameSmallHeadItem>();

    public void SetData(string title, List<GameSmallHeadItemVO> voList, UIScrollView verScrollView,GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
    {
        labelTitle.text = title;
        gridPrefabPool.SetSpawnCount(voList.Count,ref headItems);
        // Loops over headItems but reads voList[i], so the spawn step above must leave exactly
        // voList.Count items.
        for (int i = 0; i < headItems.Count; i++)
        {
            headItems[i].SetData(voList[i], onSmallHeadItemClickHandler, false);
            //添加拖动三联动效果
            UIBidirectionalDragScrollView dragScView = NGUITools.AddMissingComponent<UIBidirectionalDragScrollView>(headItems[i].gameObject);
            dragScView.horizontalScrollView = horiScrollView;
            dragScView.verticalScrollView = verScrollView;
        }
        grid.repositionNow = true;
    }

}
