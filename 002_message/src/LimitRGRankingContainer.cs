/*
 * Holds one page of ranking rows. SetData resizes the pooled row list to the entry count and fills
 * each row, and Dispose detaches the head-click handler from every row.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class LimitRGRankingContainer : MonoBehaviour
{
    public UIPrefabPool itemPool;
    public UIGridPlusComp container;

    List<LimitRGRankingItem> rankingItems = new List<LimitRGRankingItem>();

    public LimitRGRankingContainer()
    {

    }

    public void SetData(List<LimitRefreshScoreRank> infos, long curUserId, LimitRGRankingItem.OnClickItemHeadHandler onClickItemHeadHandler = null, UIGestureDirection.ShowDirection onShowDirectionHandler = null)
    {
        itemPool.SetSpawnCount<LimitRGRankingItem>(infos.Count, ref rankingItems);

        for (int i = 0; i < rankingItems.Count; i++)
        {
            // Filling stops at the first null entry, leaving that row and every later one
            // unfilled.
            if (infos[i] != null)
            {
                // The handler is set before SetData because a row only wires its head click if the
                // handler is already present on its first fill.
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

    public void Dispose(LimitRGRankingItem.OnClickItemHeadHandler onClickItemHeadHandler)
    {
        for (int i = 0; i < rankingItems.Count; i++)
        {
            rankingItems[i].onClickItemHeadHandler -= onClickItemHeadHandler;
        }
    }
}
