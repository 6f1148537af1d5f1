/*
 * Copies its apply handler onto each dynamic row before the base assigns the row its index, so
 * reused rows report to the current handler.
 */
using UnityEngine;


public class FactionListItemContainer : UIDynamicScorllComp
{
    public FactionListItem.OnFactionApplyHandler onFactionApplyHandler;

    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        var listItem = item as DynamicFactionListItem;
        listItem.onFactionApplyHandler = onFactionApplyHandler;
        base.SetDynamicScrollItemIndex(item, pageIndex, force);
    }
}
