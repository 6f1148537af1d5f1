/// <summary>
/// Before the base class binds a scroll item to a page, copies the container's card click handler
/// onto it, so every bound row routes clicks to the same handler; the cast expects each item to be
/// a DynamicPreviewInfoItem.
/// </summary>
public class DynamicPreviewInfoItemContainer : UIDynamicScorllComp
{
    public RefreshGeneralCardItem.OnClickItemHandler onClickItemHandler;

    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        DynamicPreviewInfoItem dynamic = item as DynamicPreviewInfoItem;
        dynamic.onClickItemHandler = onClickItemHandler;
        base.SetDynamicScrollItemIndex(item, pageIndex, force);
    }
}
