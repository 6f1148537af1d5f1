/*
 * Fills the expedition ranking list from a prefab pool: the pool is sized to the number of
 * entries, each spawned row gets its data and head-click handler, and the grid is asked to
 * reposition. Dispose removes a given head-click handler from every row.
 */
namespace Spark
{
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// 宗门远征排行榜条目容器脚本
    /// </summary>
    public class FactionPveRankContainer : MonoBehaviour
    {
        public UIPrefabPool itemPool;
        public UIGridPlusComp container;
        List<FactionPveRankItem> rankingItems = new List<FactionPveRankItem>();

        /// <summary>
        /// 设置数据
        /// </summary>
        public void SetData(List<FactionDuplicateRank> infos, long curUserId,
            FactionPveRankItem.OnClickItemHeadHandler onClickItemHeadHandler=null,UIGestureDirection.ShowDirection onShowDirectionHandler =null)
        {
            // The pool resizes rankingItems to match infos.Count, so both lists share indexes in
            // the loop.
            itemPool.SetSpawnCount(infos.Count, ref rankingItems);
            for (int i = 0; i < rankingItems.Count; i++)
            {
                if (infos[i] != null)
                {
                    rankingItems[i].onClickItemHeadHandler = onClickItemHeadHandler;
                    rankingItems[i].SetData(infos[i], curUserId,onShowDirectionHandler);
                }
                else
                {
                    // Filling stops at the first null entry, leaving later rows with whatever data
                    // they held before.
                    break;
                }
            }
            // Sets the grid to reposition its rows after their count changes.
            container.repositionNow = true;
        }

        /// <summary>
        /// 注销
        /// </summary>
        public void Dispose(FactionPveRankItem.OnClickItemHeadHandler onClickItemHeadHandler)
        {
            for (int i = 0; i < rankingItems.Count; i++)
            {
                rankingItems[i].onClickItemHeadHandler -= onClickItemHeadHandler; 
            }
        }
    }
}
