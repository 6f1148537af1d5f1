/*
 * Lays out the equipment strengthen and wash window from the data and handlers passed in by
 * EquipReforceController. SetData spawns the equip pager and then picks panels by tab. Tab 0 shows
 * an info item plus the strengthen container; tab 1 shows the card info plus the wash container;
 * each tab hides the other container. The Update methods apply server results to the Equip objects
 * held by the pager and refresh the spawned items. Dispose reruns SetData with fixed arguments.
 */
using System.Collections;
using System.Collections.Generic;
using ArtsGameRequestNameSpace;
using Spark;

public class EquipReforceWindow : UIBasePane
{
    /// <summary>
    /// Raised by the pager when the visible equip changes.
    /// </summary>
    public delegate void OnChangePageDataHandler(Equip card);

    public UILabel titleLabel;

    public UIPrefabPool loadPool;
    public UIPrefabPool unloadPool;
    public UIPrefabPool equipInfoPool;

    public EquipReforceShowItem container;
    public EquipWashShowItem washContainer;

    public EquipReforceWindow()
    {
    }

    public void SetData(System.Collections.ArrayList list, int id,
        EquipReforceShowItem.OnClickBtnHandler onClickReforceHandler,
        EquipReforceShowItem.OnClickBtnHandler onClickAutoReforce,
        EquipReforceShowItem.OnClickBtnHandler lockHandler,
        EquipReforceShowItem.OnClickBtnHandler unlockHandler,
        EquipCardInfoItem.OnClickBtn onClickReplaceHandler,
        EquipCardInfoItem.OnClickBtn onUnLoadHandler,
        EquipReforceInfoItem.OnSelectHandler onSelect,
        OnChangePageDataHandler onChangeHandler,
        EquipReforceShowItem.OnGetReforeceShowAttributesHandler onGetAttrsHandler,
         WashTypeItem.OnGetResResHandler onGetResHandler,
             EquipWashShowItem.OnGetWashStoneHandler onGetWashStoneHandler,
             EquipWashShowItem.OnGetEquipWashConditionHandler onGetEquipWashCondiHandler,
             EquipWashShowItem.OnSendWashEquipHandler onSendWashEquipHandler,
             EquipWashShowItem.OnSendWashEquipConfirmHandler onSendWashEquipConfirmHandler,
             EquipWashShowItem.OnGetMaxEquipWashAttr onGetMaxEquipWashAttr,
             bool isShowEquipOperateBtn,
             bool isShowLoadOrUnload,
             int menuSelectIndex
        )
    {

        EquipReforcePageItem pageItem = loadPool.SetSpawnCount<EquipReforcePageItem>();
        pageItem.SetData(list, id, onSelect, isShowLoadOrUnload, menuSelectIndex);
        pageItem.onChangeCurrentPageHandler = onChangeHandler;
        pageItem.IsShowEquipOperateBtn = isShowEquipOperateBtn;
        pageItem.IsShowLoadAndUnload = isShowLoadOrUnload;

        // Tab 0 uses the replace/unload info item when load and unload are shown, and otherwise
        // the plain card info in its display mode.
        if (menuSelectIndex == 0)
        {
            if (isShowLoadOrUnload)
            {
                EquipReforceInfoItem reforceItem = unloadPool.SetSpawnCount<EquipReforceInfoItem>();
                reforceItem.SetData(Equip.GetEquipById(list, id), onClickReplaceHandler, onUnLoadHandler, unlockHandler, onSelect);
                reforceItem.IsShowEquipBtn = isShowEquipOperateBtn;

            }
            else
            {
                EquipCardInfoItem cardInfo = equipInfoPool.SetSpawnCount<EquipCardInfoItem>();
                cardInfo.SetShowType();
                cardInfo.IsShowEquipBtn = isShowEquipOperateBtn;
                cardInfo.SetData(Equip.GetEquipById(list, id), true);
            }


            container.OnGetReforceShowAttributesHandler = onGetAttrsHandler;
            container.SetData(Equip.GetEquipById(list,id), onClickReforceHandler, onClickAutoReforce, lockHandler, unlockHandler);
            container.gameObject.SetActive(true);

            washContainer.gameObject.SetActive(false);
        }
        else if (menuSelectIndex == 1)
        {
            EquipCardInfoItem cardInfo = equipInfoPool.SetSpawnCount<EquipCardInfoItem>();
            cardInfo.SetShowType();
            cardInfo.IsShowEquipBtn = isShowEquipOperateBtn;
            cardInfo.SetData(Equip.GetEquipById(list, id),true);

            washContainer.OnGetResHandler = onGetResHandler;
            washContainer.OnGetWashStoneHandler = onGetWashStoneHandler;
            washContainer.OnGetEquipWashConditionHandler = onGetEquipWashCondiHandler;
            washContainer.OnSendWashEquipHandler = onSendWashEquipHandler;
            washContainer.OnSendWashEquipConfirmHandler = onSendWashEquipConfirmHandler;
            washContainer.OnGetMaxEquipWashAttr = onGetMaxEquipWashAttr;
            washContainer.SetData(Equip.GetEquipById(list,id));
            washContainer.gameObject.SetActive(true);

            container.gameObject.SetActive(false);
        }
    }

