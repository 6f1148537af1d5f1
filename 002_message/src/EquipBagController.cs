/*
 * Drives a three-tab bag screen: tab 0 lists equipment, tab 1 treasures and tab 2 equipment chips
 * split into stacks. OnOpenView wires button listeners and module callbacks, sorts the module
 * lists in place, builds the chip list, then selects the stored tab through OnSelectItemHandler,
 * which calls ChangeItemCategory to feed the window. OnCloseView detaches what OnOpenView wired.
 * mSelectIndex, mBaseEquip and selectCardChip are the shared state the button handlers read, so
 * tab selection or a grid click must set them first. Compose results return through
 * OnItemChipComposeCb, which rebuilds the chips and redraws the tab. The comparer classes below
 * define the sort orders; each puts owned or composable entries first, and constructing one with
 * false reverses every step.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using ArtSharedDll;

public class EquipBagController : GameUIController
{
    /// <summary>
    /// These hold the module lists themselves, not copies, so sorting them here reorders the data
    /// the IEquip and ITreasure modules keep.
    /// </summary>
    List<Equip> normalEquipCards;
    List<Treasure> treasureCards;

    /// <summary>
    /// Grid source for tab 0 or 1, rebuilt on each category change; unlike the card lists it may
    /// contain null padding entries.
    /// </summary>
    ArrayList dataSource;
    /// <summary>
    /// PropItemVO entries, one per stack after splitting, sorted by EquipChipComparer and rebuilt
    /// by ShowChipsItems.
    /// </summary>
    ArrayList chipsItems;
    private int mSelectIndex;
    /// <summary>
    /// One flag per tab (0 equipment, 1 treasure, 2 chips), set when that tab is visited; the
    /// equipment tab starts out marked as visited.
    /// </summary>
    private bool[] selectClickState = new bool[3] { true, false, false };
    /// <summary>
    /// Makes the first OnSelectItemHandler call skip the new-dot refresh; nothing sets it back to
    /// true, so the skip happens once per controller instance.
    /// </summary>
    private bool firstIn = true;

    /// <summary>
    /// Write-only; OnOpenView reads the stored value to choose the tab to show.
    /// </summary>
    public int selectIndex { set { mSelectIndex = value; } }
    public ControllerVoidDelegate onCloseHandler;

    /// <summary>
    /// Bag type of the current tab, passed to ExpandPackageCapacity when the add button is pressed.
    /// </summary>
    PackageType packageType;

    /// <summary>
    /// Card shown on the left panel; the reforce, refine and fetter handlers act on it.
    /// </summary>
    private BaseEquip mBaseEquip;
    /// <summary>
    /// Chip that the compose and source buttons act on; set on entering tab 2 and whenever the
    /// window reports a new selection.
    /// </summary>
    private PropItemVO selectCardChip;

    /// <summary>
    /// Undoes OnOpenView's registrations so that reopening the view does not stack listeners or
    /// leave callbacks pointing at a hidden view.
    /// </summary>
    protected override void OnCloseView()
    {
        base.OnCloseView();

        CoverMask(false, null);

        CardUtil.ChangeAllCardToNotNew<Equip>(normalEquipCards);
        CardUtil.ChangeAllCardToNotNew<Treasure>(treasureCards);

        EquipBagWindow view = GameView<EquipBagWindow>();
        EventDelegate.Remove(view.saleBt.onClick, OpenSaleWindow);
        EventDelegate.Remove(view.mAddBtn.onClick, OnAddCapacity);
        EventDelegate.Remove(view.chipsButton.onClick, OnClickShowSelectCardInfo);

        view.menuComp.onSeletItemTriggerHandler -= OnSelectItemHandler;
        view.Dispose(OnClickEquipItem);

        IItem itemModule = GetGameModule<IItem>();
        // Delegate.Remove matches by target and method, so a fresh delegate wrapping the same
        // method removes the one added on open.
        itemModule.mOnItemChipComposeCb = (OnItemChipComposeCb)Delegate.Remove(itemModule.mOnItemChipComposeCb, new OnItemChipComposeCb(OnItemChipComposeCb));
        // 回调
        IUser userModule = GetGameModule<IUser>();
        userModule.mOnBuyPackageCapacityUICb = (OnBuyPackageCapacityCb)Delegate.Remove(userModule.mOnBuyPackageCapacityUICb, new OnBuyPackageCapacityCb(OnBuyPackageCapacityUICb));
    }

    protected override void OnOpenView()
    {
        CoverMask(true, null);
        ShowMenu(true, CloseThisView);

        EquipBagWindow view = GameView<EquipBagWindow>();
        EventDelegate.Add(view.mAddBtn.onClick, OnAddCapacity);
        EventDelegate.Set(view.saleBt.onClick, OpenSaleWindow);
        EventDelegate.Set(view.chipsButton.onClick, OnClickShowSelectCardInfo);

        normalEquipCards = GetGameModule<IEquip>().mEquipList;
        treasureCards = GetGameModule<ITreasure>().mTreasureList;

        // 排序 顺序 有卡牌的 先
        normalEquipCards.Sort(new EquipComparerNew(true));
        // Both sorts put owned cards first, and ChangeItemCategory relies on that when it pads
        // after the owned group.
        treasureCards.Sort(new TreasureComparer(true));

        IItem itemModule = GetGameModule<IItem>();
        // Assigned rather than combined, so it replaces any compose callback already on the
        // module.
        itemModule.mOnItemChipComposeCb = new OnItemChipComposeCb(OnItemChipComposeCb);

        // 回调
        IUser userModule = GetGameModule<IUser>();
        userModule.mOnBuyPackageCapacityUICb = (OnBuyPackageCapacityCb)Delegate.Combine(userModule.mOnBuyPackageCapacityUICb, new OnBuyPackageCapacityCb(OnBuyPackageCapacityUICb));

        // Builds chipsItems before any tab is selected, since tab 2 and the dot refresh below both
        // read it.
        ShowChipsItems();

        view.menuComp.selectIndex = mSelectIndex;
        // Plain assignment replaces the menu handler; OnCloseView detaches it with -=.
        view.menuComp.onSeletItemTriggerHandler = OnSelectItemHandler;
        view.onSetSelectChipItem = OnSetSelectChipItem;

        // Draws the initial tab. Because firstIn is still true on this first call, the dots are
        // set only by the next line.
        OnSelectItemHandler(mSelectIndex);
        view.FreshNewCardDotState(CardUtil.GetHasNewCard<Equip>(normalEquipCards), CardUtil.GetHasNewChipCompose(chipsItems), CardUtil.GetHasNewCard<Treasure>(treasureCards));
    }

    /// <summary>
    /// The chip panel's single button either composes or shows where the chip drops, depending on
    /// the window's state; in any other state it does nothing.
    /// </summary>
    void OnClickShowSelectCardInfo()
    {
        EquipBagWindow equipBagWindow = GameView<EquipBagWindow>();
        switch (equipBagWindow.state)
        {
            case EquipBagWindow.State.cardChipCompose:
                OnComposeChipHandler(selectCardChip);
                break;
            case EquipBagWindow.State.cardChipFallInfo:
                OnShowChipComeHandler(selectCardChip);
                break;
        }
    }

    /// <summary>
    /// Rebuilds chipsItems from the item module in three steps: keep only equip chips, split them
    /// into stacks, then sort with composable stacks first.
    /// </summary>
    void ShowChipsItems()
    {
        List<Item> allItems = GetGameModule<IItem>().mAllItem;

        List<Item> noDealItems = DeleAllUnShowCard(allItems);

        chipsItems = GetSpliteItemList(noDealItems);

        chipsItems.Sort(new EquipChipComparer(true));
    }

    void OnAddCapacity()
    {
        // The bag type comes from the tab last drawn by ChangeItemCategory.
        GetController<BagLogicController>(GameViewTag.bagLogic).ExpandPackageCapacity(packageType);
    }

    // UI回调
    void OnBuyPackageCapacityUICb(int retCode, PackageType packageType)
    {
        // Only a zero return code refreshes the display. The capacity shown is picked by the
        // selected tab, not by the packageType argument, and an unknown index shows 0.
        if (retCode == 0)
        {
            int maxCapyCity = 0;
            UserInfo userInfo = GetGameModule<IUser>().mUserInfo;
            switch (mSelectIndex)
            {
                case 0:
                    maxCapyCity = userInfo.mEquipPackageCapacity;
                    break;
                case 1:
                    maxCapyCity = userInfo.mTreasurePackageCapacity;
                    break;
                case 2:
                    maxCapyCity = userInfo.mEquipPricePackageCapacity;
                    break;
                default:
                    break;
            }
            EquipBagWindow view = GameView<EquipBagWindow>();
            view.SetBagCapacity(maxCapyCity);
        }
    }

    /// <summary>
    /// Switches the window to one tab and feeds it data: the card grid and first card for tabs 0
    /// and 1, or the chip list and first chip for tab 2.
    /// </summary>
    void ChangeItemCategory(int categoryIndex)
    {
        EquipBagWindow view = GameView<EquipBagWindow>();
        view.SetLeftActive(categoryIndex);

        switch( categoryIndex )
        {
            case 0:
                {
                    packageType = PackageType.PKG_EQUIP;
                    // Owned cards sit at the front after sorting, so this count is also the index
                    // where the unowned cards begin.
                    int equipCount = normalEquipCards.FindAll(p => p.mOwner != null).Count;
                    dataSource = new ArrayList(normalEquipCards);
                    LogWrapper.LogInfo("BEFindatacount" + dataSource.Count);
                    // Pads with nulls so the owned group fills a multiple of three slots. For
                    // example, with 4 owned, 4 % 3 is 1, so nulls go at 4 and 5 and the first
                    // unowned card moves to index 6. With 5 owned, one null goes at 5; with 3 or 0
                    // owned, none is added.
                    if (equipCount % 3 != 0)
                    {
                        dataSource.Insert(equipCount, null);
                        if (equipCount % 3 == 1)
                        {
                            dataSource.Insert(equipCount + 1, null);
                        }
                    }

                    // Card count and capacity come from the unpadded list, not from dataSource.
                    view.SetData(dataSource, GetCurrentItemName(categoryIndex), categoryIndex, equipCount, OnClickEquipItem, normalEquipCards.Count, GetGameModule<IUser>().mUserInfo.mEquipPackageCapacity, BaseEquipType.BET_Equip);
                    // With an empty equipment list the left panel is cleared; the treasure branch
                    // below has no such else, so its left panel keeps what it showed before.
                    if (normalEquipCards.Count>0)
                    {
                        mBaseEquip = normalEquipCards[0];
                        view.SetRightItemSelect(mBaseEquip);
                        view.SetLeftEquipData(EquipCardUtil.CreateEquipCard(mBaseEquip as Equip), OnClickWashAndReforceBtnHandler, false);
                    }
                    else
                    {
                        view.SetLeftEquipData(null, OnClickWashAndReforceBtnHandler, false);
                    }
                }
                break;
            case 1:
                {
                    packageType = PackageType.PKG_TREASURE;
                    int treasureCount = treasureCards.FindAll(p => p.mOwner != null).Count;
                    dataSource = new ArrayList(treasureCards);
                    if (treasureCount % 3 != 0)
                    {
                        dataSource.Insert(treasureCount, null);
                        if (treasureCount % 3 == 1)
                        {
                            dataSource.Insert(treasureCount + 1, null);
                        }
                    }
                    view.SetData(dataSource, GetCurrentItemName(categoryIndex), categoryIndex, treasureCount, OnClickEquipItem, treasureCards.Count, GetGameModule<IUser>().mUserInfo.mTreasurePackageCapacity, BaseEquipType.BET_Treasure);
                    if (treasureCards.Count > 0)
                    {
                        mBaseEquip = treasureCards[0];
                        view.SetRightItemSelect(treasureCards[0]);
                        view.SetLeftTreasureData(treasureCards[0], OnGetRefineShowAttrHandler, OnClickRefineAndReforceBtnHandler, OnCheckFetterHandler, OnGetFetterInfoHandler);
                    }
                }
                break;
            case 2:
                {
                    // 装备碎片 包裹
                    packageType = PackageType.PKG_EQUIP_PIECES;
                    // The first stack becomes the selection, or null when the list is empty.
                    selectCardChip = (chipsItems.Count > 0) ? (chipsItems[0] as PropItemVO) : null;
                    view.SetData(chipsItems, selectCardChip, GetGameModule<IUser>().mUserInfo.mEquipPricePackageCapacity);
                    UpdateMenuPoint();
                }
                break;
        }
    }

    private void UpdateMenuPoint()
    {
        GetController<LobbyMenuController>(GameViewTag.lobbyMenu).UpdateNewPoint();
    }

    public bool GetOpenDotFlag()
    {
        // Reads the flag from the window itself; this controller keeps no copy.
        return GameView<EquipBagWindow>().GetOpenDotFlag();
    }

    // 返回拆分后的 装备碎片
    ArrayList GetSpliteItemList(List<Item> items)
    {
        // Each item is split into ceil(mCount / mOverCount) stacks, at least one. For example,
        // mCount 25 with mOverCount 10 gives 3 stacks of 10, 10 and 5, and mCount 0 still gives
        // one stack of 0.
        ArrayList arrayLst = new ArrayList();
        int count = items.Count;
        Item item;
        // The serial number counts across all items, so the stacks in the result get distinct
        // values starting at 1.
        int sn = 0;
        for (int i = 0; i < count; i++)
        {
            item = items[i] as Item;
            int nums = Mathf.Max((item.mCount + item.mOverCount - 1) / item.mOverCount, 1);
            for (int j = 0; j < nums; j++)
            {
                sn++;
                // Every stack holds mOverCount except the last, which takes the remainder.
                int currentC = ((j + 1) == nums) ? (item.mCount - j * item.mOverCount) : item.mOverCount;
                // Input here comes from DeleAllUnShowCard, so each item is of type IT_EquipChip.
                arrayLst.Add(PropItemVOUtil.CreatPropItemVO(item as EquipItem, currentC, sn));
            }
        }
        return arrayLst;
    }

    /// <summary>
    /// Returns a new list holding only equip chips, in input order; the module's list is left
    /// untouched.
    /// </summary>
    List<Item> DeleAllUnShowCard( List<Item> items )
    {
        List<Item> lst = new List<Item>();
        int len = items.Count;
        Item item;
        for( int i = 0; i < len; ++i )
        {
            item = items[i] as Item;
            if ( item.mType == ItemType.IT_EquipChip )
            {
                lst.Add( item );
            }    
        }
        return lst;
    }

    /// <summary>
    /// Opens the sale screen only if the current tab has something sellable. Cards count only when
    /// they are unowned and flagged sellable; chips count only when flagged sellable. Otherwise it
    /// shows a message naming the category.
    /// </summary>
    void OpenSaleWindow()
    {
        bool hasEquip = false;
        switch (mSelectIndex)
        {
            case 0:
                {
                    List<Equip> equipList = GetGameModule<IEquip>().mEquipList;
                    int len = equipList.Count;
                    Equip equip;
                    for (int i = 0; i < len; i++)
                    {
                        equip = equipList[i];
                        if (equip.mOwner == null && equip.mCanSell)
                        {
                            hasEquip = true;
                            break;
                        }
                    }
                }
                break;
            case 1:
                {
                    List<Treasure> equipList = GetGameModule<ITreasure>().mTreasureList;
                    int len = equipList.Count;
                    Treasure equip;
                    for (int i = 0; i < len; i++)
                    {
                        equip = equipList[i];
                        if (equip.mOwner == null && equip.mCanSell)
                        {
                            hasEquip = true;
                            break;
                        }
                    }
                }
                break;
            case 2:
                {
                    IItem iItemMgrModule = GetGameModule<IItem>();
                    List<Item> lstItem = iItemMgrModule.mAllItem;
                    int len = lstItem.Count;
                    Item item;
                    for (int i = 0; i < len; i++)
                    {
                        item = lstItem[i] as Item;
                        if (item.mType == ItemType.IT_EquipChip && item.mCanSell)
                        {
                            hasEquip = true;
                            break;
                        }
                    }
                }
                break;
            default:
                break;
        }

        if (hasEquip)
        {
            // This view is hidden, and the sale controller gets the same tab index before it is
            // shown.
            SetViewActive( false );
            SaleEquipController saleCtrl = GetController<SaleEquipController>( GameViewTag.saleGeneralEquip );
            saleCtrl.selectIndex = mSelectIndex;
            saleCtrl.SetViewActive( true );
        }
        else
        {
            MessageBox(string.Empty, string.Format(LanguageMgr.languageData.equip_noCanSale, GetCurrentItemName(mSelectIndex)),CloseMessageBox,false);
        }
    }

    /// <summary>
    /// Localized category name for tabs 0 to 2; any other index yields an empty string.
    /// </summary>
    string GetCurrentItemName(int index)
    {
        switch(index)
        {
            case 0:
                return LanguageMgr.languageData.equip_equipStr;
            case 1:
                return LanguageMgr.languageData.treasure_treasureStr;
            case 2:
                return LanguageMgr.languageData.equip_equipChipStr;
        }
        return string.Empty;
    }

    /// <summary>
    /// The handler runs at most once, because it is cleared after the call; a caller must set it
    /// again for each opening.
    /// </summary>
    void CloseThisView()
    {
        SetViewActive(false);
        if( onCloseHandler != null )
        {
            onCloseHandler();
            onCloseHandler = null;
        }
    }

    /// <summary>
    /// Looks up the item by template id and opens the drop-source screen for it together with the
    /// chosen stack.
    /// </summary>
    void OnShowChipComeHandler(PropItemVO vo)
    {
        Item itemTemp = GetGameModule<IItem>().GetItemByTemplateId(vo.mTemplateId);
        EquipFallInfoController controller = GetController<EquipFallInfoController>(GameViewTag.equipFallInfo);
        controller.SetShowList(itemTemp as EquipItem, vo);
        controller.SetViewActive(true);
    }

    void OnShowEquipChipInfoHandler(PropItemVO vo)
    {
        // Opens the card info screen with the chosen stack plus the full chip list.
        EquipCardInfoController controller = GetController<EquipCardInfoController>(GameViewTag.equipCardInfo);
        controller.SetShowCardIdList(vo, chipsItems);
        controller.SetViewActive(true);
    }

    void OnComposeChipHandler(PropItemVO vo)
    {
        LogWrapper.LogDebug("点击 装备碎片 合成按钮");
        // The check compares the equipment count with the equipment bag capacity, not the chip
        // bag; at or above capacity it shows a tip and sends no request.
        if (normalEquipCards.Count >= GetGameModule<IUser>().mUserInfo.mEquipPackageCapacity)
        {
            ShowMessageTip(LanguageMgr.languageData.equip_bagFull);
            return;
        }
        GetGameModule<IItem>().SendComposeItemChipRequest(ChipComposeType.CCT_EquipChip, vo.mTemplateId);
    }

    /// <summary>
    /// On success it rebuilds the chips, plays the sound, shows the new card by id, resorts the
    /// equipment, lights the equipment new dot and redraws the current tab so the padding and
    /// selection match the new lists. On failure it only shows a tip.
    /// </summary>
    void OnItemChipComposeCb(int retCode, ChipComposeType type, int id)
    {
        if (retCode == 0)
        {
            LogWrapper.LogCritical("合成 成功");
            ShowChipsItems();
            // 播放合成音效
            SoundManager.PlayUISound((ArtSharedDll.UISound)ArtSharedDll.UISound.Trigger_HeCheng);

            EquipCardInfoController controller = GetController<EquipCardInfoController>(GameViewTag.equipCardInfo);
            controller.SetShowCardIdList(id, EquipCardInfoState.EquipCompose_State, false);
            controller.SetViewActive(true);
            // Resorting keeps owned cards first, which the padding in ChangeItemCategory needs;
            // this uses EquipComparer, not the EquipComparerNew used on open.
            normalEquipCards.Sort(new EquipComparer(true));

            EquipBagWindow view = GameView<EquipBagWindow>();
            // The treasure and chip dot states are read from the window before the refresh, so
            // only the equipment dot changes.
            bool tSpr = view.treasureNewSpr.activeInHierarchy;
            bool eSpr = view.equipChipNewSpr.activeInHierarchy;

            view.FreshNewCardDotState(true, eSpr, tSpr);

            ChangeItemCategory(mSelectIndex);
        }
        else
        {
            LogWrapper.LogCritical("合成 失败");
            ShowMessageTip(LanguageMgr.languageData.equip_composeFailure);
        }
    }

    /// <summary>
    /// Grid click handler: equipment and treasure cards go to different left panels, and other
    /// types only update mBaseEquip.
    /// </summary>
    void OnClickEquipItem(object o)
    {
        mBaseEquip = o as BaseEquip;
        EquipBagWindow view;
        switch (mBaseEquip.GetEquipType())
        {
            case BaseEquipType.BET_Equip:  
                view = GameView<EquipBagWindow>();
                view.SetRightItemSelect(mBaseEquip); view.SetLeftEquipData(EquipCardUtil.CreateEquipCard(mBaseEquip as Equip), OnClickWashAndReforceBtnHandler, false);
                break;
            case BaseEquipType.BET_Treasure:
                view = GameView<EquipBagWindow>(); view.SetRightItemSelect(mBaseEquip);
                view.SetLeftTreasureData(mBaseEquip, OnGetRefineShowAttrHandler, OnClickRefineAndReforceBtnHandler, OnCheckFetterHandler, OnGetFetterInfoHandler);
                break;
        }
    }

    public List<EquipShowAttrValue> OnGetRefineShowAttrHandler(Treasure card)
    {
        // Passed as a callback to SetLeftTreasureData; it only forwards to the treasure module.
        ITreasure itemModule = GetGameModule<ITreasure>();
        List<EquipShowAttrValue> attrList = itemModule.GetRefineShowAttr(card);
        return attrList;
    }

    /// <summary>
    /// Hides this view and opens the treasure operate screen on mBaseEquip at the given menu tab;
    /// that screen's close handler shows this view again.
    /// </summary>
    public void OnClickRefineAndReforceBtnHandler(int index)
    {
        SetViewActive(false);
        TreasureOperateController equipController = GetController<TreasureOperateController>(GameViewTag.treasureOperate);
        equipController.SetShowCard(mBaseEquip, null, GeneralsEquipPosType.GEPT_Helmet);
        equipController.menuSelectIndex = index;
        equipController.onCloseHandler = delegate() {
            SetViewActive(true);
        };
        equipController.SetViewActive(true);
    }

    /// <summary>
    /// Same hide-and-return pattern for equipment. It passes the chosen card id along with the ids
    /// of all equipment in the current sort order.
    /// </summary>
    public void OnClickWashAndReforceBtnHandler(int index)
    {
        SetViewActive(false);
        EquipReforceController cardReforceCtrl = GetController<EquipReforceController>(GameViewTag.equipReforce);
        cardReforceCtrl.SetShowCardIdList(mBaseEquip.mId, false, false, GetCardIdList(), index);
        cardReforceCtrl.onCloseHandler = delegate() {
            SetViewActive(true);
        };
        cardReforceCtrl.SetViewActive(true);
    }

    void OnCheckFetterHandler()
    {
        TreasureFetterController controller = GetController<TreasureFetterController>(GameViewTag.treasureFetter);
        // mBaseEquip is cast with as, so a selected card that is not a treasure yields null here.
        controller.treasure = mBaseEquip as Treasure;
        controller.SetViewActive(true);
    }

    public List<FatterShowInfo> OnGetFetterInfoHandler(Treasure treasure)
    {
        ITreasure itemModule = GetGameModule<ITreasure>();
        return itemModule.GetTypeFetterInfo(treasure);
    }

    /// <summary>
    /// Selecting a tab redraws it, then clears the new dots of tabs already visited other than the
    /// current one, while the current tab's dot keeps its state. For example, after visits to tabs
    /// 0 and 1, choosing tab 1 hides the equipment dot, keeps the chip dot if lit and leaves the
    /// treasure dot as it is.
    /// </summary>
    void OnSelectItemHandler( int curItemIndex )
    {
        mSelectIndex = curItemIndex;
        EquipBagWindow view = GameView<EquipBagWindow>();
        view.menuComp.selectIndex = mSelectIndex;
        ChangeItemCategory(curItemIndex);
        if (firstIn)
        {
            firstIn = false;
        }
        else
        {
            // Marked before the switch, so the current tab counts as visited for later selections.
            selectClickState[curItemIndex] = true;
            bool eSpr = view.equipNewSpr.activeInHierarchy;
            bool tSpr = view.treasureNewSpr.activeInHierarchy;
            bool eCSpr = view.equipChipNewSpr.activeInHierarchy;
            switch (curItemIndex)
            {
                case 0:
                    view.FreshNewCardDotState(eSpr, selectClickState[2] ? false : eCSpr, selectClickState[1] ? false : tSpr);
                    break;
                case 1:
                    view.FreshNewCardDotState(selectClickState[0] ? false : eSpr, selectClickState[2] ? false : eCSpr, tSpr);
                    break;
                case 2:
                    view.FreshNewCardDotState(selectClickState[0] ? false : eSpr, eCSpr, selectClickState[1] ? false : tSpr);
                    break;
            }
        }
        // Lobby menu badges are refreshed after every tab change, including the first.
        UpdateMenuPoint();
    }

    /// <summary>
    /// Window callback that keeps selectCardChip in step with the chip the player picks.
    /// </summary>
    void OnSetSelectChipItem(PropItemVO vo)
    {
        selectCardChip = vo;
    }

    /// <summary>
    /// Ids of all equipment in the list's current order, used as the browsing list for the reforce
    /// screen.
    /// </summary>
    List<int> GetCardIdList()
    {
        List<int> list = new List<int>();
        int count = normalEquipCards.Count;
        for (int i = 0; i < count; i++)
        {
            list.Add(normalEquipCards[i].mId);
        }
        return list;
    }

    List<int> GetTreasureIdList()
    {
        List<int> list = new List<int>();
        int count = treasureCards.Count;
        for (int i = 0; i < count; i++)
        {
            list.Add(treasureCards[i].mId);
        }
        return list;
    }
}

/// <summary>
/// Orders equipment: owned before unowned, then by quality descending. Among cards of equal quality
/// and equal power it sorts by type ascending, then by level, template id and id descending. With
/// order false, each result is reversed.
/// </summary>
class EquipComparer : IComparer<Equip>
{
    private bool mOrder;
    public EquipComparer(bool order = true)
    {
        mOrder = order;
    }

	public int Compare(Equip x, Equip y)
	{
		// Ownership decides first; the remaining keys apply only when both or neither card is
		// owned.
		if (x.mOwner != null && y.mOwner == null)
            return mOrder ? -1 : 1;
		if (y.mOwner != null && x.mOwner == null)
            return mOrder ? 1 : -1;

		if (x.mQua == y.mQua){
            if (x.GetPower() == y.GetPower())
            {
                if (x.mEquipType == y.mEquipType)
                {
                    if (x.mLevel == y.mLevel)
                    {
                        if (x.mTemplateId == y.mTemplateId)
                        {
                            return mOrder ? -x.mId.CompareTo(y.mId) : x.mId.CompareTo(y.mId);
                        }else
                        {
                            return mOrder ? -x.mTemplateId.CompareTo(y.mTemplateId) : x.mTemplateId.CompareTo(y.mTemplateId);
                        }
                    }else
                    {
                        return mOrder ? -x.mLevel.CompareTo(y.mLevel) : x.mLevel.CompareTo(y.mLevel);
                    }
                }else
                {
                    return mOrder ? x.mEquipType.CompareTo(y.mEquipType) : -x.mEquipType.CompareTo(y.mEquipType);
                }
            }
            else
            {
                return mOrder ? -x.mQua.CompareTo(y.mQua) : x.mQua.CompareTo(y.mQua);
            }
		}else{
			return mOrder?-x.mQua.CompareTo(y.mQua):x.mQua.CompareTo(y.mQua);
		}
	}
}
/////////new 装备排序
 //1：有没有卡牌穿在身上，有卡牌的排在前面；没有卡牌的排在后面
 //2：按照品质降序排列，橙>紫>蓝>绿>白；
 //3：如果品质都一样，那么按照战斗力降序排列；
 //4：如果战斗力都一样，那么按照类型排列，武器》衣服》头盔》铠甲》护腕》护手》神器》披风》战靴;
 //5：如果以上都一样，那么按照id排序
class EquipComparerNew : IComparer<Equip>
{
    private bool mOrder;
    public EquipComparerNew(bool order = true)
    {
        mOrder = order;
    }

	/// <summary>
	/// Owned first, then quality descending, power descending and type ascending; ties then go to
	/// level descending and finally id ascending, the opposite id direction from EquipComparer.
	/// </summary>
	public int Compare(Equip x, Equip y)
	{
		if (x.mOwner != null && y.mOwner == null)
            return mOrder ? -1 : 1;
		if (y.mOwner != null && x.mOwner == null)
            return mOrder ? 1 : -1;

		if (x.mQua == y.mQua){
            if (x.GetPower() == y.GetPower())
            {
                if (x.mEquipType == y.mEquipType)
                {
                    if (x.mLevel == y.mLevel)
                    {
                        // When every other key is equal, the lower id comes first with order true;
                        // for example, ids 7 and 9 sort as 7 then 9.
                        return mOrder ? x.mId.CompareTo(y.mId): -x.mId.CompareTo(y.mId);
                    }else
                    {
                        return mOrder ? -x.mLevel.CompareTo(y.mLevel) : x.mLevel.CompareTo(y.mLevel);
                    }
                }else
                {
                    return mOrder ? x.mEquipType.CompareTo(y.mEquipType) : -x.mEquipType.CompareTo(y.mEquipType);
                }
            }
            else
            {
                return mOrder ? -x.GetPower().CompareTo(y.GetPower()) : x.GetPower().CompareTo(y.GetPower());
            }
		}else{
			return mOrder?-x.mQua.CompareTo(y.mQua):x.mQua.CompareTo(y.mQua);
		}
	}
}


/// <summary>
/// Treasures sort owned first, then by type ascending, so type outranks quality here; after that
/// come quality, level, refine level, template id and id, all descending.
/// </summary>
class TreasureComparer : IComparer<Treasure>
{
    private bool mOrder;
    public TreasureComparer(bool order = true)
    {
        mOrder = order;
    }

	public int Compare(Treasure x, Treasure y)
	{
		if (x.mOwner != null && y.mOwner == null)
            return mOrder ? -1 : 1;
		if (y.mOwner != null && x.mOwner == null)
            return mOrder ? 1 : -1;

        if (x.mTreasureType == y.mTreasureType)
        {
            if (x.mQua == y.mQua)
            {
                if (x.mLevel == y.mLevel)
                {
                    if (x.mRefineLevel == y.mRefineLevel)
                    {
                        if (x.mTemplateId == y.mTemplateId)
                        {
                            return mOrder ? -x.mId.CompareTo(y.mId) : x.mId.CompareTo(y.mId);
                        }else
                        {
                            return mOrder ? -x.mTemplateId.CompareTo(y.mTemplateId) : x.mTemplateId.CompareTo(y.mTemplateId);
                        }
                    }else
                    {
                        return mOrder ? -x.mRefineLevel.CompareTo(y.mRefineLevel) : x.mRefineLevel.CompareTo(y.mRefineLevel);
                    }
                }else
                {
                    return mOrder ? -x.mLevel.CompareTo(y.mLevel) : x.mLevel.CompareTo(y.mLevel);
                }
            }else
            {
                return mOrder ? -x.mQua.CompareTo(y.mQua) : x.mQua.CompareTo(y.mQua);
            }
            
        }else
        {
            return mOrder ? x.mTreasureType.CompareTo(y.mTreasureType) : -x.mTreasureType.CompareTo(y.mTreasureType);
        }
        
	}
}

/// <summary>
/// Adds a second owner rule: between two owned weapons, one whose owner has an mGridIndex of zero
/// or more comes before one whose owner's index is negative. Remaining ties go to OtherComparer.
/// </summary>
class MagiceWeaponComparer : IComparer<MagicWeapon>
{
    private bool mOrder;
    public MagiceWeaponComparer(bool order = true)
    {
        mOrder = order;
    }

	public int Compare(MagicWeapon x, MagicWeapon y)
	{
        if (x.mOwner != null && y.mOwner == null)
            return mOrder ? -1 : 1;
        if (y.mOwner != null && x.mOwner == null)
            return mOrder ? 1 : -1;

        if(x.mOwner != null && y.mOwner != null)
        {   
            if (x.mOwner.mGridIndex >= 0 && y.mOwner.mGridIndex < 0)
                return mOrder ? -1 : 1;
            if (y.mOwner.mGridIndex >= 0 && x.mOwner.mGridIndex < 0)
                return mOrder ? 1 : -1;

            return OtherComparer(x, y);
        }

        // Reached when neither weapon is owned, so the grid index is not consulted.
        return OtherComparer(x, y);
	}

    /// <summary>
    /// Power descending, then quality, level, template id and id, all descending.
    /// </summary>
    private int OtherComparer(MagicWeapon x, MagicWeapon y)
    {
        if (x.GetPower() == y.GetPower())
		{
			if (x.mQua == y.mQua)
			{
				if (x.mLevel == y.mLevel)
				{
					if (x.mTemplate.mTemplateId == y.mTemplate.mTemplateId)
					{
                        return mOrder ? -x.mId.CompareTo(y.mId) : x.mId.CompareTo(y.mId);
					}else
					{
                        return mOrder ? -x.mTemplate.mTemplateId.CompareTo(y.mTemplate.mTemplateId) : x.mTemplate.mTemplateId.CompareTo(y.mTemplate.mTemplateId);
					}
				}else
				{
                    return mOrder ? -x.mLevel.CompareTo(y.mLevel) : x.mLevel.CompareTo(y.mLevel);
				}
			}else
			{
			    return mOrder ? -x.mQua.CompareTo(y.mQua):x.mQua.CompareTo(y.mQua);
			}
		}
		else
		{
            return mOrder ? -x.GetPower().CompareTo(y.GetPower()) : x.GetPower().CompareTo(y.GetPower());
		}
    }
}

/// <summary>
/// Non-generic so ArrayList.Sort can use it on the PropItemVO stacks. For example, with a compose
/// count of 10, a stack of 10 leads a stack of 4 regardless of quality.
/// </summary>
class EquipChipComparer : IComparer
{
    private bool mOrder;
    public EquipChipComparer(bool order = true)
    {
        mOrder = order;
    }

	public int Compare(object x, object y)
	{
        PropItemVO propX = x as PropItemVO;
        PropItemVO propY = y as PropItemVO;

        // 有 可以合成的卡片 排在最前边  
        if (propX.mCount >= propX.mComposeCount && propY.mCount < propY.mComposeCount)
        {
            return mOrder ? -1 : 1;
        }

        if (propY.mCount >= propY.mComposeCount && propX.mCount < propX.mComposeCount)
        {
            return mOrder ? 1 : -1;
        }

        // When both or neither stack can compose, quality descending decides, then count
        // descending, so a full stack of a chip leads its smaller remainder stack.
        if (propX.mQuality == propY.mQuality)
        {
            if (propX.mCount == propY.mCount)
            {
                if (propX.mTemplateId == propY.mTemplateId)
                {
                    return mOrder ? -propX.mId.CompareTo(propY.mId) : propX.mId.CompareTo(propY.mId);
                }
                else
                {
                    return mOrder ? -propX.mTemplateId.CompareTo(propY.mTemplateId) : propX.mTemplateId.CompareTo(propY.mTemplateId);
                }
            }
            else
            {
                return mOrder ? -propX.mCount.CompareTo(propY.mCount) : propX.mCount.CompareTo(propY.mCount);
            }
        }
        else
        {
            return mOrder ? -propX.mQuality.CompareTo(propY.mQuality) : propX.mQuality.CompareTo(propY.mQuality);
        }
	}
}
