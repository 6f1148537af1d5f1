/*
 * Fills a pooled grid with one MagicWeaponRankingItem per ranking entry, giving each item the head
 * click handler before its data.
 */
using System.Collections.Generic;
using UnityEngine;


public class MagicWeaponRankingContainer : MonoBehaviour
{
    public UIPrefabPool itemPool;
    public UIGridPlusComp container;

    List<MagicWeaponRankingItem> rankingItems = new List<MagicWeaponRankingItem>();

    /// <summary>
    /// The pool is sized to infos.Count. Filling stops at the first null entry, so later items keep
    /// what they showed before. Setting repositionNow makes the grid lay out again.
    /// </summary>
    public void SetData(List<MagicWeaponDuplicateRank> infos, long curUserId,
        MagicWeaponRankingItem.OnClickItemHeadHandler onClickItemHeadHandler = null, UIGestureDirection.ShowDirection onShowDirectionHandler = null)
    {
        itemPool.SetSpawnCount<MagicWeaponRankingItem>(infos.Count, ref rankingItems);
        for (int i = 0; i < rankingItems.Count; i++)
        {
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
        this.container.repositionNow = true;
    }

    /// <summary>
    /// Detaches the given head click handler from every spawned item.
    /// </summary>
    public void Dispose(MagicWeaponRankingItem.OnClickItemHeadHandler onClickItemHeadHandler)
    {
        for (int i = 0; i < rankingItems.Count; i++)
        {
            rankingItems[i].onClickItemHeadHandler -= onClickItemHeadHandler;
        }
    }
}
