/*
 * Lists exploration reports in a pooled grid, shows the empty tip when there are none, and flags
 * the grid to lay out again.
 */
using System.Collections.Generic;
using UnityEngine;

public class ExploringReportWindow : UIBasePane
{
    public UIButton closeBtn;
    public UIPrefabPool itemPool;
    public UIGridPlusComp container;
    public UILabel emptyTips;

    public ExploringReportItem.OnClickReportHandler onClikcReportHandler;
    public ExploringReportItem.OnClickReportHandler onClickReportBtHandler;

    List<ExploringReportItem> eItems = new List<ExploringReportItem>();

    public void SetData(List<ExploringReportInfo> infos,int selfSerId)
    {
        var count = infos.Count;
        itemPool.SetSpawnCount(count, ref eItems);
        for (int i = 0; i < count; i++)
        {
            // The handlers are copied at fill time, so they must be assigned on the window before
            // SetData is called.
            eItems[i].onClickReportBtHandler = onClickReportBtHandler;
            eItems[i].onClickReportHandler = onClikcReportHandler;
            eItems[i].SetData(infos[i], selfSerId);
        }

        NGUITools.SetActive(emptyTips.gameObject, count == 0);
        container.repositionNow = true;
    }
}
