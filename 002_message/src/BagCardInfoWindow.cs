/*
 * Shows the detail panel for one card inside a swipeable list of cards and passes the panel's
 * actions on to callbacks the caller supplies. SetData hands every callback to the dynamic info
 * container, loads the whole card list into it, starts the swipe component, wires the two page
 * buttons and then attaches a page-change handler that keeps the buttons in step and reports the
 * newly shown card. OnFreshEquipChange and OnFreshFightSpiritChange forward attribute changes to
 * the same container, and Dispose takes the given callbacks back out of it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 背包右侧卡牌详细信息。由于大量界面需要用到，所以拿出来
/// </summary>
public class BagCardInfoWindow : UIBasePane
{
    /// <summary>
    /// Callback type for page changes: it gets the first entry of the page just shown, cast with
    /// as, so it is null when that entry is not a GeneralsCard.
    /// </summary>
    public delegate void OnChangePageDataHandler(GeneralsCard card);
    public DynamicGeneralCardInfoItemContainer dyscomp;//动态信息区域

    /// <summary>
    /// Holds the paging state (pcc) that SetData reads for page data and button states, and its
    /// DragChangePage is given to the container as the drag-direction callback.
    /// </summary>
    public UISwipeComp swipComp;
    public UIButton leftPageBt;
    public UIButton rightPageBt;

    public void SetData(ArrayList dataSource, GeneralsCard mCurSelectCard,
        GeneralCardInfoItem.OnGetPetEquipSwitch onGetPetEquipSwitch,
        GeneralCardInfoItem.OnPrepareForPutOnEquipHandler onPrepareForPutOnEquipHandler,
        GeneralCardInfoItem.OnCardAwakeHandler onCardAwakeHandler,
        GeneralCardInfoItem.OnCardAwakeHandler onPetEquipHandler,
        GeneralCardInfoItem.OnCardAwakeHandler onPetChangeEquipHandler,
        GeneralCardInfoItem.OnReforceHandler onReforceHandler,
        GeneralCardInfoItem.OnAdvenceHandler onAdvenceHandler,
         GeneralCardInfoItem.OnGetAllEquipHandler onGetAllEquipHandler,
        GeneralCardInfoItem.OnGetAllFightSpiritHandler onGetAllFightSpiritHandler,
        OnChangePageDataHandler onChangePageDataHandler,
        GeneralCardInfoItem.ChangeSelectHandler onChangeSelectMenuHandler,
        GeneralEquipBlockItem.OnGetBlockStateDataHandler onGetBlockStateDataHandler,//卡牌装备是否显示红点处理
        GeneralFightSpiritBlockItem.OnGetBlockStateDataHandler onGetFightSpiritBlockStateDataHandler,//卡牌战灵获取战灵是否显示红点处理
        GeneralSkillInfosItem.OnGetBuffInfoHandler onGetBuffInfoHandler,
        GeneralEquipBlockItem.OnGetHaveMoreBestEquipHandler onGetHaveMoreBestEquipHandler,
        int menuSelectIndex)
    {
        // Position of the selected card in the list; ArrayList.IndexOf returns -1 when the card is
        // not in dataSource, and that value goes to SetDragAmount unchanged.
        var index = dataSource.IndexOf(mCurSelectCard);
        // The old page handler is cleared before the container and swipe component are set up
        // again, so a page change raised during this setup cannot run a handler closed over an
        // earlier call's arguments; the new handler is attached last.
        swipComp.pcc.pageChangeHandler = null;
        dyscomp.selectIndex = menuSelectIndex;//页面切换时标记好菜单
        dyscomp.onGetPetEquipSwitch = onGetPetEquipSwitch;
        dyscomp.onPrepareForPutOnEquipHandler = onPrepareForPutOnEquipHandler;
        dyscomp.onCardAwakeHandler = onCardAwakeHandler;
        dyscomp.onPetEquipHandler = onPetEquipHandler;
        dyscomp.onPetChangeEquipHandler = onPetChangeEquipHandler;
        dyscomp.onReforceHandler = onReforceHandler;
        dyscomp.onAdvenceHandler = onAdvenceHandler;
        dyscomp.onGetAllEquipHandler = onGetAllEquipHandler;
        dyscomp.onGetAllFightSpiritHandler = onGetAllFightSpiritHandler;
        dyscomp.onChangeMenuSelectHandler = onChangeSelectMenuHandler;
        dyscomp.onGetBlockStateDataHandler = onGetBlockStateDataHandler;
        dyscomp.onGetFightSpiritBlockStateDataHandler = onGetFightSpiritBlockStateDataHandler;
        dyscomp.onShowDirectionHandler = new UIGestureDirection.ShowDirection(swipComp.DragChangePage);
        dyscomp.onGetBuffInfoHandler = onGetBuffInfoHandler;
        dyscomp.onGetHaveMoreBestEquipHandler = onGetHaveMoreBestEquipHandler;
        dyscomp.SetGameItemData(dataSource);
        dyscomp.SetDragAmount(index, false);

        LogWrapper.LogInfo("selectIndex" + index);
        swipComp.Init(true, 0);
        // EventDelegate.Set replaces the click list instead of adding to it, so repeated SetData
        // calls still leave one page-up and one page-down listener.
        EventDelegate.Set(leftPageBt.onClick, delegate ()
        {
            swipComp.PageUp();
        });
        EventDelegate.Set(rightPageBt.onClick, delegate ()
        {
            swipComp.PageDown();
        });
        // The first button states are read from the paging state after Init; the handler below
        // refreshes them on every later page change.
        rightPageBt.isEnabled = swipComp.pcc.pageDownEnable;
        leftPageBt.isEnabled = swipComp.pcc.pageUpEnable;
        swipComp.pcc.pageChangeHandler = delegate (int curPageIndex, UIPageControlComp.PageChangeTo state)
        {
            dyscomp.ResetItemHandler();
            if (onChangePageDataHandler != null)
            {
                // Only the first entry of the new page's data is passed on.
                var arr = swipComp.pcc.GetPageData(curPageIndex);
                onChangePageDataHandler(arr[0] as GeneralsCard);
            }
            rightPageBt.isEnabled = swipComp.pcc.pageDownEnable;
            leftPageBt.isEnabled = swipComp.pcc.pageUpEnable;
        };
    }

    /// <summary>
    /// Passes changed equipment attributes straight to the container; OnFreshFightSpiritChange does
    /// the same for fight spirit attributes.
    /// </summary>
    public void OnFreshEquipChange(List<AttrShowAddValue> attrs)
    {
        dyscomp.OnEquipChangeHandler(attrs);
    }

    public void OnFreshFightSpiritChange(List<AttrShowAddValue> attrs)
    {
        dyscomp.OnFightSpiritChangeHandler(attrs);
    }

    //销毁外部监听以及内部的监听
    public void Dispose(GeneralCardInfoItem.OnPrepareForPutOnEquipHandler onPrepareForPutOnEquipHandler,
        GeneralCardInfoItem.OnGetPetEquipSwitch onGetPetEquipSwitch,GeneralCardInfoItem.OnCardAwakeHandler onCardAwakeHandler,
        GeneralCardInfoItem.OnCardAwakeHandler onPetEquipHandler,
        GeneralCardInfoItem.OnCardAwakeHandler onPetChangeEquipHandler,
        GeneralCardInfoItem.OnReforceHandler onReforceHandler,
        GeneralCardInfoItem.OnAdvenceHandler onAdvenceHandler,
         GeneralCardInfoItem.OnGetAllEquipHandler onGetAllEquipHandler,
        GeneralCardInfoItem.OnGetAllFightSpiritHandler onGetAllFightSpiritHandler,
        OnChangePageDataHandler onChangePageDataHandler,
        GeneralCardInfoItem.ChangeSelectHandler onChangeSelectMenuHandler,
        GeneralEquipBlockItem.OnGetBlockStateDataHandler onGetBlockStateDataHandler,//卡牌装备是否显示红点处理
        GeneralFightSpiritBlockItem.OnGetBlockStateDataHandler onGetFightSpiritBlockStateDataHandler,//卡牌战灵获取战灵是否显示红点处理
        GeneralSkillInfosItem.OnGetBuffInfoHandler onGetBuffInfoHandler,
        GeneralEquipBlockItem.OnGetHaveMoreBestEquipHandler onGetHaveMoreBestEquipHandler
        )
    {
        //只有真正销毁时才app析构时才会调用，不然信息显示会找不到
        dyscomp.onPrepareForPutOnEquipHandler -= onPrepareForPutOnEquipHandler;
        // Each -= takes the given delegate out of its field: a field holding exactly that delegate
        // becomes null, and a delegate that is not there leaves the field unchanged, so passing
        // the callbacks given to SetData undoes those assignments.
        dyscomp.onGetPetEquipSwitch -= onGetPetEquipSwitch;
        dyscomp.onCardAwakeHandler -= onCardAwakeHandler;
        dyscomp.onPetEquipHandler -= onPetEquipHandler;
        dyscomp.onPetChangeEquipHandler -= onPetChangeEquipHandler;
        dyscomp.onReforceHandler -= onReforceHandler;
        dyscomp.onAdvenceHandler -= onAdvenceHandler;
        dyscomp.onChangeMenuSelectHandler -= onChangeSelectMenuHandler;
        dyscomp.onGetBlockStateDataHandler -= onGetBlockStateDataHandler;
        dyscomp.onGetFightSpiritBlockStateDataHandler -= onGetFightSpiritBlockStateDataHandler;
        dyscomp.onGetAllEquipHandler -= onGetAllEquipHandler;
        dyscomp.onGetAllFightSpiritHandler -= onGetAllFightSpiritHandler;
        dyscomp.onGetBuffInfoHandler -= onGetBuffInfoHandler;
        dyscomp.onGetHaveMoreBestEquipHandler -= onGetHaveMoreBestEquipHandler;
    }
}
