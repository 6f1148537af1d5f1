/*
 * Runs the item bag screen. On open it wires the view's buttons and the user module's capacity
 * callback, then builds the list; on close it unwires the same handlers. FreshView drops chip
 * items, splits each remaining item into stacks no larger than its stack limit, sorts them and
 * picks a selected stack, which SelectPropItem shows in the detail panel. The use, sale and
 * capacity buttons pass the selected stack to other controllers. PropItemComparer orders the
 * stacks by sort id, then template, then stack index.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The item bag: every held item except general and equipment chips, one row per stack, with the
/// selected row's details beside the list.
/// </summary>
public class PropItemBagController : GameUIController
{
    /// <summary>
    /// One-shot: CloseThisView calls it once and then clears it, so whoever opens the bag sets it
    /// again for each opening.
    /// </summary>
    public ControllerVoidDelegate onCloseHandler;

    /// <summary>
    /// Holds the PropItemVO stacks built by GetSpliteItemList; it is rebuilt on every FreshView.
    /// </summary>
    private ArrayList mDataSource;
    /// <summary>
    /// Matched by mId plus mHeapId, so a selection made before a refresh still points at the same
    /// stack afterwards.
    /// </summary>
    private PropItemVO mSelectPropItemVO;

    protected override void OnOpenView()
    {
        CoverMask(true);
        ShowMenu(true, CloseThisView);

        PropItemBagWindow view = GameView<PropItemBagWindow>();
        // EventDelegate.Set replaces any earlier handler on the button, so reopening the view does
        // not stack duplicate button handlers.
        EventDelegate.Set(view.saleBt.onClick, OpenSaleWindow);
        EventDelegate.Set(view.mAddBtn.onClick, OnAddCapacity);
        EventDelegate.Set(view.mPropItemInfoWindow.applyButton.onClick, OnClickUseHandler);
        EventDelegate.Set(view.mPropItemInfoWindow.ConfirmButton.onClick, OnClickNormalUseHandler);

        IUser userModule = GetGameModule<IUser>();
        // The capacity callback is a multicast delegate owned by the user module; the matching
        // Delegate.Remove in OnCloseView keeps a reopened bag from getting the callback twice.
        userModule.mOnBuyPackageCapacityUICb = (OnBuyPackageCapacityCb)Delegate.Combine(userModule.mOnBuyPackageCapacityUICb, new OnBuyPackageCapacityCb(OnBuyPackageCapacityUICb));

        // Clearing the selection makes each opening start on the first row rather than on the
        // stack chosen last time.
        mSelectPropItemVO = null;
        FreshView();
    }

    protected override void OnCloseView()
    {
        CoverMask(false);

        PropItemBagWindow view = GameView<PropItemBagWindow>();
        EventDelegate.Remove(view.saleBt.onClick, OpenSaleWindow);
        EventDelegate.Remove(view.mAddBtn.onClick, OnAddCapacity);
        EventDelegate.Remove(view.mPropItemInfoWindow.applyButton.onClick, OnClickUseHandler);
        EventDelegate.Remove(view.mPropItemInfoWindow.ConfirmButton.onClick, OnClickNormalUseHandler);
        view.Dispose(OnClickPropItem);

        IUser userModule = GetGameModule<IUser>();
        userModule.mOnBuyPackageCapacityUICb = (OnBuyPackageCapacityCb)Delegate.Remove(userModule.mOnBuyPackageCapacityUICb, new OnBuyPackageCapacityCb(OnBuyPackageCapacityUICb));
    }

    /// <summary>
    /// Rebuilds the list from the item module, keeping the selected stack when it is still there.
    /// </summary>
    public void FreshView()
    {
        // Refreshing while the view is closed does nothing, because OnOpenView rebuilds the list
        // anyway.
        if (!IsActive())
        {
            return;
        }
        PropItemBagWindow view = GameView<PropItemBagWindow>();
        mDataSource = GetSpliteItemList(DeleAllUnShowItem(GetGameModule<IItem>().mAllItem));
        // The comparer is built with order false, so the list is ascending: a smaller sort id
        // comes first.
        mDataSource.Sort(new PropItemComparer(false));

        PropItemVO select = null;
        if (mSelectPropItemVO != null)
        {
            for (int i = 0; i < mDataSource.Count; i++)
            {
                PropItemVO vo = mDataSource[i] as PropItemVO;
                // Both ids must match, because one item can appear as several stacks that share
                // mId and differ only in mHeapId.
                if (vo.mId == mSelectPropItemVO.mId && vo.mHeapId == mSelectPropItemVO.mHeapId)
                {
                    select = vo;
                    break;
                }
            }
        }
        // The first row is the fallback when nothing was selected or the old stack is gone; an
        // empty bag leaves select null.
        if (select == null && mDataSource.Count > 0)
        {
            select = mDataSource[0] as PropItemVO;
        }
        // The container marks its selected stack while it fills, so it is told the stack first.
        if (select != null)
        {
            view.SetItemSelect(select);
        }
        view.SetData(mDataSource, OnClickPropItem, GetGameModule<IUser>().mUserInfo.mItemPackageCapacity, OnClickPropItem);
        SelectPropItem(select);
    }

    private void SelectPropItem(PropItemVO vo)
    {
        mSelectPropItemVO = vo;
        // A null selection is still stored, so the use buttons see null and do nothing.
        if (vo == null)
        {
            return;
        }
        PropItemBagWindow view = GameView<PropItemBagWindow>();
        view.SetItemSelect(vo);
        view.SetLeftData(vo);
    }

    private void OnClickPropItem(object o)
    {
        PropItemVO vo = o as PropItemVO;
        if (vo != null)
        {
            SelectPropItem(vo);
        }
    }

    /// <summary>
    /// Splits each item into stacks of at most mOverCount, as the sale screen does.
    /// </summary>
    private ArrayList GetSpliteItemList(List<Item> items)
    {
        ArrayList arrayList = new ArrayList();
        for (int i = 0; i < items.Count; i++)
        {
            Item item = items[i];
            // Ceiling division gives the number of stacks. For example, mCount 25 with mOverCount
            // 10 gives (25+9)/10 = 3 stacks. Math.Max keeps at least one stack, so an item with
            // count 0 still shows as a single row.
            int forNum = Math.Max((item.mCount + item.mOverCount - 1) / item.mOverCount, 1);
            for (int j = 0; j < forNum; j++)
            {
                // Every stack but the last is full; the last gets the remainder. With 25 and 10
                // the stacks are 10, 10 and 25-2*10 = 5, with heap ids 0, 1 and 2.
                int count = j + 1 == forNum ? item.mCount - j * item.mOverCount : item.mOverCount;
                arrayList.Add(PropItemVOUtil.CreatPropItemVO(item as NormalItem, count, j));
            }
        }
        return arrayList;
    }

    /// <summary>
    /// Chips of every kind are left out of the item bag, as its package size leaves them out.
    /// </summary>
    private List<Item> DeleAllUnShowItem(List<Item> items)
    {
        List<Item> list = new List<Item>();
        for (int i = 0; i < items.Count; i++)
        {
            Item item = items[i];
            if (item.mType == ItemType.IT_GeneralsChip || item.mType == ItemType.IT_EquipChip
                || item.mType == ItemType.IT_MagicWeaponChip || item.mType == ItemType.IT_TreasureChip)
            {
                continue;
            }
            list.Add(item);
        }
        return list;
    }

    private void OnClickUseHandler()
    {
        if (mSelectPropItemVO == null)
        {
            return;
        }
        // A box of rewards to choose from opens the gift box, which refreshes this bag once used.
        if (mSelectPropItemVO.mUseType == ItemUseType.IUT_SelectRewardBox)
        {
            PropGiftBoxController giftBox = GetController<PropGiftBoxController>(GameViewTag.propGiftBox);
            giftBox.propItemVO = mSelectPropItemVO;
            giftBox.SetViewActive(true);
            return;
        }
        PropUseConfirmController controller = GetController<PropUseConfirmController>(GameViewTag.propUseConfirm);
        controller.propItemVO = mSelectPropItemVO;
        // Only this stack's size is passed, not the item's total count across stacks.
        controller.propItemNum = mSelectPropItemVO.mCount;
        controller.SetViewActive(true);
    }

    private void OnClickNormalUseHandler()
    {
        if (mSelectPropItemVO == null)
        {
            return;
        }
        PropNormalUseConfirmController controller = GetController<PropNormalUseConfirmController>(GameViewTag.propNormalUseConfirm);
        controller.propItemVO = mSelectPropItemVO;
        controller.SetViewActive(true);
    }

    private void OpenSaleWindow()
    {
        // The bag hides itself before the sale screen opens; returning is up to the sale
        // controller.
        SetViewActive(false);
        GetController<SalePropItemController>(GameViewTag.salePropItem).SetViewActive(true);
    }

    private void OnAddCapacity()
    {
        GetController<BagLogicController>(GameViewTag.bagLogic).ExpandPackageCapacity(PackageType.PKG_Item);
    }

    private void OnBuyPackageCapacityUICb(int retCode, PackageType packageType)
    {
        // The capacity callback is shared by every package type, so only a successful purchase for
        // the item package updates this view's capacity label.
        if (retCode == 0 && packageType == PackageType.PKG_Item)
        {
            GameView<PropItemBagWindow>().SetBagCapacity(GetGameModule<IUser>().mUserInfo.mItemPackageCapacity);
        }
    }

    private void CloseThisView()
    {
        SetViewActive(false);
        if (onCloseHandler != null)
        {
            onCloseHandler();
            onCloseHandler = null;
        }
    }
}

/// <summary>
/// Orders bag stacks by the template's sort id, then template, then stack; order true reverses it.
/// </summary>
public class PropItemComparer : IComparer
{
    private bool mOrder;

    public PropItemComparer(bool order = true)
    {
        mOrder = order;
    }

    public int Compare(object x, object y)
    {
        PropItemVO propX = x as PropItemVO;
        PropItemVO propY = y as PropItemVO;
        // The template's sort id decides first. The template id breaks ties between different
        // items, and the stack index breaks ties between stacks of one item.
        int result = propX.mSortHelpWeight.CompareTo(propY.mSortHelpWeight);
        if (result == 0)
        {
            result = propX.mTemplateId.CompareTo(propY.mTemplateId);
        }
        if (result == 0)
        {
            result = propX.mHeapId.CompareTo(propY.mHeapId);
        }
        // Negating the result reverses the whole order; the default constructor argument true
        // gives descending order.
        return mOrder ? -result : result;
    }
}
