/*
 * Runs a sale screen with three tabs, indexed 0 for equipment, 1 for treasures and 2 for equipment
 * chips, and shows them through SaleEquipWindow. Opening wires the buttons, registers sell-result
 * callbacks on the IEquip, ITreasure and IItem modules and disables the other tabs. FreshData then
 * loads, filters and sorts the current tab's data, and ChangeItemCategory and FilterAndSetData
 * render it. Clicks toggle entries in one of three selection lists capped at
 * SaleEquipWindow.SALE_MAX_NUM. Confirming sends that list as a sell request, a zero result code
 * clears the selection and reloads, and OnCloseView removes the callbacks registered on open.
 */
using System;
using System.Collections.Generic;
using System.Collections;

public class SaleEquipController : GameUIController
{
    private List<Equip> equipsList;
    private List<Treasure> treasureList;
    private ArrayList equipChipList;
    
    /// <summary>
    /// Current tab index, 0 to 2 in MenuCategory order; OnOpenView reads it, so set it through
    /// selectIndex before the view opens to choose the starting tab.
    /// </summary>
    private int mSelectIndex;
    public int selectIndex
    {
        set
        {
            mSelectIndex = value;
        }
    }

    /// <summary>
    /// Rows shown in the current tab: a copy of equipsList or treasureList, or equipChipList itself
    /// for chips.
    /// </summary>
    private ArrayList dataSource;
    /// <summary>
    /// Last equipment or treasure clicked; OnCheckFetterHandler reads it as the treasure whose
    /// fetters are shown.
    /// </summary>
    private BaseEquip mBaseEquip;
    /// <summary>
    /// Last chip entry clicked, passed back to the window so it can mark that entry.
    /// </summary>
    private PropItemVO mSelectPropItemVO;

    #region 按钮事件

    /// <summary>
    /// Per-tab selections that survive tab switches and reloads; they are emptied after a
    /// successful sale and on close, and the equipment one also when a star selection replaces it.
    /// </summary>
    private List<Equip> selectEquipsList = new List<Equip>();
    private List<Treasure> selectTreasureList = new List<Treasure>();
    private List<PropItemVO> selectEquipChipsList = new List<PropItemVO>();

    #endregion

    protected override void OnOpenView()
    {
        CoverMask(true);
        ShowMenu(true, false, true, new UIVoidDelegate(CloseThis));

        SaleEquipWindow mWindow = GameView<SaleEquipWindow>();
        EventDelegate.Set(mWindow.confirmBt.onClick, new EventDelegate.Callback(ConfirmSaleItem));
        EventDelegate.Set(mWindow.selectByStarBt.onClick, new EventDelegate.Callback(SelectByStarHandler));

        // Sell requests answer through these module callbacks; they are assigned here and removed
        // in OnCloseView, so results reach this controller while it is open.
        GetGameModule<IEquip>().mEquipSellUICb = new OnEquipSellCb(SellGeneralsEquipCallBack);
        GetGameModule<ITreasure>().mOnTreasureSellUICb = new OnTreasureSellCb(SellTreasureCallBack);
        GetGameModule<IItem>().mSellItemUICb = new OnSellItemCb(SellGeneralsEquipChipCallBack);

        mWindow.menuComp.Reset();
        // Restores the tab chosen through selectIndex after Reset; EnableOtherTab then disables
        // the other two tabs.
        mWindow.menuComp.selectIndex = mSelectIndex;
        EnableOtherTab();
        mWindow.menuComp.onSeletItemTriggerHandler = OnSelectItemHandler;

        FreshData();
    }

    /// <summary>
    /// Reloads the current tab's source list from its game module, keeps only sellable entries,
    /// sorts them and re-renders through ChangeItemCategory; each sell callback calls it after a
    /// successful sale so sold entries disappear from the list.
    /// </summary>
    private void FreshData()
    {
        SaleEquipWindow mWindow = GameView<SaleEquipWindow>();

        switch (mSelectIndex)
        {
            case 0:
                // DeleAllUnSaleCard returns a new list, so the sort below reorders the filtered
                // copy and not the module's mEquipList.
                equipsList = GetGameModule<IEquip>().mEquipList;
                equipsList = DeleAllUnSaleCard(equipsList);
                equipsList.Sort(new EquipComparerNew());
                break;
            case 1:
                treasureList = GetGameModule<ITreasure>().mTreasureList;
                treasureList = DeleAllUnSaleCard(treasureList);
                treasureList.Sort(new TreasureComparer());
                break;

            case 2:
                IItem mItemData = GetGameModule<IItem>();
                List<Item> allItem = mItemData.mAllItem;
                // Chips stay whole items here and are split into stack-sized entries by
                // GetSpliteItemList before sorting.
                List<Item> mLocalallChip = DeleAllUnSaleChip(allItem);
                equipChipList = GetSpliteItemList(mLocalallChip);
                equipChipList.Sort(new EquipChipComparer());
                break;
        }

        ChangeItemCategory();
    }

