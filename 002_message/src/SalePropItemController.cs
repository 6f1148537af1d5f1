/*
 * Runs the sell-items screen. On open it wires the confirm and select-by-star buttons and the item
 * module's sell callback, clears the selection and builds the list. Unsellable items are dropped,
 * each remaining stack is split into entries of at most mOverCount, and the entries are sorted and
 * shown. Clicks toggle entries in selectPropItemsList up to SALE_MAX_NUM, and confirm sends one
 * sell request listing each selected entry. A success callback shows the earned total and rebuilds
 * the list, and closing returns to the item bag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Spark;

public class SalePropItemController : GameUIController
{
    public PropItemVO selectPropItemVO;
    /// <summary>
    /// These are the selected entries, shared by click toggling, star selection, price totals and
    /// the sell request. They are matched against entries of dataSource with Contains, IndexOf and
    /// Remove.
    /// </summary>
    private readonly List<PropItemVO> selectPropItemsList = new List<PropItemVO>();
    /// <summary>
    /// The current split entries; FreshData rebuilds them, and star selection reads them.
    /// </summary>
    private ArrayList dataSource; 

    protected override void OnOpenView()
    {
        CoverMask(true);
        ShowMenu(true, false, true, new UIVoidDelegate(CloseThis));
        SalePropItemWindow mWindow = GameView<SalePropItemWindow>();
        EventDelegate.Set(mWindow.confirmBt.onClick, new EventDelegate.Callback(ConfirmSaleItem));
        EventDelegate.Set(mWindow.selectByStarBt.onClick, new EventDelegate.Callback(SelectByStarHandler));
        GetGameModule<IItem>().mSellItemUICb = new OnSellItemCb(SellPropItemCallBack);
        // The selection is cleared before FreshData so that choices from an earlier opening do not
        // carry into the new list.
        selectPropItemsList.Clear();
        selectPropItemVO = null;
        FreshData();
    }

    void FreshData()
    {
        SalePropItemWindow mWindow = GameView<SalePropItemWindow>();
        IItem mIItem = GetGameModule<IItem>();
        List<Item> items =  mIItem.mAllItem;
        List<Item> saleList = DeleAllUnSaleCard(items);
        dataSource = GetSpliteItemList(saleList);
        dataSource.Sort(new PropItemComparer(false));
        mWindow.SetData(dataSource, OnClickItemHandler);
        mWindow.SetSelected(selectPropItemsList, selectPropItemVO, GetTotalPrice());
        // The info pane starts empty and is filled on the first item click.
        mWindow.mPropItemInfoWindow.SetEmptyData(true);
    }

    ArrayList GetSpliteItemList(List<Item> items)
    {
        ArrayList arrayList = new ArrayList();
        int itemNum = items.Count;
        for (int i = 0; i < itemNum; i++)
        {
            Item item = items[i];
            // Ceiling division: 120 items with mOverCount 50 gives (120+49)/50 = 3 entries. Max
            // keeps one entry for a count of 0, and mOverCount must be positive for the division.
            int forNum = Math.Max((item.mCount + item.mOverCount - 1) / item.mOverCount, 1);
            for (int j = 0; j < forNum; j++)
            {
                // Every entry but the last holds mOverCount, and the last holds the remainder. For
                // example, 120 at 50 gives 50, 50 and 20, and a count of 0 gives one entry of 0.
                int count = j + 1 == forNum ? item.mCount - j * item.mOverCount : item.mOverCount;
                arrayList.Add(PropItemVOUtil.CreatPropItemVO(item as NormalItem, count, j));
            }
        }
        return arrayList;
    }

    List<Item> DeleAllUnSaleCard(List<Item> items)
    {
        List<Item> list = new List<Item>();
        int itemNum = items.Count;
        for (int i = 0; i < itemNum; i++)
        {
            Item item = items[i];
            // Skips items of type 0, equipment chips and items marked as not sellable.
            if (item.mType == 0 || item.mType == ItemType.IT_EquipChip || item.mCanSell == false)
                continue;
            list.Add(item);
        }
        return list;
    }

    void SelectByStarHandler()
    {
        SelectCardByStarController selectCardByStarController = GetController<SelectCardByStarController>(GameViewTag.selectByStar);
        selectCardByStarController.selectTypeState = SelectCardByStarController.SelectTypeState.prop;
        selectCardByStarController.operationTypeState = SelectCardByStarController.OperationTypeState.sell;
        // The callback replaces the whole selection with the entries whose star is in the chosen
        // list, taken in sorted list order and stopping at 50.
        selectCardByStarController.onSelectCardByStarCallHander =  (selectStarList)=>{
            selectPropItemsList.Clear();
            int allnum = dataSource.Count;
            for (int i = 0; i <allnum; i++)
            {
                PropItemVO p = dataSource[i] as PropItemVO;
                // The Contains check keeps an entry from being added twice.
                if (selectStarList.Contains(p.mStar) && !selectPropItemsList.Contains(p) && selectPropItemsList.Count < 50)
                {
                    selectPropItemsList.Add(p);
                }
            }
            SalePropItemWindow mWindow = GameView<SalePropItemWindow>();
            mWindow.SetSelected(selectPropItemsList, selectPropItemVO, GetTotalPrice());
        };
        selectCardByStarController.SetViewActive(true);
    }

    void SellPropItemCallBack(int retCode)
    {
        // 0 means success. The total is computed before the selection is cleared, so the tip shows
        // what was sold, and the list is then rebuilt from the item module.
        if (retCode == 0)
        {
            LogWrapper.LogInfo("出售成功！");
            ShowMessageTip(LanguageMgr.languageData.charge_get + GetTotalPrice() + LanguageMgr.languageData.rewardInfo_Silver);
            selectPropItemsList.Clear();
            FreshData();
            return;
        }
        // Any other code goes to the shared error handling, and the selection is kept.
        ProcessErrorCode(retCode);
    }

    void CloseThis()
    {
        //  关闭物品界面
        PropItemBagController propItemBag = GetController<PropItemBagController>(GameViewTag.propItemBag);
        propItemBag.SetViewActive(true);
        SetViewActive(false);
        selectPropItemsList.Clear();
    }

    private void ConfirmSaleItem()
    {
        // Nothing is sent for an empty selection, and the window also disables confirm in that
        // case.
        int cnt = selectPropItemsList.Count;
        if (cnt == 0)
            return;

        List<SellItemInfo> list = new List<SellItemInfo>();
        for (int i = 0; i < cnt; i++)
        {
            PropItemVO itemPropVO = selectPropItemsList[i];
            SellItemInfo info = new SellItemInfo();
            info.item_id = itemPropVO.mId;
            // Each entry sells its own slice count, so two entries from one stack send the same
            // item id twice, each with its slice count.
            info.sell_count = itemPropVO.mCount;
            list.Add(info);
        }

        GetGameModule<IItem>().SendSellItemRequest(list);
    }

    protected override void OnCloseView()
    {
        CoverMask(false);
        SalePropItemWindow mWindow = GameView<SalePropItemWindow>();

        EventDelegate.Remove(mWindow.confirmBt.onClick, new EventDelegate.Callback(ConfirmSaleItem));
        EventDelegate.Remove(mWindow.selectByStarBt.onClick, new EventDelegate.Callback(SelectByStarHandler));
        // Subtracting a new delegate removes the registered one because delegate equality compares
        // the target and the method.
        GetGameModule<IItem>().mSellItemUICb -= new OnSellItemCb(SellPropItemCallBack);
        mWindow.Dispose(OnClickItemHandler);
    }

    int GetTotalPrice()
    {
        int totalPrice = 0;
        for (int i = 0,length = selectPropItemsList.Count; i < length; i++)
        {
            totalPrice += selectPropItemsList[i].mSellingPrice;
        }
        return totalPrice;
    }

    void OnClickItemHandler(System.Object o)
    {
        LogWrapper.LogDebug("OnClickItemHandler");
        PropItemVO bagHeroCardVO = o as PropItemVO;
        if (bagHeroCardVO == null)
            return;
        selectPropItemVO = bagHeroCardVO;
        SalePropItemWindow mWindow = GameView<SalePropItemWindow>();



        // Clicking a selected entry deselects it, and clicking any other entry adds it.
        if (selectPropItemsList.IndexOf(selectPropItemVO) != -1)
        {
            selectPropItemsList.Remove(selectPropItemVO);
        }
        else
        {
            selectPropItemsList.Add(selectPropItemVO);
        }
        // An addition past SALE_MAX_NUM is undone at once with a tip, so the list never stays
        // above the cap.
        if (selectPropItemsList.Count > SalePropItemWindow.SALE_MAX_NUM)
        {
            ShowMessageTip(string.Format("{0} {1} {2}", LanguageMgr.languageData.propItem_once_max_sale, SalePropItemWindow.SALE_MAX_NUM, LanguageMgr.languageData.saleBag_individual));
            selectPropItemsList.Remove(selectPropItemVO);
        }

            // The clicked entry is shown in the info pane whether it was just selected or
            // deselected.
            mWindow.SetSelected(selectPropItemsList, selectPropItemVO, GetTotalPrice());
            mWindow.mPropItemInfoWindow.SetEmptyData(false);
            mWindow.SetLeftData(selectPropItemVO);
    }

    private void OnClickItemHeadHandler(PropItemVO propItemVO)
    {
        PropInfoController propInfoController = GetController<PropInfoController>(GameViewTag.propInfo);
        propInfoController.propItemVO = propItemVO;
        propInfoController.SetViewActive(true);
    }

    private List<int> GetShowIdList()
    {
        List<int> list = new List<int>();
        int itemNum = dataSource.Count;
        for (int i = 0; i < itemNum; i++)
        {
            list.Add((dataSource[i] as Equip).mId);
        }
        return list;
    }
}
