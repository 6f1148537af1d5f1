/*
 * Scroll container for VIP pages. It copies its stored click and take handlers onto each item
 * before the base class assigns the item's page. Dispose unsubscribes those handlers and disposes
 * every dynamic item.
 */
using UnityEngine;

public class VipWindowInfoItemContainer : UIDynamicScorllComp
{
	public GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler;
	public UIVoidDelegate onClickTakeBtnHandler;

	public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
	{
		VipWindowInfoItem window = item as VipWindowInfoItem;
		window.onSmallHeadItemClickHandler = onSmallHeadItemClickHandler;
		window.onClickTakeBtnHandler = onClickTakeBtnHandler;
		base.SetDynamicScrollItemIndex(item, pageIndex, force);		
	}

	public void Dispose( GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler, UIVoidDelegate onClickTakeBtnHandler )
	{			
		// Casts every dynamic item to VipWindowInfoItem; an item of another type would give null
		// here.
		for (int i = 0; i < mDynamicItems.Length; i++)
		{
			VipWindowInfoItem item = mDynamicItems[i] as VipWindowInfoItem;
			item.onSmallHeadItemClickHandler -= onSmallHeadItemClickHandler;
			item.onClickTakeBtnHandler -= onClickTakeBtnHandler;
			item.Dispose( onSmallHeadItemClickHandler );
		}
	}
}
