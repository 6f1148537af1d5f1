/*
 * Paged scroll container that hands each recycled page the shared close handler and the display
 * state from SetState before the base class binds it to its page index.
 */
using UnityEngine;

public class EquipCardInfoItemContainer : UIDynamicScorllComp
{
    public EquipCardInfoDynamicItem.OnCloseHandler onCloseHandler;

    private EquipCardInfoState mState;

    public bool IsShowHandlerBt = false;

    public void SetState(EquipCardInfoState state)
    {
        mState = state;
    }

    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        EquipCardInfoDynamicItem cardInfo = item as EquipCardInfoDynamicItem;
        cardInfo.onCloseHandler = onCloseHandler;
        cardInfo.SetState(mState);

        base.SetDynamicScrollItemIndex(item, pageIndex, force);
    }
}
