/// <summary>
/// Passes its getTotalCountHandler to each DynamicAchieveItem it places, before the base placement
/// runs, so the item already has its total-level source when it is filled.
/// </summary>
public class DynamicAchieveItemContainer : UIDynamicScorllComp
{
    public DynamicAchieveItem.GetTotalLevelHandler getTotalCountHandler;

    public override void SetDynamicScrollItemIndex(
        UIDynamicScrollItem item,
        int pageIndex,
        bool force = false)
    {
        var dynamicAchieveItem = item as DynamicAchieveItem;
        dynamicAchieveItem.getTotalLevelCount = getTotalCountHandler;

        base.SetDynamicScrollItemIndex(item, pageIndex, force);
    }
}
