/*
 * Vertical list of tower reward tiers: one pooled TowerBoxAwardItem per floor reward, each given
 * the shared vertical scroll view so its icons can also drag the list. Dispose forwards the click
 * handler removal to every row.
 */
using UnityEngine;
using System.Collections.Generic;

public class TowerBoxAwardWindow : UIBasePane
{
    public UIButton btnClosed;
    public UIScrollView vertScrollView;
    public UIGridPlusComp grid;
    public UIPrefabPool prefabPool;

    List<TowerBoxAwardItem> giftBagItems = new List<TowerBoxAwardItem>();

    public void SetData(List<TowerFloorReward> levelRewards, GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler, TowerBoxAwardItem.OnGetRewardsVoListHandler onGetRewardsVoListHandler)
    {
        // Resizes the pooled rows to the reward count before filling them by index.
        prefabPool.SetSpawnCount(levelRewards.Count, ref giftBagItems);
        for (int i = 0; i < levelRewards.Count; i++)
        {
            giftBagItems[i].SetData(levelRewards[i], vertScrollView, onSmallHeadItemClickHandler, onGetRewardsVoListHandler);
        }
        grid.repositionNow = true;
    }

    public void Dispose(GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler) 
    {
        for (int i = 0; i < giftBagItems.Count; i++)
        {
            giftBagItems[i].Dispose(onSmallHeadItemClickHandler);
        }
    }
}
