/*
 * Fills a pooled list of rank rows from the given ranks, giving each row the current user id and
 * the optional click and gesture handlers, then has the grid reposition.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIBossRankContainer : MonoBehaviour {
    public UIPrefabPool itemPool;
    public UIGridPlusComp container;

    private List<UIBossRankItem> rankingItems = new List<UIBossRankItem>();

    public void SetData(List<WorldBossRank> infos, long curUserId, UIBossRankItem.OnClickItemHeadHandler onClickItemHeadHandler = null, UIGestureDirection.ShowDirection onShowDirectionHandler = null)
    {
        // The pool is sized to infos.Count, and the loop stops at the first null entry.
        itemPool.SetSpawnCount(infos.Count, ref rankingItems);

        for (int i = 0; i < rankingItems.Count; i++)
        {
            if (infos[i] == null)
            {
                break;
            }
            rankingItems[i].onClickItemHeadHandler = onClickItemHeadHandler;
            rankingItems[i].SetData(infos[i], curUserId , onShowDirectionHandler);
        }

        container.repositionNow = true;
    }

    /// <summary>
    /// Removes the given handler from every row spawned so far.
    /// </summary>
    public void Dispose(UIBossRankItem.OnClickItemHeadHandler onClickItemHeadHandler)
    {
        for (int i = 0; i < rankingItems.Count; i++)
        {
            rankingItems[i].onClickItemHeadHandler -= onClickItemHeadHandler;
        }
    }
}