    /// <summary>
    /// Turns each item into one or more PropItemVO entries of at most mOverCount each, so
    /// mOverCount must be nonzero. Example: mCount 7 with mOverCount 3 gives max = (7+3-1)/3 = 3
    /// and counts 3, 3 and 7-2*3 = 1, with j passed as the entry's index within its item.
    /// </summary>
    private ArrayList GetSpliteItemList(List<Item> items)
    {
        ArrayList mArrayList = new ArrayList();
        int length = items.Count;
        for (int i = 0; i < length; i++)
        {
            Item tmpItem = items[i];
            // Ceiling division of mCount by mOverCount, raised to at least 1, so an item with
            // mCount 0 still yields one entry, whose count is 0.
            int max = Math.Max((tmpItem.mCount + tmpItem.mOverCount - 1) / tmpItem.mOverCount, 1);
            for (int j = 0; j < max; j++)
            {
                // Every entry but the last gets a full mOverCount; the last one gets the
                // remainder.
                int count = (j + 1 != max) ? tmpItem.mOverCount : (tmpItem.mCount - j * tmpItem.mOverCount);
                mArrayList.Add(PropItemVOUtil.CreatPropItemVO(tmpItem as EquipItem, count, j));
            }
        }
        return mArrayList;
    }

    /// <summary>
    /// Sets every tab other than mSelectIndex to the disable state and leaves the current one
    /// untouched; the loop covers the tab indexes 0 to 2.
    /// </summary>
    private void EnableOtherTab()
    {
        SaleEquipWindow mWindow = GameView<SaleEquipWindow>();
        for (int i = 0; i < 3; i++)
        {
            if (i != mSelectIndex)
            {
                mWindow.menuComp.selectItems[i].state = UISelectItem.State.disable;
            }
        }
    }

    /// <summary>
    /// Opens the star picker for equipment selling. Its callback replaces the equipment selection
    /// with entries of equipsList whose mStar is among the picked stars, taken in the list's sorted
    /// order until SALE_MAX_NUM is reached, then refreshes the window's count and total.
    /// </summary>
    private void SelectByStarHandler()
    {
        SelectCardByStarController mSelectCtrl = GetController<SelectCardByStarController>(GameViewTag.selectByStar);
        mSelectCtrl.selectTypeState = SelectCardByStarController.SelectTypeState.equip;
        mSelectCtrl.operationTypeState = SelectCardByStarController.OperationTypeState.sell;
        mSelectCtrl.onSelectCardByStarCallHander = delegate(List<int> selectStarList)
        {
            SaleEquipWindow mLocalWindow = GameView<SaleEquipWindow>();
            // The star choice replaces any earlier manual selection rather than adding to it.
            selectEquipsList.Clear();
            int length = equipsList.Count;
            for (int i = 0; i < length; i++)
            {
                Equip tmpEquip = equipsList[i];
                if (selectStarList.Contains(tmpEquip.mStar) && (!selectEquipsList.Contains(tmpEquip))
                    && (selectEquipsList.Count < SaleEquipWindow.SALE_MAX_NUM))
                {
                    selectEquipsList.Add(tmpEquip);
                }
            }
            mLocalWindow.SetSelected(null, selectEquipsList, GetTotalPrice(selectEquipsList));
        };
        mSelectCtrl.SetViewActive(true);
    }

