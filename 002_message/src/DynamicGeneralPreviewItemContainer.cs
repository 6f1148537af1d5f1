/*
 * Passes the container's card-click handler to each row before the base class fills the row, so
 * the handler is already on the row when the base method runs.
 */
using UnityEngine;

public class DynamicGeneralPreviewItemContainer : UIDynamicScorllComp
{
	public RefreshGeneralCardItem.OnClickItemHandler onClickItemHandler;

	public override void SetDynamicScrollItemIndex (UIDynamicScrollItem item, int pageIndex, bool force = false)
	{
		DynamicGeneralPreviewItem tmpItem = item as DynamicGeneralPreviewItem;
		tmpItem.onClickItemHandler = onClickItemHandler;
		base.SetDynamicScrollItemIndex(item, pageIndex, force);
	}
}
