/*
 * Lists one reward row per respect level. SetData resizes the pooled item list to the level count,
 * fills each row with its template, the scroll view and the reward handler, then asks the grid to
 * lay the rows out again.
 */
using System.Collections.Generic;
using UnityEngine;

public class FactionVisitAwardsWindow :UIBasePane
{
    public UIButton btnClosed;
    public UIScrollView vertScrollView;
    public UIGridPlusComp grid;
    public UIPrefabPool prefabPool;
    private List<TowerBoxAwardItem> giftBagItems = new List<TowerBoxAwardItem>();
    public void SetData(List<FactionRespectRewardTemplate> levelRewards, TowerBoxAwardItem.OnGetRewardsVoListByRespectRewardHandler onGetRewardsVoListByRespectRewardHandler)
    {
        prefabPool.SetSpawnCount<TowerBoxAwardItem>(levelRewards.Count, ref giftBagItems);
        for (int i = 0; i < levelRewards.Count; i++)
        {
            giftBagItems[i].SetData(levelRewards[i], vertScrollView, onGetRewardsVoListByRespectRewardHandler);
        }
        grid.repositionNow = true;
    }

    public void Dispose()
    {
    }
}
