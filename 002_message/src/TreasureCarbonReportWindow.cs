/*
 * Lays out the battle-log rows from a pooled prefab. The row count is sized to the log count, and
 * each row gets its log and the two click handlers. Destroy passes the handlers to every pooled
 * row so they can be detached.
 */
using System.Collections.Generic;
using UnityEngine;

public class TreasureCarbonReportWindow : UIBasePane
{
    private List<TreasureCarbonReportItem> reportItems =
        new List<TreasureCarbonReportItem>();

    public UIPrefabPool gridItemPrefab;
    public UIGridPlusComp girdPlusComp;
    public UILabel reportTitleLabel;
    public UIButton closedBtn;

    public void SetData(List<SnatchTreasureLogInfo> logs, TreasureCarbonReportItem.OnClickItem onClickItemHander, TreasureCarbonReportItem.OnClickItem onClickUserHeadItemHander)
    {
        int reportCount = logs.Count;
        // The empty-report label is shown only when there are no logs.
        NGUITools.SetActive(reportTitleLabel.gameObject, reportCount < 1);
        reportTitleLabel.text = LanguageMgr.languageData.arena_emptyReport;

        // Resizes the pooled row list by ref to match reportCount, and the loop below indexes into
        // it.
        gridItemPrefab.SetSpawnCount(reportCount, ref reportItems);
        TreasureCarbonReportItem rankItem;
        for (int i = 0; i < reportCount; i++)
        {
            rankItem = reportItems[i];
            rankItem.SetData(logs[i], onClickItemHander, onClickUserHeadItemHander);
        }
        // Asks the grid to lay out again after rows are added or removed.
        girdPlusComp.repositionNow = true;
    }

    public void Destroy(TreasureCarbonReportItem.OnClickItem onClickItemHander, TreasureCarbonReportItem.OnClickItem onClickUserHeadItemHander)
    {
        // Walks every pooled row, not just the ones filled by the last SetData.
        for (int i = 0; i < reportItems.Count; i++)
        {
            reportItems[i].Destroy(onClickItemHander, onClickUserHeadItemHander);
        }
    }
}
