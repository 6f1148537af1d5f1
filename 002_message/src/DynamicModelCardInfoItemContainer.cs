/*
 * Scroll container whose item-index override simply defers to the base class.
 */
using UnityEngine;

public class DynamicModelCardInfoItemContainer : UIDynamicScorllComp
{
    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force)
    {
        base.SetDynamicScrollItemIndex(item, pageIndex, force);
    }
}
