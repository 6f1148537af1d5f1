/*
 * Before the base class places a DynamicCardElementItem at a page index, this hands it the
 * container's click and star-gap callbacks, so a recycled item always carries the current
 * handlers.
 */
using UnityEngine;

public class CardElementItemContainer : UIDynamicScorllComp
{
    public GeneralBaseTallCardItem.OnClickItemHandler onClickItemHandler;
    public DynamicCardElementItem.OnGetStarGapHandler onGetStarGapHandler;

    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        var elementScript = item as DynamicCardElementItem;
        elementScript.onClickItemHandler = onClickItemHandler;
        elementScript.onGetStarGapHandler = onGetStarGapHandler;
        base.SetDynamicScrollItemIndex(item, pageIndex, force);
    }
}
