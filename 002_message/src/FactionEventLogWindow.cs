/*
 * Shows the faction activity log: SetData toggles the empty hint, sizes the pooled row list to the
 * record count, gives each row the build-value delegate before filling it so row i shows infos[i],
 * then asks the grid to re-lay out.
 */
using UnityEngine;
using System.Collections.Generic;

public class FactionEventLogWindow : UIBasePane
{
    public UIButton closeBtn;

    public UIPrefabPool itemPool;

    public UIGridPlusComp container;

    public UILabel emptyTips;

    #region impl

    List<FactionEventLogItem> eventLogItems = new List<FactionEventLogItem>();

    public void SetData(List<FactionDynamicInfo> infos, FactionEventLogItem.GetFactionBuildValue getFactionBuildValue)
    {
        NGUITools.SetActive(emptyTips.gameObject, infos.Count == 0);
        itemPool.SetSpawnCount<FactionEventLogItem>(infos.Count, ref eventLogItems);

        for (int i = 0; i < eventLogItems.Count; i++)
        {
            eventLogItems[i].getFactionBuildValue = getFactionBuildValue;
            eventLogItems[i].SetData(infos[i]);
        }
        container.repositionNow = true;
    }
    #endregion
}
