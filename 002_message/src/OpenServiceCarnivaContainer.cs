/*
 * Dynamic list container for the opening-server carnival. Before the base class binds a page, it
 * copies the event kind, the vertical scroll view, the real diamond count and all of its handlers
 * onto the row. This way a recycled DynamicOpenServiceCarnivalItem always works with the
 * container's current settings.
 */
using UnityEngine;

public class OpenServiceCarnivaContainer : UIDynamicScorllComp
{

    public DayOpenServerType ServerType { get; set; }
    public UIScrollView vScrollView;
	/// <summary>
	/// The player's actual diamond count, passed on to rows so the half-price rows can show it next
	/// to the price.
	/// </summary>
	public int realMoney;
    public GameSmallHeadItem.OnGameSmallHeadItemClick mOnGameSmallHeadItemClick;
    public CarnivalItem.OnClikcCarnivalWelfareItemHandler onClickWelfareItemHandler;
    public CarnivalItem.OnClikcCarnivalQuestItemHandler onClickQustItemHandler;
    public CarnivalItemHead.SendSpecialRewardHandler onSendSpecialRewardHandler;
    public CarnivalItem.OnClickButtonHandeler OnClickButtonHandeler;


    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force)
    {
        // Every row must be a DynamicOpenServiceCarnivalItem; any other item type casts to null
        // here.
        DynamicOpenServiceCarnivalItem tmpItem = item as DynamicOpenServiceCarnivalItem;
        tmpItem.ServerType = ServerType;
        tmpItem.mOnGameSmallHeadItemClick = mOnGameSmallHeadItemClick;
        tmpItem.onClickWelfareItemHandler = onClickWelfareItemHandler;
        tmpItem.onClickQustItemHandler = onClickQustItemHandler;

        tmpItem.OnClickButtonHandeler = OnClickButtonHandeler;

        tmpItem.onSendSpecialRewardHandler = onSendSpecialRewardHandler;

        tmpItem.vScorollView = vScrollView;
		tmpItem.realMoney = realMoney;
        // All fields are copied before the base call, so they are already on the row when the base
        // method runs.
        base.SetDynamicScrollItemIndex(item, pageIndex, force);
    }
}
