/*
 * Scroll list for the award centre. Before the base class fills an item, it copies the
 * take-button, icon-click and reward-conversion handlers and the vertical scroll view into each
 * DynamicAwardItem as that item is given an index, so reused items always carry the current
 * handlers.
 */
using UnityEngine;

public class AwardCenterContainer : UIDynamicScorllComp
{
    public AwardCenterItem.AwardCenterTakeBtnHandler mAwardCenterTakeBtnClickHandler;
    public GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler;
    public DynamicAwardItem.OnGetRewardsVoListHandler onGetRewardsVoListHandler;
    [SerializeField]
    public UIScrollView vertScrollView;
    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        DynamicAwardItem tempItem = item as DynamicAwardItem;
        tempItem.onGetRewardsVoListHandler = onGetRewardsVoListHandler;
        tempItem.mAwardCenterTakeBtnClickHandler = mAwardCenterTakeBtnClickHandler;
        tempItem.onSmallHeadItemClickHandler = onSmallHeadItemClickHandler;
        tempItem.vertScrollView = vertScrollView;
        base.SetDynamicScrollItemIndex(item, pageIndex, force);
    }
}
