/*
 * Fills the result grid with one item per reward, numbered from 1, and flags the grid for
 * relayout.
 */
using System.Collections.Generic;
using UnityEngine;

public class CallGodsResultWindow : UIBasePane
{
    public UIPrefabPool itemPool;
    public UIGridPlusComp container;
    public UIButton closeBtn;

    List<CallGodsResultItem> resultItems = new List<CallGodsResultItem>();
    List<UILabel> menuLabels = new List<UILabel>();

    public void SetData(List<CallCultivationInfo> infos)
    {
        itemPool.SetSpawnCount<CallGodsResultItem>(infos.Count, ref resultItems);

        for (int i = 0; i < resultItems.Count; i++)
        {
            // Filling stops at the first null entry, so items after it keep whatever data they had
            // before.
            if (infos[i] != null)
            {
                resultItems[i].SetData(infos[i], i+1);
            }
            else
            {
                break;
            }
        }
        container.repositionNow = true;
    }
}