    /// <summary>
    /// 删除不可出售的卡牌
    /// </summary>
    /// <param name="dataList"></param>
    /// <returns></returns>
    private List<T> DeleAllUnSaleCard<T>(List<T> dataList) where T : BaseEquip
    {
        // Keeps, in original order, entries with no mOwner whose ICard view has mCanSell set; the
        // input list itself is not changed.
        List<T> mList = new List<T>();
        int length = dataList.Count;
        for (int i = 0; i < length; i++)
        {
            T tmpBase = dataList[i];
            LogWrapper.LogInfo(((tmpBase as ICard).mCanSell) + "。。baseeEequip" + (tmpBase as ICard).mName);
            if (tmpBase.mOwner == null && (tmpBase as ICard).mCanSell)
            {
                mList.Add(tmpBase);
            }
        }
        return mList;
    }

    /// <summary>
    /// Keeps only items of type IT_EquipChip with mCanSell set, in original order.
    /// </summary>
    private List<T> DeleAllUnSaleChip<T>(List<T> dataList) where T : Item
    {
        List<T> mList = new List<T>();
        int length = dataList.Count;
        for (int i = 0; i < length; i++)
        {
            T tmpBase = dataList[i];
            if (tmpBase.mType == ItemType.IT_EquipChip && tmpBase.mCanSell)
            {
                mList.Add(tmpBase);
            }
        }
        return mList;
    }

    /// <summary>
    /// Result of an equipment sell request, 0 meaning success. The tip reads count and total from
    /// selectEquipsList, so it is built before the list is cleared; clearing before FreshData lets
    /// the reloaded view show an empty selection.
    /// </summary>
    private void SellGeneralsEquipCallBack(int retCode)
    {
        if (retCode == 0)
        {
            ShowMessageTip(string.Format(LanguageMgr.languageData.saleEquipBag_saleResultTip,
                                         " <font name='Arial'>" + selectEquipsList.Count + "</font> ",
                                         " <img name='moneyIcon'></img> <font name='Arial'>" + GetTotalPrice(selectEquipsList) + "</font>"));
            selectEquipsList.Clear();
            FreshData();
        }
        else
        {
            ProcessErrorCode(retCode, ShowMessageType.messageTip);
        }
        UnLockUI();
    }

    /// <summary>
    /// Same flow as SellGeneralsEquipCallBack, for the treasure selection.
    /// </summary>
    private void SellTreasureCallBack(int retCode)
    {
        if (retCode == 0)
        {
            ShowMessageTip(string.Format(LanguageMgr.languageData.saleTreasureBag_saleResultTip,
                                          " <font name='Arial'>" + selectTreasureList.Count + "</font> ",
                                          " <img name='moneyIcon'></img> <font name='Arial'>" + GetTotalPrice(selectTreasureList) + "</font>"));
            selectTreasureList.Clear();
            FreshData();
        }
        else
        {
            ProcessErrorCode(retCode, ShowMessageType.messageTip);
        }
    }

    /// <summary>
    /// Same flow for chips; the selection is cleared before FreshData rebuilds the split chip
    /// entries.
    /// </summary>
    private void SellGeneralsEquipChipCallBack(int retCode)
    {
        LogWrapper.LogInfo("出售装备碎片！" + retCode);
        if (retCode == 0)
        {
            LogWrapper.LogInfo("出售成功！");
            ShowMessageTip(string.Format(LanguageMgr.languageData.saleEquipChipBag_saleResultTip,
                                         " <font name='Arial'>" + selectEquipChipsList.Count + "</font> ",
                                         " <img name='moneyIcon'></img> <font name='Arial'>" + GetTotalPrice(selectEquipChipsList) + "</font>"));
            selectEquipChipsList.Clear();
            FreshData();
        }
        else
        {
            ProcessErrorCode(retCode, ShowMessageType.messageTip);
        }
    }

