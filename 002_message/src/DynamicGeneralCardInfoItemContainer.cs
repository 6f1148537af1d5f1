/*
 * Acts as a dynamic scroll list of GeneralCardInfoItem pages. Each time an item is bound to a page
 * index, it receives the container's callbacks and the current menu selection. A menu change in
 * one item is copied to the other items and then forwarded outward. The broadcast methods expect
 * dynamicItems to hold at least two entries, each a GeneralCardInfoItem.
 */
using System.Collections.Generic;
using UnityEngine;

public class DynamicGeneralCardInfoItemContainer : UIDynamicScorllComp
{
    public GeneralCardInfoItem.OnGetPetEquipSwitch onGetPetEquipSwitch = null;

    private int mSelectIndex = 0;

    /// <summary>
    /// Setter only, so a new value reaches items when they are next bound or when
    /// OnChangeSelectHandler syncs them.
    /// </summary>
    public int selectIndex
    {
        set
        {
            mSelectIndex = value;
        }
    }

    public GeneralCardInfoItem.OnPrepareForPutOnEquipHandler onPrepareForPutOnEquipHandler = null;
    public GeneralCardInfoItem.OnCardAwakeHandler onCardAwakeHandler = null;
    public GeneralCardInfoItem.OnCardAwakeHandler onPetEquipHandler = null;
    public GeneralCardInfoItem.OnCardAwakeHandler onPetChangeEquipHandler = null;

    public GeneralCardInfoItem.OnReforceHandler onReforceHandler = null;
    public GeneralCardInfoItem.OnAdvenceHandler onAdvenceHandler = null;
    public GeneralCardInfoItem.OnGetAllEquipHandler onGetAllEquipHandler = null;
    public GeneralCardInfoItem.OnGetAllFightSpiritHandler onGetAllFightSpiritHandler = null;

    public GeneralCardInfoItem.ChangeSelectHandler onChangeMenuSelectHandler = null;
    public UIGestureDirection.ShowDirection onShowDirectionHandler;

    public GeneralFightSpiritBlockItem.OnGetBlockStateDataHandler onGetFightSpiritBlockStateDataHandler;
    public GeneralEquipBlockItem.OnGetBlockStateDataHandler onGetBlockStateDataHandler;
    public GeneralSkillInfosItem.OnGetBuffInfoHandler onGetBuffInfoHandler = null;

    public GeneralEquipBlockItem.OnGetHaveMoreBestEquipHandler onGetHaveMoreBestEquipHandler;
    /// <summary>
    /// The handlers must be assigned before the base call so the item is fully wired when it is
    /// shown for this page.
    /// </summary>
    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        GeneralCardInfoItem cardInfoItem = item as GeneralCardInfoItem;
        cardInfoItem.onGetPetEquipSwitch = onGetPetEquipSwitch;
        // Routed through the container's own method rather than onChangeMenuSelectHandler, so the
        // other items are synced before the outer handler runs.
        cardInfoItem.onChangeSelectHandler = OnChangeSelectHandler;
        cardInfoItem.onPrepareForPutOnEquipHandler = onPrepareForPutOnEquipHandler;
        cardInfoItem.onCardAwakeHandler = onCardAwakeHandler;
        cardInfoItem.onPetEquipHandler = onPetEquipHandler;
        cardInfoItem.onPetChangeEquipHandler = onPetChangeEquipHandler;
        cardInfoItem.onReforceHandler = onReforceHandler;
        cardInfoItem.onAdvenceHandler = onAdvenceHandler;
        cardInfoItem.onGetAllEquipHander = onGetAllEquipHandler;
        cardInfoItem.onGetAllFightSpiritHandler = onGetAllFightSpiritHandler;
        cardInfoItem.menuSelectIndex = mSelectIndex;
        cardInfoItem.onGetFightSpiritBlockStateDataHandler = onGetFightSpiritBlockStateDataHandler;
        cardInfoItem.onGetBlockStateDataHandler = onGetBlockStateDataHandler;
        cardInfoItem.onGetBuffInfoHandler = onGetBuffInfoHandler;
        cardInfoItem.onGetHaveMoreBestEquipHandler = onGetHaveMoreBestEquipHandler;
        cardInfoItem.onShowDirectionHandler = onShowDirectionHandler;

        base.SetDynamicScrollItemIndex(item, pageIndex, force);
    }      

    void OnChangeSelectHandler(int index)
    {
        mSelectIndex = index;
        // Only items whose menu index differs are reselected, so the item that raised the change
        // is not selected again.
        for (int i = 0; i < 2; ++i)
        {
            GeneralCardInfoItem item = dynamicItems[i] as GeneralCardInfoItem;
            if (item.selectBtMenus.selectIndex != mSelectIndex)
            {
                item.SelectMenuHandler(mSelectIndex);
            }
        }

        if (null != onChangeMenuSelectHandler)
        {
            onChangeMenuSelectHandler(index);
        }
    }

    public void ResetItemHandler()
    {
        // Resets the skill scroll view on both of the first two items.
        for(int i = 0; i < 2; ++i)
        {
            GeneralCardInfoItem item = dynamicItems[i] as GeneralCardInfoItem;
            item.generalSkillInfosItem.ResetSkillScrollView();
        }
    }

    public void OnEquipChangeHandler(List<AttrShowAddValue> attrs)
    {
        // Passes the same attribute list to both items, and likewise for fight spirit changes
        // below.
        for (int i = 0; i < 2; ++i)
        {
            GeneralCardInfoItem item = dynamicItems[i] as GeneralCardInfoItem;          
            item.OnSetEquipRefresh(attrs);
        }
    }

    public void OnFightSpiritChangeHandler(List<AttrShowAddValue> attrs)
    {
        for (int i = 0; i < 2; ++i)
        {
            GeneralCardInfoItem item = dynamicItems[i] as GeneralCardInfoItem;
            item.OnSetFightSpiritRefresh(attrs);
        }
    }
}
