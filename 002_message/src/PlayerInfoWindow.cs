/*
 * A swipe window that pages through the target player's entries, one PlayerInfoItem per page, with
 * a row of page dots and left and right buttons. SetData sizes the dots, passes the callbacks to
 * every item, loads the data, jumps to the selected page and starts the swipe control. After that,
 * the page change handler keeps the buttons, the dots and the skill scroll positions in step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerInfoWindow : UIBasePane
{
    public UIDynamicScorllComp dynamicScrollComp;
    public UISwipeComp swipComp;

    public UIButton leftPageBt;

    public UIButton rightPageBt;

    public PlayerInfoItem.OnCloseHandler onCloseHandler;
    public GeneralSkillInfosItem.OnGetBuffInfoHandler onGetBuffInfoHandler;
    public PlayerSkillInfosItem.GetCoupleGeneralInfo getCoupleGeneralInfo;
    public PlayerSkillInfosItem.GetOtherUserGeneralCardMaxLevel getOtherUserGeneralCardMaxLevel;

    public GameObject maskContainer;

    //页码列表组件
    public UIPrefabPool signPagePool;
    public UIGridPlusComp signPageGrid;
    public UISelectOneComp selectOneComp;
    List<SelectPlayerCardPageItem> pageSignItems = new List<SelectPlayerCardPageItem>();

    public void SetData(ArrayList arr, int curSelectIndex)
    {
        // A null array gives no dots; the selected dot is the starting page index.
        SetPageSignGrid(arr == null ? 0 : arr.Count, curSelectIndex);
 
        // Callbacks go to the items before the data, because PlayerInfoItem uses them while its
        // data is set.
        SetDynamicItemsParam();
        dynamicScrollComp.SetGameItemData(arr);
        dynamicScrollComp.SetDragAmount(curSelectIndex);
        swipComp.Init(true);

        EventDelegate.Set(leftPageBt.onClick, () =>
        {
            swipComp.PageUp();
        }
        );

        EventDelegate.Set(rightPageBt.onClick, () =>
        {
            swipComp.PageDown();
        }      
        );

        // The button states are read after swipComp.Init so they match the starting page; the page
        // change handler refreshes them later.
        rightPageBt.isEnabled = swipComp.pcc.pageDownEnable;
        leftPageBt.isEnabled = swipComp.pcc.pageUpEnable;
        swipComp.pcc.pageChangeHandler = (int curPageIndex, UIPageControlComp.PageChangeTo state) =>
        {
            // On each page change, every item's skill scroll view is reset, not only the page now
            // shown.
            ResetDynamicItems();
            rightPageBt.isEnabled = swipComp.pcc.pageDownEnable;
            leftPageBt.isEnabled = swipComp.pcc.pageUpEnable;
            SetSignPageIndex(curPageIndex);
        };

        NGUITools.SetActive(rightPageBt.gameObject, true);
        NGUITools.SetActive(leftPageBt.gameObject, true);
        dynamicScrollComp.scrollView.enabled = true;
        NGUITools.SetActive(dynamicScrollComp.gameObject, true);
        NGUITools.SetActive(maskContainer, true);
    }

    void SetPageSignGrid(int count, int selectIndex)
    {
        signPagePool.SetSpawnCount(count, ref pageSignItems);
        for (int i = 0, max = count; i < max; i++)
        {
            // Every dot starts with the unselected sprite, and selectOneComp then marks one of
            // them.
            SelectPlayerCardPageItem item = pageSignItems[i];
            item.SetData();
        }
        signPageGrid.repositionNow = true;
        selectOneComp.selectIndex = selectIndex;
    }

    void SetSignPageIndex(int selectIndex)
    {
        selectOneComp.selectIndex = selectIndex;
    }

    void SetDynamicItemsParam()
    {
        int count = dynamicScrollComp.dynamicItems.Length;
        for (int i = 0; i < count; i++)
        {
            // Every dynamic item must be a PlayerInfoItem; otherwise the cast yields null and the
            // assignment throws.
            PlayerInfoItem card = dynamicScrollComp.dynamicItems[i] as PlayerInfoItem;
            card.onGetBuffInfoHandler = onGetBuffInfoHandler;
            card.getCoupleGeneralInfo = getCoupleGeneralInfo;
            card.getOtherUserGeneralCardMaxLevel = getOtherUserGeneralCardMaxLevel;
            card.onCloseHandler = onCloseHandler;
        }
    }

    void ResetDynamicItems()
    {
        int count = dynamicScrollComp.dynamicItems.Length;
        for (int i = 0; i < count; i++)
        {
            PlayerInfoItem card = dynamicScrollComp.dynamicItems[i] as PlayerInfoItem;
            card.playerSkillInfosItem.ResetSkillScrollView();
        }
    }
}
