/*
 * Scroll container for member rows that gives each row the container's click handler and user-info
 * getter just before the row is bound to its data index.
 */
using UnityEngine;

public class FactionHallMemberContainer : UIDynamicScorllComp
{
    public FactionHallMemberItem.OnClickItemButtonHandler onClickItemButtonHandler;
    public FactionHallMemberItem.GetUserInfo getUserInfo;
    #region implements
    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        DynamicFactionHallMemberItem bItem = item as DynamicFactionHallMemberItem;
        bItem.onClickItemButtonHandler = onClickItemButtonHandler;
        bItem.getUserInfo = getUserInfo;
        base.SetDynamicScrollItemIndex(item, pageIndex, force);
    }
    #endregion
}
