/*
 * Scroll list for VIP boxes. Whenever an item is bound to an index, it hands that item the click
 * handler and cash. Dispose removes the handler from each item in dynamicItems.
 */
using UnityEngine;
using Spark;
using ArtSharedDll;
public class VipBoxDynamicScorllComp : UIDynamicScorllComp
{
    public VipBoxItem.OnClickItemHandler onClickItemHandler;
    private int mCash;
    public int Cash
    {
        set
        {
            mCash = value;
        }
    }

    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        VipBoxDynamicScrollItem vipBoxDynamicScrollItem = item as VipBoxDynamicScrollItem;
        vipBoxDynamicScrollItem.onClickItemHandler = onClickItemHandler;
        vipBoxDynamicScrollItem.Cash = mCash;
        // Handler and cash are set before the base call, so they are in place when the base binds
        // the item.
        base.SetDynamicScrollItemIndex(item, pageIndex, force);
    }

    public void Dispose(VipBoxItem.OnClickItemHandler onClickItemHandler)
    {
        for (int i = 0; i < dynamicItems.Length; i++)
        {
            // The "as" cast gives null for any other item type, and the next line then throws, so
            // every entry must be a VipBoxDynamicScrollItem.
            VipBoxDynamicScrollItem vipBoxDynamicScrollItem = dynamicItems[i] as VipBoxDynamicScrollItem;
            vipBoxDynamicScrollItem.onClickItemHandler -= onClickItemHandler;
            vipBoxDynamicScrollItem.Dispose(onClickItemHandler);
        }
    }

}