    /// <summary>
    /// Back action: reopens the equipment bag view, hides this one and drops all three selections
    /// so a later opening starts empty.
    /// </summary>
    private void CloseThis()
    {
        GetController<EquipBagController>(GameViewTag.equipBag).SetViewActive(true);
        SetViewActive(false);
        selectEquipsList.Clear();
        selectTreasureList.Clear();
        selectEquipChipsList.Clear();
    }
    
    
    /// <summary>
    /// Builds the confirmation text from the current tab's selection count and total price; the
    /// default branch covers an index outside 0 to 2.
    /// </summary>
    private void ConfirmSaleItem()
    {
        string message = String.Empty;
        switch (mSelectIndex)
        {
            case 0:
                message = string.Format(LanguageMgr.languageData.saleBag_descEquip, ConfirmStrFormatUtil.GetNormalCount(selectEquipsList.Count + LanguageMgr.languageData.saleBag_individual, 22, "8dc513"), ConfirmStrFormatUtil.GetSliverImgAndCount(GetTotalPrice(selectEquipsList)));
                break;
            case 1:
                message = string.Format(LanguageMgr.languageData.saleBag_descTreasure, ConfirmStrFormatUtil.GetNormalCount(selectTreasureList.Count + LanguageMgr.languageData.saleBag_individual, 22, "8dc513"), ConfirmStrFormatUtil.GetSliverImgAndCount(GetTotalPrice(selectTreasureList)));
                break;
            case 2:
                message = string.Format(LanguageMgr.languageData.saleBag_descEquipChip, ConfirmStrFormatUtil.GetNormalCount(selectEquipChipsList.Count + LanguageMgr.languageData.saleBag_individual, 22, "8dc513"), ConfirmStrFormatUtil.GetSliverImgAndCount(GetTotalPrice(selectEquipChipsList)));
                break;
            default:
                message = LanguageMgr.languageData.saleBag_comfirmSaleStr;
                break;
        }

        // The confirm delegate reads mSelectIndex and the selection when it is pressed, not when
        // the box was built; an empty selection sends nothing, and the box is closed in every
        // case.
        MessageBox(string.Empty, message, delegate()
           {
               switch (mSelectIndex)
               {
                   case 0:
                       if (selectEquipsList.Count != 0)
                       {
                           GetGameModule<IEquip>().SendEquipSellRequest(selectEquipsList);
                       }
                       break;
                   case 1:
                       if (selectTreasureList.Count != 0)
                       {
                           GetGameModule<ITreasure>().SendTreasureSellRequest(selectTreasureList);
                       }
                       break;
                   case 2:
                       int lengthChip = selectEquipChipsList.Count;
                       if (lengthChip != 0)
                       {
                           // Each selected chip entry becomes one SellItemInfo carrying its id and
                           // its own count, giving one record per selected entry.
                           List<SellItemInfo> mSendData = new List<SellItemInfo>();
                           for (int i = 0; i < lengthChip; i++)
                           {
                               PropItemVO mLocalProp = selectEquipChipsList[i];
                               SellItemInfo mTempInfo = new SellItemInfo();
                               mTempInfo.item_id = mLocalProp.mId;
                               mTempInfo.sell_count = mLocalProp.mCount;
                               mSendData.Add(mTempInfo);
                           }
                           GetGameModule<IItem>().SendSellItemRequest(mSendData);
                       }
                       break;
               }
               CloseMessageBox();
           });
    }

    /// <summary>
    /// Undoes OnOpenView's hooks: the button handlers, the three module sell callbacks and the tab
    /// handler, then the window's item click handler.
    /// </summary>
    protected override void OnCloseView()
    {
        CoverMask(false);
        SaleEquipWindow mWindow = GameView<SaleEquipWindow>();
        EventDelegate.Remove(mWindow.confirmBt.onClick, new EventDelegate.Callback(ConfirmSaleItem));
        EventDelegate.Remove(mWindow.selectByStarBt.onClick, new EventDelegate.Callback(SelectByStarHandler));

        var mLocalEquip = GetGameModule<IEquip>();
        mLocalEquip.mEquipSellUICb -= SellGeneralsEquipCallBack;
        mWindow.menuComp.onSeletItemTriggerHandler -= OnSelectItemHandler;

        var mLocalTreasure = GetGameModule<ITreasure>();
        mLocalTreasure.mOnTreasureSellUICb -= SellTreasureCallBack;

        var mLocalEquipChip = GetGameModule<IItem>();
        mLocalEquipChip.mSellItemUICb -= SellGeneralsEquipChipCallBack;

        mWindow.Dispose(OnClickItemHandler);
    }

    /// <summary>
    /// 修改物品分类
    /// </summary>
    private void ChangeItemCategory()
    {
        // Equipment and treasure lists are copied into a new ArrayList, while the chip list is
        // used directly; any other index leaves dataSource as it was.
        switch (mSelectIndex)
        {
            case 0:
                dataSource = new ArrayList(equipsList);
                break;

            case 1:
                dataSource = new ArrayList(treasureList);
                break;

            case 2:
                dataSource = equipChipList;
                break;
        }
        FilterAndSetData();
    }

