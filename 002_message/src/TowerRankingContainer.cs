using System;
using System.Collections.Generic;
using UnityEngine;
using ienum = System.Linq.Enumerable;

/// <summary>
/// Fills one page of the tower ranking: the pool is sized to the list, each item gets its row data
/// and head-click handler, and the grid is laid out again.
/// </summary>
public class TowerRankingContainer : MonoBehaviour {
    public UIPrefabPool itemPool;
    public UIGridPlusComp container;
    List<TowerRankingItem> rankingItems = new List<TowerRankingItem>();

    public void SetData(List<TowerFloorRank> infos, long curUserId, TowerRankingItem.OnClickItemHeadHandler onClickItemHeadHandler = null, UIGestureDirection.ShowDirection onShowDirectionHandler = null)
    {
        // The loop below indexes infos by rankingItems' positions after this resize.
        itemPool.SetSpawnCount(infos.Count, ref rankingItems);
        for (int i = 0; i < rankingItems.Count; i++)
        {
            // The first null entry stops the loop; items after it are not updated.
            if (infos[i] != null)
            {
                rankingItems[i].onClickItemHeadHandler = onClickItemHeadHandler;
                rankingItems[i].SetData(infos[i], curUserId, onShowDirectionHandler);
            }
            else
            {
                break;
            }
        }

        container.repositionNow = true;
    }

    public void Dispose(TowerRankingItem.OnClickItemHeadHandler onClickItemHeadHandler)
    {
        for (int i = 0; i < rankingItems.Count; i++)
        {
            // Unhooks the handler passed to SetData from every item.
            rankingItems[i].onClickItemHeadHandler-= onClickItemHeadHandler;
        }
    }
}
