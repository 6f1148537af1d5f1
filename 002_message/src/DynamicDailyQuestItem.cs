/*
 * Fills a scroll item that holds the daily-quest rows. It resizes a pooled list of rows to the
 * array's length, fills each row with a DailyQuest and the shared click handler, then asks the
 * grid to reposition.
 */
using System.Collections.Generic;
 

/// <summary>
/// 每日任务容器
/// </summary>
public class DynamicDailyQuestItem : UIDynamicScrollItem
{
    public UIPrefabPool dailyQuestItemPool;
    public UIGridPlusComp dailyQuestItemGrid;
    public DailyQuestInfoItem.DailyQuestInfoItemDelegate mDailyQuestInfoItemHandler;
    public override void SetGameItemData(System.Collections.ArrayList itemArr)
    {
        base.SetGameItemData(itemArr);
        // A fresh list is made on each call, and the pool fills it with one row for each entry of
        // itemArr.
        List<DailyQuestInfoItem> dailyQuestInfoItems = new List<DailyQuestInfoItem>();
        // 生成物品之前先清空现在显示的所有东西
        dailyQuestItemPool.SetSpawnCount(itemArr.Count, ref dailyQuestInfoItems);
        for (int i = 0; i < itemArr.Count; i++)
        {
            DailyQuest dailyQuestInfo = itemArr[i] as DailyQuest;
            dailyQuestInfoItems[i].SetData(dailyQuestInfo, mDailyQuestInfoItemHandler);
        }
        dailyQuestItemGrid.repositionNow = true;
    }
}