    /// <summary>
    /// Pushes dataSource and the tab's selection to the window. SetData turns the confirm button
    /// off, and SetSelected then turns it on only for a non-empty selection, so SetSelected has to
    /// come second.
    /// </summary>
    void FilterAndSetData()
    {
        SaleEquipWindow mWindow = GameView<SaleEquipWindow>();

        switch (mSelectIndex)
        {
            case 0:
                mWindow.SetData(dataSource, LanguageMgr.languageData.equip_equipStr, OnClickItemHandler);
                mWindow.SetSelected(null, selectEquipsList, GetTotalPrice(selectEquipsList));
                // Null shows the empty placeholder in the left equipment panel.
                mWindow.SetLeftEquipData(null);
                break;

            case 1:
                mWindow.SetData(dataSource, LanguageMgr.languageData.treasure_treasureStr, OnClickItemHandler);
                mWindow.SetSelected(null, selectTreasureList, GetTotalPrice(selectTreasureList));
                break;

            case 2:
                mWindow.SetData(dataSource, OnClickEquipChipHandler, null);
                mWindow.SetSelected(selectEquipChipsList, mSelectPropItemVO, GetTotalPrice(selectEquipChipsList));
                mWindow.SetLeftEquipData(null, true);
                break;
        }
        mWindow.SetLeftActive(mSelectIndex);
    }


    /// <summary>
    /// Sums mSellingPrice over the selection, and an empty list gives 0. Example: prices 120 and 80
    /// give 200. The three overloads differ only in element type.
    /// </summary>
    private int GetTotalPrice(List<Equip> selectItemList)
    {
        int eqaulNum = 0;
        int length = selectItemList.Count;
        for (int i = 0; i < length; i++)
        {
            eqaulNum += selectItemList[i].mSellingPrice;
        }
        return eqaulNum;
    }

    private int GetTotalPrice(List<Treasure> selectItemList)
    {
        int eqaulNum = 0;
        int length = selectItemList.Count;
        for (int i = 0; i < length; i++)
        {
            eqaulNum += selectItemList[i].mSellingPrice;
        }
        return eqaulNum;
    }

    private int GetTotalPrice(List<PropItemVO> selectItemList)
    {
        int eqaulNum = 0;
        int length = selectItemList.Count;
        for (int i = 0; i < length; i++)
        {
            eqaulNum += selectItemList[i].mSellingPrice;
        }
        return eqaulNum;
    }

    

    /// <summary>
    /// Toggles the clicked chip entry. If an add pushes the count past SALE_MAX_NUM, a tip is
    /// shown, the entry is removed again and the window is left as it was. Otherwise the window
    /// gets the new selection, and the left panel shows a card built from the entry.
    /// </summary>
    private void OnClickEquipChipHandler(object o)
    {
        mSelectPropItemVO = o as PropItemVO;
        SaleEquipWindow mWindow = GameView<SaleEquipWindow>();
        if (selectEquipChipsList.IndexOf(mSelectPropItemVO) != -1)
        {
            selectEquipChipsList.Remove(mSelectPropItemVO);
        }
        else
        {
            selectEquipChipsList.Add(mSelectPropItemVO);
        }

        // With SALE_MAX_NUM at 50, the 51st add makes Count 51 and is undone; a removal can never
        // pass the cap.
        if (selectEquipChipsList.Count > SaleEquipWindow.SALE_MAX_NUM)
        {
            ShowMessageTip(string.Format(LanguageMgr.languageData.saleBag_onceSaleOver, " " + SaleEquipWindow.SALE_MAX_NUM + " "));
            selectEquipChipsList.Remove(mSelectPropItemVO);
            return;
        }

        mWindow.SetSelected(selectEquipChipsList, mSelectPropItemVO, GetTotalPrice(selectEquipChipsList));
        mWindow.SetLeftEquipData(EquipCardUtil.CreateEquipCard(mSelectPropItemVO), true);
    }

