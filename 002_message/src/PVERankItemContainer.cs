/*
 * Fills one page of rank rows. SetData sizes the pool to the page's entry count, gives each row
 * the head handler and its data, and stops at the first null entry; then the grid lays out again.
 * Dispose removes the given handler from every row.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary> 
/// pve排名item容器
/// </summary>
public class PVERankItemContainer : MonoBehaviour
{
    /// <summary>
    /// pool容器
    /// </summary>
    public UIPrefabPool itemPool;

    /// <summary>
    /// 关卡排行图标
    /// </summary>
    public UIGridPlusComp container;
    
    /// <summary>
    /// 置入后的图标
    /// </summary>
    private List<PVERankItem> rankingItems = new List<PVERankItem>();

    /// <summary>
    /// 设置右侧信息
    /// </summary>
    /// <param name="infos">本页所有关卡</param>
    public void SetData(System.Collections.ArrayList infos, long curUserId, PVERankItem.OnClickItemHeadHandler onClickItemHeadHandler = null, UIGestureDirection.ShowDirection onShowDirectionHandler = null)
    {
        // Asks the pool for infos.Count rows and gets them back in rankingItems.
        itemPool.SetSpawnCount(infos.Count, ref rankingItems);
        for(int i = 0; i < rankingItems.Count; i++)
        {
            if(null != infos[i])
            {
                // The handler is set before SetData, because a row wires its head click only if a
                // handler exists when its head is created.
                rankingItems[i].onClickItemHeadHandler = onClickItemHeadHandler;
                rankingItems[i].SetData(infos[i] as PveRank, curUserId, onShowDirectionHandler);
            }
            else
            {
                // Rows after a null entry are left with their earlier data.
                break;
            }
        }
        container.repositionNow = true;
    }

    public void Dispose(PVERankItem.OnClickItemHeadHandler onClickItemHeadHandler)
    {
        for(int i = 0; i < rankingItems.Count; i++)
        {
            rankingItems[i].onClickItemHeadHandler -= onClickItemHeadHandler;
        }
    }

}
