/*
 * A scroll container that gives its onClickItemHandler to each SpiritualityGetShowItem row before
 * the base class assigns the row's page index.
 */
using UnityEngine;

public class DynamicSpiritualityGetShowContainer : UIDynamicScorllComp {

    public SpiritualityGetItem.OnClickItemHandler onClickItemHandler;

    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        SpiritualityGetShowItem assembleItem = item as SpiritualityGetShowItem;
        assembleItem.onClickItemHandler = onClickItemHandler;
        base.SetDynamicScrollItemIndex(item, pageIndex, force);
    }
}