    /// <summary>
    /// Same toggle-and-cap rule for equipment and treasures, with the kind chosen by GetEquipType.
    /// The left panel then shows an equipment card, or the treasure details wired to this
    /// controller's handlers.
    /// </summary>
    private void OnClickItemHandler(object o)
    {
        mBaseEquip = o as BaseEquip;
        SaleEquipWindow mWindow = GameView<SaleEquipWindow>();
        switch (mBaseEquip.GetEquipType())
        {
            case BaseEquipType.BET_Equip:
                Equip mEquip = mBaseEquip as Equip;
                if (selectEquipsList.IndexOf(mEquip) != -1)
                {
                    selectEquipsList.Remove(mEquip);
                }
                else
                {
                    selectEquipsList.Add(mEquip);
                }

                if (selectEquipsList.Count > SaleEquipWindow.SALE_MAX_NUM)
                {
                    ShowMessageTip(string.Format(LanguageMgr.languageData.saleBag_onceSaleMuch, " " + SaleEquipWindow.SALE_MAX_NUM + " "));
                    selectEquipsList.Remove(mEquip);
                }
                else
                {
                    mWindow.SetSelected(mBaseEquip, selectEquipsList, GetTotalPrice(selectEquipsList));
                    mWindow.SetLeftEquipData(EquipCardUtil.CreateEquipCard(mBaseEquip as Equip));
                }
                break;
            case BaseEquipType.BET_Treasure:
                Treasure mTreasure = mBaseEquip as Treasure;
                if (selectTreasureList.IndexOf(mTreasure) != -1)
                {
                    selectTreasureList.Remove(mTreasure);
                }
                else
                {
                    selectTreasureList.Add(mTreasure);
                }

                if (selectTreasureList.Count > SaleEquipWindow.SALE_MAX_NUM)
                {
                    ShowMessageTip(string.Format(LanguageMgr.languageData.saleBag_onceSaleMuch, " " + SaleEquipWindow.SALE_MAX_NUM + " "));
                    selectTreasureList.Remove(mTreasure);
                }
                else
                {
                    mWindow.SetSelected(mBaseEquip, selectTreasureList, GetTotalPrice(selectTreasureList));
                    mWindow.SetLeftTreasureData(mBaseEquip, OnGetRefineShowAttrHandler, OnCheckFetterHandler, OnGetFetterInfoHandler);
                }
                break;
        }
    }
    
    private List<int> GetShowIdList()
    {
        List<int> mList = new List<int>();
        int length = dataSource.Count;
        for (int i = 0; i < length; i++)
        {
            mList.Add((dataSource[i] as Equip).mId);
        }
        return mList;
    }

    /// <summary>
    /// Tab change from the menu: renders the lists already held for the new tab without reloading
    /// them from the modules.
    /// </summary>
    private void OnSelectItemHandler(int curItemIndex)
    {
        mSelectIndex = curItemIndex;
        SaleEquipWindow mWindow = GameView<SaleEquipWindow>();
        mWindow.menuComp.selectIndex = curItemIndex;
        ChangeItemCategory();
    }

    #region 宝物数据和操作
    /// <summary>
    /// 获取精炼属性
    /// </summary>
    /// <param name="card"></param>
    /// <returns></returns>
    public List<EquipShowAttrValue> OnGetRefineShowAttrHandler(Treasure card)
    {
        // Gets refine attributes from the treasure module; the window's treasure panel receives
        // this method as its handler.
        ITreasure mTreasureBag = GetGameModule<ITreasure>();

        List<EquipShowAttrValue> mList = mTreasureBag.GetRefineShowAttr(card);
        return mList;
    }

    private void OnCheckFetterHandler()
    {
        // Opens the fetter view for the last clicked entry, cast to Treasure.
        TreasureFetterController mFetterCtrl = GetController<TreasureFetterController>(GameViewTag.treasureFetter);
        mFetterCtrl.treasure = mBaseEquip as Treasure;
        mFetterCtrl.SetViewActive(true);
    }

    /// <summary>
    /// 获取羁绊属性
    /// </summary>
    /// <param name="treasure"></param>
    /// <returns></returns>
    public List<FatterShowInfo> OnGetFetterInfoHandler(Treasure treasure)
    {
        ITreasure mTreasureBag = GetGameModule<ITreasure>();
        return mTreasureBag.GetTypeFetterInfo(treasure);
    }
    #endregion
}