    public void UpdateReforceCallback(int cardId, List<EquipStrengthResult> resultInfo,bool isAuto)
    {
        // The level is raised on the pager's own Equip object by one per strength result; for
        // example, level 5 with three results becomes 8.
        ArrayList list = loadPool.GetFirstSpawn<EquipReforcePageItem>().dataList;

        Equip card = Equip.GetEquipById(list,cardId);
        card.mLevel = card.mLevel + resultInfo.Count;

        // Null when no item of the expected type is spawned, in which case the item refresh is
        // skipped.
        EquipReforceInfoItem infoItem = GetFirstSpawnEquipReforceInfoItem();
        if (infoItem != null)
        {
            infoItem.UpdateReforceCallback(resultInfo,isAuto);
        }
    }

    /// <summary>
    /// Refreshes the pager, the strengthen container state, the info item's wash icon and the wash
    /// container, in that order.
    /// </summary>
    public void UpdateWashItemCallback(int cardId)
    {
        EquipReforcePageItem pageItem = loadPool.GetFirstSpawn<EquipReforcePageItem>();
        pageItem.RefershItem();

        ArrayList list = pageItem.dataList;
        Equip card = Equip.GetEquipById(list,cardId);

        container.RefreshItemState();
        EquipReforceInfoItem infoItem = GetFirstSpawnEquipReforceInfoItem();
        if (infoItem != null)
        {
            infoItem.RefreshWashIcon(card);
        }
        washContainer.UpdateWashItemCallback();
    }

    /// <summary>
    /// Uses the replace/unload item while unloadPool has spawns. Otherwise it casts the card info
    /// with as, which yields null when that item is not an EquipReforceInfoItem.
    /// </summary>
    public EquipReforceInfoItem GetFirstSpawnEquipReforceInfoItem()
    {
        if (unloadPool.IsDspawnAll())
        {
            return equipInfoPool.GetFirstSpawn<EquipCardInfoItem>() as EquipReforceInfoItem;
        }
        else
        {
            return unloadPool.GetFirstSpawn<EquipReforceInfoItem>();
        }
    }

    /// <summary>
    /// Rewires the window through SetData with a one-element list holding a new Equip, id 2, null
    /// select and page-change handlers, both flags false and tab 0. With those arguments, the card
    /// info and strengthen container branch runs.
    /// </summary>
    public void Dispose(
            EquipReforceShowItem.OnClickBtnHandler onClickReforceHandler,
            EquipReforceShowItem.OnClickBtnHandler onClickAutoReforce,
            EquipReforceShowItem.OnClickBtnHandler lockHandler,
            EquipReforceShowItem.OnClickBtnHandler unlockHandler,
            EquipCardInfoItem.OnClickBtn onClickReplaceHandler,
            EquipCardInfoItem.OnClickBtn onUnLoadHandler,
            EquipReforceShowItem.OnGetReforeceShowAttributesHandler onGetAttrsHandler,
             WashTypeItem.OnGetResResHandler onGetResHandler,
             EquipWashShowItem.OnGetWashStoneHandler onGetWashStoneHandler,
             EquipWashShowItem.OnGetEquipWashConditionHandler onGetEquipWashCondiHandler,
             EquipWashShowItem.OnSendWashEquipHandler onSendWashEquipHandler,
             EquipWashShowItem.OnSendWashEquipConfirmHandler onSendWashEquipConfirmHandler,
             EquipWashShowItem.OnGetMaxEquipWashAttr onGetMaxEquipWashAttr
        )
    {
        SetData(new ArrayList() { new Equip() }, 2,
            onClickReforceHandler,
            onClickAutoReforce,
            lockHandler,
            unlockHandler,
            onClickReplaceHandler,
            onUnLoadHandler,
            null,
            null,
             onGetAttrsHandler,
             onGetResHandler,
             onGetWashStoneHandler,
             onGetEquipWashCondiHandler,
             onSendWashEquipHandler,
             onSendWashEquipConfirmHandler,
             onGetMaxEquipWashAttr,
             false,
             false,
             0
            );
    }
}
