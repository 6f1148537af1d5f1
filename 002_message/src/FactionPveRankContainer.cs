using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One page of the legion stage ranking: an item per entry, laid out by the grid.
/// </summary>
public class FactionPveRankContainer : MonoBehaviour
{
    public UIPrefabPool itemPool;
    public UIGridPlusComp container;

    private List<FactionPveRankItem> mRankingItems = new List<FactionPveRankItem>();

    public void SetData(List<FactionDuplicateRank> infos, long curUserId, FactionPveRankItem.OnClickItemHeadHandler onClickItemHeadHandler = null, UIGestureDirection.ShowDirection onShowDirectionHandler = null)
    {
        itemPool.SetSpawnCount(infos.Count, ref mRankingItems);
        for (int i = 0; i < mRankingItems.Count; i++)
        {
            mRankingItems[i].onClickItemHeadHandler = onClickItemHeadHandler;
            mRankingItems[i].SetData(infos[i], curUserId, onShowDirectionHandler);
        }
        container.repositionNow = true;
    }

    public void Dispose(FactionPveRankItem.OnClickItemHeadHandler onClickItemHeadHandler)
    {
        for (int i = 0; i < mRankingItems.Count; i++)
        {
            mRankingItems[i].onClickItemHeadHandler -= onClickItemHeadHandler;
        }
    }
}
