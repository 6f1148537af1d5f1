/*
 * Before the base class assigns page data, each preview scroll item receives this container's
 * click handler so its tiles can report clicks.
 */
using UnityEngine;

public class SpiritualityGainPreviewContainer : UIDynamicScorllComp 
{
    public FightSpiritItem.OnClickItemHandler onClickItemHandler;
	public override void SetDynamicScrollItemIndex (UIDynamicScrollItem item, int pageIndex, bool force = false)
	{
		DynamicSpiritualityGainPreviewItem ds_item = item as DynamicSpiritualityGainPreviewItem;
        ds_item.onClickBagItemHandler = onClickItemHandler;
		base.SetDynamicScrollItemIndex (item, pageIndex, force);
	}
}
