/*
 * Fills the arena ranking list. SetData spawns as many ArenaRankingItem objects as there are
 * entries and gives each the head-click handler and its data, stopping at the first null entry.
 * Dispose unsubscribes a handler from every spawned item.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Arena ranking container.
/// </summary>
public class ArenaRankingContainer : MonoBehaviour
{
	public UIPrefabPool itemPool;
	public UIGridPlusComp container;
    List<ArenaRankingItem> rankingItems = new List<ArenaRankingItem>();
	
	/// <summary>
	/// Sets the data.
	/// </summary>
	/// <param name="infos">Infos.</param>
    public void SetData(List<ArenaRankPreShowInfo> infos, long curUserId, ArenaRankingItem.OnClickItemHeadHandler onClickItemHeadHandler = null ,UIGestureDirection.ShowDirection onShowDirectionHandler = null)
    {
		itemPool.SetSpawnCount<ArenaRankingItem>(infos.Count, ref rankingItems);
		for (int i = 0; i < rankingItems.Count; i++) {
			// A null entry ends the loop, so that item and all later ones keep their previous data
			// and handlers.
			if (infos[i] != null) {

                rankingItems[i].onClickItemHeadHandler = onClickItemHeadHandler;
                rankingItems[i].SetData(infos[i], curUserId, onShowDirectionHandler);
			} else {
				break;
			}
		}
		container.repositionNow = true;
    }

    public void Dispose(ArenaRankingItem.OnClickItemHeadHandler onClickItemHeadHandler)
    {
        for (int i = 0; i < rankingItems.Count; i++)
        {
            rankingItems[i].onClickItemHeadHandler -= onClickItemHeadHandler;
        }
    }
}
