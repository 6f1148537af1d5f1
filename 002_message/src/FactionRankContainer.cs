/*
 * Fills one page of the faction ranking: it sizes the pooled list to the page's entries, fills
 * each row with rank display on and the player's faction id, then asks the grid to reposition.
 */
using System.Collections.Generic;
using UnityEngine;

public class FactionRankContainer : MonoBehaviour
{
    public UIPrefabPool itemPool;

    public UIGridPlusComp container;

    #region Impl

    List<FactionListItem> rankingItems = new List<FactionListItem>();

    public void SetData(System.Collections.ArrayList infos, int myFactionId)
    {
        itemPool.SetSpawnCount<FactionListItem>(infos.Count, ref rankingItems);
        for (int i = 0; i < rankingItems.Count; i++)
        {
            // A null entry ends the loop, so rows after it keep their earlier data.
            if (infos[i] != null)
            {
                rankingItems[i].SetData((infos[i] as QueryFactionInfo), true, myFactionId);
            }
            else
            {
                break;
            }
        }
        container.repositionNow = true;
    }

    public void Dispose()
    {
    }
    #endregion
}
