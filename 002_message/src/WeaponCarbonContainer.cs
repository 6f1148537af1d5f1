/// <summary>
/// Scroll list for duplicate items. It copies its click handler, countdown-finished handler and
/// isDoubleTime flag into each DynamicWeaponCarbonItem before the base class assigns that item its
/// page index.
/// </summary>
public class WeaponCarbonContainer : UIDynamicScorllComp
{
    public WeaponCarbonItem.OnClickItemHandler onClickItemHandler;

    public WeaponCarbonItem.OnFinishCountTimeHandler onFinishCountTimeHandler;

    public bool isDoubleTime;

    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        DynamicWeaponCarbonItem dynamicWeaponCarbonItem = item as DynamicWeaponCarbonItem;
        dynamicWeaponCarbonItem.onClickItemHandler = onClickItemHandler;
        dynamicWeaponCarbonItem.onFinishCountTimeHandler = onFinishCountTimeHandler;
        dynamicWeaponCarbonItem.isDoubleTime = isDoubleTime;
        base.SetDynamicScrollItemIndex(item, pageIndex, force);
    }
}
