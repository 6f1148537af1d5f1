/*
 * Hosts the scrolling card awakening pages and the swipe control that pages through them. SetData
 * passes the caller's callbacks to the container, fills it and scrolls to the selected card. It
 * then initializes swiping, binds the arrow buttons and installs a page-change handler. That
 * handler resets the skill scroll views, reports the new page's card and updates which arrows are
 * enabled. The other public methods forward equipment refresh, cost recoloring and the fly effect.
 */
using System;
using System.Collections.Generic;

public class CardAwakeWindow : UIBasePane
{
    public DynamicCardAwakeItemContainer dyscomp;
    public UISwipeComp swipComp;

    public UIButton leftPageBt;
    public UIButton rightPageBt;
    public UIButton helpBt;
    public UIButton awakeBagBt;
    public AwakeFlyEffect awakeFlyEffect;

    /// <summary>
    ///     设置武将觉醒信息
    /// </summary>
    /// <param name="dataSource">数据源</param>
    /// <param name="mCurSelectCard">当前选中的卡片</param>
    /// <param name="onChangePageDataHandler">换页时刷新标题栏等</param>
    public void SetData(System.Collections.ArrayList dataSource, GeneralsCard mCurSelectCard,
      CardAwakeInfoItem.OnCardAwakeHandler onCardAwakeHandler,
      OnChangePageDataHandler onChangePageDataHandler,
      CardAwakeInfoItem.OnPrepareForPutOnEquipHandler onPrepareForPutOnEquipHandler,
      CardAwakeInfoItem.GetUserInfo getUserInfo,
      AwakeStuffItem.OnClickItem onClickAwakeStuffItem)
    {
        // IndexOf gives -1 when the card is not in dataSource, and that value is passed on to
        // SetDragAmount unchanged.
        var selectIndex = dataSource.IndexOf(mCurSelectCard);
        // Cleared first and reassigned only at the end, so a handler left by an earlier SetData
        // cannot run while the container is refilled and swiping is re-initialized.
        swipComp.pcc.pageChangeHandler = null;
        dyscomp.onClickAwakeStuffItem = onClickAwakeStuffItem;
        dyscomp.onPrepareForPutOnEquipHandler = onPrepareForPutOnEquipHandler;
        dyscomp.onCardAwakeHandler = onCardAwakeHandler;
        dyscomp.getUserInfo = getUserInfo;
        // A swipe detected on any page child is routed to the swipe component's page change.
        dyscomp.onShowDirectionHandler = swipComp.DragChangePage;
        dyscomp.SetGameItemData(dataSource);
        //滑动到选中的卡片位置
        dyscomp.SetDragAmount(selectIndex, false);

        LogWrapper.LogInfo("selectIndex" + selectIndex);

        swipComp.Init(true, 0);

        EventDelegate.Set(leftPageBt.onClick, () => swipComp.PageUp());

        EventDelegate.Set(rightPageBt.onClick, () => swipComp.PageDown());

        //标记右边按钮是否可点击
        rightPageBt.isEnabled = swipComp.pcc.pageDownEnable;
        ///左键
        leftPageBt.isEnabled = swipComp.pcc.pageUpEnable;
        //页码控制事件
        swipComp.pcc.pageChangeHandler = (int curPageIndex, UIPageControlComp.PageChangeTo state) =>
        {
            dyscomp.ResetItemHandler();
            if (onChangePageDataHandler != null)
            {
                // The card for the new page is taken as element 0 of that page's data.
                onChangePageDataHandler(swipComp.pcc.GetPageData(curPageIndex)[0] as GeneralsCard);
            }
            //标记右边按钮是否可点击
            rightPageBt.isEnabled = swipComp.pcc.pageDownEnable;
            ///左键
            leftPageBt.isEnabled = swipComp.pcc.pageUpEnable;
        };
    }

    public void OnFreshEquipChange(List<AttrShowAddValue> attrs)
    {
        dyscomp.OnEquipChangeHandler(attrs);
    }

    public void PlayAwakeEffect(ControllerVoidDelegate onPlayEndHandler)
    {
        awakeFlyEffect.mOnPlayEndHandler = onPlayEndHandler;
        awakeFlyEffect.Play();
    }

    public void ResetAwakeCoin()
    {
        dyscomp.ResetAwakeCoin();
    }

    /// <summary>
    /// Removes the given delegates from the container fields that SetData assigned, so the same
    /// instances must be passed for them to be cleared.
    /// </summary>
    public void Dispose(CardAwakeInfoItem.OnCardAwakeHandler onCardAwakeHandler,
    OnChangePageDataHandler onChangePageDataHandler,
    CardAwakeInfoItem.OnPrepareForPutOnEquipHandler onPrepareForPutOnEquipHandler,
    CardAwakeInfoItem.GetUserInfo getUserInfo, AwakeStuffItem.OnClickItem onClickAwakeStuffItem)
    {
        dyscomp.onClickAwakeStuffItem -= onClickAwakeStuffItem;
        dyscomp.onCardAwakeHandler -= onCardAwakeHandler;
        dyscomp.onPrepareForPutOnEquipHandler -= onPrepareForPutOnEquipHandler;
        dyscomp.getUserInfo -= getUserInfo;
    }

    public delegate void OnChangePageDataHandler(GeneralsCard card);
}
