/*
 * Fills one reward row: it sets the caption, spawns one small head item per reward entry from the
 * pool, fills each item with the shared click handler and repositions the grid.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LimitRGAwardItem : MonoBehaviour
{
    public UILabel descLabel;
    public UIGridPlusComp itemGrid;
    public UIPrefabPool itemPool;

    public LimitRGAwardItem()
    {

    }

    public void SetData(string desc, List<GameSmallHeadItemVO> headItems, GameSmallHeadItem.OnGameSmallHeadItemClick mOnGameSmallHeadItemClick)
    {
        descLabel.text = desc;
        List<GameSmallHeadItem> items = new List<GameSmallHeadItem>();
        itemPool.SetSpawnCount<GameSmallHeadItem>(headItems.Count, ref items);
        for (int i = 0; i < headItems.Count; i++)
        {
            items[i].SetData(headItems[i], mOnGameSmallHeadItemClick, false);
        }
        itemGrid.repositionNow = true;
    }
}
