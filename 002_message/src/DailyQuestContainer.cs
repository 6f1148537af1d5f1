/*
 * Scroll container that hands its quest item click handler to each DynamicDailyQuestItem before
 * the base class assigns the item's page index.
 */
using UnityEngine;

public class DailyQuestContainer : UIDynamicScorllComp
{
    public DailyQuestInfoItem.DailyQuestInfoItemDelegate mDailyQuestInfoItemHandler;

    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        // Every item must be a DynamicDailyQuestItem; any other type makes the cast null and the
        // next line throws.
        DynamicDailyQuestItem questItemScript = item as DynamicDailyQuestItem;

        questItemScript.mDailyQuestInfoItemHandler = mDailyQuestInfoItemHandler;

        base.SetDynamicScrollItemIndex(item, pageIndex, force);
    }
}
